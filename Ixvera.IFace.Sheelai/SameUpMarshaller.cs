/*
 * Writes SameUp as a presence byte, the layout only when present, then the page count. Decode
 * mirrors that order, and SizeOf adds one for the flag.
 */
using Ixvera.Proglibs.Ipc2;
using System.IO;

namespace Ixvera.IFace.Sheelai
{
	public static class SameUpMarshaller
	{
		public static int SizeOf(SameUp value)
		{
			return 0
				+ (1 + (value.Same2UpLayout == null ? 0 : Same2UpLayoutMarshaller.SizeOf(value.Same2UpLayout.Value)))
				+ IntMarshaller.SizeOf(value.NumberOfPages);
		}

		public static void Encode(BinaryWriter toSend, SameUp item, ConnectionHandler ch)
		{
			Same2UpLayout? _Same2UpLayout = item.Same2UpLayout;
			toSend.Write(_Same2UpLayout != null);
			if (_Same2UpLayout != null)
			{
				Same2UpLayoutMarshaller.Encode(toSend, _Same2UpLayout.Value, ch);
			}

			IntMarshaller.Encode(toSend, item.NumberOfPages, ch);
		}

		public static SameUp Decode(BinaryReader data, ConnectionHandler ch)
		{
			SameUp ret = new SameUp();
			// The layout stays null unless the flag byte is true, so absence survives a round
			// trip.
			if (data.ReadBoolean())
			{
				ret.Same2UpLayout = Same2UpLayoutMarshaller.Decode(data, ch);
			}

			ret.NumberOfPages = IntMarshaller.Decode(data, ch);
			return ret;
		}
	}
}
