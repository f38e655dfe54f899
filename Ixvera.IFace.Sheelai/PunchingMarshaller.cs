/*
 * Writes a Punching as its punch type followed by its finishing position and reads them back in
 * that order, with no presence flags since both fields are always present.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.IFace.Sheelai;
using IpcAttribute = System.Attribute;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Punching definition.
    /// </summary>
    public static class PunchingMarshaller
    {
        public static int SizeOf(Punching value)
        {
            return 0 + PunchTypeMarshaller.SizeOf(value.Type) + FinishingPositionMarshaller.SizeOf(value.Position);
        }

        public static void Encode(BinaryWriter toSend, Punching item, ConnectionHandler ch)
        {
            {	 /* Type */
                PunchType v = item.Type;
                PunchTypeMarshaller.Encode(toSend, v, ch);
            }
            {	 /* Position */
                FinishingPosition v = item.Position;
                FinishingPositionMarshaller.Encode(toSend, v, ch);
            }
        }

            public static Punching Decode(BinaryReader data, ConnectionHandler ch)
        {
            // The initializer evaluates Type before Position, which is the order Encode wrote
            // them; reordering these lines would misread the stream.
            var obj = new Punching {
                Type = PunchTypeMarshaller.Decode(data, ch),
                Position = FinishingPositionMarshaller.Decode(data, ch) };
            return obj;
        }
    }
}
