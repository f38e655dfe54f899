/*
 * Moves a SheetAvailability as its int value, always 4 bytes. Decode reverses Encode with a cast.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class SheetAvailabilityMarshaller {
    public static int SizeOf(SheetAvailability value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, SheetAvailability value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static SheetAvailability Decode(BinaryReader data, ConnectionHandler ch) {
        return (SheetAvailability)data.ReadInt32();
    }
}
}
