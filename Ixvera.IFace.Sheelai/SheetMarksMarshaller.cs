/*
 * Serializes SheetMarks as its render instruction list followed by its transformation. Both are
 * mandatory, so unlike the optional fields elsewhere no presence flags are written. Encode asserts
 * that each is non-null before passing it to the list or transformation marshaller. Decode reads
 * the same two parts in the same order, and SizeOf simply adds their sizes with no flag bytes.
 */
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Sheelai;



namespace Ixvera.IFace.Sheelai
{
  public static class SheetMarksMarshaller
  {
    public static int SizeOf(Ixvera.IFace.Sheelai.SheetMarks value)
    {
      return 0
             + Ixvera.IFace.Sheelai.RenderInstructionListMarshaller.SizeOf(value.RenderInstructions)
             + Ixvera.IFace.Sheelai.TransformationMarshaller.SizeOf(value.CtmToSheet)
      ;
    }

    public static void Encode(System.IO.BinaryWriter toSend, Ixvera.IFace.Sheelai.SheetMarks item, ConnectionHandler ch)
    {
      System.Collections.Generic.List<Ixvera.IFace.Sheelai.RenderInstruction> field_RenderInstructions = item.RenderInstructions;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_RenderInstructions != null, "Marshalling error: Non-optional element 'item.RenderInstructions' in struct 'SheetMarks' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\SheetMarksMarshaller.cs", 33, "Encode");
      Ixvera.IFace.Sheelai.RenderInstructionListMarshaller.Encode(toSend, field_RenderInstructions, ch);
      Ixvera.IFace.Sheelai.Transformation field_CtmToSheet = item.CtmToSheet;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_CtmToSheet != null, "Marshalling error: Non-optional element 'item.CtmToSheet' in struct 'SheetMarks' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\SheetMarksMarshaller.cs", 36, "Encode");
      Ixvera.IFace.Sheelai.TransformationMarshaller.Encode(toSend, field_CtmToSheet, ch);
    }

    /// <summary>
    /// Both members are overwritten, so the list and transformation the SheetMarks constructor
    /// created are discarded.
    /// </summary>
    public static Ixvera.IFace.Sheelai.SheetMarks Decode(System.IO.BinaryReader data, ConnectionHandler ch)
    {
      Ixvera.IFace.Sheelai.SheetMarks item = new Ixvera.IFace.Sheelai.SheetMarks();
      item.RenderInstructions = Ixvera.IFace.Sheelai.RenderInstructionListMarshaller.Decode(data, ch);
      item.CtmToSheet = Ixvera.IFace.Sheelai.TransformationMarshaller.Decode(data, ch);
      return item;
    }

  }
}
