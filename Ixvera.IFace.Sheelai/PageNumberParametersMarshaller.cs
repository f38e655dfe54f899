/*
 * Serializes a PageNumberParameters: a presence flag, the start number only when that flag is
 * true, and then the required Alignment. Decode reads in the same order, and SizeOf counts 1 for
 * the flag plus the optional int and the Alignment.
 */
namespace Ixvera.IFace.Sheelai
{
using System.IO;
using Ixvera.Proglibs.Ipc2;

public static class PageNumberParametersMarshaller {
    public static int SizeOf(Ixvera.IFace.Sheelai.PageNumberParameters value)
    {
        return
            0 + 1 + (!value.StartingPageNumber.HasValue ? 0 : Ixvera.IFace.Sheelai.IntMarshaller.SizeOf(value.StartingPageNumber.Value)) + 
            Ixvera.IFace.Sheelai.AlignmentMarshaller.SizeOf(value.Alignment);
    }

    public static void Encode(BinaryWriter toSend, Ixvera.IFace.Sheelai.PageNumberParameters item, ConnectionHandler ch)
    {
        var startingPageNumber = item.StartingPageNumber;
        // BinaryWriter writes a bool as a single byte, which matches the 1 counted in SizeOf.
        toSend.Write(startingPageNumber.HasValue);
        if (startingPageNumber.HasValue) {
            Ixvera.IFace.Sheelai.IntMarshaller.Encode(toSend, startingPageNumber.Value, ch);
        }
        var alignment = item.Alignment;
        // Alignment carries no presence flag, so a null Alignment fails this assertion instead of
        // being written.
        Ixvera.Proglibs.Dus.Dus.Assert(alignment != null, "Marshalling error: Non-optional element 'item.Alignment' in struct 'PageNumberParameters' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\PageNumberParametersMarshaller.cs", 39, "Encode");
        Ixvera.IFace.Sheelai.AlignmentMarshaller.Encode(toSend, alignment, ch);
    }

    public static Ixvera.IFace.Sheelai.PageNumberParameters Decode(BinaryReader data, ConnectionHandler ch)
    {
        var result = new Ixvera.IFace.Sheelai.PageNumberParameters();
        // The flag must be read before the int. When it is false no int bytes follow, and
        // StartingPageNumber stays null.
        if (data.ReadBoolean()) {
            result.StartingPageNumber = Ixvera.IFace.Sheelai.IntMarshaller.Decode(data, ch);
        }
        result.Alignment = Ixvera.IFace.Sheelai.AlignmentMarshaller.Decode(data, ch);
        return result;
    }
}

}
