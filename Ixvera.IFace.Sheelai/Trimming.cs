using System.Text;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Settings for trimming.
    /// </summary>
    public class Trimming
    {
        /// <summary>
        /// If SET will not perform trim action but only print the trim marks.
        /// </summary>
        public bool Marks { get; set; }

        /// <summary>
        /// Whether <see cref="TrimSize" /> should be set.
        /// </summary>
        public bool HasTrimSize { get { return TrimSize != null; } }

        /// <summary>
        /// Trim marks and/or trim the (press-)sheet to a certain size, if size is by default not set than no trim marks will be printed.
        /// </summary>
        public TrimSize TrimSize { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Trimming()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public Trimming(Trimming orig)
        {
            // TrimSize is cloned below, so the copy and the original never share it.
            this.Marks = orig.Marks;
            {	/* TrimSize */ var v = orig.TrimSize;
                TrimSize = v == null ? null : new TrimSize(v);
            }
        }

        /// <summary>
        /// Computes the hashcode of the whole data structure.
        /// </summary>
        public override int GetHashCode()
        {
            // Marks always counts; TrimSize counts only when present.
            int hashcodeObject = 0;
            hashcodeObject ^= Marks.GetHashCode();
            if(TrimSize != null)
                hashcodeObject ^= TrimSize.GetHashCode();
            return hashcodeObject;
        }

        /// <summary>
        /// Determines whether the specified object is structuraly identical to this
        /// instance.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        public override bool Equals(object obj)
        {
            return obj is Trimming && this == (Trimming)obj;
        }

        /// <summary>
        /// Determines whether the two specified instances of Trimming are structuraly identical.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator ==(Trimming lhs, Trimming rhs)
        {
            // The object casts stop this operator from calling itself and treat two nulls as
            // equal.
            if (((object)lhs) == ((object)rhs))
                return true;
            if ((((object)lhs) == null) || (((object)rhs) == null))
                return false;
            // TrimSize is compared with its own ==, so two absent sizes are equal.
            return 
            ((1 == 1) && (
                lhs.Marks == rhs.Marks)
                && (
                lhs.TrimSize == rhs.TrimSize))
            ;
        }

        /// <summary>
        /// Determines if the two specified Trimming objects are structuraly unequal.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator !=(Trimming lhs, Trimming rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Return a string representation of the whole data structure.
        /// </summary>
        public override string ToString()
        {
            var sb =  new StringBuilder();
            sb.Append("Trimming");
            sb.Append("; marks=");
            sb.Append(Marks.ToString());
            if (TrimSize != null) {
                sb.Append("; trim_size=");
                sb.Append(TrimSize.ToString());
            } else {
                sb.Append("; trim_size='none'");
            }
            return sb.ToString();
        }
    }
}
