/*
 * Writes a ContentOrientation as a 4-byte int and reads it back by casting the int. The encoded
 * size is always 4.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class ContentOrientationMarshaller {
    public static int SizeOf(ContentOrientation value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, ContentOrientation value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static ContentOrientation Decode(BinaryReader data, ConnectionHandler ch) {
        return (ContentOrientation)data.ReadInt32();
    }
}
}
