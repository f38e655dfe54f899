using System;
using System.Text;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Punching definition.
    /// </summary>
    public class Punching
    {
        /// <summary>
        /// Settings for punching.
        /// Mandatory if punching is a mandatory field.
        /// </summary>
        public PunchType Type { get; set; } = default(PunchType);

        /// <summary>
        /// Settings for finishing position.
        /// Mandatory if punching is a mandatory field.
        /// </summary>
        public FinishingPosition Position { get; set; } = default(FinishingPosition);

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Punching()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public Punching(Punching orig)
        {
            // Both fields are value types, so plain assignment gives a full copy.
            this.Type = orig.Type;
            this.Position = orig.Position;
        }

        /// <summary>
        /// Computes the hashcode of the whole data structure.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the two field hashes.
            return (0) ^ Type.GetHashCode() ^ Position.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is structuraly identical to this
        /// instance.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        public override bool Equals(object obj)
        {
            return obj is Punching && this == (Punching)obj;
        }

        /// <summary>
        /// Determines whether the two specified instances of Punching are structuraly identical.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator ==(Punching lhs, Punching rhs)
        {
            // The object casts give reference comparison, which keeps this operator from calling
            // itself.
            if (((object)lhs) == ((object)rhs))
                return true;
            if ((((object)lhs) == null) || (((object)rhs) == null))
                return false;
            // The (1 == 1) term is always true; only Type and Position decide equality.
            return 
            ((1 == 1) && (
                lhs.Type == rhs.Type)
                && (
                lhs.Position == rhs.Position))
            ;
        }

        /// <summary>
        /// Determines if the two specified Punching objects are structuraly unequal.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator !=(Punching lhs, Punching rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Return a string representation of the whole data structure.
        /// </summary>
        public override string ToString()
        {
            var sb =  new StringBuilder();
            sb.Append("Punching");
            sb.Append("; type=");
            sb.Append(Type.ToString());
            sb.Append("; position=");
            sb.Append(Position.ToString());
            return sb.ToString();
        }
    }
}
