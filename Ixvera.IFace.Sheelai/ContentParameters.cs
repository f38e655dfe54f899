/*
 * Holds the layout settings for one piece of content: an optional margin erase, zoom factor, bleed
 * box and trim box, a required content size, media box and alignment, and four side and edge
 * settings. The copy constructor, hash, equality operators and ToString all walk the members in
 * the same order and handle a null reference member the same way each time: it stays null on copy,
 * is skipped in the hash and prints as 'none'. ContentParametersMarshaller treats the four
 * optional members as possibly absent on the wire and requires the others.
 */
using System;

namespace Ixvera.IFace.Sheelai {

	/// <summary>
	/// This class realises the ContentParameters type from the Sheelai package
	/// </summary>
	public class ContentParameters {

		/// <summary>
		/// Each Has flag only reports whether the optional reference is set, and the marshaller
		/// writes this same test as a presence flag.
		/// </summary>
		public bool HasMarginErase { get {return MarginErase != null;} }
		public bool HasZoomFactor { get {return ZoomFactor != null;} }
		public bool HasBleedBox { get {return BleedBox != null;} }
		public bool HasTrimBox { get {return TrimBox != null;} }

		public Margins MarginErase { get; set; }

		/// <summary>
		/// ContentSize, MediaBox and Alignment start as new objects so that a fresh instance passes
		/// the marshaller's non-null checks, while the optional members start null.
		/// </summary>
		public Size ContentSize { get; set; } = new Size();

		public Zooming ZoomFactor { get; set; }

		public Rectangle MediaBox { get; set; } = new Rectangle();

		public Rectangle BleedBox { get; set; }

		public Rectangle TrimBox { get; set; }

		public Plexity Plexity { get; set; }

		public RequiredLeafSide RequiredLeafSide { get; set; }

		public BindingEdge BindingEdge { get; set; }

		public LeafEdge LeafEdge { get; set; }

		public Alignment Alignment { get; set; } = new Alignment();

		/// <summary>
		/// Create empty instance
		/// </summary>
		public ContentParameters() {
		}

		/// <summary>
		/// Create deep copy of instance
		/// </summary>
		public ContentParameters(ContentParameters orig) {
			// Reference members are copied through their own copy constructors, so later changes
			// to the copy leave orig's objects untouched. A null member stays null and is not
			// replaced by a default object, and orig itself must not be null.
			var margin_erase = orig.MarginErase;
			MarginErase = margin_erase == null ? null : new Margins(margin_erase);
			var content_size = orig.ContentSize;
			ContentSize = content_size == null ? null : new Size(content_size);
			var zoom_factor = orig.ZoomFactor;
			ZoomFactor = zoom_factor == null ? null : new Zooming(zoom_factor);
			var media_box = orig.MediaBox;
			MediaBox = media_box == null ? null : new Rectangle(media_box);
			var bleed_box = orig.BleedBox;
			BleedBox = bleed_box == null ? null : new Rectangle(bleed_box);
			var trim_box = orig.TrimBox;
			TrimBox = trim_box == null ? null : new Rectangle(trim_box);
			// These four members are assigned directly, not through a copy constructor.
			Plexity = orig.Plexity;
			RequiredLeafSide = orig.RequiredLeafSide;
			BindingEdge = orig.BindingEdge;
			LeafEdge = orig.LeafEdge;
			var alignment = orig.Alignment;
			Alignment = alignment == null ? null : new Alignment(alignment);
		}

		/// <summary>
		/// Combines the member hashes with XOR and skips null references, so two instances that are
		/// equal under == get the same value, as long as each member's hash agrees with its own
		/// equality.
		/// </summary>
		public override int GetHashCode() {
			int value = 0;

			if (MarginErase != null) {
				value = value ^ MarginErase.GetHashCode();
			}

			if (ContentSize != null) {
				value = value ^ ContentSize.GetHashCode();
			}

			if (ZoomFactor != null) {
				value = value ^ ZoomFactor.GetHashCode();
			}

			if (MediaBox != null) {
				value = value ^ MediaBox.GetHashCode();
			}

			if (BleedBox != null) {
				value = value ^ BleedBox.GetHashCode();
			}

			if (TrimBox != null) {
				value = value ^ TrimBox.GetHashCode();
			}

			value = value ^ Plexity.GetHashCode();

			value = value ^ RequiredLeafSide.GetHashCode();

			value = value ^ BindingEdge.GetHashCode();

			value = value ^ LeafEdge.GetHashCode();

			if (Alignment != null) {
				value = value ^ Alignment.GetHashCode();
			}

			return value;
		}

