using System;

namespace Ixvera.IFace.Sheelai {

	/// <summary>
	/// This class realises the Margins type from the Sheelai package
	/// </summary>
	public class Margins {

		/// <summary>
		/// All four margins are doubles, so they are compared exactly. Values produced by different
		/// arithmetic can compare unequal.
		/// </summary>
		public double Top { get; set; }

		public double Left { get; set; }

		public double Bottom { get; set; }

		public double Right { get; set; }

		/// <summary>
		/// Create empty instance
		/// </summary>
		public Margins() {
		}

		/// <summary>
		/// Create deep copy of instance
		/// </summary>
		public Margins(Margins orig) {
			// Only value fields are copied, so the copy shares nothing with the original.
			Top = orig.Top;
			Left = orig.Left;
			Bottom = orig.Bottom;
			Right = orig.Right;
		}

		public override int GetHashCode() {
			// XOR of the four double hashes. Margins that hold the same value on every side still
			// produce a valid hash, since XOR keeps the result equal for equal inputs.
			int value = 0;

			value = value ^ Top.GetHashCode();

			value = value ^ Left.GetHashCode();

			value = value ^ Bottom.GetHashCode();

			value = value ^ Right.GetHashCode();

			return value;
		}

		public override bool Equals(object obj) {
			return obj is Margins && this == (Margins) obj;
		}

		/// <summary>
		/// Uses exact double ==. NaN never equals NaN, so a Margins containing NaN is unequal even
		/// to a deep copy of itself.
		/// </summary>
		public static bool operator ==(Margins lhs, Margins rhs) {
			var equal = true;
			if (Object.ReferenceEquals(lhs, rhs)) {
				return true;
			}
			// At least one is not null: can not be equal if the other is null
			if (((object)lhs == null) || ((object)rhs == null)) {
				return false;
			}

			equal &= (lhs.Top == rhs.Top);
			equal &= (lhs.Left == rhs.Left);
			equal &= (lhs.Bottom == rhs.Bottom);
			equal &= (lhs.Right == rhs.Right);
			return equal;
		}

		public static bool operator !=(Margins lhs, Margins rhs) {
			return !(lhs == rhs);
		}

		public override string ToString() {
			var builder = new System.Text.StringBuilder();
			builder.Append("Margins");
			builder.Append("; top=");
			// Double.ToString uses the current culture, so the decimal separator in this text
			// varies by locale.
			builder.Append(Top.ToString());
			builder.Append("; left=");
			builder.Append(Left.ToString());
			builder.Append("; bottom=");
			builder.Append(Bottom.ToString());
			builder.Append("; right=");
			builder.Append(Right.ToString());
			return builder.ToString();
		}
	}
}
