/*
 * Serializes an Imposition into a BinaryWriter and back: an optional Index, then the
 * render-instruction list, the CtmToSheet transformation and the clip rectangle, each handled by
 * its own marshaller. SizeOf predicts the bytes that Encode produces, and Encode and Decode share
 * one fixed field order. The ConnectionHandler is only passed on to the nested marshallers.
 */
using System;

namespace Ixvera.IFace.Sheelai {
public static class ImpositionMarshaller {
public static int SizeOf(Imposition value) {
// The optional Index costs one presence byte, plus the int only when it is set; for example, Index
// = null adds 1, and Index = 5 adds 1 + IntMarshaller.SizeOf(5).
return 
  0
  + (1
     + (value.Index.HasValue ? IntMarshaller.SizeOf(value.Index.Value) : 0))
  + RenderInstructionListMarshaller.SizeOf(value.RenderInstructions)
  + TransformationMarshaller.SizeOf(value.CtmToSheet)
  + RectangleMarshaller.SizeOf(value.ClipPath);
}
public static void Encode(System.IO.BinaryWriter toSend, Imposition item,
			   Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
{
int? _index = item.Index;
// This flag tells Decode whether an int follows; BinaryWriter writes a bool as one byte, which
// matches the 1 counted in SizeOf.
toSend.Write(_index.HasValue);
if (_index.HasValue) {
IntMarshaller.Encode(toSend, _index.Value, ch);
}
}
{
var v = item.RenderInstructions;
Ixvera.Proglibs.Dus.Dus.Assert(ReferenceEquals(v, null) == false, "Marshalling error: Non-optional element 'item.RenderInstructions' in struct 'Imposition' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\ImpositionMarshaller.cs", 41, "Encode");
RenderInstructionListMarshaller.Encode(toSend, v, ch);
}
{
var v = item.CtmToSheet;
Ixvera.Proglibs.Dus.Dus.Assert(ReferenceEquals(v, null) == false, "Marshalling error: Non-optional element 'item.CtmToSheet' in struct 'Imposition' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\ImpositionMarshaller.cs", 44, "Encode");
TransformationMarshaller.Encode(toSend, v, ch);
}
{
var v = item.ClipPath;
Ixvera.Proglibs.Dus.Dus.Assert(ReferenceEquals(v, null) == false, "Marshalling error: Non-optional element 'item.ClipPath' in struct 'Imposition' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\ImpositionMarshaller.cs", 47, "Encode");
RectangleMarshaller.Encode(toSend, v, ch);
}
}
public static Imposition Decode(System.IO.BinaryReader data,
				     Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
Imposition item = new Imposition();
// When the flag is false, Index keeps whatever new Imposition() set.
if (data.ReadBoolean()) {
item.Index = IntMarshaller.Decode(data, ch);
}
item.RenderInstructions = RenderInstructionListMarshaller.Decode(data, ch);
item.CtmToSheet = TransformationMarshaller.Decode(data, ch);
item.ClipPath = RectangleMarshaller.Decode(data, ch);
return item;
}
}
} // Sheelai
