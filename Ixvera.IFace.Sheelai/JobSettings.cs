using System.Text;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// The settings for a whole job.
    /// Optional properties are set via this structure for any objects not given a finalparts.
    /// </summary>
    public class JobSettings
    {
        /// <summary>
        /// Whether <see cref="FrontCover" /> should be set.
        /// </summary>
        public bool HasFrontCover { get { return FrontCover != null; } }

        /// <summary>
        /// Cover settings only used if exists.
        /// The job will have a cover if NOT set AND there is at least one NON BACK COVER page defined in the jobfile.
        /// </summary>
        public Cover FrontCover { get; set; }

        /// <summary>
        /// Whether <see cref="BackCover" /> should be set.
        /// </summary>
        public bool HasBackCover { get { return BackCover != null; } }

        /// <summary>
        /// Cover settings only exists if set, in this case a back cover will be added to the job last page.
        /// </summary>
        public Cover BackCover { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public JobSettings()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public JobSettings(JobSettings orig)
        {
            {	/* Cover */ var v = orig.FrontCover;
                // Covers are copied deeply, so the copy and the original share no Cover instance.
                FrontCover = v == null ? null : new Cover(v);
            }
            {	/* Cover */ var v = orig.BackCover;
                BackCover = v == null ? null : new Cover(v);
            }
        }

        /// <summary>
        /// Computes the hashcode of the whole data structure.
        /// </summary>
        public override int GetHashCode()
        {
            // Absent covers add nothing, so a job with no covers hashes to 0; swapping front and
            // back gives the same hash.
            int hashcodeObject = 0;
            if(FrontCover != null)
                hashcodeObject ^= FrontCover.GetHashCode();
            if(BackCover != null)
                hashcodeObject ^= BackCover.GetHashCode();
            return hashcodeObject;
        }

        /// <summary>
        /// Determines whether the specified object is structuraly identical to this
        /// instance.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        public override bool Equals(object obj)
        {
            return obj is JobSettings && this == (JobSettings)obj;
        }

        /// <summary>
        /// Determines whether the two specified instances of JobSettings are structuraly identical.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator ==(JobSettings lhs, JobSettings rhs)
        {
            bool eq = true;
            // Reference comparison through object avoids calling this operator recursively and
            // catches two nulls.
            if (((object)lhs) == ((object)rhs))
                return true;
            if ((((object)lhs) == null) || (((object)rhs) == null))
                return false;
            // Cover equality treats two absent covers as equal, and one absent against one present
            // as unequal.
            eq &= lhs.FrontCover == rhs.FrontCover;
            eq &= lhs.BackCover == rhs.BackCover;
            return eq;
        }

        /// <summary>
        /// Determines if the two specified JobSettings objects are structuraly unequal.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator !=(JobSettings lhs, JobSettings rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Return a string representation of the whole data structure.
        /// </summary>
        public override string ToString()
        {
            // An absent cover prints as 'none', which keeps it apart from a present but default
            // cover.
            var sb =  new StringBuilder();
            sb.Append("JobSettings");
            if (FrontCover != null) {
                sb.Append("; front_cover=");
                sb.Append(FrontCover.ToString());
            } else {
                sb.Append("; front_cover='none'");
            }
            if (BackCover != null) {
                sb.Append("; back_cover=");
                sb.Append(BackCover.ToString());
            } else {
                sb.Append("; back_cover='none'");
            }
            return sb.ToString();
        }
    }
}
