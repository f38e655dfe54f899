/*
 * Moves a LayoutDirection over the wire as a fixed 4-byte int. Decoding is a direct cast of the
 * int read.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class LayoutDirectionMarshaller {
    public static int SizeOf(LayoutDirection value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, LayoutDirection value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static LayoutDirection Decode(BinaryReader data, ConnectionHandler ch) {
        return (LayoutDirection)data.ReadInt32();
    }
}
}
