/*
 * Writes a SpreadAvailability as a 4-byte int. Decode casts the int it reads straight back, so the
 * encoded size is fixed.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class SpreadAvailabilityMarshaller {
    public static int SizeOf(SpreadAvailability value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, SpreadAvailability value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static SpreadAvailability Decode(BinaryReader data, ConnectionHandler ch) {
        return (SpreadAvailability)data.ReadInt32();
    }
}
}
