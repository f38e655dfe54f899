/*
 * Writes a Folding to a binary stream and reads it back, as its fold type followed by its print
 * side, each through its own marshaller.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.IFace.Sheelai;
using IpcAttribute = System.Attribute;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Foldings contains all settings for folding.
    /// </summary>
    public static class FoldingMarshaller
    {
        public static int SizeOf(Folding value)
        {
            // Neither field is optional, so there are no presence flags and the size is just the
            // sum of the two field sizes.
            return 0 + FoldTypeMarshaller.SizeOf(value.Type) + FoldPrintSideMarshaller.SizeOf(value.FoldPrintSide);
        }

        public static void Encode(BinaryWriter toSend, Folding item, ConnectionHandler ch)
        {
            {	 /* Type */
                FoldType v = item.Type;
                FoldTypeMarshaller.Encode(toSend, v, ch);
            }
            {	 /* FoldPrintSide */
                FoldPrintSide v = item.FoldPrintSide;
                FoldPrintSideMarshaller.Encode(toSend, v, ch);
            }
        }

            public static Folding Decode(BinaryReader data, ConnectionHandler ch)
        {
            // Object initializer members run in written order, so Type is read before
            // FoldPrintSide, matching Encode.
            var obj = new Folding {
                Type = FoldTypeMarshaller.Decode(data, ch),
                FoldPrintSide = FoldPrintSideMarshaller.Decode(data, ch) };
            return obj;
        }
    }
}
