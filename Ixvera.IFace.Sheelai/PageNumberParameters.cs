/*
 * Holds page-number settings: an optional starting page number and an Alignment. Equality, hashing
 * and ToString all use both fields, and the copy constructor duplicates the Alignment rather than
 * sharing it.
 */
namespace Ixvera.IFace.Sheelai
{
using System.Text;

public class PageNumberParameters {
    public bool HasStartingPageNumber
    {
        // True exactly when StartingPageNumber is non-null, so a caller can test presence without
        // touching the nullable.
        get { return StartingPageNumber.HasValue; }
    }

    public int? StartingPageNumber { get; set; }

    public Alignment Alignment { get; set; } = new Alignment();

    public PageNumberParameters()
    {
    }

    public PageNumberParameters(PageNumberParameters orig)
    {
        StartingPageNumber = orig.StartingPageNumber;
        var alignment = orig.Alignment;
        // A null Alignment stays null. Otherwise the copy gets its own new Alignment built from
        // the source's.
        Alignment = alignment == null ? null : new Alignment(alignment);
    }

    public override int GetHashCode()
    {
        var hash = 0;
        // A missing start number adds nothing to the hash, so an object with no start number
        // hashes the same as its Alignment alone.
        if (StartingPageNumber.HasValue) {
            hash ^= StartingPageNumber.GetHashCode();
        }
        if (Alignment != null) {
            hash ^= Alignment.GetHashCode();
        }
        return hash;
    }

    public override bool Equals(object obj)
    {
        return obj is PageNumberParameters && this == (PageNumberParameters)obj;
    }

    public static bool operator ==(PageNumberParameters lhs, PageNumberParameters rhs)
    {
        if ((object)lhs == (object)rhs) {
            return true;
        }
        if ((object)lhs == null || (object)rhs == null) {
            return false;
        }
        // Lifted int? comparison: two nulls are equal, while null against 5 is not. Alignment is
        // compared with Alignment's own == operator.
        return lhs.StartingPageNumber == rhs.StartingPageNumber
            && lhs.Alignment == rhs.Alignment;
    }

    public static bool operator !=(PageNumberParameters lhs, PageNumberParameters rhs)
    {
        return !(lhs == rhs);
    }

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("PageNumberParameters");
        // An absent value prints as 'none', e.g. "PageNumberParameters;
        // starting_page_number='none'; alignment=...".
        if (StartingPageNumber.HasValue) {
            sb.Append("; starting_page_number=");
            sb.Append(StartingPageNumber.ToString());
        } else {
            sb.Append("; starting_page_number='none'");
        }
        if (Alignment != null) {
            sb.Append("; alignment=");
            sb.Append(Alignment.ToString());
        } else {
            sb.Append("; alignment='none'");
        }
        return sb.ToString();
    }
}

}
