/*
 * Carries the settings for one page. Optional members are content parameters, punching, folding
 * and four offset points, each absent when null. Required members are feed edge, media
 * description, orientation and four leaf and rotation flags. The Has* properties are computed from
 * the optional references, so clearing a reference is the only way to mark a member absent. The
 * copy constructor clones every present nested object, equality compares all fourteen members in
 * declaration order, and GetHashCode and ToString skip or label the null ones.
 */
using System.Text;

namespace Ixvera.IFace.Sheelai
{
	public class PdlPageSettings
	{
		/// <summary>
		/// This has no backing field and simply tests the reference, so it can never disagree with
		/// ContentParameters.
		/// </summary>
		public bool HasContentParameters { get { return ContentParameters != null; } }
		public ContentParameters ContentParameters { get; set; }
		public MediaFeedEdge MediaFeedEdge { get; set; }
		/// <summary>
		/// This is the only nested reference member with a default instance, because the marshaller
		/// asserts that it is non-null. The optional members default to null.
		/// </summary>
		public MediaDescription MediaDescription { get; set; } = new MediaDescription();
		public ContentOrientation ContentOrientation { get; set; }
		public bool HasPunching { get { return Punching != null; } }
		public Punching Punching { get; set; }
		public bool HasFolding { get { return Folding != null; } }
		public Folding Folding { get; set; }
		public bool HasFrontPageOffset { get { return FrontPageOffset != null; } }
		/// <summary>
		/// An absent offset is null and costs one flag byte on the wire. A present Point of any
		/// value costs the flag plus its encoding, so null and a present Point are distinct states.
		/// </summary>
		public Point FrontPageOffset { get; set; }
		public bool HasBackPageOffset { get { return BackPageOffset != null; } }
		public Point BackPageOffset { get; set; }
		public bool HasFrontImpositionOffset { get { return FrontImpositionOffset != null; } }
		public Point FrontImpositionOffset { get; set; }
		public bool HasBackImpositionOffset { get { return BackImpositionOffset != null; } }
		public Point BackImpositionOffset { get; set; }
		/// <summary>
		/// These four flags are required and always encoded through BoolMarshaller.
		/// </summary>
		public bool Rotate180 { get; set; }
		public bool Preimposed { get; set; }
		public bool LastPageOfLeaf { get; set; }
		public bool FirstPageOfLeaf { get; set; }
		public PdlPageSettings()
		{
		}

		/// <summary>
		/// Each nested object is rebuilt through its own copy constructor, so edits to the copy do
		/// not reach the original. Null members stay null, and the remaining members are assigned
		/// directly.
		/// </summary>
		public PdlPageSettings(PdlPageSettings orig)
		{
			ContentParameters orig_ContentParameters = orig.ContentParameters;
			ContentParameters = orig_ContentParameters == null ? null : new ContentParameters(orig_ContentParameters);
			MediaFeedEdge = orig.MediaFeedEdge;
			MediaDescription orig_MediaDescription = orig.MediaDescription;
			MediaDescription = orig_MediaDescription == null ? null : new MediaDescription(orig_MediaDescription);
			ContentOrientation = orig.ContentOrientation;
			Punching orig_Punching = orig.Punching;
			Punching = orig_Punching == null ? null : new Punching(orig_Punching);
			Folding orig_Folding = orig.Folding;
			Folding = orig_Folding == null ? null : new Folding(orig_Folding);
			Point orig_FrontPageOffset = orig.FrontPageOffset;
			FrontPageOffset = orig_FrontPageOffset == null ? null : new Point(orig_FrontPageOffset);
			Point orig_BackPageOffset = orig.BackPageOffset;
			BackPageOffset = orig_BackPageOffset == null ? null : new Point(orig_BackPageOffset);
			Point orig_FrontImpositionOffset = orig.FrontImpositionOffset;
			FrontImpositionOffset = orig_FrontImpositionOffset == null ? null : new Point(orig_FrontImpositionOffset);
			Point orig_BackImpositionOffset = orig.BackImpositionOffset;
			BackImpositionOffset = orig_BackImpositionOffset == null ? null : new Point(orig_BackImpositionOffset);
			Rotate180 = orig.Rotate180;
			Preimposed = orig.Preimposed;
			LastPageOfLeaf = orig.LastPageOfLeaf;
			FirstPageOfLeaf = orig.FirstPageOfLeaf;
		}

		/// <summary>
		/// Boolean.GetHashCode is 1 for true and 0 for false. If Rotate180 and Preimposed are both
		/// true, they give 1^1 = 0, the same as both false. Collisions like this are allowed, and
		/// null members contribute nothing.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 0;
			if (ContentParameters != null)
			{
				ret ^= ContentParameters.GetHashCode();
			}

