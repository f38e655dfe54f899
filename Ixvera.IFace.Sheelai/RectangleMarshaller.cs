/*
 * Writes a Rectangle as its lower-left point followed by its upper-right point, both through
 * PointMarshaller, and reads them back in that order. Both corners are mandatory, so the stream
 * carries no presence flags and SizeOf is simply the two point sizes added.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.IFace.Sheelai;
using IpcAttribute = System.Attribute;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// A rectangle in user coordinates, both coordinates are inclusive.
    /// </summary>
    public static class RectangleMarshaller
    {
        public static int SizeOf(Rectangle value)
        {
            return 0 + PointMarshaller.SizeOf(value.LowerLeft) + PointMarshaller.SizeOf(value.UpperRight);
        }

        public static void Encode(BinaryWriter toSend, Rectangle item, ConnectionHandler ch)
        {
            {	 /* LowerLeft */
                Point v = item.LowerLeft;
                // The corner must be non-null here because, unlike optional fields, there is no
                // flag byte to signal its absence to Decode.
                Ixvera.Proglibs.Dus.Dus.Assert(v != null, "Marshalling error: Non-optional element 'item.LowerLeft' in struct 'Rectangle' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\RectangleMarshaller.cs", 33, "Encode");
                PointMarshaller.Encode(toSend, v, ch);
            }
            {	 /* UpperRight */
                Point v = item.UpperRight;
                Ixvera.Proglibs.Dus.Dus.Assert(v != null, "Marshalling error: Non-optional element 'item.UpperRight' in struct 'Rectangle' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\RectangleMarshaller.cs", 36, "Encode");
                PointMarshaller.Encode(toSend, v, ch);
            }
        }

            public static Rectangle Decode(BinaryReader data, ConnectionHandler ch)
        {
            // LowerLeft is decoded first, matching Encode; the points produced by PointMarshaller
            // replace the defaults that the Rectangle initializers created.
            var obj = new Rectangle {
                LowerLeft = PointMarshaller.Decode(data, ch),
                UpperRight = PointMarshaller.Decode(data, ch) };
            return obj;
        }
    }
}
