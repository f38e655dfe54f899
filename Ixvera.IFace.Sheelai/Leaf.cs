/*
 * Describes one leaf: the Sheet it lies on, its Size, a transformation to sheet space and an
 * optional shape path string, with deep copy, value equality, hashing and a text form. A new Leaf
 * starts with fresh Sheet, Size and Transformation objects and a null path, and LeafMarshaller
 * asserts that those three objects are non-null before encoding.
 */
namespace Ixvera.IFace.Sheelai
{
  using System.Text;

  public class Leaf
  {
    public Ixvera.IFace.Sheelai.Sheet Sheet
    {
      get; set;
    } = new Ixvera.IFace.Sheelai.Sheet();

    public Ixvera.IFace.Sheelai.Size Size
    {
      get; set;
    } = new Ixvera.IFace.Sheelai.Size();

    public Ixvera.IFace.Sheelai.Transformation CtmToSheet
    {
      get; set;
    } = new Ixvera.IFace.Sheelai.Transformation();

    public bool HasLeafShapePath { get {return LeafShapePath != null;}}
    public string LeafShapePath
    {
      get; set;
    }

    public Leaf()
    {
    }

    /// <summary>
    /// Clones Sheet, Size and CtmToSheet through their copy constructors, keeping null as null. The
    /// path string is shared rather than copied, which is enough because strings cannot be changed.
    /// </summary>
    public Leaf(Leaf orig)
    {
      Ixvera.IFace.Sheelai.Sheet orig_Sheet = orig.Sheet;
      this.Sheet = orig_Sheet == null ? null : new Ixvera.IFace.Sheelai.Sheet(orig_Sheet);
      Ixvera.IFace.Sheelai.Size orig_Size = orig.Size;
      this.Size = orig_Size == null ? null : new Ixvera.IFace.Sheelai.Size(orig_Size);
      Ixvera.IFace.Sheelai.Transformation orig_CtmToSheet = orig.CtmToSheet;
      this.CtmToSheet = orig_CtmToSheet == null ? null : new Ixvera.IFace.Sheelai.Transformation(orig_CtmToSheet);
      this.LeafShapePath = orig.LeafShapePath;
    }

    /// <summary>
    /// XOR of the non-null members' hashes; a leaf whose members are all null hashes to 0.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = 0;
      if (this.Sheet != null)
      {
        hash ^= this.Sheet.GetHashCode();
      }

      if (this.Size != null)
      {
        hash ^= this.Size.GetHashCode();
      }

      if (this.CtmToSheet != null)
      {
        hash ^= this.CtmToSheet.GetHashCode();
      }

      if (this.LeafShapePath != null)
      {
        hash ^= this.LeafShapePath.GetHashCode();
      }

      return hash;
    }

    public override bool Equals(object obj)
    {
      return obj is Leaf && this == (Leaf)obj;
    }

    /// <summary>
    /// After the reference and null checks, compares member by member. Sheet, Size and CtmToSheet
    /// use their own ==, and the path uses string equality, so two distinct string objects with the
    /// same characters match.
    /// </summary>
    public static bool operator ==(Leaf lhs, Leaf rhs)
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
               && lhs.Sheet == rhs.Sheet
               && lhs.Size == rhs.Size
               && lhs.CtmToSheet == rhs.CtmToSheet
               && lhs.LeafShapePath == rhs.LeafShapePath
      ;
      return result;
    }

    public static bool operator !=(Leaf lhs, Leaf rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Prints each member after its label, or 'none' when null, nesting the sheet's and size's own
    /// text inside this line.
    /// </summary>
    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();
      string objectName = "Leaf";
      builder.Append(objectName);
      if (Sheet != null)
      {
        builder.Append("; sheet=");
        builder.Append(Sheet.ToString());
      }
      else
      {
        builder.Append("; sheet='none'");
      }

      if (Size != null)
      {
        builder.Append("; size=");
        builder.Append(Size.ToString());
      }
      else
      {
        builder.Append("; size='none'");
      }

      if (CtmToSheet != null)
      {
        builder.Append("; ctm_to_sheet=");
        builder.Append(CtmToSheet.ToString());
      }
      else
      {
        builder.Append("; ctm_to_sheet='none'");
      }

      if (LeafShapePath != null)
      {
        builder.Append("; leaf_shape_path=");
        builder.Append(LeafShapePath.ToString());
      }
      else
      {
        builder.Append("; leaf_shape_path='none'");
      }

      return builder.ToString();
    }

  }
}
