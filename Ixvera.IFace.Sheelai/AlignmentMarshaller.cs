/*
 * Converts an Alignment to and from its binary form for Ipc2 messages by handing the vertical part
 * and then the horizontal part to their own marshallers. SizeOf adds the two parts' sizes, and
 * Decode must read in the same order that Encode writes.
 */
using System.IO;

using Ixvera.Proglibs.Ipc2;

#pragma warning disable 612

namespace Ixvera.IFace.Sheelai {
	/// <summary>
	/// This class marshal and unpacks for the Alignment type from the Sheelai package
	/// </summary>
	public static class AlignmentMarshaller {

		public static int SizeOf(Alignment value) {
			var retVal = 0;
			retVal += AlignmentVerticalMarshaller.SizeOf(value.Vertical);
			retVal += AlignmentHorizontalMarshaller.SizeOf(value.Horizontal);
			return retVal;
		}

		public static void Encode(BinaryWriter toSend, Alignment item, ConnectionHandler ch) {
			AlignmentVerticalMarshaller.Encode(toSend, item.Vertical, ch);
			AlignmentHorizontalMarshaller.Encode(toSend, item.Horizontal, ch);
		}

		public static Alignment Decode(BinaryReader data, ConnectionHandler ch) {
			var item = new Alignment();
			// Vertical is read first to match Encode, because the stream carries no field names
			// and reading in another order would misplace every later field.
			item.Vertical = AlignmentVerticalMarshaller.Decode(data, ch);
			item.Horizontal = AlignmentHorizontalMarshaller.Decode(data, ch);
			return item;
		}
	}
}

#pragma warning restore 612
