/*
 * Holds bar settings (a name, a Size, a sheet edge and a horizontal alignment) as a mutable class
 * with value semantics. Equality, hashing and the text form all read these same four fields. The
 * copy constructor duplicates the Size, so a copy never shares it with its source.
 */
namespace Ixvera.IFace.Sheelai
{
using System.Text;

public class BarParameters {
    public SheetEdge Edge { get; set; }

    public AlignmentHorizontal Alignment { get; set; }

    public string Name { get; set; } = "";

    public Size Size { get; set; } = new Size();

    public BarParameters()
    {
    }

    public BarParameters(BarParameters orig)
    {
        Name = orig.Name;
        var size = orig.Size;
        // A null Size stays null. Otherwise a new Size is built from the source's, so later edits
        // to one object's Size do not reach the other.
        Size = size == null ? null : new Size(size);
        Edge = orig.Edge;
        Alignment = orig.Alignment;
    }

    public override int GetHashCode()
    {
        var hash = 0;
        if (Name != null) {
            hash ^= Name.GetHashCode();
        }
        if (Size != null) {
            hash ^= Size.GetHashCode();
        }
        hash ^= Edge.GetHashCode();
        hash ^= Alignment.GetHashCode();
        return hash;
    }

    public override bool Equals(object obj)
    {
        return obj is BarParameters && this == (BarParameters)obj;
    }

    public static bool operator ==(BarParameters lhs, BarParameters rhs)
    {
        // Casting to object forces a reference comparison here. Comparing the typed operands with
        // == would call this operator again and recurse without end.
        if ((object)lhs == (object)rhs) {
            return true;
        }
        if ((object)lhs == null || (object)rhs == null) {
            return false;
        }
        // Size is compared through Size's own == operator, so whether two sizes match by value
        // depends on that type.
        return lhs.Name == rhs.Name
            && lhs.Size == rhs.Size
            && lhs.Edge == rhs.Edge
            && lhs.Alignment == rhs.Alignment;
    }

    public static bool operator !=(BarParameters lhs, BarParameters rhs)
    {
        return !(lhs == rhs);
    }

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("BarParameters");
        // A null Name or Size prints as 'none', giving e.g. "BarParameters; name='none';
        // size='none'; edge=...; alignment=...".
        if (Name != null) {
            sb.Append("; name=");
            sb.Append(Name.ToString());
        } else {
            sb.Append("; name='none'");
        }
        if (Size != null) {
            sb.Append("; size=");
            sb.Append(Size.ToString());
        } else {
            sb.Append("; size='none'");
        }
        sb.Append("; edge=");
        sb.Append(Edge.ToString());
        sb.Append("; alignment=");
        sb.Append(Alignment.ToString());
        return sb.ToString();
    }
}

}
