/*
 * Holds one imposition: an optional index, a list of render instructions, a transformation to
 * sheet space and a clip rectangle. It provides a deep copy, value equality, hashing and a text
 * form. A new instance starts with an empty list, fresh Transformation and Rectangle objects and
 * no index, so only Index is null unless a caller sets the others to null. Equality and hashing
 * treat a null member as a distinct state. Nested members are compared with their own == and
 * GetHashCode, so those types decide how deep the comparison goes.
 */
namespace Ixvera.IFace.Sheelai
{

  using System;
  using System.Text;
  using System.Collections.Generic;

  public class Imposition
  {
    /// <summary>
    /// True once an index is set; an unset Index is printed by ToString as 'none'.
    /// </summary>
    public bool HasIndex { get {return Index != null;}}
    public System.Nullable<int> Index
    {
      get; set;
    }

    public System.Collections.Generic.List<Ixvera.IFace.Sheelai.RenderInstruction> RenderInstructions
    {
      get; set;
    } = new System.Collections.Generic.List<RenderInstruction>();

    public Ixvera.IFace.Sheelai.Transformation CtmToSheet
    {
      get; set;
    } = new Ixvera.IFace.Sheelai.Transformation();

    public Ixvera.IFace.Sheelai.Rectangle ClipPath
    {
      get; set;
    } = new Ixvera.IFace.Sheelai.Rectangle();

    public Imposition()
    {
    }

    /// <summary>
    /// Index is copied by value; the list and nested objects are cloned. A null list in the
    /// original stays null in the copy.
    /// </summary>
    public Imposition(Imposition orig)
    {
      this.Index = orig.Index;
      if (orig.RenderInstructions != null)
      {
        this.RenderInstructions = new System.Collections.Generic.List<Ixvera.IFace.Sheelai.RenderInstruction>(orig.RenderInstructions.Count);
        foreach (var item in orig.RenderInstructions)
        {
          Ixvera.IFace.Sheelai.RenderInstruction copy = new Ixvera.IFace.Sheelai.RenderInstruction(item);
          this.RenderInstructions.Add(copy);
        }
      }
      else
      {
        this.RenderInstructions = null;
      }

      Ixvera.IFace.Sheelai.Transformation orig_CtmToSheet = orig.CtmToSheet;
      this.CtmToSheet = orig_CtmToSheet == null ? null : new Ixvera.IFace.Sheelai.Transformation(orig_CtmToSheet);
      Ixvera.IFace.Sheelai.Rectangle orig_ClipPath = orig.ClipPath;
      this.ClipPath = orig_ClipPath == null ? null : new Ixvera.IFace.Sheelai.Rectangle(orig_ClipPath);
    }

    /// <summary>
    /// XORs the hash of each non-null member, and the list contributes only its Count. Impositions
    /// equal under == have lists of the same length, so they always hash alike, while same-length
    /// lists with different items collide. An unset Index and an Index of 0 both add 0.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = 0;
      if (this.Index != null)
      {
        hash ^= this.Index.GetHashCode();
      }

      if (this.RenderInstructions != null)
      {
        hash ^= this.RenderInstructions.Count.GetHashCode();
      }

      if (this.CtmToSheet != null)
      {
        hash ^= this.CtmToSheet.GetHashCode();
      }

      if (this.ClipPath != null)
      {
        hash ^= this.ClipPath.GetHashCode();
      }

      return hash;
    }

    public override bool Equals(object obj)
    {
      return obj is Imposition && this == (Imposition)obj;
    }

    /// <summary>
    /// Reference-equal (including both null) gives true and exactly one null gives false. Otherwise
    /// the index, list, transformation and clip path are checked in turn, and the first mismatch
    /// decides.
    /// </summary>
    public static bool operator ==(Imposition lhs, Imposition rhs)
    {
      if (object.ReferenceEquals(lhs, rhs))
      {
        return true;
      }

      if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }

      bool result = true;
      // Nullable.Equals counts two unset indexes as equal and an unset index against a set one as
      // different.
      result = result
               && Nullable.Equals<int>(lhs.Index, rhs.Index)
      ;
      // The lists must be both null or both set. When this holds and lhs has a list, rhs has one
      // too, so reading rhs Count below cannot meet null.
      result = result
               && (
                   lhs.RenderInstructions == null && rhs.RenderInstructions == null ||
                   lhs.RenderInstructions != null && rhs.RenderInstructions != null
                  )
      ;
      if (result)
      {
        if (lhs.RenderInstructions != null)
        {
          result = result && lhs.RenderInstructions.Count == rhs.RenderInstructions.Count;
          // The loop body is empty: the increment clause compares item i and advances i, and the
          // condition stops at the first false. With three items where index 1 differs, it
          // compares 0 (true) and 1 (false), then exits without reading index 2; two empty lists
          // skip the loop and stay equal.
          for (int i = 0; (result) && (i < lhs.RenderInstructions.Count); result = result && lhs.RenderInstructions[i] == rhs.RenderInstructions[i], i++)
          {
          }
        }
      }

      result = result
               && lhs.CtmToSheet == rhs.CtmToSheet
      ;
      result = result
               && lhs.ClipPath == rhs.ClipPath
      ;
      return result;
    }

    public static bool operator !=(Imposition lhs, Imposition rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Builds one semicolon-separated line with a snake_case label per member, writing 'none' for
    /// any null member, e.g. "Imposition; index=2; render_instructions=[...]; ...".
    /// </summary>
    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();
      string objectName = "Imposition";
      builder.Append(objectName);
      if (Index != null)
      {
        builder.Append("; index=");
        builder.Append(Index.ToString());
      }
      else
      {
        builder.Append("; index='none'");
      }

      if (RenderInstructions != null)
      {
        builder.Append("; render_instructions=");
        // The instructions are printed in brackets, separated by commas.
        builder.Append("[" + string.Join(", ", RenderInstructions) + "]");
      }
      else
      {
        builder.Append("; render_instructions='none'");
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

      if (ClipPath != null)
      {
        builder.Append("; clip_path=");
        builder.Append(ClipPath.ToString());
      }
      else
      {
        builder.Append("; clip_path='none'");
      }

      return builder.ToString();
    }

  }
}
