/*
 * Holds an optional two-up layout and a page count. The layout is a nullable value, so copying by
 * assignment copies the value itself. Equality uses lifted == on the nullable, so two absent
 * layouts match.
 */
using System.Text;

namespace Ixvera.IFace.Sheelai
{
	public class SameUp
	{
		public bool HasSame2UpLayout { get { return Same2UpLayout != null; } }
		/// <summary>
		/// As a Nullable value, absence is HasValue false, and HasSame2UpLayout reports that state.
		/// </summary>
		public Same2UpLayout? Same2UpLayout { get; set; }
		public int NumberOfPages { get; set; }
		public SameUp()
		{
		}

		public SameUp(SameUp orig)
		{
			Same2UpLayout = orig.Same2UpLayout;
			NumberOfPages = orig.NumberOfPages;
		}

		public override int GetHashCode()
		{
			int ret = 0;
			if (Same2UpLayout != null)
			{
				// The null guard is redundant because Nullable GetHashCode already returns 0 when
				// there is no value. A present layout contributes its underlying hash.
				ret ^= Same2UpLayout.GetHashCode();
			}

			ret ^= NumberOfPages.GetHashCode();
			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is SameUp && this == (SameUp)obj;
		}

		public static bool operator ==(SameUp lhs, SameUp rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;

			// Lifted equality treats null equal to null and null unequal to any present layout.
			bool ret = true
				&& lhs.Same2UpLayout == rhs.Same2UpLayout
				&& lhs.NumberOfPages == rhs.NumberOfPages;

			return ret;
		}

		public static bool operator !=(SameUp lhs, SameUp rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder b = new StringBuilder();
			b.Append("SameUp");
			if (Same2UpLayout != null)
			{
				b.Append("; same_2_up_layout=");
				b.Append(Same2UpLayout.ToString());
			} else
			{
				b.Append("; same_2_up_layout='none'");
			}

			b.Append("; number_of_pages=");
			b.Append(NumberOfPages.ToString());
			return b.ToString();
		}
	}
}
