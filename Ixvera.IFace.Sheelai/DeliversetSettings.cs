using System.Text;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Settings for a deliveryset.
    /// </summary>
    public class DeliversetSettings
    {
        /// <summary>
        /// Whether <see cref="MultiFolding" /> should be set.
        /// </summary>
        public bool HasMultiFolding { get { return MultiFolding != null; } }

        /// <summary>
        /// Specify the folding action to be performed. 
        /// When this property is not set there will be no folding performed on this deliveryset.
        /// This property can NOT be used when at least one of the finalparts has specified a 
        /// folding in its <see cref="finalparts.FinishingSettings.Folding"/> property.
        /// </summary>
        public Folding MultiFolding { get; set; }

        /// <summary>
        /// Whether <see cref="LayoutBooklet" /> should be set.
        /// </summary>
        public bool HasLayoutBooklet { get { return LayoutBooklet != null; } }

        /// <summary>
        /// Layout option to turn on/off ‘Booklet Mode’.
        /// Required when using <see cref="LayoutMultipleUp"/>. 
        /// This option is not used if <see cref="LayoutSameUp"/> is set. 
        /// Default is off.
        /// </summary>
        public BookletLayout? LayoutBooklet { get; set; }

        /// <summary>
        /// Whether <see cref="LayoutMultipleUp" /> should be set.
        /// </summary>
        public bool HasLayoutMultipleUp { get { return LayoutMultipleUp != null; } }

        /// <summary>
        /// Settings for different documents with more than one page per document.
        /// This setting is not used if <see cref="LayoutSameUp"/> is set. 
        /// By default (not setting this property) will not be performed on this deliveryset.
        /// </summary>
        public MultipleUp LayoutMultipleUp { get; set; }

        /// <summary>
        /// Whether <see cref="LayoutSameUp" /> should be set.
        /// </summary>
        public bool HasLayoutSameUp { get { return LayoutSameUp != null; } }

        /// <summary>
        /// Settings for arranging same pages next to each other.
        /// This setting overrules any other settings.
        /// By default (not setting this property) will not be performed on this deliveryset.
        /// </summary>
        public SameUp LayoutSameUp { get; set; }

        /// <summary>
        /// Whether <see cref="Stapling" /> should be set.
        /// </summary>
        public bool HasStapling { get { return Stapling != null; } }

        /// <summary>
        /// Stapling parameters.
        /// If not set on deliveryset, nor on finalpart than no stapling will be performed.
        /// </summary>
        public Stapling Stapling { get; set; }

        /// <summary>
        /// Whether <see cref="Trimming" /> should be set.
        /// </summary>
        public bool HasTrimming { get { return Trimming != null; } }

        /// <summary>
        /// Trimming parameters.
        /// If not set on deliveryset, nor on finalpart than no trimming will be performed.
        /// </summary>
        public Trimming Trimming { get; set; }

        /// <summary>
        /// Whether <see cref="ColorBar" /> should be set.
        /// </summary>
        public bool HasColorBar { get { return ColorBar != null; } }

        /// <summary>
        /// Print a color bar in the each set within the deliveryset.
        /// </summary>
        public BarParameters ColorBar { get; set; }

        /// <summary>
        /// Whether <see cref="InfoBar" /> should be set.
        /// </summary>
        public bool HasInfoBar { get { return InfoBar != null; } }

        /// <summary>
        /// Parameters for printing an information bar in each set within the deliveryset.
        /// </summary>
        public BarParameters InfoBar { get; set; }

        /// <summary>
        /// Whether <see cref="PageNumbers" /> should be set.
        /// </summary>
        public bool HasPageNumbers { get { return PageNumbers != null; } }

        /// <summary>
        /// Print page number behind each page within the deliveryset.
        /// </summary>
        public PageNumberParameters PageNumbers { get; set; }

        /// <summary>
        /// Perfect bind this deliveryset.
        /// </summary>
        public bool PerfectBound { get; set; } = false;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DeliversetSettings()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public DeliversetSettings(DeliversetSettings orig)
        {
            {	/* Folding */ var v = orig.MultiFolding;
                // Every reference-type setting is cloned so the copy can be edited without
                // affecting the original.
                MultiFolding = v == null ? null : new Folding(v);
            }
            // LayoutBooklet is a nullable value type, so plain assignment already copies it.
            LayoutBooklet = orig.LayoutBooklet;
            {	/* MultipleUp */ var v = orig.LayoutMultipleUp;
                LayoutMultipleUp = v == null ? null : new MultipleUp(v);
            }
            {	/* SameUp */ var v = orig.LayoutSameUp;
                LayoutSameUp = v == null ? null : new SameUp(v);
            }
            {	/* Stapling */ var v = orig.Stapling;
                Stapling = v == null ? null : new Stapling(v);
            }
            {	/* Trimming */ var v = orig.Trimming;
                Trimming = v == null ? null : new Trimming(v);
            }
            {	/* BarParameters */ var v = orig.ColorBar;
                ColorBar = v == null ? null : new BarParameters(v);
            }
            {	/* BarParameters */ var v = orig.InfoBar;
                InfoBar = v == null ? null : new BarParameters(v);
            }
            {	/* PageNumberParameters */ var v = orig.PageNumbers;
                PageNumbers = v == null ? null : new PageNumberParameters(v);
            }
            PerfectBound = orig.PerfectBound;
        }

        /// <summary>
        /// Computes the hashcode of the whole data structure.
        /// </summary>
        public override int GetHashCode()
        {
            // Each present setting is XORed in; PerfectBound always counts, even when false.
            int hashcodeObject = 0;
            if(MultiFolding != null)
                hashcodeObject ^= MultiFolding.GetHashCode();
            if(LayoutBooklet != null)
                hashcodeObject ^= LayoutBooklet.GetHashCode();
            if(LayoutMultipleUp != null)
                hashcodeObject ^= LayoutMultipleUp.GetHashCode();
            if(LayoutSameUp != null)
                hashcodeObject ^= LayoutSameUp.GetHashCode();
            if(Stapling != null)
                hashcodeObject ^= Stapling.GetHashCode();
            if(Trimming != null)
                hashcodeObject ^= Trimming.GetHashCode();
            if(ColorBar != null)
                hashcodeObject ^= ColorBar.GetHashCode();
            if(InfoBar != null)
                hashcodeObject ^= InfoBar.GetHashCode();
            if(PageNumbers != null)
                hashcodeObject ^= PageNumbers.GetHashCode();
            // Two settings that are equal give the same value and cancel, so hash collisions are
            // more likely; equality is still exact.
            hashcodeObject ^= PerfectBound.GetHashCode();
            return hashcodeObject;
        }

        /// <summary>
        /// Determines whether the specified object is structuraly identical to this
        /// instance.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        public override bool Equals(object obj)
        {
            return obj is DeliversetSettings && this == (DeliversetSettings)obj;
        }

        /// <summary>
        /// Determines whether the two specified instances of DeliversetSettings are structuraly identical.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator ==(DeliversetSettings lhs, DeliversetSettings rhs)
        {
            bool eq = true;
            // The casts to object stop this operator from calling itself and return true for two
            // nulls.
            if (((object)lhs) == ((object)rhs))
                return true;
            if ((((object)lhs) == null) || (((object)rhs) == null))
                return false;
            // Each comparison uses the type's own ==, so absent fields are equal only to absent
            // fields.
            eq &= lhs.MultiFolding == rhs.MultiFolding;
            eq &= lhs.LayoutBooklet == rhs.LayoutBooklet;
            eq &= lhs.LayoutMultipleUp == rhs.LayoutMultipleUp;
            eq &= lhs.LayoutSameUp == rhs.LayoutSameUp;
            eq &= lhs.Stapling == rhs.Stapling;
            eq &= lhs.Trimming == rhs.Trimming;
            eq &= lhs.ColorBar == rhs.ColorBar;
            eq &= lhs.InfoBar == rhs.InfoBar;
            eq &= lhs.PageNumbers == rhs.PageNumbers;
            eq &= lhs.PerfectBound == rhs.PerfectBound;
            return eq;
        }

        /// <summary>
        /// Determines if the two specified DeliversetSettings objects are structuraly unequal.
        /// </summary>
        /// <param name="lhs">The first object to compare.</param>
        /// <param name="rhs">The second object to compare.</param>
        public static bool operator !=(DeliversetSettings lhs, DeliversetSettings rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Return a string representation of the whole data structure.
        /// </summary>
        public override string ToString()
        {
            // Every optional setting prints either its value or 'none', so the output shows which
            // fields are present.
            var sb =  new StringBuilder();
            sb.Append("DeliversetSettings");
            if (MultiFolding != null) {
                sb.Append("; multi_folding=");
                sb.Append(MultiFolding.ToString());
            } else {
                sb.Append("; multi_folding='none'");
            }
            if (LayoutBooklet != null) {
                sb.Append("; layout_booklet=");
                sb.Append(LayoutBooklet.ToString());
            } else {
                sb.Append("; layout_booklet='none'");
            }
            if (LayoutMultipleUp != null) {
                sb.Append("; layout_multiple_up=");
                sb.Append(LayoutMultipleUp.ToString());
            } else {
                sb.Append("; layout_multiple_up='none'");
            }
            if (LayoutSameUp != null) {
                sb.Append("; layout_same_up=");
                sb.Append(LayoutSameUp.ToString());
            } else {
                sb.Append("; layout_same_up='none'");
            }
            if (Stapling != null) {
                sb.Append("; stapling=");
                sb.Append(Stapling.ToString());
            } else {
                sb.Append("; stapling='none'");
            }
            if (Trimming != null) {
                sb.Append("; trimming=");
                sb.Append(Trimming.ToString());
            } else {
                sb.Append("; trimming='none'");
            }
            if (ColorBar != null) {
                sb.Append("; color_bar=");
                sb.Append(ColorBar.ToString());
            } else {
                sb.Append("; color_bar='none'");
            }
            if (InfoBar != null) {
                sb.Append("; info_bar=");
                sb.Append(InfoBar.ToString());
            } else {
                sb.Append("; info_bar='none'");
            }
            if (PageNumbers != null) {
                sb.Append("; page_numbers=");
                sb.Append(PageNumbers.ToString());
            } else {
                sb.Append("; page_numbers='none'");
            }
            // PerfectBound is not optional and always prints.
            sb.Append("; perfect_bound=");
            sb.Append(PerfectBound.ToString());
            return sb.ToString();
        }
    }
}
