/*
 * Serializes a Trimming as its Marks flag followed by an optional TrimSize, which
 * TrimSizeMarshaller handles; Decode reads the same sequence back.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.IFace.Sheelai;
using IpcAttribute = System.Attribute;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Settings for trimming.
    /// </summary>
    public static class TrimmingMarshaller
    {
        public static int SizeOf(Trimming value)
        {
            // Marks is always present; TrimSize adds one flag byte plus its own size only when
            // set, so a Trimming without a TrimSize costs the bool size plus 1.
            return 0 +
                BoolMarshaller.SizeOf(value.Marks) +
                (1 + (value.TrimSize == null ? 0 : TrimSizeMarshaller.SizeOf(value.TrimSize)));
        }

        public static void Encode(BinaryWriter toSend, Trimming item, ConnectionHandler ch)
        {
            {	 /* Marks */
                bool v = item.Marks;
                BoolMarshaller.Encode(toSend, v, ch);
            }
            {	/* TrimSize */
                TrimSize v = item.TrimSize;
                toSend.Write(v != null);
                if (v != null) {
                    TrimSizeMarshaller.Encode(toSend, v, ch);
                }
            }
        }

            public static Trimming Decode(BinaryReader data, ConnectionHandler ch)
        {
            var obj = new Trimming();
            obj.Marks = BoolMarshaller.Decode(data, ch);
            // When the flag is false, TrimSize stays null and HasTrimSize reports false.
            if (data.ReadBoolean()) {
                obj.TrimSize = TrimSizeMarshaller.Decode(data, ch);
            }
            return obj;
        }
    }
}
