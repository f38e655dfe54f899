/*
 * Writes a Same2UpLayout as a 4-byte int and decodes it by casting the read int back. SizeOf is
 * always 4.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class Same2UpLayoutMarshaller {
    public static int SizeOf(Same2UpLayout value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, Same2UpLayout value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static Same2UpLayout Decode(BinaryReader data, ConnectionHandler ch) {
        return (Same2UpLayout)data.ReadInt32();
    }
}
}
