/*
 * Encodes a JobModel in the order JobId, JobSettings, the deliverset settings list, the PDL page
 * settings list and the deliverset list. Decode reads them back in exactly that order into a fresh
 * JobModel, and SizeOf adds up the same five parts.
 */
using System.IO;

using Ixvera.Proglibs.Ipc2;

#pragma warning disable 612

namespace Ixvera.IFace.Sheelai {
	/// <summary>
	/// This class marshal and unpacks for the JobModel type from the Sheelai package
	/// </summary>
	public static class JobModelMarshaller {

		public static int SizeOf(JobModel value) {
			var retVal = 0;
			retVal += IntMarshaller.SizeOf(value.JobId);
			retVal += JobSettingsMarshaller.SizeOf(value.JobSettings);
			retVal += DeliversetSettingsListMarshaller.SizeOf(value.UniqueDeliversetSettings);
			retVal += PdlPageSettingsListMarshaller.SizeOf(value.UniquePdlPageSettings);
			retVal += DeliversetDescriptionListMarshaller.SizeOf(value.Deliversets);
			return retVal;
		}

		public static void Encode(BinaryWriter toSend, JobModel item, ConnectionHandler ch) {
			IntMarshaller.Encode(toSend, item.JobId, ch);
			var job_settings = item.JobSettings;
			// Every reference member is required and is asserted non-null just before its bytes
			// are written, so a failed assertion on a later member can come after earlier members
			// are already in toSend.
			Ixvera.Proglibs.Dus.Dus.Assert(job_settings != null, "Marshalling error: Non-optional element 'item.JobSettings' in struct 'JobModel' is null!");
			JobSettingsMarshaller.Encode(toSend, job_settings, ch);
			var unique_deliverset_settings = item.UniqueDeliversetSettings;
			Ixvera.Proglibs.Dus.Dus.Assert(unique_deliverset_settings != null, "Marshalling error: Non-optional element 'item.UniqueDeliversetSettings' in struct 'JobModel' is null!");
			DeliversetSettingsListMarshaller.Encode(toSend, unique_deliverset_settings, ch);
			var unique_pdl_page_settings = item.UniquePdlPageSettings;
			Ixvera.Proglibs.Dus.Dus.Assert(unique_pdl_page_settings != null, "Marshalling error: Non-optional element 'item.UniquePdlPageSettings' in struct 'JobModel' is null!");
			PdlPageSettingsListMarshaller.Encode(toSend, unique_pdl_page_settings, ch);
			var deliversets = item.Deliversets;
			Ixvera.Proglibs.Dus.Dus.Assert(deliversets != null, "Marshalling error: Non-optional element 'item.Deliversets' in struct 'JobModel' is null!");
			DeliversetDescriptionListMarshaller.Encode(toSend, deliversets, ch);
		}

		public static JobModel Decode(BinaryReader data, ConnectionHandler ch) {
			// The JobSettings and lists built by the constructor are all replaced by the decoded
			// ones, so none of those defaults survive.
			var item = new JobModel();
			item.JobId = IntMarshaller.Decode(data, ch);
			item.JobSettings = JobSettingsMarshaller.Decode(data, ch);
			item.UniqueDeliversetSettings = DeliversetSettingsListMarshaller.Decode(data, ch);
			item.UniquePdlPageSettings = PdlPageSettingsListMarshaller.Decode(data, ch);
			item.Deliversets = DeliversetDescriptionListMarshaller.Decode(data, ch);
			return item;
		}
	}
}

#pragma warning restore 612
