/*
 * Writes a FinishingPosition as its int value in 4 bytes. Decode casts the read int back, so
 * SizeOf is constant.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class FinishingPositionMarshaller {
    public static int SizeOf(FinishingPosition value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, FinishingPosition value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static FinishingPosition Decode(BinaryReader data, ConnectionHandler ch) {
        return (FinishingPosition)data.ReadInt32();
    }
}
}
