/*
 * Serializes a JobSettings as two optional covers, front then back, each preceded by a one-byte
 * flag that says whether a Cover follows. Cover data itself is handled by CoverMarshaller, and the
 * read order in Decode must match the write order in Encode.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.IFace.Sheelai;
using IpcAttribute = System.Attribute;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// The settings for a whole job.
    /// Optional properties are set via this structure for any objects not given a finalparts.
    /// </summary>
    public static class JobSettingsMarshaller
    {
        public static int SizeOf(JobSettings value)
        {
            // There are always two flag bytes, plus each cover's size when that cover is present;
            // with both covers null the result is 2.
            return 0 +
                (1 + (value.FrontCover == null ? 0 : CoverMarshaller.SizeOf(value.FrontCover))) +
                (1 + (value.BackCover == null ? 0 : CoverMarshaller.SizeOf(value.BackCover)));
        }

        public static void Encode(BinaryWriter toSend, JobSettings item, ConnectionHandler ch)
        {
            {	/* FrontCover */
                Cover v = item.FrontCover;
                toSend.Write(v != null);
                if (v != null) {
                    CoverMarshaller.Encode(toSend, v, ch);
                }
            }
            {	/* BackCover */
                Cover v = item.BackCover;
                toSend.Write(v != null);
                if (v != null) {
                    CoverMarshaller.Encode(toSend, v, ch);
                }
            }
        }

            public static JobSettings Decode(BinaryReader data, ConnectionHandler ch)
        {
            var obj = new JobSettings();
            // A false flag leaves the cover null, as the default constructor set it.
            if (data.ReadBoolean()) {
                obj.FrontCover = CoverMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                obj.BackCover = CoverMarshaller.Decode(data, ch);
            }
            return obj;
        }
    }
}
