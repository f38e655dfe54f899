using System.Text;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// A rectangle in user coordinates, both coordinates are inclusive.
    /// </summary>
    public class Rectangle
    {
        /// <summary>
        /// Lower left corner of the rectangle.
        /// </summary>
        public Point LowerLeft { get; set; } = new Point();

        /// <summary>
        /// Upper right corner of the rectangle.
        /// </summary>
        public Point UpperRight { get; set; } = new Point();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Rectangle()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public Rectangle(Rectangle orig)
        {
            {	/* Point */ var v = orig.LowerLeft;
                // Each corner is copied into a new Point, so changing a corner of the copy leaves
                // the original untouched; a null corner stays null.
                LowerLeft = v == null ? null : new Point(v);
            }
            {	/* Point */ var v = orig.UpperRight;
                UpperRight = v == null ? null : new Point(v);
            }
        }

        /// <summary>
        /// Computes the hashcode of the whole data structure.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the two corners means swapping LowerLeft and UpperRight gives the same hash,
            // and two equal corners cancel to 0; equality is not affected.
            int hashcodeObject = 0;
            if(LowerLeft != null)
                hashcodeObject ^= LowerLeft.GetHashCode();
            if(UpperRight != null)
                hashcodeObject ^= UpperRight.GetHashCode();
            return hashcodeObject;
        }

        /// <summary>
        /// Determines whether the specified object is structuraly identical to this
        /// instance.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        public override bool Equals(object obj)
        {
            // The cast goes to the overloaded == below, so Equals and == always agree.
            return obj is Rectangle && this == (Rectangle)obj;
        }

        /// <summary>
        /// Determines whether the two specified instances of Rectangle are structuraly identical.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator ==(Rectangle lhs, Rectangle rhs)
        {
            bool eq = true;
            // The casts to object force reference comparison; using == on Rectangle here would
            // call this operator again and never return.
            if (((object)lhs) == ((object)rhs))
                return true;
            if ((((object)lhs) == null) || (((object)rhs) == null))
                return false;
            // Point equality decides each corner, and two null corners count as equal.
            eq &= lhs.LowerLeft == rhs.LowerLeft;
            eq &= lhs.UpperRight == rhs.UpperRight;
            return eq;
        }

        /// <summary>
        /// Determines if the two specified Rectangle objects are structuraly unequal.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator !=(Rectangle lhs, Rectangle rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Return a string representation of the whole data structure.
        /// </summary>
        public override string ToString()
        {
            // The output tags each field with its wire-style name and writes 'none' for a null
            // corner.
            var sb =  new StringBuilder();
            sb.Append("Rectangle");
            if (LowerLeft != null) {
                sb.Append("; lower_left=");
                sb.Append(LowerLeft.ToString());
            } else {
                sb.Append("; lower_left='none'");
            }
            if (UpperRight != null) {
                sb.Append("; upper_right=");
                sb.Append(UpperRight.ToString());
            } else {
                sb.Append("; upper_right='none'");
            }
            return sb.ToString();
        }
    }
}
