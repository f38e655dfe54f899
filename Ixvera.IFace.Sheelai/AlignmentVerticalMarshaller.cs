/*
 * Sends an AlignmentVertical as its int value in 4 bytes. Decode reads those 4 bytes and casts
 * them back, keeping any int, named member or not.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class AlignmentVerticalMarshaller {
    public static int SizeOf(AlignmentVertical value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, AlignmentVertical value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static AlignmentVertical Decode(BinaryReader data, ConnectionHandler ch) {
        return (AlignmentVertical)data.ReadInt32();
    }
}
}
