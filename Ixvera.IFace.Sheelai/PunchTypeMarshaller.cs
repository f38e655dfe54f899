/*
 * Encodes a PunchType as its int value in 4 bytes. Decode reads that int and casts it back.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class PunchTypeMarshaller {
    public static int SizeOf(PunchType value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, PunchType value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static PunchType Decode(BinaryReader data, ConnectionHandler ch) {
        return (PunchType)data.ReadInt32();
    }
}
}
