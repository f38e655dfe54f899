/*
 * Checks the binary marshallers. Each value or list is written through a BinaryWriter into a
 * memory stream. The byte count must equal what the matching SizeOf predicts, and decoding must
 * read back exactly those bytes into an equal value. Negative counts and lengths, and lengths
 * longer than the bytes that follow, must raise InvalidDataException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.IFace.Sheelai;
using Ixvera.Proglibs.Ipc2;
using Xunit;

namespace Sheelai.Tests
{
    public class WireFormatTests
    {
        /// <summary>
        /// Encodes the value, checks that SizeOf is the number of bytes written, and decodes it again.
        /// </summary>
        private static T RoundTrip<T>(T value, Func<T, int> sizeOf, Action<BinaryWriter, T, ConnectionHandler> encode, Func<BinaryReader, ConnectionHandler, T> decode)
        {
            MemoryStream stream = new MemoryStream();
            // The connection handler is passed as null, so these marshallers must encode and
            // decode without one.
            encode(new BinaryWriter(stream), value, null);
            // SizeOf must predict the encoded length exactly; a single missing or extra byte fails
            // here.
            Assert.Equal(sizeOf(value), stream.Length);
            stream.Position = 0;
            T decoded = decode(new BinaryReader(stream), null);
            // Decode must stop exactly at the end of the stream; a lower position means it left
            // bytes unread.
            Assert.Equal(stream.Length, stream.Position);
            return decoded;
        }

        [Fact]
        public void FilledValues_TakeExactlyTheirSize_AndDecodeEqual()
        {
            // A second call to Samples builds the expected value, so the check relies on Equals
            // comparing content and on Samples returning the same content on each call.
            Assert.Equal(Samples.Sheet(), RoundTrip(Samples.Sheet(), SheetMarshaller.SizeOf, SheetMarshaller.Encode, SheetMarshaller.Decode));
            Assert.Equal(Samples.Spread(), RoundTrip(Samples.Spread(), SpreadMarshaller.SizeOf, SpreadMarshaller.Encode, SpreadMarshaller.Decode));
            Assert.Equal(Samples.JobModel(612, 792, 1, 2), RoundTrip(Samples.JobModel(612, 792, 1, 2), JobModelMarshaller.SizeOf, JobModelMarshaller.Encode, JobModelMarshaller.Decode));
            Assert.Equal(Samples.DeliversetSettings(), RoundTrip(Samples.DeliversetSettings(), DeliversetSettingsMarshaller.SizeOf, DeliversetSettingsMarshaller.Encode, DeliversetSettingsMarshaller.Decode));
            Assert.Equal(Samples.PdlPageSettings(), RoundTrip(Samples.PdlPageSettings(), PdlPageSettingsMarshaller.SizeOf, PdlPageSettingsMarshaller.Encode, PdlPageSettingsMarshaller.Decode));
        }

        [Fact]
        public void Lists_KeepTheirOrder_AndEmptyValuesKeepTheirAbsentMembers()
        {
            // Filled and default values sit in opposite orders in the two lists, so a decoder that
            // reordered elements or confused an empty value with a filled one would fail.
            List<Sheet> sheets = new List<Sheet>() { Samples.Sheet(), new Sheet() };
            List<Spread> spreads = new List<Spread>() { new Spread(), Samples.Spread() };

            Assert.Equal(sheets, RoundTrip(sheets, SheetListMarshaller.SizeOf, SheetListMarshaller.Encode, SheetListMarshaller.Decode));
            List<Spread> decoded = RoundTrip(spreads, SpreadListMarshaller.SizeOf, SpreadListMarshaller.Encode, SpreadListMarshaller.Decode);
            Assert.Equal(spreads, decoded);
            // An absent member of a default Spread must decode as null, not as an empty instance.
            Assert.Null(decoded[0].FirstLeafFace);
        }

        [Fact]
        public void BadCountsAndLengths_AreRefused()
        {
            // A list count of -1 must be refused.
            Assert.Throws<InvalidDataException>(() => SheetListMarshaller.Decode(Reader(w => w.Write(-1)), null));
            Assert.Throws<InvalidDataException>(() => MediaDescriptionMarshaller.Decode(Reader(w => w.Write(-5)), null));
            // A length of 1000 is followed by only 10 bytes. Assert.Throws needs the exact type,
            // so InvalidDataException is required here rather than an end-of-stream error.
            Assert.Throws<InvalidDataException>(() => MediaDescriptionMarshaller.Decode(Reader(w => { w.Write(1000); w.Write(new byte[10]); }), null));
        }

        /// <summary>
        /// Writes the given bytes, then rewinds so decoding starts at the first byte.
        /// </summary>
        private static BinaryReader Reader(Action<BinaryWriter> write)
        {
            MemoryStream stream = new MemoryStream();
            write(new BinaryWriter(stream));
            stream.Position = 0;
            return new BinaryReader(stream);
        }
    }
}
