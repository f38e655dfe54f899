/*
 * Defines a spread of up to two optional leaf faces, a positioning value and a flag for separated
 * spreads, plus SpreadMarshaller to move it through a binary stream. Spread offers deep copy,
 * value equality, hashing and a text form. The marshaller writes a presence flag before each leaf
 * face and always writes the positioning and the boolean. Through LeafFace, Leaf and Sheet,
 * encoding a spread also encodes every sheet, imposition and set of sheet marks it reaches.
 */
namespace Ixvera.IFace.Sheelai
{
  using System.Text;

  public class Spread
  {
    /// <summary>
    /// A spread can hold either leaf face, both or neither; each starts null in a new Spread.
    /// </summary>
    public bool HasFirstLeafFace { get {return FirstLeafFace != null;}}
    public Ixvera.IFace.Sheelai.LeafFace FirstLeafFace
    {
      get; set;
    }

    public bool HasSecondLeafFace { get {return SecondLeafFace != null;}}
    public Ixvera.IFace.Sheelai.LeafFace SecondLeafFace
    {
      get; set;
    }

    public Ixvera.IFace.Sheelai.SpreadPositioning Positioning
    {
      get; set;
    }

    public bool SpreadsSeparated
    {
      get; set;
    }

    public Spread()
    {
    }

    /// <summary>
    /// Clones each leaf face that is set; Positioning and the boolean are assigned as is.
    /// </summary>
    public Spread(Spread orig)
    {
      Ixvera.IFace.Sheelai.LeafFace orig_FirstLeafFace = orig.FirstLeafFace;
      this.FirstLeafFace = orig_FirstLeafFace == null ? null : new Ixvera.IFace.Sheelai.LeafFace(orig_FirstLeafFace);
      Ixvera.IFace.Sheelai.LeafFace orig_SecondLeafFace = orig.SecondLeafFace;
      this.SecondLeafFace = orig_SecondLeafFace == null ? null : new Ixvera.IFace.Sheelai.LeafFace(orig_SecondLeafFace);
      this.Positioning = orig.Positioning;
      this.SpreadsSeparated = orig.SpreadsSeparated;
    }

    /// <summary>
    /// XOR of the set leaf faces' hashes with those of Positioning and the boolean. XOR ignores
    /// order, so swapping the first and second faces leaves the hash unchanged, although == treats
    /// the two spreads as different.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = 0;
      if (this.FirstLeafFace != null)
      {
        hash ^= this.FirstLeafFace.GetHashCode();
      }

      if (this.SecondLeafFace != null)
      {
        hash ^= this.SecondLeafFace.GetHashCode();
      }

      hash ^= this.Positioning.GetHashCode();
      hash ^= this.SpreadsSeparated.GetHashCode();
      return hash;
    }

    public override bool Equals(object obj)
    {
      return obj is Spread && this == (Spread)obj;
    }

    /// <summary>
    /// Compares the faces position by position, so first and second are not interchangeable, then
    /// compares Positioning with == and the boolean.
    /// </summary>
    public static bool operator ==(Spread lhs, Spread rhs)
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
               && lhs.FirstLeafFace == rhs.FirstLeafFace
               && lhs.SecondLeafFace == rhs.SecondLeafFace
               && lhs.Positioning == rhs.Positioning
               && lhs.SpreadsSeparated == rhs.SpreadsSeparated
      ;
      return result;
    }

    public static bool operator !=(Spread lhs, Spread rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Prints both faces, writing 'none' for an unset one, then positioning and spreads_separated;
    /// bool.ToString gives True or False.
    /// </summary>
    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();
      string objectName = "Spread";
      builder.Append(objectName);
      if (FirstLeafFace != null)
      {
        builder.Append("; first_leaf_face=");
        builder.Append(FirstLeafFace.ToString());
      }
      else
      {
        builder.Append("; first_leaf_face='none'");
      }

      if (SecondLeafFace != null)
      {
        builder.Append("; second_leaf_face=");
        builder.Append(SecondLeafFace.ToString());
      }
      else
      {
        builder.Append("; second_leaf_face='none'");
      }

      builder.Append("; positioning=");
      builder.Append(Positioning.ToString());
      builder.Append("; spreads_separated=");
      builder.Append(SpreadsSeparated.ToString());
      return builder.ToString();
    }

  }
}
namespace Ixvera.IFace.Sheelai
{

