/*
 * Sends a CoverPlexity as a 4-byte int. Decode reads that int and casts it back to the enum.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class CoverPlexityMarshaller {
    public static int SizeOf(CoverPlexity value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, CoverPlexity value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static CoverPlexity Decode(BinaryReader data, ConnectionHandler ch) {
        return (CoverPlexity)data.ReadInt32();
    }
}
}