			ret ^= MediaFeedEdge.GetHashCode();
			if (MediaDescription != null)
			{
				ret ^= MediaDescription.GetHashCode();
			}

			ret ^= ContentOrientation.GetHashCode();
			if (Punching != null)
			{
				ret ^= Punching.GetHashCode();
			}

			if (Folding != null)
			{
				ret ^= Folding.GetHashCode();
			}

			if (FrontPageOffset != null)
			{
				ret ^= FrontPageOffset.GetHashCode();
			}

			if (BackPageOffset != null)
			{
				ret ^= BackPageOffset.GetHashCode();
			}

			if (FrontImpositionOffset != null)
			{
				ret ^= FrontImpositionOffset.GetHashCode();
			}

			if (BackImpositionOffset != null)
			{
				ret ^= BackImpositionOffset.GetHashCode();
			}

			ret ^= Rotate180.GetHashCode();
			ret ^= Preimposed.GetHashCode();
			ret ^= LastPageOfLeaf.GetHashCode();
			ret ^= FirstPageOfLeaf.GetHashCode();
			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is PdlPageSettings && this == (PdlPageSettings)obj;
		}

		public static bool operator ==(PdlPageSettings lhs, PdlPageSettings rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;

			// Members are compared in declaration order, and the && chain stops at the first
			// mismatch. MediaDescription is compared by value through its overloaded operator.
			return lhs.ContentParameters == rhs.ContentParameters
				&& lhs.MediaFeedEdge == rhs.MediaFeedEdge
				&& lhs.MediaDescription == rhs.MediaDescription
				&& lhs.ContentOrientation == rhs.ContentOrientation
				&& lhs.Punching == rhs.Punching
				&& lhs.Folding == rhs.Folding
				&& lhs.FrontPageOffset == rhs.FrontPageOffset
				&& lhs.BackPageOffset == rhs.BackPageOffset
				&& lhs.FrontImpositionOffset == rhs.FrontImpositionOffset
				&& lhs.BackImpositionOffset == rhs.BackImpositionOffset
				&& lhs.Rotate180 == rhs.Rotate180
				&& lhs.Preimposed == rhs.Preimposed
				&& lhs.LastPageOfLeaf == rhs.LastPageOfLeaf
				&& lhs.FirstPageOfLeaf == rhs.FirstPageOfLeaf;
		}

		public static bool operator !=(PdlPageSettings lhs, PdlPageSettings rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// Every one of the fourteen labels appears in the output, with 'none' standing in for
		/// absent members. Logs therefore always have the same shape.
		/// </summary>
		public override string ToString()
		{
			StringBuilder b = new StringBuilder();
			b.Append("PdlPageSettings");
			if (ContentParameters != null)
			{
				b.Append("; content_parameters=");
				b.Append(ContentParameters.ToString());
			} else
			{
				b.Append("; content_parameters='none'");
			}

			b.Append("; media_feed_edge=");
			b.Append(MediaFeedEdge.ToString());
			if (MediaDescription != null)
			{
				b.Append("; media_description=");
				b.Append(MediaDescription.ToString());
			} else
			{
				b.Append("; media_description='none'");
			}

			b.Append("; content_orientation=");
			b.Append(ContentOrientation.ToString());
			if (Punching != null)
			{
				b.Append("; punching=");
				b.Append(Punching.ToString());
			} else
			{
				b.Append("; punching='none'");
			}

			if (Folding != null)
			{
				b.Append("; folding=");
				b.Append(Folding.ToString());
			} else
			{
				b.Append("; folding='none'");
			}

			if (FrontPageOffset != null)
			{
				b.Append("; front_page_offset=");
				b.Append(FrontPageOffset.ToString());
			} else
			{
				b.Append("; front_page_offset='none'");
			}

			if (BackPageOffset != null)
			{
				b.Append("; back_page_offset=");
				b.Append(BackPageOffset.ToString());
			} else
			{
				b.Append("; back_page_offset='none'");
			}

			if (FrontImpositionOffset != null)
			{
				b.Append("; front_imposition_offset=");
				b.Append(FrontImpositionOffset.ToString());
			} else
			{
				b.Append("; front_imposition_offset='none'");
			}

			if (BackImpositionOffset != null)
			{
				b.Append("; back_imposition_offset=");
				b.Append(BackImpositionOffset.ToString());
			} else
			{
				b.Append("; back_imposition_offset='none'");
			}

			b.Append("; rotate_180=");
			b.Append(Rotate180.ToString());
			b.Append("; preimposed=");
			b.Append(Preimposed.ToString());
			b.Append("; last_page_of_leaf=");
			b.Append(LastPageOfLeaf.ToString());
			b.Append("; first_page_of_leaf=");
			b.Append(FirstPageOfLeaf.ToString());
			return b.ToString();
		}
	}
}
