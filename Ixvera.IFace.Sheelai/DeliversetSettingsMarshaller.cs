/*
 * Converts a DeliversetSettings to and from a binary stream. SizeOf predicts the byte count,
 * Encode writes the fields, and Decode rebuilds an object by reading them back in the same fixed
 * order. That order is nine optional fields, each preceded by a one-byte presence flag, then
 * PerfectBound with no flag. Nested values are delegated to their own marshallers, and the
 * ConnectionHandler is handed to each of them unchanged. Encode and Decode must keep identical
 * field order, since the stream carries no names or tags.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.IFace.Sheelai;
using IpcAttribute = System.Attribute;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Settings for a deliveryset.
    /// </summary>
    public static class DeliversetSettingsMarshaller
    {
        public static int SizeOf(DeliversetSettings value)
        {
            // Each optional field costs one byte for its presence flag, written by
            // BinaryWriter.Write(bool), plus its payload only when set. With every optional field
            // null, the result is 9 plus the size of PerfectBound.
            return 0 +
                (1 + (value.MultiFolding == null ? 0 : FoldingMarshaller.SizeOf(value.MultiFolding))) +
                (1 + (value.LayoutBooklet == null ? 0 : BookletLayoutMarshaller.SizeOf(value.LayoutBooklet.Value))) +
                (1 + (value.LayoutMultipleUp == null ? 0 : MultipleUpMarshaller.SizeOf(value.LayoutMultipleUp))) +
                (1 + (value.LayoutSameUp == null ? 0 : SameUpMarshaller.SizeOf(value.LayoutSameUp))) +
                (1 + (value.Stapling == null ? 0 : StaplingMarshaller.SizeOf(value.Stapling))) +
                (1 + (value.Trimming == null ? 0 : TrimmingMarshaller.SizeOf(value.Trimming))) +
                (1 + (value.ColorBar == null ? 0 : BarParametersMarshaller.SizeOf(value.ColorBar))) +
                (1 + (value.InfoBar == null ? 0 : BarParametersMarshaller.SizeOf(value.InfoBar))) +
                (1 + (value.PageNumbers == null ? 0 : PageNumberParametersMarshaller.SizeOf(value.PageNumbers))) +

                BoolMarshaller.SizeOf(value.PerfectBound);
        }

        public static void Encode(BinaryWriter toSend, DeliversetSettings item, ConnectionHandler ch)
        {
            {	/* MultiFolding */
                Folding v = item.MultiFolding;
                // The flag comes before the payload so Decode can tell whether a Folding follows;
                // the same pattern repeats for every optional field below.
                toSend.Write(v != null);
                if (v != null) {
                    FoldingMarshaller.Encode(toSend, v, ch);
                }
            }
            {	/* LayoutBooklet */
                BookletLayout? v = item.LayoutBooklet;
                toSend.Write(v != null);
                if (v != null) {
                    // LayoutBooklet is a nullable value, so its Value is unwrapped before
                    // encoding; the null check above keeps this from throwing.
                    BookletLayoutMarshaller.Encode(toSend, v.Value, ch);
                }
            }
            {	/* LayoutMultipleUp */
                MultipleUp v = item.LayoutMultipleUp;
                toSend.Write(v != null);
                if (v != null) {
                    MultipleUpMarshaller.Encode(toSend, v, ch);
                }
            }
            {	/* LayoutSameUp */
                SameUp v = item.LayoutSameUp;
                toSend.Write(v != null);
                if (v != null) {
                    SameUpMarshaller.Encode(toSend, v, ch);
                }
            }
            {	/* Stapling */
                Stapling v = item.Stapling;
                toSend.Write(v != null);
                if (v != null) {
                    StaplingMarshaller.Encode(toSend, v, ch);
                }
            }
            {	/* Trimming */
                Trimming v = item.Trimming;
                toSend.Write(v != null);
                if (v != null) {
                    TrimmingMarshaller.Encode(toSend, v, ch);
                }
            }
            {	/* ColorBar */
                // ColorBar and InfoBar share BarParametersMarshaller, so only their position in
                // the stream tells them apart; swapping these blocks would swap the two bars on
                // decode.
                BarParameters v = item.ColorBar;
                toSend.Write(v != null);
                if (v != null) {
                    BarParametersMarshaller.Encode(toSend, v, ch);
                }
            }
            {	/* InfoBar */
                BarParameters v = item.InfoBar;
                toSend.Write(v != null);
                if (v != null) {
                    BarParametersMarshaller.Encode(toSend, v, ch);
                }
            }
            {	/* PageNumbers */
                PageNumberParameters v = item.PageNumbers;
                toSend.Write(v != null);
                if (v != null) {
                    PageNumberParametersMarshaller.Encode(toSend, v, ch);
                }
            }
            // PerfectBound is a plain bool, always written with no presence flag, and it must stay
            // last to match Decode.
            BoolMarshaller.Encode(toSend, item.PerfectBound, ch);
        }

        public static DeliversetSettings Decode(BinaryReader data, ConnectionHandler ch)
        {
            // Fields whose flag reads false are simply left unset, so they keep the null from the
            // default constructor.
            var obj = new DeliversetSettings();
            if (data.ReadBoolean()) {
                obj.MultiFolding = FoldingMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                obj.LayoutBooklet = BookletLayoutMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                obj.LayoutMultipleUp = MultipleUpMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                obj.LayoutSameUp = SameUpMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                obj.Stapling = StaplingMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                obj.Trimming = TrimmingMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                obj.ColorBar = BarParametersMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                obj.InfoBar = BarParametersMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                obj.PageNumbers = PageNumberParametersMarshaller.Decode(data, ch);
            }
            // Read last and unconditionally, mirroring Encode, and this replaces the false that
            // the property initializer gave it.
            obj.PerfectBound = BoolMarshaller.Decode(data, ch);
            return obj;
        }
    }
}
