/*
 * Sends a MediaSource as a 4-byte int. Decode reads the int and casts it back to MediaSource.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class MediaSourceMarshaller {
    public static int SizeOf(MediaSource value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, MediaSource value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static MediaSource Decode(BinaryReader data, ConnectionHandler ch) {
        return (MediaSource)data.ReadInt32();
    }
}
}
