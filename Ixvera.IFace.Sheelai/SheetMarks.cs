/*
 * Holds the marks for one sheet side: a list of render instructions and a transformation to sheet
 * space, with deep copy, value equality, hashing and a text form. A new instance has an empty list
 * and a fresh Transformation, and SheetMarksMarshaller asserts that both are non-null. Equality
 * walks the list item by item while hashing uses only its length, so equal instances always hash
 * alike.
 */
namespace Ixvera.IFace.Sheelai
{

  using System;
  using System.Text;
  using System.Collections.Generic;

  public class SheetMarks
  {
    public System.Collections.Generic.List<Ixvera.IFace.Sheelai.RenderInstruction> RenderInstructions
    {
      get; set;
    } = new System.Collections.Generic.List<RenderInstruction>();

    public Ixvera.IFace.Sheelai.Transformation CtmToSheet
    {
      get; set;
    } = new Ixvera.IFace.Sheelai.Transformation();

    public SheetMarks()
    {
    }

    /// <summary>
    /// Clones each render instruction so the lists are independent. If the original's list is null,
    /// the copy's list is null too.
    /// </summary>
    public SheetMarks(SheetMarks orig)
    {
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
    }

    /// <summary>
    /// XOR of the list's Count and the transformation's hash, skipping nulls. An empty list and a
    /// null list both add 0, although == tells them apart.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = 0;
      if (this.RenderInstructions != null)
      {
        hash ^= this.RenderInstructions.Count.GetHashCode();
      }

      if (this.CtmToSheet != null)
      {
        hash ^= this.CtmToSheet.GetHashCode();
      }

      return hash;
    }

    public override bool Equals(object obj)
    {
      return obj is SheetMarks && this == (SheetMarks)obj;
    }

    /// <summary>
    /// Reference-equal (including both null) is true and exactly one null is false. Otherwise the
    /// lists must be both null or both set, have the same Count and match item by item with ==, and
    /// then the transformations must match.
    /// </summary>
    public static bool operator ==(SheetMarks lhs, SheetMarks rhs)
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
          // The condition ends the loop as soon as one pair differs, and the increment clause both
          // compares item i and advances i. Two empty lists skip the loop and stay equal.
          for (int i = 0; (result) && (i < lhs.RenderInstructions.Count); result = result && lhs.RenderInstructions[i] == rhs.RenderInstructions[i], i++)
          {
          }
        }
      }

      result = result
               && lhs.CtmToSheet == rhs.CtmToSheet
      ;
      return result;
    }

    public static bool operator !=(SheetMarks lhs, SheetMarks rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Prints the list and the transformation after their labels, or 'none' for null, e.g.
    /// "SheetMarks; render_instructions=[]; ctm_to_sheet=..." for an empty list.
    /// </summary>
    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();
      string objectName = "SheetMarks";
      builder.Append(objectName);
      if (RenderInstructions != null)
      {
        builder.Append("; render_instructions=");
        // The items are printed in brackets, separated by commas.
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

      return builder.ToString();
    }

  }
}
