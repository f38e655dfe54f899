/*
 * Encodes a Point as X then Y through DoubleMarshaller, decodes them in the same order into a new
 * Point, and gives the size as the sum of both doubles' encoded sizes.
 */
namespace Ixvera.IFace.Sheelai {
public static class PointMarshaller {
public static int SizeOf(Point value) {
return 
  0
  + DoubleMarshaller.SizeOf(value.X)
  + DoubleMarshaller.SizeOf(value.Y);
}
public static void Encode(System.IO.BinaryWriter toSend, Point item,
			   Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
{
var v = item.X;
DoubleMarshaller.Encode(toSend, v, ch);
}
{
var v = item.Y;
DoubleMarshaller.Encode(toSend, v, ch);
}
}
public static Point Decode(System.IO.BinaryReader data,
				     Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
Point item = new Point();
item.X = DoubleMarshaller.Decode(data, ch);
item.Y = DoubleMarshaller.Decode(data, ch);
return item;
}
}
} // Sheelai
