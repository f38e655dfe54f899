/*
 * Serializes a Leaf as its Sheet, Size and CtmToSheet, followed by a one-byte presence flag and,
 * when that flag is true, the LeafShapePath string. Encode asserts that the three nested objects
 * are non-null and hands each to its own marshaller. Decode must read in the same order and SizeOf
 * must count the same bytes, so a change to one of the three methods needs the same change in the
 * other two.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Sheelai;



namespace Ixvera.IFace.Sheelai
{
  public static class LeafMarshaller
  {
    /// <summary>
    /// The three nested members go straight to their marshallers without a null test here. A leaf
    /// with no shape path costs the three nested sizes plus the 1 flag byte.
    /// </summary>
    public static int SizeOf(Ixvera.IFace.Sheelai.Leaf value)
    {
      return 0
             + Ixvera.IFace.Sheelai.SheetMarshaller.SizeOf(value.Sheet)
             + Ixvera.IFace.Sheelai.SizeMarshaller.SizeOf(value.Size)
             + Ixvera.IFace.Sheelai.TransformationMarshaller.SizeOf(value.CtmToSheet)
             + 1
             + (value.LeafShapePath == null ? 0 : StringMarshaller.SizeOf(value.LeafShapePath))
      ;
    }

    public static void Encode(System.IO.BinaryWriter toSend, Ixvera.IFace.Sheelai.Leaf item, ConnectionHandler ch)
    {
      Ixvera.IFace.Sheelai.Sheet field_Sheet = item.Sheet;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_Sheet != null, "Marshalling error: Non-optional element 'item.Sheet' in struct 'Leaf' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\LeafMarshaller.cs", 35, "Encode");
      Ixvera.IFace.Sheelai.SheetMarshaller.Encode(toSend, field_Sheet, ch);
      Ixvera.IFace.Sheelai.Size field_Size = item.Size;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_Size != null, "Marshalling error: Non-optional element 'item.Size' in struct 'Leaf' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\LeafMarshaller.cs", 38, "Encode");
      Ixvera.IFace.Sheelai.SizeMarshaller.Encode(toSend, field_Size, ch);
      Ixvera.IFace.Sheelai.Transformation field_CtmToSheet = item.CtmToSheet;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_CtmToSheet != null, "Marshalling error: Non-optional element 'item.CtmToSheet' in struct 'Leaf' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\LeafMarshaller.cs", 41, "Encode");
      Ixvera.IFace.Sheelai.TransformationMarshaller.Encode(toSend, field_CtmToSheet, ch);
      string field_LeafShapePath = item.LeafShapePath;
      // The flag comes before the string so Decode knows whether to read one; an empty string
      // still counts as present and writes true.
      toSend.Write(field_LeafShapePath != null);
      if (field_LeafShapePath != null)
      {
        StringMarshaller.Encode(toSend, field_LeafShapePath, ch);
      }

    }

    public static Ixvera.IFace.Sheelai.Leaf Decode(System.IO.BinaryReader data, ConnectionHandler ch)
    {
      // Starting from new Leaf() has no lasting effect on the nested members, because the next
      // three lines replace the Sheet, Size and Transformation that constructor made.
      Ixvera.IFace.Sheelai.Leaf item = new Ixvera.IFace.Sheelai.Leaf();
      item.Sheet = Ixvera.IFace.Sheelai.SheetMarshaller.Decode(data, ch);
      item.Size = Ixvera.IFace.Sheelai.SizeMarshaller.Decode(data, ch);
      item.CtmToSheet = Ixvera.IFace.Sheelai.TransformationMarshaller.Decode(data, ch);
      // When the flag is false, LeafShapePath keeps the null it had from the Leaf constructor.
      bool isObjNull_LeafShapePath = !data.ReadBoolean();
      if (!isObjNull_LeafShapePath)
      {
        item.LeafShapePath = StringMarshaller.Decode(data, ch);
      }

      return item;
    }

  }
}
