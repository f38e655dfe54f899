/*
 * Converts a LeafFace to and from a binary stream. SizeOf predicts the byte count, Encode writes
 * the Leaf, the Face, a presence flag and the index when set, and Decode reads them back in that
 * order. The order and the flag must match on both sides, because nothing else in the stream marks
 * where one field ends.
 */
using System;
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Sheelai;



namespace Ixvera.IFace.Sheelai
{
  public static class LeafFaceMarshaller
  {
    /// <summary>
    /// The + 1 is the presence flag for ImpositionIndex, which BinaryWriter writes as one byte.
    /// With no index the total is the Leaf size plus the Face size plus 1.
    /// </summary>
    public static int SizeOf(Ixvera.IFace.Sheelai.LeafFace value)
    {
      return 0
             + Ixvera.IFace.Sheelai.LeafMarshaller.SizeOf(value.Leaf)
             + Ixvera.IFace.Sheelai.FaceMarshaller.SizeOf(value.Face)
             + 1
             + (value.ImpositionIndex == null ? 0 : IntMarshaller.SizeOf(value.ImpositionIndex.Value))
      ;
    }

    public static void Encode(System.IO.BinaryWriter toSend, Ixvera.IFace.Sheelai.LeafFace item, ConnectionHandler ch)
    {
      Ixvera.IFace.Sheelai.Leaf field_Leaf = item.Leaf;
      // Should never happen, because argument was specified non-optional.
      Proglibs.Dus.Dus.Assert(field_Leaf != null, "Marshalling error: Non-optional element 'item.Leaf' in struct 'LeafFace' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\LeafFaceMarshaller.cs", 34, "Encode");
      Ixvera.IFace.Sheelai.LeafMarshaller.Encode(toSend, field_Leaf, ch);
      Ixvera.IFace.Sheelai.FaceMarshaller.Encode(toSend, item.Face, ch);
      System.Nullable<int> field_ImpositionIndex = item.ImpositionIndex;
      toSend.Write(field_ImpositionIndex != null);
      if (field_ImpositionIndex != null)
      {
        IntMarshaller.Encode(toSend, field_ImpositionIndex.Value, ch);
      }

    }

    public static Ixvera.IFace.Sheelai.LeafFace Decode(System.IO.BinaryReader data, ConnectionHandler ch)
    {
      Ixvera.IFace.Sheelai.LeafFace item = new Ixvera.IFace.Sheelai.LeafFace();
      // Replaces the default Leaf that the LeafFace constructor created.
      item.Leaf = Ixvera.IFace.Sheelai.LeafMarshaller.Decode(data, ch);
      item.Face = Ixvera.IFace.Sheelai.FaceMarshaller.Decode(data, ch);
      // A false flag means the index was never written, so nothing more is read for it and
      // ImpositionIndex keeps the null it had from the constructor.
      bool isObjNull_ImpositionIndex = !data.ReadBoolean();
      if (!isObjNull_ImpositionIndex)
      {
        item.ImpositionIndex = IntMarshaller.Decode(data, ch);
      }

      return item;
    }

  }
}
