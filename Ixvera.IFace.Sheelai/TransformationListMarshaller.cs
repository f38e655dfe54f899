/*
 * Encodes a list of DebugTransformation as an Int32 count followed by each element from
 * DebugTransformationMarshaller, and Decode reverses this. SizeOf gives the length Encode writes.
 */
using System.Collections.Generic;

namespace Ixvera.IFace.Sheelai
{
  public static class TransformationListMarshaller
  {
    public static int SizeOf(List<DebugTransformation> value) 
    {
      // This 4 covers the Int32 count prefix. With no elements the result is 4, and three 8-byte
      // elements give 28.
      int _size_ = 4 /* Size of elements in list*/;
      foreach (DebugTransformation element in value)
      {
        _size_ += DebugTransformationMarshaller.SizeOf(element);
      }
      return _size_;
    }

    public static void Encode(System.IO.BinaryWriter toSend, List<DebugTransformation> transformationList, Ixvera.Proglibs.Ipc2.ConnectionHandler ch)
    {
      // Writing from a copy keeps the count and the loop on the same set of elements.
      List<DebugTransformation> copy_transformationList = new List<DebugTransformation>(transformationList);
      int copy_transformationList_size = copy_transformationList.Count;
      toSend.Write(copy_transformationList_size);
      foreach (DebugTransformation element in copy_transformationList)
      {
        DebugTransformationMarshaller.Encode(toSend, element, ch);
      }
    }

    public static List<DebugTransformation> Decode(System.IO.BinaryReader data, Ixvera.Proglibs.Ipc2.ConnectionHandler ch)
    {
      int transformationList_size = data.ReadInt32();
      // A negative count fails here before any element is read. A zero count returns an empty
      // list.
      if (transformationList_size < 0)
      {
        throw new System.IO.InvalidDataException("Negative element count in transformation list.");
      }
      List<DebugTransformation> transformationList = new List<DebugTransformation>();
      for (int i = 0; i < transformationList_size; ++i)
      {
        transformationList.Add(DebugTransformationMarshaller.Decode(data, ch));
      }
      return transformationList;
    }
  }
}