  using System.Text;
  using System.IO;
  using Ixvera.Proglibs.Ipc2;
  using Ixvera.Proglibs.Dus;
  using Ixvera.IFace.Sheelai;


  /// <summary>
  /// Writes and reads a Spread in this order: flag and first face, flag and second face,
  /// positioning, then the separated flag. SizeOf, Encode and Decode must keep that order.
  /// </summary>
  public static class SpreadMarshaller
  {
    /// <summary>
    /// A spread with no faces costs 2 flag bytes plus the positioning and boolean sizes, and each
    /// present face adds its LeafFaceMarshaller.SizeOf.
    /// </summary>
    public static int SizeOf(Ixvera.IFace.Sheelai.Spread value)
    {
      return 0
             + 1
             + (value.FirstLeafFace == null ? 0 : Ixvera.IFace.Sheelai.LeafFaceMarshaller.SizeOf(value.FirstLeafFace))
             + 1
             + (value.SecondLeafFace == null ? 0 : Ixvera.IFace.Sheelai.LeafFaceMarshaller.SizeOf(value.SecondLeafFace))
             + Ixvera.IFace.Sheelai.SpreadPositioningMarshaller.SizeOf(value.Positioning)
             + BoolMarshaller.SizeOf(value.SpreadsSeparated)
      ;
    }

    public static void Encode(System.IO.BinaryWriter toSend, Ixvera.IFace.Sheelai.Spread item, ConnectionHandler ch)
    {
      Ixvera.IFace.Sheelai.LeafFace field_FirstLeafFace = item.FirstLeafFace;
      toSend.Write(field_FirstLeafFace != null);
      if (field_FirstLeafFace != null)
      {
        Ixvera.IFace.Sheelai.LeafFaceMarshaller.Encode(toSend, field_FirstLeafFace, ch);
      }

      Ixvera.IFace.Sheelai.LeafFace field_SecondLeafFace = item.SecondLeafFace;
      toSend.Write(field_SecondLeafFace != null);
      if (field_SecondLeafFace != null)
      {
        Ixvera.IFace.Sheelai.LeafFaceMarshaller.Encode(toSend, field_SecondLeafFace, ch);
      }

      Ixvera.IFace.Sheelai.SpreadPositioningMarshaller.Encode(toSend, item.Positioning, ch);
      // SpreadsSeparated is field data and goes through BoolMarshaller, unlike the presence flags
      // above, which go straight to BinaryWriter.Write.
      BoolMarshaller.Encode(toSend, item.SpreadsSeparated, ch);
    }

    public static Ixvera.IFace.Sheelai.Spread Decode(System.IO.BinaryReader data, ConnectionHandler ch)
    {
      Ixvera.IFace.Sheelai.Spread item = new Ixvera.IFace.Sheelai.Spread();
      // A false flag leaves the face null, as the Spread constructor set it, and reading moves on
      // to the next field.
      bool isObjNull_FirstLeafFace = !data.ReadBoolean();
      if (!isObjNull_FirstLeafFace)
      {
        item.FirstLeafFace = Ixvera.IFace.Sheelai.LeafFaceMarshaller.Decode(data, ch);
      }

      bool isObjNull_SecondLeafFace = !data.ReadBoolean();
      if (!isObjNull_SecondLeafFace)
      {
        item.SecondLeafFace = Ixvera.IFace.Sheelai.LeafFaceMarshaller.Decode(data, ch);
      }

      item.Positioning = Ixvera.IFace.Sheelai.SpreadPositioningMarshaller.Decode(data, ch);
      item.SpreadsSeparated = BoolMarshaller.Decode(data, ch);
      return item;
    }

  }
}
