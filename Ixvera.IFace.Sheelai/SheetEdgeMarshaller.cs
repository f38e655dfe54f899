/*
 * Encodes a SheetEdge as a 4-byte int. Decode reads 4 bytes and casts them back to SheetEdge.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class SheetEdgeMarshaller {
    public static int SizeOf(SheetEdge value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, SheetEdge value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static SheetEdge Decode(BinaryReader data, ConnectionHandler ch) {
        return (SheetEdge)data.ReadInt32();
    }
}
}
