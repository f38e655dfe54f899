/*
 * Goes through the connector, proxies and stubs to a server registered in this process. Each test
 * connects, opens sessions, jobs or previews, and checks what comes back through the remote
 * interfaces. Listener callbacks are gathered by Collector, so the tests can check how results are
 * split into chunks. The last tests check reference counting: a released stub stops answering,
 * while a server proxy obtained twice survives one release.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ixvera.Ctlrsvc.Sheela;
using Ixvera.IFace.Sheelai;
using Ixvera.Proglibs.Ipc2;
using Xunit;

namespace Sheelai.Tests
{
    /// <summary>
    /// Calls through the connector, the proxies and the stubs to the stand-in server registered in
    /// this process.
    /// </summary>
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Records each callback as "count complete" and keeps the items, so a test can check both
        /// the chunking and the content.
        /// </summary>
        private class Collector : ISheetListener, ISpreadListener
        {
            public List<string> Calls = new List<string>();
            public List<Sheet> Sheets = new List<Sheet>();
            public List<Spread> Spreads = new List<Spread>();

            public void SheetsCalculated(List<Sheet> sheets, bool complete)
            {
                Calls.Add(sheets.Count + " " + complete);
                Sheets.AddRange(sheets);
            }

            public void SpreadsCalculated(List<Spread> spreads, bool complete)
            {
                Calls.Add(spreads.Count + " " + complete);
                Spreads.AddRange(spreads);
            }
        }

        public ServerTests()
        {
            // xUnit runs the constructor before every fact and Dispose after it, so each test
            // starts with a newly registered server.
            SheelaServerConnector.RegisterServer(new SheelaServer());
        }

        public void Dispose()
        {
            // Lets the next test register again; a test that has already unregistered reaches this
            // a second time.
            SheelaServerConnector.UnregisterServer();
        }

        private static PdlPageSettings Page(double width, double height)
        {
            // The print tests read the Lef feed and this media size back from the sheets.
            PdlPageSettings page = new PdlPageSettings() { MediaFeedEdge = MediaFeedEdge.Lef };
            page.MediaDescription.Size = Samples.Size(width, height);
            return page;
        }

        private static IServerSession Session()
        {
            // Connect hands back the shared connection, as the connection tests show.
            return SheelaServerConnector.Connect().CreateServerSession("tests");
        }

        [Fact]
        public void RegisteredServer_IsServedUntilUnregistered()
        {
            ISheelaServer server = SheelaServerConnector.Connect();
            Assert.NotNull(server.CreateServerSession("before"));

            // After this, the proxy obtained earlier fails with a connection-lost message, and a
            // new Connect fails with IOException.
            SheelaServerConnector.UnregisterServer();

            InvalidOperationException lost = Assert.Throws<InvalidOperationException>(() => server.CreateServerSession("after"));
            Assert.Contains("connection was lost", lost.Message);
            Assert.Throws<IOException>(() => SheelaServerConnector.Connect());
        }

        [Fact]
        public void Connect_SharesOneConnection_UntilDisconnected()
        {
            ISheelaServer first = SheelaServerConnector.Connect();
            Assert.Same(first, SheelaServerConnector.Connect());

            // Disconnecting closes the shared connection, so the next Connect must hand out a
            // different proxy that works.
            SheelaServerConnector.Disconnect(first);

            Assert.False(((IProxy)first).GetConnectionHandler().IsConnected);
            Assert.Throws<InvalidOperationException>(() => first.CreateServerSession("gone"));
            ISheelaServer again = SheelaServerConnector.Connect();
            Assert.NotSame(first, again);
            Assert.NotNull(again.CreateServerSession("again"));
        }

        [Fact]
        public void NamedHost_IsServedOnlyWhenRemoteIsAllowed_AndOnlyForThisMachine()
        {
            // Connecting by host name fails until a server is registered with true as the second
            // argument; even then, only this machine's name is served.
            Assert.Throws<IOException>(() => SheelaServerConnector.Connect("localhost"));

            SheelaServerConnector.RegisterServer(new SheelaServer(), true);

            Assert.NotNull(SheelaServerConnector.Connect("localhost").CreateServerSession("remote"));
            Assert.Throws<IOException>(() => SheelaServerConnector.Connect("other-host.invalid"));
        }

        [Fact]
        public void CreateServerSession_HandsOutANewRemoteSessionEachCall()
        {
            ISheelaServer server = SheelaServerConnector.Connect();

            IServerSession first = server.CreateServerSession("one");
            IServerSession second = server.CreateServerSession("two");

            Assert.IsAssignableFrom<IProxy>(first);
            Assert.NotSame(first, second);
        }

        [Fact]
        public void PrintJob_GivesOneSheetPerPage_UntilTheDeliversetIsClosed()
        {
            IJob job = Session().OpenJobForPrinting(1, new JobSettings());
            IDeliverset deliverset = job.OpenDeliverset(Samples.DeliversetSettings());
            // Before any page is added, the deliverset asks for more pages instead of returning a
            // sheet.
            Assert.Equal(SheetAvailability.MorePdlPagesNeeded, deliverset.GetNextSheet().SheetAvailability);

            deliverset.AddPdlPage(Page(612, 792), 1);
            deliverset.AddPdlPage(Page(792, 1224), 2);
            SheetResult first = deliverset.GetNextSheet();
            SheetResult second = deliverset.GetNextSheet();
            // After CloseDeliverset, the next request reports that no more sheets are available.
            deliverset.CloseDeliverset(true);
            SheetResult last = deliverset.GetNextSheet();
            job.CloseJob();

            Assert.Equal(SheetAvailability.SheetAvailable, first.SheetAvailability);
            Assert.Equal(MediaFeedEdge.Lef, first.Sheet.MediaFeedEdge);
            // Each sheet result carries the deliverset settings it was opened with, compared by
            // value.
            Assert.Equal(Samples.DeliversetSettings(), first.Deliverset);
            // The second sheet holds only page 2, at that page's own media size.
            RenderInstruction page = second.Sheet.Front.RenderInstructions.Single();
            Assert.Equal(2, page.PdlPageId);
            Assert.Equal(Samples.Size(792, 1224), page.Size);
            Assert.Equal(SheetAvailability.NoMoreSheetsAvailable, last.SheetAvailability);
        }

        [Fact]
        public void PrintJob_GivesSpreadsWhoseFirstFaceIsTheLeafFront()
        {
            IDeliverset deliverset = Session().OpenJobForPrinting(2, new JobSettings()).OpenDeliverset(new DeliversetSettings());
            Assert.Equal(SpreadAvailability.MorePdlPagesNeeded, deliverset.GetNextSpread().SpreadAvailability);

            deliverset.AddPdlPage(Page(612, 792), 9);
            SpreadResult result = deliverset.GetNextSpread();
            // Closed with false here, and the next spread request still reports the end.
            deliverset.CloseDeliverset(false);

            // The single page becomes a spread whose first face is the front of a leaf the size of
            // the page, on a sheet whose front holds page 9.
            LeafFace face = result.Spread.FirstLeafFace;
            Assert.Equal(Face.Front, face.Face);
            Assert.Equal(Samples.Size(612, 792), face.Leaf.Size);
            Assert.Equal(9, face.Leaf.Sheet.Front.RenderInstructions.Single().PdlPageId);
            Assert.Equal(SpreadAvailability.NoMoreSpreadsAvailable, deliverset.GetNextSpread().SpreadAvailability);
        }

        [Fact]
        public void PrintPreview_CallsTheListenerBackInChunks()
        {
            IPreviewSession preview = Session().OpenPreviewSession(3);
            Collector pages = new Collector();
            Collector empty = new Collector();

            // With a chunk size of 2, three pages arrive as two callbacks: 2 not complete, then 1
            // complete. A job with no pages still gets one empty callback marked complete.
            preview.CalculateJobImpositionsForPrintPreview(Samples.JobModel(612, 792, 1, 2, 3), pages, 2);
            preview.CalculateJobImpositionsForPrintPreview(Samples.JobModel(612, 792), empty, 2);
            preview.CloseSession();

            Assert.Equal(new[] { "2 False", "1 True" }, pages.Calls);
            Assert.Equal(new int?[] { 1, 2, 3 }, pages.Sheets.Select(s => s.Front.RenderInstructions[0].PdlPageId));
            Assert.Equal(new[] { "0 True" }, empty.Calls);
        }

        [Fact]
        public void SpreadPreview_CallsTheListenerBackWithSpreads()
        {
            IPreviewSession preview = Session().OpenPreviewSession(4);
            Collector spreads = new Collector();

            // A chunk size of 5 is larger than the two pages, so both spreads arrive in one
            // complete callback.
            preview.CalculateJobImpositionsForSpreadPreview(Samples.JobModel(792, 1224, 5, 6), spreads, 5);

            Assert.Equal(new[] { "2 True" }, spreads.Calls);
            Assert.All(spreads.Spreads, s => Assert.Equal(Samples.Size(792, 1224), s.FirstLeafFace.Leaf.Size));
        }

        [Fact]
        public void ReleaseReferences_DropsTheStub_OnlyWhenNoReferenceIsLeft()
        {
            // The job is released once, so its stub is dropped. The server proxy is obtained by
            // two Connect calls but released only once.
            IJob job = Session().OpenJobForPrinting(5, new JobSettings());
            ISheelaServer server = SheelaServerConnector.Connect();
            SheelaServerConnector.Connect();

            ((IProxy)job).ReleaseReferences();
            ((IProxy)server).ReleaseReferences();

            InvalidOperationException dropped = Assert.Throws<InvalidOperationException>(() => job.OpenDeliverset(new DeliversetSettings()));
            Assert.Contains("Unknown stub", dropped.Message);
            // After one release following two connects, the server still answers.
            Assert.NotNull(SheelaServerConnector.Connect().CreateServerSession("root stays"));
        }
    }
}
