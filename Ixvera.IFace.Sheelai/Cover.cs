/*
 * Holds a cover description made of a CoverPlexity value and a MediaDescription, with a copy
 * constructor, value equality, a matching hash and a readable dump. Equality compares both
 * members, and the media is compared through MediaDescription's own field-by-field operator.
 */
using System.Text;

namespace Ixvera.IFace.Sheelai
{
	public class Cover
	{
		public CoverPlexity CoverPlexity { get; set; }
		public MediaDescription CoverMedia { get; set; } = new MediaDescription();
		public Cover()
		{
		}

		/// <summary>
		/// CoverMedia is cloned through MediaDescription's copy constructor, so later edits to the
		/// copy's media leave the original untouched. A null media stays null.
		/// </summary>
		public Cover(Cover orig)
		{
			CoverPlexity = orig.CoverPlexity;
			MediaDescription orig_CoverMedia = orig.CoverMedia;
			CoverMedia = orig_CoverMedia == null ? null : new MediaDescription(orig_CoverMedia);
		}

		public override int GetHashCode()
		{
			int ret = 0;
			// The hash XORs the member hashes, and a null CoverMedia adds nothing to it.
			ret ^= CoverPlexity.GetHashCode();
			if (CoverMedia != null)
			{
				ret ^= CoverMedia.GetHashCode();
			}

			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is Cover && this == (Cover)obj;
		}

		public static bool operator ==(Cover lhs, Cover rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;

			// Two separate MediaDescription instances with the same field values count as equal
			// here, because this comparison uses MediaDescription's overloaded operator.
			bool ret = true
				&& lhs.CoverPlexity == rhs.CoverPlexity
				&& lhs.CoverMedia == rhs.CoverMedia;

			return ret;
		}

		public static bool operator !=(Cover lhs, Cover rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder b = new StringBuilder();
			b.Append("Cover");
			b.Append("; cover_plexity=");
			b.Append(CoverPlexity.ToString());
			if (CoverMedia != null)
			{
				b.Append("; cover_media=");
				b.Append(CoverMedia.ToString());
			} else
			{
				b.Append("; cover_media='none'");
			}

			return b.ToString();
		}
	}
}
