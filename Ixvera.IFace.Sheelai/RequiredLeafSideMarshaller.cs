/*
 * Carries a RequiredLeafSide as a fixed 4-byte int. Decode restores it with a direct cast of the
 * int read.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class RequiredLeafSideMarshaller {
    public static int SizeOf(RequiredLeafSide value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, RequiredLeafSide value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static RequiredLeafSide Decode(BinaryReader data, ConnectionHandler ch) {
        return (RequiredLeafSide)data.ReadInt32();
    }
}
}
