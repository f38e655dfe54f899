/*
 * Builds interface values filled with fixed, distinct numbers and strings, so an equality check
 * after a round trip catches any member that is lost or swapped. The helpers build on each other:
 * Instruction uses Size, Rectangle and Transformation; Imposition holds two instructions; Sheet
 * and Spread are built from those; JobModel combines PdlPageSettings and DeliversetSettings into
 * one job. Each call creates new objects, so a test can change what it gets back without changing
 * later results.
 */
using System.Collections.Generic;
using Ixvera.IFace.Sheelai;

namespace Sheelai.Tests
{
    /// <summary>
    /// Values with every optional member set, so that each branch of the marshallers is taken.
    /// </summary>
    internal static class Samples
    {
        /// <summary>
        /// The numbers carry no unit of their own: some tests pass inches (8.5, 11), others points
        /// (612, 792).
        /// </summary>
        internal static Size Size(double width, double height)
        {
            return new Size() { Width = width, Height = height };
        }

        /// <summary>
        /// (x1, y1) is the lower left corner and (x2, y2) the upper right, so Rectangle(1, 2, 3, 4)
        /// spans from (1, 2) to (3, 4).
        /// </summary>
        internal static Rectangle Rectangle(double x1, double y1, double x2, double y2)
        {
            return new Rectangle() { LowerLeft = new Point() { X = x1, Y = y1 }, UpperRight = new Point() { X = x2, Y = y2 } };
        }

        /// <summary>
        /// Every transform has the same coefficients and differs only by id, so mixing up two
        /// transforms shows up through the id.
        /// </summary>
        internal static Transformation Transformation(string id)
        {
            return new Transformation() { Id = id, A = 1, B = 0.5, C = -0.5, D = 1, Tx = 10, Ty = 20 };
        }

        internal static RenderInstruction Instruction(Ixvera.IFace.Sheelai.ValueType type)
        {
            // Every member is filled whatever the type, so the PdlPage, Mark, ColorBar and InfoBar
            // instructions made here differ only in Type.
            return new RenderInstruction()
            {
                Size = Size(612, 792),
                ClipPath = Rectangle(0, 0, 612, 792),
                Transformation = Transformation("place"),
                TransformationInSteps = new List<DebugTransformation>() { new DebugTransformation() { Id = "step", Transformation = Transformation("s") } },
                Type = type,
                PdlPageId = 7,
                ColorBarName = "bar",
                InfoBarName = "info",
                MarkType = new MarkType() { MarkCategory = MarkCategory.Fold, MarkId = "fold-1" },
                PageNumber = new PageNumberInstruction() { PageNumber = 3, Alignment = new Alignment() { Horizontal = AlignmentHorizontal.Right, Vertical = AlignmentVertical.Bottom } },
            };
        }

        /// <summary>
        /// Sheet passes 0 for the front and 1 for the back, so the two faces compare unequal.
        /// </summary>
        internal static Imposition Imposition(int index)
        {
            return new Imposition()
            {
                Index = index,
                RenderInstructions = new List<RenderInstruction>() { Instruction(Ixvera.IFace.Sheelai.ValueType.PdlPage), Instruction(Ixvera.IFace.Sheelai.ValueType.Mark) },
                CtmToSheet = Transformation("ctm"),
                ClipPath = Rectangle(1, 2, 3, 4),
            };
        }

        /// <summary>
        /// The 612 by 792 size is letter in points; JobModel changes it on one settings object
        /// only.
        /// </summary>
        internal static MediaDescription Media()
        {
            return new MediaDescription()
            {
                Name = "Letter", Description = "plain", Color = "white", Size = Size(612, 792),
                Weight = 80, Tab = MediaTab.Inclusive, Insert = true, CycleLength = 2, PunchCount = 3,
            };
        }

        /// <summary>
        /// The front and back marks use different instruction types and transform ids, so a swap of
        /// the two faces would be caught.
        /// </summary>
        internal static Sheet Sheet()
        {
            return new Sheet()
            {
                MediaDescription = Media(),
                MediaFeedEdge = MediaFeedEdge.Lef,
                Punching = new Punching() { Type = PunchType.Four, Position = FinishingPosition.LeftEdge },
                Folding = FoldType.GateFold,
                MediaSource = MediaSource.BackCover,
                PageSource = 4,
                UnusedPdlPageIds = new List<int>() { 5, 6 },
                Front = Imposition(0),
                Back = Imposition(1),
                SheetMarksFront = new SheetMarks() { RenderInstructions = new List<RenderInstruction>() { Instruction(Ixvera.IFace.Sheelai.ValueType.ColorBar) }, CtmToSheet = Transformation("front") },
                SheetMarksBack = new SheetMarks() { RenderInstructions = new List<RenderInstruction>() { Instruction(Ixvera.IFace.Sheelai.ValueType.InfoBar) }, CtmToSheet = Transformation("back") },
                MediaColor = 0xFFEEDD,
                SheetShapePath = "M 0 0 L 1 1",
            };
        }

