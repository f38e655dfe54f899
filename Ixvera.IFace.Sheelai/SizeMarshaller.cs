/*
 * Encodes a Size as Width then Height through DoubleMarshaller, reads them back in that order into
 * a new Size, and computes the encoded length as the sum of the two doubles' sizes.
 */
namespace Ixvera.IFace.Sheelai {
public static class SizeMarshaller {
public static int SizeOf(Size value) {
return 
  0
  + DoubleMarshaller.SizeOf(value.Width)
  + DoubleMarshaller.SizeOf(value.Height);
}
public static void Encode(System.IO.BinaryWriter toSend, Size item,
			   Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
{
var v = item.Width;
DoubleMarshaller.Encode(toSend, v, ch);
}
{
var v = item.Height;
DoubleMarshaller.Encode(toSend, v, ch);
}
}
public static Size Decode(System.IO.BinaryReader data,
				     Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
Size item = new Size();
item.Width = DoubleMarshaller.Decode(data, ch);
item.Height = DoubleMarshaller.Decode(data, ch);
return item;
}
}
} // Sheelai
