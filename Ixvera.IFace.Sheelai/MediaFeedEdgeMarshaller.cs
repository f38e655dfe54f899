/*
 * Carries a MediaFeedEdge as a 4-byte int. SizeOf is always 4, and Decode reverses Encode with a
 * cast.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class MediaFeedEdgeMarshaller {
    public static int SizeOf(MediaFeedEdge value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, MediaFeedEdge value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static MediaFeedEdge Decode(BinaryReader data, ConnectionHandler ch) {
        return (MediaFeedEdge)data.ReadInt32();
    }
}
}
