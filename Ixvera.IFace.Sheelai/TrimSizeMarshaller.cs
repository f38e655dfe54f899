/*
 * Serializes a TrimSize as TrimToTarget, then Width, then an optional Height, and reads them back
 * in that order. The two mandatory fields are written bare, while Height is preceded by a one-byte
 * flag saying whether a double follows.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.IFace.Sheelai;
using IpcAttribute = System.Attribute;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Settings for trimming size.
    /// </summary>
    public static class TrimSizeMarshaller
    {
        public static int SizeOf(TrimSize value)
        {
            // Only Height adds a flag byte; when Height is null it contributes exactly 1 to the
            // total.
            return 0 +
                BoolMarshaller.SizeOf(value.TrimToTarget) +
                DoubleMarshaller.SizeOf(value.Width) +
                (1 + (value.Height == null ? 0 : DoubleMarshaller.SizeOf((double)value.Height)));
        }

        public static void Encode(BinaryWriter toSend, TrimSize item, ConnectionHandler ch)
        {
            {	 /* TrimToTarget */
                bool v = item.TrimToTarget;
                BoolMarshaller.Encode(toSend, v, ch);
            }
            {	 /* Width */
                double v = item.Width;
                DoubleMarshaller.Encode(toSend, v, ch);
            }
            {	/* Height */
                double? v = item.Height;
                toSend.Write(v != null);
                if (v != null) {
                    DoubleMarshaller.Encode(toSend, (double)v, ch);
                }
            }
        }

            public static TrimSize Decode(BinaryReader data, ConnectionHandler ch)
        {
            var obj = new TrimSize();
            obj.TrimToTarget = BoolMarshaller.Decode(data, ch);
            obj.Width = DoubleMarshaller.Decode(data, ch);
            // A false flag leaves Height null, so HasHeight reports false on the decoded object.
            if (data.ReadBoolean()) {
                obj.Height = DoubleMarshaller.Decode(data, ch);
            }
            return obj;
        }
    }
}
