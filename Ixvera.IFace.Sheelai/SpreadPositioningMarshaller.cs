/*
 * Sends a SpreadPositioning as its int value in 4 bytes. Decode reads that int and casts it back.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class SpreadPositioningMarshaller {
    public static int SizeOf(SpreadPositioning value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, SpreadPositioning value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static SpreadPositioning Decode(BinaryReader data, ConnectionHandler ch) {
        return (SpreadPositioning)data.ReadInt32();
    }
}
}
