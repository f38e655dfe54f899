/*
 * Writes a Stapling as its finishing position followed by its staple count and reads them back in
 * the same order; neither field is optional, so there are no presence flags.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.IFace.Sheelai;
using IpcAttribute = System.Attribute;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Settings for stapling.
    /// </summary>
    public static class StaplingMarshaller
    {
        public static int SizeOf(Stapling value)
        {
            // The size is the position's size plus the int's size, with nothing extra for flags.
            return 0 + FinishingPositionMarshaller.SizeOf(value.Position) + IntMarshaller.SizeOf(value.StapleAmount);
        }

        public static void Encode(BinaryWriter toSend, Stapling item, ConnectionHandler ch)
        {
            {	 /* Position */
                FinishingPosition v = item.Position;
                FinishingPositionMarshaller.Encode(toSend, v, ch);
            }
            {	 /* StapleAmount */
                int v = item.StapleAmount;
                IntMarshaller.Encode(toSend, v, ch);
            }
        }

            public static Stapling Decode(BinaryReader data, ConnectionHandler ch)
        {
            // Position is read before StapleAmount, the order in which Encode wrote them.
            var obj = new Stapling {
                Position = FinishingPositionMarshaller.Decode(data, ch),
                StapleAmount = IntMarshaller.Decode(data, ch) };
            return obj;
        }
    }
}
