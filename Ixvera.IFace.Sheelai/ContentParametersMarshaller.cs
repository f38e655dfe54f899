/*
 * Writes a ContentParameters field by field into a BinaryWriter, rebuilds it from a BinaryReader,
 * and uses SizeOf to predict the byte count. The optional members MarginErase, ZoomFactor,
 * BleedBox and TrimBox each get a bool presence flag, and their body follows only when they are
 * set. Required members are checked with Dus.Assert and written every time. Encode and Decode must
 * keep the same member order, because the stream has no field tags.
 */
using System.IO;

using Ixvera.Proglibs.Ipc2;

#pragma warning disable 612

namespace Ixvera.IFace.Sheelai {
	/// <summary>
	/// This class marshal and unpacks for the ContentParameters type from the Sheelai package
	/// </summary>
	public static class ContentParametersMarshaller {

		public static int SizeOf(ContentParameters value) {
			var retVal = 0;
			// Each optional member costs one byte for the flag that BinaryWriter.Write(bool)
			// writes, plus its body only when present. For example, a null BleedBox adds 1, and a
			// set one adds 1 plus RectangleMarshaller.SizeOf.
			retVal += 1 + (value.MarginErase == null ? 0 : MarginsMarshaller.SizeOf(value.MarginErase));
			retVal += SizeMarshaller.SizeOf(value.ContentSize);
			retVal += 1 + (value.ZoomFactor == null ? 0 : ZoomingMarshaller.SizeOf(value.ZoomFactor));
			retVal += RectangleMarshaller.SizeOf(value.MediaBox);
			retVal += 1 + (value.BleedBox == null ? 0 : RectangleMarshaller.SizeOf(value.BleedBox));
			retVal += 1 + (value.TrimBox == null ? 0 : RectangleMarshaller.SizeOf(value.TrimBox));
			retVal += PlexityMarshaller.SizeOf(value.Plexity);
			retVal += RequiredLeafSideMarshaller.SizeOf(value.RequiredLeafSide);
			retVal += BindingEdgeMarshaller.SizeOf(value.BindingEdge);
			retVal += LeafEdgeMarshaller.SizeOf(value.LeafEdge);
			retVal += AlignmentMarshaller.SizeOf(value.Alignment);
			return retVal;
		}

		public static void Encode(BinaryWriter toSend, ContentParameters item, ConnectionHandler ch) {
			var margin_erase = item.MarginErase;
			// The flag goes before the body so that Decode can tell from a single ReadBoolean
			// whether a Margins follows.
			toSend.Write(margin_erase != null);
			if (margin_erase != null) {
				MarginsMarshaller.Encode(toSend, margin_erase, ch);
			}
			var content_size = item.ContentSize;
			// Required members are asserted non-null before encoding, since the format has no way
			// to mark them absent.
			Ixvera.Proglibs.Dus.Dus.Assert(content_size != null, "Marshalling error: Non-optional element 'item.ContentSize' in struct 'ContentParameters' is null!");
			SizeMarshaller.Encode(toSend, content_size, ch);
			var zoom_factor = item.ZoomFactor;
			toSend.Write(zoom_factor != null);
			if (zoom_factor != null) {
				ZoomingMarshaller.Encode(toSend, zoom_factor, ch);
			}
			var media_box = item.MediaBox;
			Ixvera.Proglibs.Dus.Dus.Assert(media_box != null, "Marshalling error: Non-optional element 'item.MediaBox' in struct 'ContentParameters' is null!");
			RectangleMarshaller.Encode(toSend, media_box, ch);
			var bleed_box = item.BleedBox;
			toSend.Write(bleed_box != null);
			if (bleed_box != null) {
				RectangleMarshaller.Encode(toSend, bleed_box, ch);
			}
			var trim_box = item.TrimBox;
			toSend.Write(trim_box != null);
			if (trim_box != null) {
				RectangleMarshaller.Encode(toSend, trim_box, ch);
			}
			PlexityMarshaller.Encode(toSend, item.Plexity, ch);
			RequiredLeafSideMarshaller.Encode(toSend, item.RequiredLeafSide, ch);
			BindingEdgeMarshaller.Encode(toSend, item.BindingEdge, ch);
			LeafEdgeMarshaller.Encode(toSend, item.LeafEdge, ch);
			var alignment = item.Alignment;
			Ixvera.Proglibs.Dus.Dus.Assert(alignment != null, "Marshalling error: Non-optional element 'item.Alignment' in struct 'ContentParameters' is null!");
			AlignmentMarshaller.Encode(toSend, alignment, ch);
		}

		public static ContentParameters Decode(BinaryReader data, ConnectionHandler ch) {
			// A member whose flag is false stays null, because the constructor gives the optional
			// members no default. Required members overwrite the defaults the constructor created.
			var item = new ContentParameters();
			if (data.ReadBoolean()) {
				item.MarginErase = MarginsMarshaller.Decode(data, ch);
			}
			item.ContentSize = SizeMarshaller.Decode(data, ch);
			if (data.ReadBoolean()) {
				item.ZoomFactor = ZoomingMarshaller.Decode(data, ch);
			}
			item.MediaBox = RectangleMarshaller.Decode(data, ch);
			if (data.ReadBoolean()) {
				item.BleedBox = RectangleMarshaller.Decode(data, ch);
			}
			if (data.ReadBoolean()) {
				item.TrimBox = RectangleMarshaller.Decode(data, ch);
			}
			item.Plexity = PlexityMarshaller.Decode(data, ch);
			item.RequiredLeafSide = RequiredLeafSideMarshaller.Decode(data, ch);
			item.BindingEdge = BindingEdgeMarshaller.Decode(data, ch);
			item.LeafEdge = LeafEdgeMarshaller.Decode(data, ch);
			// Alignment is read last, matching its place in Encode.
			item.Alignment = AlignmentMarshaller.Decode(data, ch);
			return item;
		}
	}
}

#pragma warning restore 612
