/*
 * Moves a BookletLayout across the wire as its int value. That takes a constant 4 bytes, and
 * Decode reverses it with a plain cast.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class BookletLayoutMarshaller {
    public static int SizeOf(BookletLayout value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, BookletLayout value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static BookletLayout Decode(BinaryReader data, ConnectionHandler ch) {
        return (BookletLayout)data.ReadInt32();
    }
}
}
