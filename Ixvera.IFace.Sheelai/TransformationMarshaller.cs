/*
 * Serializes a Transformation as its Id string followed by A, B, C, D, Tx and Ty, reads them back
 * in the same order, and sums the seven encoded sizes in SizeOf. No field has a presence flag, and
 * the sequence must stay identical across SizeOf, Encode and Decode.
 */
namespace Ixvera.IFace.Sheelai {
public static class TransformationMarshaller {
public static int SizeOf(Transformation value) {
return 
  0
  + StringMarshaller.SizeOf(value.Id)
  + DoubleMarshaller.SizeOf(value.A)
  + DoubleMarshaller.SizeOf(value.B)
  + DoubleMarshaller.SizeOf(value.C)
  + DoubleMarshaller.SizeOf(value.D)
  + DoubleMarshaller.SizeOf(value.Tx)
  + DoubleMarshaller.SizeOf(value.Ty);
}
public static void Encode(System.IO.BinaryWriter toSend, Transformation item,
			   Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
{
var v = item.Id;
StringMarshaller.Encode(toSend, v, ch);
}
{
var v = item.A;
DoubleMarshaller.Encode(toSend, v, ch);
}
{
var v = item.B;
DoubleMarshaller.Encode(toSend, v, ch);
}
{
var v = item.C;
DoubleMarshaller.Encode(toSend, v, ch);
}
{
var v = item.D;
DoubleMarshaller.Encode(toSend, v, ch);
}
{
var v = item.Tx;
DoubleMarshaller.Encode(toSend, v, ch);
}
{
var v = item.Ty;
DoubleMarshaller.Encode(toSend, v, ch);
}
}
public static Transformation Decode(System.IO.BinaryReader data,
				     Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
// Decode starts from a default instance but overwrites every field from the stream.
Transformation item = new Transformation();
item.Id = StringMarshaller.Decode(data, ch);
item.A = DoubleMarshaller.Decode(data, ch);
item.B = DoubleMarshaller.Decode(data, ch);
item.C = DoubleMarshaller.Decode(data, ch);
item.D = DoubleMarshaller.Decode(data, ch);
item.Tx = DoubleMarshaller.Decode(data, ch);
item.Ty = DoubleMarshaller.Decode(data, ch);
return item;
}
}
} // Sheelai
