/*
 * Serializes a Sheet field by field in a fixed order: media description, feed edge, punching,
 * folding, media source, page source, unused page ids, front and back impositions, front and back
 * sheet marks, media color and shape path. Each optional field is preceded by a one-byte presence
 * flag and written only when set. The other fields are written directly, four of them after a
 * non-null assertion. SizeOf, Encode and Decode walk this list in the same order, and a change to
 * one must be repeated in the other two or Decode will read later fields from the wrong place.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Sheelai;



namespace Ixvera.IFace.Sheelai
{
  public static class SheetMarshaller
  {
    /// <summary>
    /// There is one + 1 for each optional field, six in all. A sheet with Punching, Folding,
    /// PageSource, Front, Back and SheetShapePath unset therefore costs the required fields' sizes
    /// plus 6 bytes. Folding and PageSource are nullable, so their .Value is read only after the
    /// null test.
    /// </summary>
    public static int SizeOf(Ixvera.IFace.Sheelai.Sheet value)
    {
      return 0
             + Ixvera.IFace.Sheelai.MediaDescriptionMarshaller.SizeOf(value.MediaDescription)
             + Ixvera.IFace.Sheelai.MediaFeedEdgeMarshaller.SizeOf(value.MediaFeedEdge)
             + 1
             + (value.Punching == null ? 0 : Ixvera.IFace.Sheelai.PunchingMarshaller.SizeOf(value.Punching))
             + 1
             + (value.Folding == null ? 0 : Ixvera.IFace.Sheelai.FoldTypeMarshaller.SizeOf(value.Folding.Value))
             + Ixvera.IFace.Sheelai.MediaSourceMarshaller.SizeOf(value.MediaSource)
             + 1
             + (value.PageSource == null ? 0 : IntMarshaller.SizeOf(value.PageSource.Value))
             + Ixvera.IFace.Sheelai.PdlPageIdListMarshaller.SizeOf(value.UnusedPdlPageIds)
             + 1
             + (value.Front == null ? 0 : Ixvera.IFace.Sheelai.ImpositionMarshaller.SizeOf(value.Front))
             + 1
             + (value.Back == null ? 0 : Ixvera.IFace.Sheelai.ImpositionMarshaller.SizeOf(value.Back))
             + Ixvera.IFace.Sheelai.SheetMarksMarshaller.SizeOf(value.SheetMarksFront)
             + Ixvera.IFace.Sheelai.SheetMarksMarshaller.SizeOf(value.SheetMarksBack)
             + IntMarshaller.SizeOf(value.MediaColor)
             + 1
             + (value.SheetShapePath == null ? 0 : StringMarshaller.SizeOf(value.SheetShapePath))
      ;
    }

    public static void Encode(System.IO.BinaryWriter toSend, Ixvera.IFace.Sheelai.Sheet item, ConnectionHandler ch)
    {
      Ixvera.IFace.Sheelai.MediaDescription field_MediaDescription = item.MediaDescription;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_MediaDescription != null, "Marshalling error: Non-optional element 'item.MediaDescription' in struct 'Sheet' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\SheetMarshaller.cs", 44, "Encode");
      Ixvera.IFace.Sheelai.MediaDescriptionMarshaller.Encode(toSend, field_MediaDescription, ch);
      // MediaFeedEdge, MediaSource and MediaColor get neither a null assertion nor a flag; they
      // are always written.
      Ixvera.IFace.Sheelai.MediaFeedEdgeMarshaller.Encode(toSend, item.MediaFeedEdge, ch);
      Ixvera.IFace.Sheelai.Punching field_Punching = item.Punching;
      toSend.Write(field_Punching != null);
      if (field_Punching != null)
      {
        Ixvera.IFace.Sheelai.PunchingMarshaller.Encode(toSend, field_Punching, ch);
      }

      // Folding is a nullable FoldType: the flag records whether it is set, and only the unwrapped
      // value goes to FoldTypeMarshaller.
      System.Nullable<Ixvera.IFace.Sheelai.FoldType> field_Folding = item.Folding;
      toSend.Write(field_Folding != null);
      if (field_Folding != null)
      {
        Ixvera.IFace.Sheelai.FoldTypeMarshaller.Encode(toSend, field_Folding.Value, ch);
      }

      Ixvera.IFace.Sheelai.MediaSourceMarshaller.Encode(toSend, item.MediaSource, ch);
      System.Nullable<int> field_PageSource = item.PageSource;
      toSend.Write(field_PageSource != null);
      if (field_PageSource != null)
      {
        IntMarshaller.Encode(toSend, field_PageSource.Value, ch);
      }

      System.Collections.Generic.List<int> field_UnusedPdlPageIds = item.UnusedPdlPageIds;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_UnusedPdlPageIds != null, "Marshalling error: Non-optional element 'item.UnusedPdlPageIds' in struct 'Sheet' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\SheetMarshaller.cs", 67, "Encode");
      Ixvera.IFace.Sheelai.PdlPageIdListMarshaller.Encode(toSend, field_UnusedPdlPageIds, ch);
      // Front and Back each have their own flag, so either can be sent without the other. The two
      // SheetMarks below are always sent.
      Ixvera.IFace.Sheelai.Imposition field_Front = item.Front;
      toSend.Write(field_Front != null);
      if (field_Front != null)
      {
        Ixvera.IFace.Sheelai.ImpositionMarshaller.Encode(toSend, field_Front, ch);
      }

      Ixvera.IFace.Sheelai.Imposition field_Back = item.Back;
      toSend.Write(field_Back != null);
      if (field_Back != null)
      {
        Ixvera.IFace.Sheelai.ImpositionMarshaller.Encode(toSend, field_Back, ch);
      }

      Ixvera.IFace.Sheelai.SheetMarks field_SheetMarksFront = item.SheetMarksFront;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_SheetMarksFront != null, "Marshalling error: Non-optional element 'item.SheetMarksFront' in struct 'Sheet' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\SheetMarshaller.cs", 82, "Encode");
      Ixvera.IFace.Sheelai.SheetMarksMarshaller.Encode(toSend, field_SheetMarksFront, ch);
      Ixvera.IFace.Sheelai.SheetMarks field_SheetMarksBack = item.SheetMarksBack;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_SheetMarksBack != null, "Marshalling error: Non-optional element 'item.SheetMarksBack' in struct 'Sheet' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\SheetMarshaller.cs", 85, "Encode");
      Ixvera.IFace.Sheelai.SheetMarksMarshaller.Encode(toSend, field_SheetMarksBack, ch);
      IntMarshaller.Encode(toSend, item.MediaColor, ch);
      string field_SheetShapePath = item.SheetShapePath;
      toSend.Write(field_SheetShapePath != null);
      if (field_SheetShapePath != null)
      {
        StringMarshaller.Encode(toSend, field_SheetShapePath, ch);
      }

    }

    /// <summary>
    /// Reads in exactly the order Encode writes. A false flag skips its field, leaving whatever
    /// value the Sheet constructor gave that property.
    /// </summary>
    public static Ixvera.IFace.Sheelai.Sheet Decode(System.IO.BinaryReader data, ConnectionHandler ch)
    {
      Ixvera.IFace.Sheelai.Sheet item = new Ixvera.IFace.Sheelai.Sheet();
      item.MediaDescription = Ixvera.IFace.Sheelai.MediaDescriptionMarshaller.Decode(data, ch);
      item.MediaFeedEdge = Ixvera.IFace.Sheelai.MediaFeedEdgeMarshaller.Decode(data, ch);
      bool isObjNull_Punching = !data.ReadBoolean();
      if (!isObjNull_Punching)
      {
        item.Punching = Ixvera.IFace.Sheelai.PunchingMarshaller.Decode(data, ch);
      }

      bool isObjNull_Folding = !data.ReadBoolean();
      if (!isObjNull_Folding)
      {
        item.Folding = Ixvera.IFace.Sheelai.FoldTypeMarshaller.Decode(data, ch);
      }

      item.MediaSource = Ixvera.IFace.Sheelai.MediaSourceMarshaller.Decode(data, ch);
      bool isObjNull_PageSource = !data.ReadBoolean();
      if (!isObjNull_PageSource)
      {
        item.PageSource = IntMarshaller.Decode(data, ch);
      }

      // UnusedPdlPageIds is mandatory and has no flag, so the list marshaller reads it directly.
      item.UnusedPdlPageIds = Ixvera.IFace.Sheelai.PdlPageIdListMarshaller.Decode(data, ch);
      bool isObjNull_Front = !data.ReadBoolean();
      if (!isObjNull_Front)
      {
        item.Front = Ixvera.IFace.Sheelai.ImpositionMarshaller.Decode(data, ch);
      }

      bool isObjNull_Back = !data.ReadBoolean();
      if (!isObjNull_Back)
      {
        item.Back = Ixvera.IFace.Sheelai.ImpositionMarshaller.Decode(data, ch);
      }

      item.SheetMarksFront = Ixvera.IFace.Sheelai.SheetMarksMarshaller.Decode(data, ch);
      item.SheetMarksBack = Ixvera.IFace.Sheelai.SheetMarksMarshaller.Decode(data, ch);
      // MediaColor is read as a plain int between the back sheet marks and the optional shape
      // path, mirroring Encode.
      item.MediaColor = IntMarshaller.Decode(data, ch);
      bool isObjNull_SheetShapePath = !data.ReadBoolean();
      if (!isObjNull_SheetShapePath)
      {
        item.SheetShapePath = StringMarshaller.Decode(data, ch);
      }

      return item;
    }

  }
}
