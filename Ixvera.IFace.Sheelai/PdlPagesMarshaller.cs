/*
 * Writes a PdlPages as its PdlPageIds list (a count then ints) followed by the
 * PdlPageSettingsIndex int, and reads them back in that order. SizeOf sums the list size and the
 * index size.
 */
namespace Ixvera.IFace.Sheelai
{
using System.IO;
using Ixvera.Proglibs.Ipc2;

public static class PdlPagesMarshaller {
    public static int SizeOf(Ixvera.IFace.Sheelai.PdlPages value)
    {
        return
            0 + Ixvera.IFace.Sheelai.PdlPageIdListMarshaller.SizeOf(value.PdlPageIds) + 
            Ixvera.IFace.Sheelai.IntMarshaller.SizeOf(value.PdlPageSettingsIndex);
    }

    public static void Encode(BinaryWriter toSend, Ixvera.IFace.Sheelai.PdlPages item, ConnectionHandler ch)
    {
        var pdlPageIds = item.PdlPageIds;
        // The id list has no presence flag, so a null PdlPageIds fails this assertion. An empty
        // list is still valid and encodes as a count of 0.
        Ixvera.Proglibs.Dus.Dus.Assert(pdlPageIds != null, "Marshalling error: Non-optional element 'item.PdlPageIds' in struct 'PdlPages' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\PdlPagesMarshaller.cs", 33, "Encode");
        Ixvera.IFace.Sheelai.PdlPageIdListMarshaller.Encode(toSend, pdlPageIds, ch);
        Ixvera.IFace.Sheelai.IntMarshaller.Encode(toSend, item.PdlPageSettingsIndex, ch);
    }

    public static Ixvera.IFace.Sheelai.PdlPages Decode(BinaryReader data, ConnectionHandler ch)
    {
        // Initializer members are evaluated in the order written, so the list is read before the
        // index, matching Encode.
        return new Ixvera.IFace.Sheelai.PdlPages
        {
            PdlPageIds = Ixvera.IFace.Sheelai.PdlPageIdListMarshaller.Decode(data, ch),
            PdlPageSettingsIndex = Ixvera.IFace.Sheelai.IntMarshaller.Decode(data, ch)
        };
    }
}

}
