/*
 * Encodes a MarkCategory as its int value in 4 bytes. Decode casts the int read back to the enum.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class MarkCategoryMarshaller {
    public static int SizeOf(MarkCategory value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, MarkCategory value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static MarkCategory Decode(BinaryReader data, ConnectionHandler ch) {
        return (MarkCategory)data.ReadInt32();
    }
}
}
