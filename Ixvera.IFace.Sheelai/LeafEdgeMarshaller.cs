/*
 * Writes a LeafEdge as a 4-byte int. Decode reads it and casts it back.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class LeafEdgeMarshaller {
    public static int SizeOf(LeafEdge value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, LeafEdge value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static LeafEdge Decode(BinaryReader data, ConnectionHandler ch) {
        return (LeafEdge)data.ReadInt32();
    }
}
}
