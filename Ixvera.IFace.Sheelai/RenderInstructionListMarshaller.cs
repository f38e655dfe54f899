/*
 * Writes a list of RenderInstruction as an Int32 element count followed by each element from
 * RenderInstructionMarshaller, and Decode reads them back in the same order. SizeOf predicts the
 * byte length that Encode produces.
 */
using System.Collections.Generic;

namespace Ixvera.IFace.Sheelai
{
  public static class RenderInstructionListMarshaller
  {
    public static int SizeOf(List<RenderInstruction> value) 
    {
      // The 4 bytes are the Int32 count that Encode writes first. An empty list totals 4, and
      // elements of 10 and 6 bytes total 20.
      int _size_ = 4 /* Size of elements in list*/;
      foreach (RenderInstruction element in value)
      {
        _size_ += RenderInstructionMarshaller.SizeOf(element);
      }
      return _size_;
    }

    public static void Encode(System.IO.BinaryWriter toSend, List<RenderInstruction> renderInstructionList, Ixvera.Proglibs.Ipc2.ConnectionHandler ch)
    {
      // The count and the encoded elements both come from this snapshot, so the written count
      // matches the elements that follow.
      List<RenderInstruction> copy_renderInstructionList = new List<RenderInstruction>(renderInstructionList);
      int copy_renderInstructionList_size = copy_renderInstructionList.Count;
      toSend.Write(copy_renderInstructionList_size);
      foreach (RenderInstruction element in copy_renderInstructionList)
      {
        RenderInstructionMarshaller.Encode(toSend, element, ch);
      }
    }

    public static List<RenderInstruction> Decode(System.IO.BinaryReader data, Ixvera.Proglibs.Ipc2.ConnectionHandler ch)
    {
      int renderInstructionList_size = data.ReadInt32();
      if (renderInstructionList_size < 0)
      {
        throw new System.IO.InvalidDataException("Negative element count in render instruction list.");
      }
      // Capacity is not taken from the count read from the stream, so memory grows only as
      // elements actually decode.
      List<RenderInstruction> renderInstructionList = new List<RenderInstruction>();
      for (int i = 0; i < renderInstructionList_size; ++i)
      {
        renderInstructionList.Add(RenderInstructionMarshaller.Decode(data, ch));
      }
      return renderInstructionList;
    }
  }
}
