/*
 * Describes a print medium: name, description, color, size, weight, tab, insert flag, cycle length
 * and punch count. The copy constructor duplicates the nested Size and shares the immutable
 * strings. Equality compares all nine members, GetHashCode XORs their hashes while skipping null
 * references, and ToString writes 'none' for null ones.
 */
using System.Text;

namespace Ixvera.IFace.Sheelai
{
	public class MediaDescription
	{
		/// <summary>
		/// The three strings start as "" rather than null, but setters may still assign null.
		/// GetHashCode and ToString both handle that case.
		/// </summary>
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public string Color { get; set; } = "";
		/// <summary>
		/// Size starts as a fresh instance because the marshaller asserts that it is non-null.
		/// </summary>
		public Size Size { get; set; } = new Size();
		public int Weight { get; set; }
		public MediaTab Tab { get; set; }
		public bool Insert { get; set; }
		public int CycleLength { get; set; }
		public int PunchCount { get; set; }
		public MediaDescription()
		{
		}

		/// <summary>
		/// Strings are copied by reference, which is harmless since .NET strings are immutable.
		/// Size gets its own clone, so editing it on the copy does not reach the original.
		/// </summary>
		public MediaDescription(MediaDescription orig)
		{
			Name = orig.Name;
			Description = orig.Description;
			Color = orig.Color;
			Size orig_Size = orig.Size;
			Size = orig_Size == null ? null : new Size(orig_Size);
			Weight = orig.Weight;
			Tab = orig.Tab;
			Insert = orig.Insert;
			CycleLength = orig.CycleLength;
			PunchCount = orig.PunchCount;
		}

		/// <summary>
		/// Int32.GetHashCode returns the value itself, so equal fields cancel out. For example,
		/// CycleLength 3 and PunchCount 3 give 3^3 = 0. That is allowed, since equal objects still
		/// hash equal.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 0;
			if (Name != null)
			{
				ret ^= Name.GetHashCode();
			}

			if (Description != null)
			{
				ret ^= Description.GetHashCode();
			}

			if (Color != null)
			{
				ret ^= Color.GetHashCode();
			}

			if (Size != null)
			{
				ret ^= Size.GetHashCode();
			}

			ret ^= Weight.GetHashCode();
			ret ^= Tab.GetHashCode();
			ret ^= Insert.GetHashCode();
			ret ^= CycleLength.GetHashCode();
			ret ^= PunchCount.GetHashCode();
			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is MediaDescription && this == (MediaDescription)obj;
		}

		public static bool operator ==(MediaDescription lhs, MediaDescription rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;

			// String == compares contents ordinally, so two distinct strings with the same text
			// match. The chain stops at the first differing member.
			return lhs.Name == rhs.Name
				&& lhs.Description == rhs.Description
				&& lhs.Color == rhs.Color
				&& lhs.Size == rhs.Size
				&& lhs.Weight == rhs.Weight
				&& lhs.Tab == rhs.Tab
				&& lhs.Insert == rhs.Insert
				&& lhs.CycleLength == rhs.CycleLength
				&& lhs.PunchCount == rhs.PunchCount;
		}

		public static bool operator !=(MediaDescription lhs, MediaDescription rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// A null string prints as 'none', while an empty one prints as the label with nothing
		/// after it. This keeps the two cases distinguishable in logs.
		/// </summary>
		public override string ToString()
		{
			StringBuilder b = new StringBuilder();
			b.Append("MediaDescription");
			if (Name != null)
			{
				b.Append("; name=");
				b.Append(Name.ToString());
			} else
			{
				b.Append("; name='none'");
			}

			if (Description != null)
			{
				b.Append("; description=");
				b.Append(Description.ToString());
			} else
			{
				b.Append("; description='none'");
			}

			if (Color != null)
			{
				b.Append("; color=");
				b.Append(Color.ToString());
			} else
			{
				b.Append("; color='none'");
			}

			if (Size != null)
			{
				b.Append("; size=");
				b.Append(Size.ToString());
			} else
			{
				b.Append("; size='none'");
			}

			b.Append("; weight=");
			b.Append(Weight.ToString());
			b.Append("; tab=");
			b.Append(Tab.ToString());
			b.Append("; insert=");
			b.Append(Insert.ToString());
			b.Append("; cycle_length=");
			b.Append(CycleLength.ToString());
			b.Append("; punch_count=");
			b.Append(PunchCount.ToString());
			return b.ToString();
		}
	}
}
