/*
 * Checks the value behaviour of the Sheelai types. Copies made with the copy constructors must be
 * equal to their source and hash the same, yet stay independent of it. Null must compare equal
 * only to null, and ToString must print the type name and its members.
 */
using Ixvera.IFace.Sheelai;
using Xunit;

namespace Sheelai.Tests
{
    public class ValueTests
    {
        [Fact]
        public void Copies_AreEqualWithEqualHashes_UntilANestedFieldChanges()
        {
            Sheet sheet = Samples.Sheet();
            JobModel job = Samples.JobModel(612, 792, 1, 2);
            // The copy constructors must copy nested members as well; the final asserts fail if
            // the copy shares a mark type or page-id list with its source.
            Sheet sheetCopy = new Sheet(sheet);
            JobModel jobCopy = new JobModel(job);

            Assert.True(sheet == sheetCopy);
            Assert.Equal(sheet.GetHashCode(), sheetCopy.GetHashCode());
            Assert.True(job.Equals(jobCopy));
            Assert.Equal(job.GetHashCode(), jobCopy.GetHashCode());
            // Equal hashes are also required for a nested list element, not only for the top-level
            // values.
            Assert.Equal(job.Deliversets[0].PdlPagesList[0].GetHashCode(), jobCopy.Deliversets[0].PdlPagesList[0].GetHashCode());

            sheetCopy.Front.RenderInstructions[0].MarkType.MarkId = "other";
            // Each copy changes one nested field, so equality must look beyond the top-level
            // members.
            jobCopy.Deliversets[0].PdlPagesList[0].PdlPageIds[1] = 3;

            Assert.True(sheet != sheetCopy);
            Assert.Equal("fold-1", sheet.Front.RenderInstructions[0].MarkType.MarkId);
            Assert.NotEqual(job, jobCopy);
            Assert.Equal(2, job.Deliversets[0].PdlPagesList[0].PdlPageIds[1]);
        }

        [Fact]
        public void Null_IsEqualOnlyToNull()
        {
            Sheet none = null;

            // Both operands of the overloaded == can be null here, so the operator has to handle
            // null without dereferencing either side.
            Assert.True(none == null);
            Assert.False(Samples.Sheet() == none);
            Assert.False(Samples.Spread().Equals(null));
        }

        [Fact]
        public void ToString_NamesTheTypeAndItsMembers()
        {
            Sheet sheet = new Sheet() { MediaFeedEdge = MediaFeedEdge.Lef };

            string text = sheet.ToString();

            Assert.StartsWith("Sheet", text);
            Assert.Contains("media_feed_edge=Lef", text);
            // A default Sheet prints punching as the quoted text none.
            Assert.Contains("punching='none'", text);
        }
    }
}
