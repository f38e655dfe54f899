/*
 * Runs the renderer on sheets and spreads built here, then checks the computed maximum bounds and
 * the SVG root written to the returned stream. The expected numbers follow from 72 points to the
 * inch, so an 8.5 by 11 sheet is 612 by 792 pt and a 4.25 inch leaf is 306 pt wide.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ixvera.Ctlrsvc.Sheela;
using Ixvera.Ctlrsvc.SheelaI;
using Ixvera.IFace.Sheelai;
using Xunit;

namespace Sheelai.Tests
{
    /// <summary>
    /// SheelaIRenderer over RenderTypeConverter and the stand-in renderer: sizes in inches in, separations
    /// and results in points.
    /// </summary>
    public class RendererTests
    {
        private readonly SheelaIRenderer mRenderer = new SheelaIRenderer(new SvgRenderer(), new RenderTypeConverter());

        private static Sheet Sheet(double width, double height)
        {
            // Each sheet has a media color and one front instruction the size of the sheet with a
            // unit transform, so the fill and the sizes in the SVG can be traced back to it.
            Sheet sheet = new Sheet() { MediaColor = 0xFFEEDD, Front = new Imposition() };
            sheet.MediaDescription.Size = Samples.Size(width, height);
            sheet.Front.RenderInstructions.Add(new RenderInstruction() { Size = Samples.Size(width, height), Transformation = new Transformation() { A = 1, D = 1 } });
            return sheet;
        }

        private static Spread Spread(params Face[] faces)
        {
            List<LeafFace> leafFaces = faces.Select(face => new LeafFace() { Leaf = new Leaf() { Sheet = Sheet(8.5, 11), Size = Samples.Size(4.25, 11) }, Face = face }).ToList();
            // With a single face, SecondLeafFace is null, because FirstOrDefault on an empty
            // sequence gives the default.
            return new Spread() { FirstLeafFace = leafFaces[0], SecondLeafFace = leafFaces.Skip(1).FirstOrDefault() };
        }

        private static XElement Svg(Stream stream)
        {
            return XDocument.Load(stream).Root;
        }

        [Fact]
        public void CalculateMaxSvgWidthAndHeight_TakesTheLargestOfEachItem()
        {
            // Sheets: width is the widest sheet twice plus the separation, 792 + 36 + 792 for the
            // 11 by 17 one, and height is the tallest plus 18. Spreads: two 306 pt leaves plus 10,
            // height 792.
            Size sheets = mRenderer.CalculateMaxSvgWidthAndHeight(new List<Sheet>() { Sheet(8.5, 11), Sheet(11, 17) }, 36, 18);
            Size spreads = mRenderer.CalculateMaxSvgWidthAndHeight(new List<Spread>() { Spread(Face.Front), Spread(Face.Back, Face.Front) }, 10);

            Assert.Equal(Samples.Size(792 + 36 + 792, 1224 + 18), sheets);
            Assert.Equal(Samples.Size(306 + 10 + 306, 792), spreads);
        }

        [Fact]
        public void Render_DrawsEachFaceAndEachInstruction_AsSvg()
        {
            // Sheet SVG width is 1260 pt = 612 + 36 + 612 and height is 810 = 792 + 18. The third
            // element starts at x 648 = 612 + 36.
            XElement sheet = Svg(mRenderer.Render(Sheet(8.5, 11), null, 36, 18));
            XElement spread = Svg(mRenderer.Render(Spread(Face.Front, Face.Back), null, 10));

            Assert.Equal("svg", sheet.Name.LocalName);
            Assert.Equal("1260pt", (string)sheet.Attribute("width"));
            Assert.Equal("810pt", (string)sheet.Attribute("height"));
            List<XElement> rects = sheet.Elements().ToList();
            Assert.Equal(3, rects.Count);
            Assert.Equal("#ffeedd", (string)rects[0].Attribute("fill"));
            Assert.Equal("612", (string)rects[1].Attribute("width"));
            Assert.Equal("648", (string)rects[2].Attribute("x"));
            Assert.Equal("622pt", (string)spread.Attribute("width"));
            Assert.Equal(3, spread.Elements().Count());
        }
    }
}