        internal static Spread Spread()
        {
            // The second face gets a Leaf made from the first with the Leaf(Leaf) constructor. The
            // two faces also differ in Face and ImpositionIndex.
            Leaf leaf = new Leaf() { Sheet = Sheet(), Size = Size(306, 792), CtmToSheet = Transformation("leaf"), LeafShapePath = "M 0 0" };
            return new Spread()
            {
                FirstLeafFace = new LeafFace() { Leaf = leaf, Face = Face.Front, ImpositionIndex = 0 },
                SecondLeafFace = new LeafFace() { Leaf = new Leaf(leaf), Face = Face.Back, ImpositionIndex = 1 },
                Positioning = SpreadPositioning.TopBottomCalendar,
                SpreadsSeparated = true,
            };
        }

        internal static PdlPageSettings PdlPageSettings()
        {
            // The four offsets have distinct coordinates, and the media, bleed and trim boxes each
            // shrink by one unit per side, so swapping any two of them changes the value.
            return new PdlPageSettings()
            {
                ContentParameters = new ContentParameters()
                {
                    MarginErase = new Margins() { Top = 1, Left = 2, Bottom = 3, Right = 4 },
                    ContentSize = Size(600, 780),
                    ZoomFactor = new Zooming() { AutomaticZoom = false, ZoomFactor = 90 },
                    MediaBox = Rectangle(0, 0, 612, 792),
                    BleedBox = Rectangle(1, 1, 611, 791),
                    TrimBox = Rectangle(2, 2, 610, 790),
                    Plexity = Plexity.Duplex,
                    RequiredLeafSide = RequiredLeafSide.ForceToBack,
                    BindingEdge = BindingEdge.Top,
                    LeafEdge = LeafEdge.Right,
                    Alignment = new Alignment() { Horizontal = AlignmentHorizontal.Center, Vertical = AlignmentVertical.Top },
                },
                MediaFeedEdge = MediaFeedEdge.Lef,
                MediaDescription = Media(),
                ContentOrientation = ContentOrientation.Landscape,
                Punching = new Punching() { Type = PunchType.Two, Position = FinishingPosition.TopEdge },
                Folding = new Folding() { Type = FoldType.ZFold, FoldPrintSide = FoldPrintSide.Outside },
                FrontPageOffset = new Point() { X = 1, Y = 2 },
                BackPageOffset = new Point() { X = 3, Y = 4 },
                FrontImpositionOffset = new Point() { X = 5, Y = 6 },
                BackImpositionOffset = new Point() { X = 7, Y = 8 },
                Rotate180 = true, Preimposed = true, LastPageOfLeaf = true, FirstPageOfLeaf = true,
            };
        }

        internal static DeliversetSettings DeliversetSettings()
        {
            // Color bar and info bar sit on opposite edges with different alignments, names and
            // sizes, so their conversions cannot be confused.
            return new DeliversetSettings()
            {
                MultiFolding = new Folding() { Type = FoldType.TriFoldIn, FoldPrintSide = FoldPrintSide.Inside },
                LayoutBooklet = BookletLayout.LayoutCreepOutsideIn,
                LayoutMultipleUp = new MultipleUp() { LayoutDirection = LayoutDirection.Row, NumberOfPages = 4 },
                LayoutSameUp = new SameUp() { Same2UpLayout = Same2UpLayout.RotateSecondStack, NumberOfPages = 2 },
                Stapling = new Stapling() { Position = FinishingPosition.TopLeft, StapleAmount = 2 },
                Trimming = new Trimming() { Marks = true, TrimSize = new TrimSize() { TrimToTarget = true, Width = 500, Height = 700 } },
                ColorBar = new BarParameters() { Edge = SheetEdge.Bottom, Alignment = AlignmentHorizontal.Left, Name = "cb", Size = Size(100, 10) },
                InfoBar = new BarParameters() { Edge = SheetEdge.Top, Alignment = AlignmentHorizontal.Right, Name = "ib", Size = Size(200, 12) },
                PageNumbers = new PageNumberParameters() { StartingPageNumber = 5, Alignment = new Alignment() { Horizontal = AlignmentHorizontal.Left, Vertical = AlignmentVertical.Bottom } },
                PerfectBound = true,
            };
        }

        /// <summary>
        /// A job of one deliverset whose page groups use the given page ids, all at the given media size.
        /// </summary>
        internal static JobModel JobModel(double width, double height, params int[] pageIds)
        {
            // Index 0 keeps the default sample, while index 1 gets the requested media size. The
            // page group below points at index 1, so its pages take this size.
            PdlPageSettings page = PdlPageSettings();
            page.MediaDescription.Size = Size(width, height);
            return new JobModel()
            {
                JobId = 12,
                JobSettings = new JobSettings()
                {
                    FrontCover = new Cover() { CoverPlexity = CoverPlexity.FrontOnly, CoverMedia = Media() },
                    BackCover = new Cover() { CoverPlexity = CoverPlexity.Both, CoverMedia = Media() },
                },
                UniqueDeliversetSettings = new List<DeliversetSettings>() { DeliversetSettings() },
                UniquePdlPageSettings = new List<PdlPageSettings>() { PdlPageSettings(), page },
                Deliversets = new List<DeliversetDescription>()
                {
                    new DeliversetDescription()
                    {
                        // The only entry in UniqueDeliversetSettings.
                        DeliversetSettingsIndex = 0,
                        PdlPagesList = new List<PdlPages>() { new PdlPages() { PdlPageIds = new List<int>(pageIds), PdlPageSettingsIndex = 1 } },
                    },
                },
            };
        }
    }
}
