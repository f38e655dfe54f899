/*
 * Serializes a Cover as its CoverPlexity followed by its CoverMedia, and Decode reads them back in
 * that same order. SizeOf adds the two encoded sizes, and neither member carries a presence flag.
 */
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
using System.IO;

namespace Ixvera.IFace.Sheelai
{
	public static class CoverMarshaller
	{
		public static int SizeOf(Cover value)
		{
			return 0
				+ CoverPlexityMarshaller.SizeOf(value.CoverPlexity)
				+ MediaDescriptionMarshaller.SizeOf(value.CoverMedia);
		}

		public static void Encode(BinaryWriter toSend, Cover item, ConnectionHandler ch)
		{
			CoverPlexityMarshaller.Encode(toSend, item.CoverPlexity, ch);
			MediaDescription _CoverMedia = item.CoverMedia;
			// The wire format has no flag marking CoverMedia as absent, so a null cannot be
			// represented. Dus.Assert checks for it before encoding.
			Dus.Assert(_CoverMedia != null, "Marshalling error: Non-optional element 'item.CoverMedia' in struct 'Cover' is null!");
			MediaDescriptionMarshaller.Encode(toSend, _CoverMedia, ch);
		}

		public static Cover Decode(BinaryReader data, ConnectionHandler ch)
		{
		    // Object initializer assignments run in textual order, so CoverPlexity is read before
		    // CoverMedia. This matches the order Encode writes them.
		    return new Cover
			{
			CoverPlexity = CoverPlexityMarshaller.Decode(data, ch), CoverMedia = MediaDescriptionMarshaller.Decode(data, ch)

			};
		}
	}
}
