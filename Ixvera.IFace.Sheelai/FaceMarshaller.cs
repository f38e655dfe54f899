/*
 * Encodes a Face as a 4-byte int. Decode casts the int read back to Face.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class FaceMarshaller {
    public static int SizeOf(Face value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, Face value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static Face Decode(BinaryReader data, ConnectionHandler ch) {
        return (Face)data.ReadInt32();
    }
}
}