		public override bool Equals(object obj) {
			return obj is ContentParameters && this == (ContentParameters) obj;
		}

		/// <summary>
		/// Reference-equal arguments, including two nulls, give true at once. Otherwise every
		/// member must match, each compared with its own type's == operator, so Margins and
		/// Alignment are compared by value.
		/// </summary>
		public static bool operator ==(ContentParameters lhs, ContentParameters rhs) {
			var equal = true;
			if (Object.ReferenceEquals(lhs, rhs)) {
				return true;
			}
			// At least one is not null: can not be equal if the other is null
			if (((object)lhs == null) || ((object)rhs == null)) {
				return false;
			}

			equal &= (lhs.MarginErase == rhs.MarginErase);
			equal &= (lhs.ContentSize == rhs.ContentSize);
			equal &= (lhs.ZoomFactor == rhs.ZoomFactor);
			equal &= (lhs.MediaBox == rhs.MediaBox);
			equal &= (lhs.BleedBox == rhs.BleedBox);
			equal &= (lhs.TrimBox == rhs.TrimBox);
			equal &= (lhs.Plexity == rhs.Plexity);
			equal &= (lhs.RequiredLeafSide == rhs.RequiredLeafSide);
			equal &= (lhs.BindingEdge == rhs.BindingEdge);
			equal &= (lhs.LeafEdge == rhs.LeafEdge);
			equal &= (lhs.Alignment == rhs.Alignment);
			return equal;
		}

		public static bool operator !=(ContentParameters lhs, ContentParameters rhs) {
			return !(lhs == rhs);
		}

		/// <summary>
		/// Example: on a new instance each optional member appears as margin_erase='none' and the
		/// like, while ContentSize, MediaBox and Alignment print their own ToString text.
		/// </summary>
		public override string ToString() {
			var builder = new System.Text.StringBuilder();
			builder.Append("ContentParameters");
			if (MarginErase == null) {
				builder.Append("; margin_erase='none'");
			} else {
				builder.Append("; margin_erase=");
				builder.Append(MarginErase.ToString());
			}
			if (ContentSize == null) {
				builder.Append("; content_size='none'");
			} else {
				builder.Append("; content_size=");
				builder.Append(ContentSize.ToString());
			}
			if (ZoomFactor == null) {
				builder.Append("; zoom_factor='none'");
			} else {
				builder.Append("; zoom_factor=");
				builder.Append(ZoomFactor.ToString());
			}
			if (MediaBox == null) {
				builder.Append("; media_box='none'");
			} else {
				builder.Append("; media_box=");
				builder.Append(MediaBox.ToString());
			}
			if (BleedBox == null) {
				builder.Append("; bleed_box='none'");
			} else {
				builder.Append("; bleed_box=");
				builder.Append(BleedBox.ToString());
			}
			if (TrimBox == null) {
				builder.Append("; trim_box='none'");
			} else {
				builder.Append("; trim_box=");
				builder.Append(TrimBox.ToString());
			}
			builder.Append("; plexity=");
			builder.Append(Plexity.ToString());
			builder.Append("; required_leaf_side=");
			builder.Append(RequiredLeafSide.ToString());
			builder.Append("; binding_edge=");
			builder.Append(BindingEdge.ToString());
			builder.Append("; leaf_edge=");
			builder.Append(LeafEdge.ToString());
			if (Alignment == null) {
				builder.Append("; alignment='none'");
			} else {
				builder.Append("; alignment=");
				builder.Append(Alignment.ToString());
			}
			return builder.ToString();
		}
	}
}
