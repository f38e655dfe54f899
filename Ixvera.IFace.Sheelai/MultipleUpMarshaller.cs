/*
 * Writes a MultipleUp as LayoutDirection then NumberOfPages, and Decode reads them in that order.
 * Neither member has a presence flag, so Encode has no null checks and SizeOf is a plain sum.
 */
using Ixvera.Proglibs.Ipc2;
using System.IO;

namespace Ixvera.IFace.Sheelai
{
	public static class MultipleUpMarshaller
	{
		public static int SizeOf(MultipleUp value)
		{
			return 0
				+ LayoutDirectionMarshaller.SizeOf(value.LayoutDirection)
				+ IntMarshaller.SizeOf(value.NumberOfPages);
		}

		public static void Encode(BinaryWriter toSend, MultipleUp item, ConnectionHandler ch)
		{
			LayoutDirectionMarshaller.Encode(toSend, item.LayoutDirection, ch);
			IntMarshaller.Encode(toSend, item.NumberOfPages, ch);
		}

		public static MultipleUp Decode(BinaryReader data, ConnectionHandler ch)
		{
		    return new MultipleUp
			{
			LayoutDirection = LayoutDirectionMarshaller.Decode(data, ch), NumberOfPages = IntMarshaller.Decode(data, ch)

			};
		}
	}
}
