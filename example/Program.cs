/*
 * Parses each argument as a media size WxH in inches into the settings of one PDL page, then
 * drives a Sheela server session in three phases. First, a print job's deliverset is fed the pages
 * and drained of sheets. Next, a print preview runs over the same pages described as a JobModel.
 * Last, the collected sheets are rendered to sheet-N.svg files. The server is registered and
 * connected before any session exists, and disconnected and unregistered at the end, while page
 * ids run from 1 and settings indexes from 0, so page id i + 1 pairs with pages[i] in both the job
 * and the preview.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Ixvera.Ctlrsvc.Sheela;
using Ixvera.Ctlrsvc.Sheela.RenderValues;
using Ixvera.Ctlrsvc.SheelaI;
using Ixvera.IFace.Sheelai;

namespace Example
{
    /// <summary>
    /// Prints a job of one PDL page per argument (a media size in inches, WxH) through the stand-in
    /// Sheela server, previews it, and renders its sheets to sheet-N.svg.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Receives the preview's results and prints, for each chunk, its sheet count and whether
        /// it is the last chunk.
        /// </summary>
        private class PreviewListener : ISheetListener
        {
            public void SheetsCalculated(List<Sheet> sheets, bool complete)
            {
                Console.WriteLine("Preview chunk: " + sheets.Count + " sheet(s), last: " + complete);
            }
        }

        public static int Main(string[] args)
        {
            List<PdlPageSettings> pages = new List<PdlPageSettings>();
            foreach (string arg in args)
            {
                string[] parts = arg.Split('x');
                double width, height;
                // Splitting on a lowercase 'x' must give exactly two parts, each parsed with the
                // invariant culture so that a dot is the decimal sign on any machine: "8.5x11"
                // gives 8.5 by 11, while "8.5X11", "8.5x11x2" and "8,5x11" all fail.
                if (parts.Length != 2 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out width)
                    || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out height))
                {
                    // One bad argument discards every page parsed so far, so the check below
                    // prints usage instead of running a partial job.
                    pages.Clear();
                    break;
                }
                PdlPageSettings page = new PdlPageSettings();
                page.MediaDescription.Size = new Size() { Width = width, Height = height };
                pages.Add(page);
            }
            if (pages.Count == 0)
            {
                Console.Error.WriteLine("usage: Example WxH [WxH ...]   (each a PDL page's media size in inches, e.g. 8.5x11)");
                return 1;
            }

            SheelaServerConnector.RegisterServer(new SheelaServer());
            ISheelaServer server = SheelaServerConnector.Connect();
            IServerSession session = server.CreateServerSession("example");

            IJob job = session.OpenJobForPrinting(1, new JobSettings());
            IDeliverset deliverset = job.OpenDeliverset(new DeliversetSettings());
            for (int i = 0; i < pages.Count; ++i)
            {
                // Page ids start at 1, and the preview model below reuses the same ids.
                deliverset.AddPdlPage(pages[i], i + 1);
            }
            List<Sheet> sheets = new List<Sheet>();
            SheetResult result;
            // Takes sheets until a result reports anything other than SheetAvailable; each sheet
            // is printed and kept for rendering.
            while ((result = deliverset.GetNextSheet()).SheetAvailability == SheetAvailability.SheetAvailable)
            {
                Console.WriteLine(result.Sheet.ToString());
                sheets.Add(result.Sheet);
            }
            deliverset.CloseDeliverset(true);
            job.CloseJob();

            JobModel model = new JobModel() { JobId = 1 };
            model.UniqueDeliversetSettings.Add(new DeliversetSettings());
            // Index i of UniquePdlPageSettings holds pages[i], which the PdlPages entries below
            // refer to through PdlPageSettingsIndex.
            model.UniquePdlPageSettings.AddRange(pages);
            DeliversetDescription description = new DeliversetDescription();
            for (int i = 0; i < pages.Count; ++i)
            {
                // Each entry pairs page id i + 1 with settings index i, the same pairing
                // AddPdlPage got above; for example, the second argument becomes id 2 at index 1.
                description.PdlPagesList.Add(new PdlPages() { PdlPageIds = new List<int>() { i + 1 }, PdlPageSettingsIndex = i });
            }
            model.Deliversets.Add(description);
            // Job id 1 matches the id given to OpenJobForPrinting and the JobModel's JobId.
            IPreviewSession preview = session.OpenPreviewSession(1);
            preview.CalculateJobImpositionsForPrintPreview(model, new PreviewListener(), 1);
            preview.CloseSession();

            SheelaIRenderer renderer = new SheelaIRenderer(new SvgRenderer(), new RenderTypeConverter());
            // Passes the same 72, 72 separations as the Render calls below.
            Size size = renderer.CalculateMaxSvgWidthAndHeight(sheets, 72, 72);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Largest drawing: {0} x {1} pt", size.Width, size.Height));
            for (int i = 0; i < sheets.Count; ++i)
            {
                string file = "sheet-" + (i + 1) + ".svg";
                // The using blocks dispose of both streams after the copy, before the next sheet
                // is drawn.
                using (Stream svg = renderer.Render(sheets[i], new ContentMapping(), 72, 72))
                using (FileStream output = File.Create(file))
                {
                    svg.CopyTo(output);
                }
                Console.WriteLine("Wrote " + file);
            }

            // Reached only when nothing above throws; the usage path returns before the server is
            // ever registered.
            SheelaServerConnector.Disconnect(server);
            SheelaServerConnector.UnregisterServer();
            return 0;
        }
    }
}
