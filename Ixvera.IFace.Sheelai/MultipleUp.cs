/*
 * Holds a layout direction and a page count, with a copy constructor, value equality, an XOR hash
 * and a labelled string dump.
 */
using System.Text;

namespace Ixvera.IFace.Sheelai
{
	public class MultipleUp
	{
		public LayoutDirection LayoutDirection { get; set; }
		public int NumberOfPages { get; set; }
		public MultipleUp()
		{
		}

		/// <summary>
		/// Both members are copied by plain assignment. No member is cloned here.
		/// </summary>
		public MultipleUp(MultipleUp orig)
		{
			LayoutDirection = orig.LayoutDirection;
			NumberOfPages = orig.NumberOfPages;
		}

		public override int GetHashCode()
		{
			// Starting at 0 and XORing means each member's hash is folded in once, consistent with
			// == comparing exactly these two members.
			return 0
				^ LayoutDirection.GetHashCode()
				^ NumberOfPages.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return obj is MultipleUp && this == (MultipleUp)obj;
		}

		public static bool operator ==(MultipleUp lhs, MultipleUp rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;

			bool ret = true
				&& lhs.LayoutDirection == rhs.LayoutDirection
				&& lhs.NumberOfPages == rhs.NumberOfPages;

			return ret;
		}

		public static bool operator !=(MultipleUp lhs, MultipleUp rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder b = new StringBuilder();
			b.Append("MultipleUp");
			b.Append("; layout_direction=");
			b.Append(LayoutDirection.ToString());
			b.Append("; number_of_pages=");
			b.Append(NumberOfPages.ToString());
			return b.ToString();
		}
	}
}
