using System;
using System.Text;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Foldings contains all settings for folding.
    /// </summary>
    public class Folding
    {
        /// <summary>
        /// Settings for finishing action (what type of folding to perform)
        /// </summary>
        public FoldType Type { get; set; } = default(FoldType);

        /// <summary>
        /// Print orientation within folding. This property is NOT used by folding action itself, but is passed to output module which may use the property in certain way.
        /// </summary>
        public FoldPrintSide FoldPrintSide { get; set; } = default(FoldPrintSide);

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Folding()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public Folding(Folding orig)
        {
            // Both fields are enums or value types, so assignment copies them completely.
            this.Type = orig.Type;
            this.FoldPrintSide = orig.FoldPrintSide;
        }

        /// <summary>
        /// Computes the hashcode of the whole data structure.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the two field hashes.
            return (0) ^ Type.GetHashCode() ^ FoldPrintSide.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is structuraly identical to this
        /// instance.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        public override bool Equals(object obj)
        {
            return obj is Folding && this == (Folding)obj;
        }

        /// <summary>
        /// Determines whether the two specified instances of Folding are structuraly identical.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator ==(Folding lhs, Folding rhs)
        {
            // The object casts give reference comparison, which keeps this operator from calling
            // itself.
            if (((object)lhs) == ((object)rhs))
                return true;
            if ((((object)lhs) == null) || (((object)rhs) == null))
                return false;
            // The (1 == 1) term is always true; only Type and FoldPrintSide decide equality.
            return 
            ((1 == 1) && (
                lhs.Type == rhs.Type)
                && (
                lhs.FoldPrintSide == rhs.FoldPrintSide))
            ;
        }

        /// <summary>
        /// Determines if the two specified Folding objects are structuraly unequal.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator !=(Folding lhs, Folding rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Return a string representation of the whole data structure.
        /// </summary>
        public override string ToString()
        {
            var sb =  new StringBuilder();
            sb.Append("Folding");
            sb.Append("; type=");
            sb.Append(Type.ToString());
            sb.Append("; fold_print_side=");
            sb.Append(FoldPrintSide.ToString());
            return sb.ToString();
        }
    }
}
