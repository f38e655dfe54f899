// Stands in for the Sheela renderer's types: the rendering models of Sheela.RenderValues and the
// renderer's interface.
using System.Collections.Generic;
using System.IO;
using Ixvera.Ctlrsvc.Sheela.Lib.Extractor;
using Ixvera.Ctlrsvc.Sheela.Lib.Values;

namespace Ixvera.Ctlrsvc.Sheela.RenderValues
{
    public enum SpreadPositioning
    {
        LeftRight,
        TopBottom,
        RightLeft,
        BottomTop,
        TopBottomCalendar
    }

    /// <summary>
    /// One item placed on a face, in the face's coordinates through its transformation.
    /// </summary>
    public class RenderInstruction
    {
        public Rectangle ClipPath { get; set; }
        public string ColorBarName { get; set; }
        public string InfoBarName { get; set; }
        public MarkType? MarkType { get; set; }
        public int? PdlPageId { get; set; }
        public Size Size { get; set; }
        public Transformation Transformation { get; set; }
        public ValueType Type { get; set; }
        public PageNumberInstruction? PageNumber { get; set; }
    }

    public class Imposition
    {
        public int? Index { get; set; }
        public List<RenderInstruction> RenderInstructions { get; set; } = new List<RenderInstruction>();
        public Transformation CtmToSheet { get; set; }
        public Rectangle ClipPath { get; set; }
    }

    public class SheetFace
    {
        public Imposition Imposition { get; set; }
        public Imposition SheetMarks { get; set; }
        public RgbColor Color { get; set; }
        public Size Size { get; set; }
        public string SheetShape { get; set; }
    }

    public class SheetRendering
    {
        public SheetFace Front { get; set; }
        public SheetFace Back { get; set; }
    }

    public class LeafFace
    {
        public Transformation Transformation { get; set; }
        public Size Size { get; set; }
        public string LeafShape { get; set; }
        public SheetFace SheetFace { get; set; }
    }

    public class SpreadRendering
    {
        public SpreadPositioning Positioning { get; set; }
        public bool ShowSeparate { get; set; }
        public LeafFace First { get; set; }
        public LeafFace Second { get; set; }
    }

    /// <summary>
    /// How content is mapped while rendering; nothing is called on it here.
    /// </summary>
    public class ContentMapping
    {
    }

    public interface IRenderer<TSheet, TSpread, TSize, TLength>
    {
        TSize CalculateMaxSvgWidthAndHeight(List<TSheet> sheets, TLength separationOverX, TLength separationOverY);
        TSize CalculateMaxSvgWidthAndHeight(List<TSpread> spreads, TLength separation);
        Stream Render(TSpread spread, ContentMapping mapping, TLength spreadSeparation);
        Stream Render(TSheet sheet, ContentMapping mapping, TLength separationOverX, TLength separationOverY);
    }
}
