/*
 * Serializes PdlPageSettings in declaration order. Each of the six optional members is preceded by
 * a one-byte presence flag from BinaryWriter.Write(bool), and its body follows only when the flag
 * is true. MediaDescription and the scalar members carry no flag. Decode starts from a default
 * instance and reads flags and bodies in the same sequence, and SizeOf adds one byte per flag plus
 * each present body.
 */
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
using System.IO;

namespace Ixvera.IFace.Sheelai
{
	public static class PdlPageSettingsMarshaller
	{
		public static int SizeOf(PdlPageSettings value)
		{
			// Each optional term is 1 for the flag byte plus the body size, or 0 when the member
			// is absent. With all six optional members null, they contribute 6 bytes in total.
			return 0
				+ (1 + (value.ContentParameters == null ? 0 : ContentParametersMarshaller.SizeOf(value.ContentParameters)))
				+ MediaFeedEdgeMarshaller.SizeOf(value.MediaFeedEdge)
				+ MediaDescriptionMarshaller.SizeOf(value.MediaDescription)
				+ ContentOrientationMarshaller.SizeOf(value.ContentOrientation)
				+ (1 + (value.Punching == null ? 0 : PunchingMarshaller.SizeOf(value.Punching)))
				+ (1 + (value.Folding == null ? 0 : FoldingMarshaller.SizeOf(value.Folding)))
				+ (1 + (value.FrontPageOffset == null ? 0 : PointMarshaller.SizeOf(value.FrontPageOffset)))
				+ (1 + (value.BackPageOffset == null ? 0 : PointMarshaller.SizeOf(value.BackPageOffset)))
				+ (1 + (value.FrontImpositionOffset == null ? 0 : PointMarshaller.SizeOf(value.FrontImpositionOffset)))
				+ (1 + (value.BackImpositionOffset == null ? 0 : PointMarshaller.SizeOf(value.BackImpositionOffset)))
				+ BoolMarshaller.SizeOf(value.Rotate180)
				+ BoolMarshaller.SizeOf(value.Preimposed)
				+ BoolMarshaller.SizeOf(value.LastPageOfLeaf)
				+ BoolMarshaller.SizeOf(value.FirstPageOfLeaf);
		}

		public static void Encode(BinaryWriter toSend, PdlPageSettings item, ConnectionHandler ch)
		{
			ContentParameters _ContentParameters = item.ContentParameters;
			// The flag is written before the body so the reader knows whether a body follows. This
			// order must match Decode.
			toSend.Write(_ContentParameters != null);
			if (_ContentParameters != null)
			{
				ContentParametersMarshaller.Encode(toSend, _ContentParameters, ch);
			}

			MediaFeedEdgeMarshaller.Encode(toSend, item.MediaFeedEdge, ch);
			MediaDescription _MediaDescription = item.MediaDescription;
			// There is no flag for MediaDescription, so a null value has no encoding. The assert
			// catches it before any bytes for it are written.
			Dus.Assert(_MediaDescription != null, "Marshalling error: Non-optional element 'item.MediaDescription' in struct 'PdlPageSettings' is null!");
			MediaDescriptionMarshaller.Encode(toSend, _MediaDescription, ch);
			ContentOrientationMarshaller.Encode(toSend, item.ContentOrientation, ch);
			Punching _Punching = item.Punching;
			toSend.Write(_Punching != null);
			if (_Punching != null)
			{
				PunchingMarshaller.Encode(toSend, _Punching, ch);
			}

			Folding _Folding = item.Folding;
			toSend.Write(_Folding != null);
			if (_Folding != null)
			{
				FoldingMarshaller.Encode(toSend, _Folding, ch);
			}

			Point _FrontPageOffset = item.FrontPageOffset;
			toSend.Write(_FrontPageOffset != null);
			if (_FrontPageOffset != null)
			{
				PointMarshaller.Encode(toSend, _FrontPageOffset, ch);
			}

			Point _BackPageOffset = item.BackPageOffset;
			toSend.Write(_BackPageOffset != null);
			if (_BackPageOffset != null)
			{
				PointMarshaller.Encode(toSend, _BackPageOffset, ch);
			}

			Point _FrontImpositionOffset = item.FrontImpositionOffset;
			toSend.Write(_FrontImpositionOffset != null);
			if (_FrontImpositionOffset != null)
			{
				PointMarshaller.Encode(toSend, _FrontImpositionOffset, ch);
			}

			Point _BackImpositionOffset = item.BackImpositionOffset;
			toSend.Write(_BackImpositionOffset != null);
			if (_BackImpositionOffset != null)
			{
				PointMarshaller.Encode(toSend, _BackImpositionOffset, ch);
			}

			// The four trailing flags go through BoolMarshaller, whereas the presence flags above
			// are raw BinaryWriter booleans. SizeOf counts them the same two different ways.
			BoolMarshaller.Encode(toSend, item.Rotate180, ch);
			BoolMarshaller.Encode(toSend, item.Preimposed, ch);
			BoolMarshaller.Encode(toSend, item.LastPageOfLeaf, ch);
			BoolMarshaller.Encode(toSend, item.FirstPageOfLeaf, ch);
		}

		public static PdlPageSettings Decode(BinaryReader data, ConnectionHandler ch)
		{
			// A fresh instance leaves each absent optional member null. Its default
			// MediaDescription is replaced at the step that decodes it.
			PdlPageSettings ret = new PdlPageSettings();
			// ReadBoolean consumes exactly the one-byte flag that BinaryWriter.Write(bool)
			// produced. Only when it is true is the body read.
			if (data.ReadBoolean())
			{
				ret.ContentParameters = ContentParametersMarshaller.Decode(data, ch);
			}

			ret.MediaFeedEdge = MediaFeedEdgeMarshaller.Decode(data, ch);
			ret.MediaDescription = MediaDescriptionMarshaller.Decode(data, ch);
			ret.ContentOrientation = ContentOrientationMarshaller.Decode(data, ch);
			if (data.ReadBoolean())
			{
				ret.Punching = PunchingMarshaller.Decode(data, ch);
			}

			if (data.ReadBoolean())
			{
				ret.Folding = FoldingMarshaller.Decode(data, ch);
			}

			if (data.ReadBoolean())
			{
				ret.FrontPageOffset = PointMarshaller.Decode(data, ch);
			}

			if (data.ReadBoolean())
			{
				ret.BackPageOffset = PointMarshaller.Decode(data, ch);
			}

			if (data.ReadBoolean())
			{
				ret.FrontImpositionOffset = PointMarshaller.Decode(data, ch);
			}

			if (data.ReadBoolean())
			{
				ret.BackImpositionOffset = PointMarshaller.Decode(data, ch);
			}

			// Order matters here because all four members are bools. Swapping two reads would
			// succeed and silently exchange the values.
			ret.Rotate180 = BoolMarshaller.Decode(data, ch);
			ret.Preimposed = BoolMarshaller.Decode(data, ch);
			ret.LastPageOfLeaf = BoolMarshaller.Decode(data, ch);
			ret.FirstPageOfLeaf = BoolMarshaller.Decode(data, ch);
			return ret;
		}
	}
}
