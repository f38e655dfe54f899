/*
 * Sends a FoldPrintSide as a 4-byte int. Decode turns the int back into the enum with a cast.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class FoldPrintSideMarshaller {
    public static int SizeOf(FoldPrintSide value) {
        return 4;
    }
    public static void Encode(BinaryWriter toSend, FoldPrintSide value, ConnectionHandler ch) {
        toSend.Write((int)value);
    }
    public static FoldPrintSide Decode(BinaryReader data, ConnectionHandler ch) {
        return (FoldPrintSide)data.ReadInt32();
    }
}
}
