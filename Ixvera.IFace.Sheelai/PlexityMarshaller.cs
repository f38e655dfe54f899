/*
 * Sends a Plexity as a 4-byte int. Decode casts the int read back to Plexity.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class PlexityMarshaller {
    public static int SizeOf(Plexity value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, Plexity value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static Plexity Decode(BinaryReader data, ConnectionHandler ch) {
        return (Plexity)data.ReadInt32();
    }
}
}
