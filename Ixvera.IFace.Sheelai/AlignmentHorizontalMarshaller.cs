/*
 * Carries an AlignmentHorizontal value as a 4-byte little-endian int. SizeOf is therefore fixed at
 * 4, and Decode casts the int it reads straight back to the enum.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class AlignmentHorizontalMarshaller {
    public static int SizeOf(AlignmentHorizontal value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, AlignmentHorizontal value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static AlignmentHorizontal Decode(BinaryReader data, ConnectionHandler ch) {
        return (AlignmentHorizontal)data.ReadInt32();
    }
}
}
