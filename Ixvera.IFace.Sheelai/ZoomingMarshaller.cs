/*
 * Writes Zooming as AutomaticZoom, a presence byte, then the zoom factor only when present. Decode
 * reads in the same order, and SizeOf counts the flag as one byte.
 */
using Ixvera.Proglibs.Ipc2;
using System.IO;

namespace Ixvera.IFace.Sheelai
{
	public static class ZoomingMarshaller
	{
		public static int SizeOf(Zooming value)
		{
			// With no zoom factor this is BoolMarshaller's size plus 1 for the flag alone.
			return 0
				+ BoolMarshaller.SizeOf(value.AutomaticZoom)
				+ (1 + (value.ZoomFactor == null ? 0 : IntMarshaller.SizeOf(value.ZoomFactor.Value)));
		}

		public static void Encode(BinaryWriter toSend, Zooming item, ConnectionHandler ch)
		{
			BoolMarshaller.Encode(toSend, item.AutomaticZoom, ch);
			int? _ZoomFactor = item.ZoomFactor;
			// The flag is a raw BinaryWriter boolean, matched by ReadBoolean in Decode.
			// AutomaticZoom goes through BoolMarshaller.
			toSend.Write(_ZoomFactor != null);
			if (_ZoomFactor != null)
			{
				IntMarshaller.Encode(toSend, _ZoomFactor.Value, ch);
			}

		}

		public static Zooming Decode(BinaryReader data, ConnectionHandler ch)
		{
			Zooming ret = new Zooming();
			ret.AutomaticZoom = BoolMarshaller.Decode(data, ch);
			// The factor stays null when the flag is false, so a missing factor stays distinct
			// from 0.
			if (data.ReadBoolean())
			{
				ret.ZoomFactor = IntMarshaller.Decode(data, ch);
			}

			return ret;
		}
	}
}
