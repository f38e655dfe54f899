/*
 * Encodes a FoldType as a 4-byte int. Decode reads 4 bytes and casts them back.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class FoldTypeMarshaller {
    public static int SizeOf(FoldType value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, FoldType value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static FoldType Decode(BinaryReader data, ConnectionHandler ch) {
        return (FoldType)data.ReadInt32();
    }
}
}
