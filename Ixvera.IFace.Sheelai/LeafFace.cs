/*
 * Pairs a Leaf with a Face value and an optional imposition index, with the same copy, equality,
 * hash and text members as the other types here. A new instance has a fresh Leaf, a null index and
 * Face at its type's default. Hashing, ToString and LeafFaceMarshaller.Encode all read Face
 * without a null check.
 */
namespace Ixvera.IFace.Sheelai
{

  using System;
  using System.Text;

  public class LeafFace
  {
    public Ixvera.IFace.Sheelai.Leaf Leaf
    {
      get; set;
    } = new Ixvera.IFace.Sheelai.Leaf();

    public Ixvera.IFace.Sheelai.Face Face
    {
      get; set;
    }

    public bool HasImpositionIndex { get {return ImpositionIndex != null;}}
    public System.Nullable<int> ImpositionIndex
    {
      get; set;
    }

    public LeafFace()
    {
    }

    /// <summary>
    /// Deep-copies the Leaf; Face is assigned as is and the nullable index is copied by value.
    /// </summary>
    public LeafFace(LeafFace orig)
    {
      Ixvera.IFace.Sheelai.Leaf orig_Leaf = orig.Leaf;
      this.Leaf = orig_Leaf == null ? null : new Ixvera.IFace.Sheelai.Leaf(orig_Leaf);
      this.Face = orig.Face;
      this.ImpositionIndex = orig.ImpositionIndex;
    }

    /// <summary>
    /// XOR of the Leaf's hash (when set), Face's hash and the index hash; an unset index and an
    /// index of 0 contribute the same 0.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = 0;
      if (this.Leaf != null)
      {
        hash ^= this.Leaf.GetHashCode();
      }

      hash ^= this.Face.GetHashCode();
      if (ImpositionIndex != null)
      {
        hash ^= ImpositionIndex.GetHashCode();
      }

      return hash;
    }

    public override bool Equals(object obj)
    {
      return obj is LeafFace && this == (LeafFace)obj;
    }

    /// <summary>
    /// After the reference and null checks, compares Leaf with Leaf's own == and Face with ==. The
    /// indexes are compared with Nullable.Equals, so two unset indexes match.
    /// </summary>
    public static bool operator ==(LeafFace lhs, LeafFace rhs)
    {
      bool result = true;
      if (object.ReferenceEquals(lhs, rhs))
      {
        return true;
      }

      if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }

      result = result
               && lhs.Leaf == rhs.Leaf
               && lhs.Face == rhs.Face
               && Nullable.Equals<int>(lhs.ImpositionIndex, rhs.ImpositionIndex)
      ;
      return result;
    }

    public static bool operator !=(LeafFace lhs, LeafFace rhs)
    {
      return !(lhs == rhs);
    }

    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();
      string objectName = "LeafFace";
      builder.Append(objectName);
      if (Leaf != null)
      {
        builder.Append("; leaf=");
        builder.Append(Leaf.ToString());
      }
      else
      {
        builder.Append("; leaf='none'");
      }

      builder.Append("; face=");
      builder.Append(Face.ToString());
      if (ImpositionIndex != null)
      {
        builder.Append("; imposition_index=");
        builder.Append(ImpositionIndex.ToString());
      }
      else
      {
        builder.Append("; imposition_index='none'");
      }

      return builder.ToString();
    }

  }
}
