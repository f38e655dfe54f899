/*
 * Writes a DebugTransformation as its Id string followed by its Transformation, reads it back the
 * same way, and computes the byte count of that layout. Decode must read the fields in the same
 * order Encode writes them, or every later field is misread.
 */
namespace Ixvera.IFace.Sheelai {
public static class DebugTransformationMarshaller {
public static int SizeOf(DebugTransformation value) {
return 
  0
  + StringMarshaller.SizeOf(value.Id)
  + TransformationMarshaller.SizeOf(value.Transformation);
}
public static void Encode(System.IO.BinaryWriter toSend, DebugTransformation item,
			   Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
{
var v = item.Id;
StringMarshaller.Encode(toSend, v, ch);
}
{
var v = item.Transformation;
Ixvera.Proglibs.Dus.Dus.Assert(ReferenceEquals(v, null) == false, "Marshalling error: Non-optional element 'item.Transformation' in struct 'DebugTransformation' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\DebugTransformationMarshaller.cs", 34, "Encode");
TransformationMarshaller.Encode(toSend, v, ch);
}
}
public static DebugTransformation Decode(System.IO.BinaryReader data,
				     Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
DebugTransformation item = new DebugTransformation();
item.Id = StringMarshaller.Decode(data, ch);
item.Transformation = TransformationMarshaller.Decode(data, ch);
return item;
}
}
} // Sheelai
