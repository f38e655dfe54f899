using System.Text;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Settings for stapling.
    /// </summary>
    public class Stapling
    {
        /// <summary>
        /// Settings for finishing position.
        /// Mandatory if stapling is a mandatory field.
        /// </summary>
        public FinishingPosition Position { get; set; } = default(FinishingPosition);

        /// <summary>
        /// Number of staples  [0;2]. If 0 then there is no stapling.
        /// Mandatory if stapling is a mandatory field.
        /// </summary>
        public int StapleAmount { get; set; } = 0;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Stapling()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public Stapling(Stapling orig)
        {
            // Both fields are value types, so plain assignment gives a full copy.
            this.Position = orig.Position;
            this.StapleAmount = orig.StapleAmount;
        }

        /// <summary>
        /// Computes the hashcode of the whole data structure.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the position and amount hashes; equal values cancel, which affects only
            // distribution.
            return (0) ^ Position.GetHashCode() ^ StapleAmount.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is structuraly identical to this
        /// instance.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        public override bool Equals(object obj)
        {
            return obj is Stapling && this == (Stapling)obj;
        }

        /// <summary>
        /// Determines whether the two specified instances of Stapling are structuraly identical.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator ==(Stapling lhs, Stapling rhs)
        {
            // Casting to object compares references without calling this operator again.
            if (((object)lhs) == ((object)rhs))
                return true;
            if ((((object)lhs) == null) || (((object)rhs) == null))
                return false;
            // The (1 == 1) term is always true; the result depends only on the two field
            // comparisons.
            return 
            ((1 == 1) && (
                lhs.Position == rhs.Position)
                && (
                lhs.StapleAmount == rhs.StapleAmount))
            ;
        }

        /// <summary>
        /// Determines if the two specified Stapling objects are structuraly unequal.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator !=(Stapling lhs, Stapling rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Return a string representation of the whole data structure.
        /// </summary>
        public override string ToString()
        {
            var sb =  new StringBuilder();
            sb.Append("Stapling");
            sb.Append("; position=");
            sb.Append(Position.ToString());
            sb.Append("; staple_amount=");
            sb.Append(StapleAmount.ToString());
            return sb.ToString();
        }
    }
}
