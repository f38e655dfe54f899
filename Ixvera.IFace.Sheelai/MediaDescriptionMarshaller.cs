/*
 * Encodes the nine MediaDescription members in a fixed order with no presence flags, so every
 * member is always on the wire. SizeOf, Encode and Decode list the members in the same order.
 * Adding or reordering a member in one of them without the others misaligns every later read.
 */
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
using System.IO;

namespace Ixvera.IFace.Sheelai
{
	public static class MediaDescriptionMarshaller
	{
		public static int SizeOf(MediaDescription value)
		{
			// The result is the exact byte count Encode produces: the sum of each member's own
			// marshaller size.
			return 0
				+ StringMarshaller.SizeOf(value.Name)
				+ StringMarshaller.SizeOf(value.Description)
				+ StringMarshaller.SizeOf(value.Color)
				+ SizeMarshaller.SizeOf(value.Size)
				+ IntMarshaller.SizeOf(value.Weight)
				+ MediaTabMarshaller.SizeOf(value.Tab)
				+ BoolMarshaller.SizeOf(value.Insert)
				+ IntMarshaller.SizeOf(value.CycleLength)
				+ IntMarshaller.SizeOf(value.PunchCount);
		}

		public static void Encode(BinaryWriter toSend, MediaDescription item, ConnectionHandler ch)
		{
			StringMarshaller.Encode(toSend, item.Name, ch);
			StringMarshaller.Encode(toSend, item.Description, ch);
			StringMarshaller.Encode(toSend, item.Color, ch);
			Size _Size = item.Size;
			// Size has no presence flag, so it must be non-null. It is asserted rather than
			// skipped.
			Dus.Assert(_Size != null, "Marshalling error: Non-optional element 'item.Size' in struct 'MediaDescription' is null!");
			SizeMarshaller.Encode(toSend, _Size, ch);
			IntMarshaller.Encode(toSend, item.Weight, ch);
			MediaTabMarshaller.Encode(toSend, item.Tab, ch);
			BoolMarshaller.Encode(toSend, item.Insert, ch);
			IntMarshaller.Encode(toSend, item.CycleLength, ch);
			IntMarshaller.Encode(toSend, item.PunchCount, ch);
		}

		public static MediaDescription Decode(BinaryReader data, ConnectionHandler ch)
		{
		    // The initializer reads the members in the order Encode writes them. Weight,
		    // CycleLength and PunchCount are all ints, so swapping them would decode without error
		    // but with the values exchanged.
		    return new MediaDescription
			{
			Name = StringMarshaller.Decode(data, ch), Description = StringMarshaller.Decode(data, ch), Color = StringMarshaller.Decode(data, ch), Size = SizeMarshaller.Decode(data, ch), Weight = IntMarshaller.Decode(data, ch), Tab = MediaTabMarshaller.Decode(data, ch), Insert = BoolMarshaller.Decode(data, ch), CycleLength = IntMarshaller.Decode(data, ch), PunchCount = IntMarshaller.Decode(data, ch)

			};
		}
	}
}
