/*
 * Encodes a MediaTab as a 4-byte int. Decode casts the int it reads back to the enum.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class MediaTabMarshaller {
    public static int SizeOf(MediaTab value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, MediaTab value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static MediaTab Decode(BinaryReader data, ConnectionHandler ch) {
        return (MediaTab)data.ReadInt32();
    }
}
}
