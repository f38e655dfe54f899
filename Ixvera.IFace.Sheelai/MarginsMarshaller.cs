/*
 * Writes a Margins as four doubles in the fixed order Top, Left, Bottom, Right and reads them back
 * in that same order. SizeOf is four times the size DoubleMarshaller reports, and since every
 * value is always present there is no presence flag.
 */
using System.IO;

using Ixvera.Proglibs.Ipc2;

#pragma warning disable 612

namespace Ixvera.IFace.Sheelai {
	/// <summary>
	/// This class marshal and unpacks for the Margins type from the Sheelai package
	/// </summary>
	public static class MarginsMarshaller {

		public static int SizeOf(Margins value) {
			var retVal = 0;
			retVal += DoubleMarshaller.SizeOf(value.Top);
			retVal += DoubleMarshaller.SizeOf(value.Left);
			retVal += DoubleMarshaller.SizeOf(value.Bottom);
			retVal += DoubleMarshaller.SizeOf(value.Right);
			return retVal;
		}

		public static void Encode(BinaryWriter toSend, Margins item, ConnectionHandler ch) {
			DoubleMarshaller.Encode(toSend, item.Top, ch);
			DoubleMarshaller.Encode(toSend, item.Left, ch);
			DoubleMarshaller.Encode(toSend, item.Bottom, ch);
			DoubleMarshaller.Encode(toSend, item.Right, ch);
		}

		/// <summary>
		/// Swapping two of these lines would quietly exchange those margins, because the doubles
		/// carry no names on the wire.
		/// </summary>
		public static Margins Decode(BinaryReader data, ConnectionHandler ch) {
			var item = new Margins();
			item.Top = DoubleMarshaller.Decode(data, ch);
			item.Left = DoubleMarshaller.Decode(data, ch);
			item.Bottom = DoubleMarshaller.Decode(data, ch);
			item.Right = DoubleMarshaller.Decode(data, ch);
			return item;
		}
	}
}

#pragma warning restore 612
