using System;

namespace Ixvera.IFace.Sheelai {

	/// <summary>
	/// This class realises the Alignment type from the Sheelai package
	/// </summary>
	public class Alignment {

		/// <summary>
		/// Both axes are value members, so the type has no null state of its own.
		/// </summary>
		public AlignmentVertical Vertical { get; set; }

		public AlignmentHorizontal Horizontal { get; set; }

		/// <summary>
		/// Create empty instance
		/// </summary>
		public Alignment() {
		}

		/// <summary>
		/// Create deep copy of instance
		/// </summary>
		public Alignment(Alignment orig) {
			Vertical = orig.Vertical;
			Horizontal = orig.Horizontal;
		}

		public override int GetHashCode() {
			// XOR of the two axis hashes. Swapping equal hash values between axes gives the same
			// result, which is allowed because equality still tells them apart.
			int value = 0;

			value = value ^ Vertical.GetHashCode();

			value = value ^ Horizontal.GetHashCode();

			return value;
		}

		public override bool Equals(object obj) {
			return obj is Alignment && this == (Alignment) obj;
		}

		/// <summary>
		/// Equal when both axes match. The null checks above the member comparison give null-safe
		/// == semantics.
		/// </summary>
		public static bool operator ==(Alignment lhs, Alignment rhs) {
			var equal = true;
			if (Object.ReferenceEquals(lhs, rhs)) {
				return true;
			}
			// At least one is not null: can not be equal if the other is null
			if (((object)lhs == null) || ((object)rhs == null)) {
				return false;
			}

			equal &= (lhs.Vertical == rhs.Vertical);
			equal &= (lhs.Horizontal == rhs.Horizontal);
			return equal;
		}

		public static bool operator !=(Alignment lhs, Alignment rhs) {
			return !(lhs == rhs);
		}

		public override string ToString() {
			var builder = new System.Text.StringBuilder();
			builder.Append("Alignment");
			builder.Append("; vertical=");
			builder.Append(Vertical.ToString());
			builder.Append("; horizontal=");
			builder.Append(Horizontal.ToString());
			return builder.ToString();
		}
	}
}
