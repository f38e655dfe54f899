// Plain stand-in for the Sheela imposition server: it makes one sheet (or spread) per PDL page, with the
// page placed on the front at the media size, and imposes nothing more.
using System;
using System.Collections.Generic;
using Ixvera.IFace.Sheelai;

namespace Ixvera.Ctlrsvc.Sheela
{
    /// <summary>
    /// The server object that is registered with SheelaServerConnector.
    /// </summary>
    public class SheelaServer : ISheelaServer
    {
        public IServerSession CreateServerSession(string clientName)
        {
            return new ServerSession();
        }

        /// <summary>
        /// One sheet for one page: media from the page's settings, the page on the front.
        /// </summary>
        internal static Sheet MakeSheet(PdlPageSettings settings, int id)
        {
            RenderInstruction instruction = new RenderInstruction();
            instruction.Type = IFace.Sheelai.ValueType.PdlPage;
            instruction.PdlPageId = id;
            instruction.Size = new Size(settings.MediaDescription.Size);
            instruction.Transformation = new Transformation() { A = 1, D = 1 };
            Sheet sheet = new Sheet();
            sheet.MediaDescription = new MediaDescription(settings.MediaDescription);
            sheet.MediaFeedEdge = settings.MediaFeedEdge;
            sheet.Front = new Imposition();
            sheet.Front.RenderInstructions.Add(instruction);
            return sheet;
        }

        /// <summary>
        /// One spread for one page: its first leaf face is the front of a leaf on that page's sheet.
        /// </summary>
        internal static Spread MakeSpread(PdlPageSettings settings, int id)
        {
            LeafFace face = new LeafFace();
            face.Leaf.Sheet = MakeSheet(settings, id);
            face.Leaf.Size = new Size(settings.MediaDescription.Size);
            face.Face = Face.Front;
            Spread spread = new Spread();
            spread.FirstLeafFace = face;
            return spread;
        }
    }

    internal class ServerSession : IServerSession
    {
        public IJob OpenJobForPrinting(int jobId, JobSettings jobSettings)
        {
            return new Job();
        }

        public IPreviewSession OpenPreviewSession(int jobId)
        {
            return new PreviewSession();
        }
    }

    internal class Job : IJob
    {
        private bool mClosed;

        public IDeliverset OpenDeliverset(DeliversetSettings settings)
        {
            if (mClosed)
            {
                throw new InvalidOperationException("The job is closed");
            }
            return new Deliverset(settings);
        }

        public void CloseJob()
        {
            mClosed = true;
        }
    }

    /// <summary>
    /// Queues the pages that are added, and hands out one sheet or spread per page.
    /// </summary>
    internal class Deliverset : IDeliverset
    {
        private DeliversetSettings mSettings;
        private Queue<KeyValuePair<PdlPageSettings, int>> mPages = new Queue<KeyValuePair<PdlPageSettings, int>>();
        private bool mClosed;

        internal Deliverset(DeliversetSettings settings)
        {
            mSettings = settings;
        }

        public void AddPdlPage(PdlPageSettings settings, int id)
        {
            mPages.Enqueue(new KeyValuePair<PdlPageSettings, int>(settings, id));
        }

        public void CloseDeliverset(bool lastSetOfJob)
        {
            mClosed = true;
        }

        public SheetResult GetNextSheet()
        {
            SheetResult result = new SheetResult();
            if (mPages.Count == 0)
            {
                result.SheetAvailability = mClosed ? SheetAvailability.NoMoreSheetsAvailable : SheetAvailability.MorePdlPagesNeeded;
                return result;
            }
            KeyValuePair<PdlPageSettings, int> page = mPages.Dequeue();
            result.SheetAvailability = SheetAvailability.SheetAvailable;
            result.Sheet = SheelaServer.MakeSheet(page.Key, page.Value);
            result.Deliverset = mSettings;
            return result;
        }

        public SpreadResult GetNextSpread()
        {
            SpreadResult result = new SpreadResult();
            if (mPages.Count == 0)
            {
                result.SpreadAvailability = mClosed ? SpreadAvailability.NoMoreSpreadsAvailable : SpreadAvailability.MorePdlPagesNeeded;
                return result;
            }
            KeyValuePair<PdlPageSettings, int> page = mPages.Dequeue();
            result.SpreadAvailability = SpreadAvailability.SpreadAvailable;
            result.Spread = SheelaServer.MakeSpread(page.Key, page.Value);
            result.Deliverset = mSettings;
            return result;
        }
    }

    /// <summary>
    /// Makes one sheet or spread per page of the job model, and hands them to the listener in chunks.
    /// </summary>
    internal class PreviewSession : IPreviewSession
    {
        private bool mClosed;

        public void CalculateJobImpositionsForPrintPreview(JobModel job, ISheetListener sheetListener, int sheetChunkSize)
        {
            Deliver(Impose(job, SheelaServer.MakeSheet), sheetChunkSize, sheetListener.SheetsCalculated);
        }

        public void CalculateJobImpositionsForSpreadPreview(JobModel job, ISpreadListener spreadListener, int spreadChunkSize)
        {
            Deliver(Impose(job, SheelaServer.MakeSpread), spreadChunkSize, spreadListener.SpreadsCalculated);
        }

        public void CloseSession()
        {
            mClosed = true;
        }

        private List<T> Impose<T>(JobModel job, Func<PdlPageSettings, int, T> make)
        {
            if (mClosed)
            {
                throw new InvalidOperationException("The preview session is closed");
            }
            List<T> items = new List<T>();
            foreach (DeliversetDescription deliverset in job.Deliversets)
            {
                foreach (PdlPages pages in deliverset.PdlPagesList)
                {
                    foreach (int id in pages.PdlPageIds)
                    {
                        items.Add(make(job.UniquePdlPageSettings[pages.PdlPageSettingsIndex], id));
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Lists of at most chunkSize items, the last one marked complete; one empty list when there
        /// are none.
        /// </summary>
        private static void Deliver<T>(List<T> items, int chunkSize, Action<List<T>, bool> deliver)
        {
            if (chunkSize < 1)
            {
                throw new ArgumentOutOfRangeException("chunkSize", "A chunk holds at least one item");
            }
            int start = 0;
            do
            {
                int count = Math.Min(chunkSize, items.Count - start);
                deliver(items.GetRange(start, count), start + count == items.Count);
                start += count;
            }
            while (start < items.Count);
        }
    }
}
