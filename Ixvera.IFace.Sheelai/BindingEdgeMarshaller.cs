/*
 * Encodes a BindingEdge as a 4-byte int, so SizeOf is always 4. Decode casts the int it reads
 * straight back.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class BindingEdgeMarshaller {
    public static int SizeOf(BindingEdge value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, BindingEdge value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static BindingEdge Decode(BinaryReader data, ConnectionHandler ch) {
        return (BindingEdge)data.ReadInt32();
    }
}
}
