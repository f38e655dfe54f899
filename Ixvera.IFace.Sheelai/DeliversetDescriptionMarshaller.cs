/*
 * Writes and reads a DeliversetDescription as the settings index followed by the page-group list,
 * each through its own marshaller. SizeOf adds the same two sizes, so its order of summing does
 * not matter, but Decode must read the index first to match Encode.
 */
using System.IO;

using Ixvera.Proglibs.Ipc2;

#pragma warning disable 612

namespace Ixvera.IFace.Sheelai {
	/// <summary>
	/// This class marshal and unpacks for the DeliversetDescription type from the Sheelai package
	/// </summary>
	public static class DeliversetDescriptionMarshaller {

		public static int SizeOf(DeliversetDescription value) {
			var retVal = 0;
			retVal += PdlPagesListMarshaller.SizeOf(value.PdlPagesList);
			retVal += IntMarshaller.SizeOf(value.DeliversetSettingsIndex);
			return retVal;
		}

		public static void Encode(BinaryWriter toSend, DeliversetDescription item, ConnectionHandler ch) {
			IntMarshaller.Encode(toSend, item.DeliversetSettingsIndex, ch);
			var pdl_pages_list = item.PdlPagesList;
			// The list is required on the wire, and a null list fails this assertion before any of
			// the list is written.
			Ixvera.Proglibs.Dus.Dus.Assert(pdl_pages_list != null, "Marshalling error: Non-optional element 'item.PdlPagesList' in struct 'DeliversetDescription' is null!");
			PdlPagesListMarshaller.Encode(toSend, pdl_pages_list, ch);
		}

		public static DeliversetDescription Decode(BinaryReader data, ConnectionHandler ch) {
			var item = new DeliversetDescription();
			item.DeliversetSettingsIndex = IntMarshaller.Decode(data, ch);
			item.PdlPagesList = PdlPagesListMarshaller.Decode(data, ch);
			return item;
		}
	}
}

#pragma warning restore 612
