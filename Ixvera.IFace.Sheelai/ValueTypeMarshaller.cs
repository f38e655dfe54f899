/*
 * Encodes a ValueType as a 4-byte int. Decode casts the int read back to ValueType, so SizeOf is
 * always 4.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class ValueTypeMarshaller {
    public static int SizeOf(ValueType value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, ValueType value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static ValueType Decode(BinaryReader data, ConnectionHandler ch) {
        return (ValueType)data.ReadInt32();
    }
}
}
