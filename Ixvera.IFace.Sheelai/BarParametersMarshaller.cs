/*
 * Writes a BarParameters as four fields in a fixed order (name string, Size, edge, alignment),
 * each through its own marshaller, and Decode reads them back in that same order. SizeOf adds up
 * the same four parts.
 */
namespace Ixvera.IFace.Sheelai
{
using System.IO;
using Ixvera.Proglibs.Ipc2;

public static class BarParametersMarshaller {
    public static int SizeOf(Ixvera.IFace.Sheelai.BarParameters value)
    {
        return
            0 + Ixvera.IFace.Sheelai.StringMarshaller.SizeOf(value.Name) + 
            Ixvera.IFace.Sheelai.SizeMarshaller.SizeOf(value.Size) + 
            Ixvera.IFace.Sheelai.SheetEdgeMarshaller.SizeOf(value.Edge) + 
            Ixvera.IFace.Sheelai.AlignmentHorizontalMarshaller.SizeOf(value.Alignment);
    }

    public static void Encode(BinaryWriter toSend, Ixvera.IFace.Sheelai.BarParameters item, ConnectionHandler ch)
    {
        Ixvera.IFace.Sheelai.StringMarshaller.Encode(toSend, item.Name, ch);
        var size = item.Size;
        // Size has no presence flag on the wire, so a null Size fails this assertion instead of
        // being encoded. Name is handed to StringMarshaller without a null check here.
        Ixvera.Proglibs.Dus.Dus.Assert(size != null, "Marshalling error: Non-optional element 'item.Size' in struct 'BarParameters' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\BarParametersMarshaller.cs", 36, "Encode");
        Ixvera.IFace.Sheelai.SizeMarshaller.Encode(toSend, size, ch);
        Ixvera.IFace.Sheelai.SheetEdgeMarshaller.Encode(toSend, item.Edge, ch);
        Ixvera.IFace.Sheelai.AlignmentHorizontalMarshaller.Encode(toSend, item.Alignment, ch);
    }

    public static Ixvera.IFace.Sheelai.BarParameters Decode(BinaryReader data, ConnectionHandler ch)
    {
        // Object-initializer members are evaluated in the order written, which matches Encode.
        // Reordering them would read fields from the wrong bytes.
        return new Ixvera.IFace.Sheelai.BarParameters
        {
            Name = Ixvera.IFace.Sheelai.StringMarshaller.Decode(data, ch),
            Size = Ixvera.IFace.Sheelai.SizeMarshaller.Decode(data, ch),
            Edge = Ixvera.IFace.Sheelai.SheetEdgeMarshaller.Decode(data, ch),
            Alignment = Ixvera.IFace.Sheelai.AlignmentHorizontalMarshaller.Decode(data, ch)
        };
    }
}

}
