using System.Text;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Settings for trimming size.
    /// </summary>
    public class TrimSize
    {
        /// <summary>
        /// If SET the trimming will be done to the press-sheet size, NOT SET will reduce the margin on each side with Width (and with height if available). 
        /// </summary>
        public bool TrimToTarget { get; set; }

        /// <summary>
        /// Width value in micrometer.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Whether <see cref="Height" /> should be set.
        /// </summary>
        public bool HasHeight { get { return Height != null; } }

        /// <summary>
        /// Height value in micrometer.
        /// </summary>
        public double? Height { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TrimSize()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public TrimSize(TrimSize orig)
        {
            // All fields are value types, including the nullable Height, so assignment copies
            // them.
            this.TrimToTarget = orig.TrimToTarget;
            this.Width = orig.Width;
            this.Height = orig.Height;
        }

        /// <summary>
        /// Computes the hashcode of the whole data structure.
        /// </summary>
        public override int GetHashCode()
        {
            // Height counts only when present, so a null Height and no Height hash the same way.
            int hashcodeObject = 0;
            hashcodeObject ^= TrimToTarget.GetHashCode();
            hashcodeObject ^= Width.GetHashCode();
            if(Height != null)
                hashcodeObject ^= Height.GetHashCode();
            return hashcodeObject;
        }

        /// <summary>
        /// Determines whether the specified object is structuraly identical to this
        /// instance.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        public override bool Equals(object obj)
        {
            return obj is TrimSize && this == (TrimSize)obj;
        }

        /// <summary>
        /// Determines whether the two specified instances of TrimSize are structuraly identical.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator ==(TrimSize lhs, TrimSize rhs)
        {
            if (((object)lhs) == ((object)rhs))
                return true;
            if ((((object)lhs) == null) || (((object)rhs) == null))
                return false;
            // The double == means a NaN Width or Height is never equal to itself, so such an
            // object is unequal to its own copy; null Heights compare equal.
            return 
            ((1 == 1) && (
                lhs.TrimToTarget == rhs.TrimToTarget)
                && (
                lhs.Width == rhs.Width)
                && (
                lhs.Height == rhs.Height))
            ;
        }

        /// <summary>
        /// Determines if the two specified TrimSize objects are structuraly unequal.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator !=(TrimSize lhs, TrimSize rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Return a string representation of the whole data structure.
        /// </summary>
        public override string ToString()
        {
            var sb =  new StringBuilder();
            sb.Append("TrimSize");
            sb.Append("; trim_to_target=");
            sb.Append(TrimToTarget.ToString());
            sb.Append("; width=");
            // This uses the current culture's number format, so the decimal separator can vary
            // between machines.
            sb.Append(Width.ToString());
            if (Height != null) {
                sb.Append("; height=");
                sb.Append(Height.ToString());
            } else {
                sb.Append("; height='none'");
            }
            return sb.ToString();
        }
    }
}
