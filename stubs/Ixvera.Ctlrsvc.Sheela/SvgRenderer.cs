// Plain stand-in for the Sheela renderer: it draws each face as a rectangle filled with its colour and each
// render instruction as an outline placed by its transformation, as a small SVG document in points.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Ixvera.Ctlrsvc.Sheela.Lib.Values;
using Ixvera.Ctlrsvc.Sheela.RenderValues;

namespace Ixvera.Ctlrsvc.Sheela
{
    /// <summary>
    /// Draws a sheet's front and back, or a spread's two leaf faces, side by side.
    /// </summary>
    public class SvgRenderer : IRenderer<SheetRendering, SpreadRendering, Size, Length>
    {
        /// <summary>
        /// A face as it is drawn: its left edge in points, its size, its colour and what is placed on it.
        /// </summary>
        private class Placed
        {
            public double X;
            public Size Size;
            public SheetFace Face;
        }

        public Size CalculateMaxSvgWidthAndHeight(List<SheetRendering> sheets, Length separationOverX, Length separationOverY)
        {
            return MaxSize(sheets.Select(sheet => Layout(sheet, separationOverX)), separationOverY.AsPT);
        }

        public Size CalculateMaxSvgWidthAndHeight(List<SpreadRendering> spreads, Length separation)
        {
            return MaxSize(spreads.Select(spread => Layout(spread, separation)), 0);
        }

        public Stream Render(SpreadRendering spread, ContentMapping mapping, Length spreadSeparation)
        {
            return Draw(Layout(spread, spreadSeparation), 0);
        }

        public Stream Render(SheetRendering sheet, ContentMapping mapping, Length separationOverX, Length separationOverY)
        {
            return Draw(Layout(sheet, separationOverX), separationOverY.AsPT);
        }

        private static List<Placed> Layout(SheetRendering sheet, Length separation)
        {
            return Row(separation, new Placed { Size = sheet.Front.Size, Face = sheet.Front }, new Placed { Size = sheet.Back.Size, Face = sheet.Back });
        }

        private static List<Placed> Layout(SpreadRendering spread, Length separation)
        {
            return Row(separation,
                spread.First == null ? null : new Placed { Size = spread.First.Size, Face = spread.First.SheetFace },
                spread.Second == null ? null : new Placed { Size = spread.Second.Size, Face = spread.Second.SheetFace });
        }

        /// <summary>
        /// Places the faces that are there from left to right, separation apart.
        /// </summary>
        private static List<Placed> Row(Length separation, params Placed[] faces)
        {
            List<Placed> row = new List<Placed>();
            double x = 0;
            foreach (Placed face in faces.Where(f => f != null))
            {
                face.X = x;
                x += face.Size.Width.AsPT + separation.AsPT;
                row.Add(face);
            }
            return row;
        }

        private static double Width(List<Placed> row)
        {
            return row.Count == 0 ? 0 : row.Last().X + row.Last().Size.Width.AsPT;
        }

        private static double Height(List<Placed> row, double extra)
        {
            return row.Select(face => face.Size.Height.AsPT).DefaultIfEmpty(0).Max() + extra;
        }

        private static Size MaxSize(IEnumerable<List<Placed>> rows, double extraHeight)
        {
            List<List<Placed>> all = rows.ToList();
            return new Size(
                new Length(all.Select(Width).DefaultIfEmpty(0).Max(), LengthUnit.PT),
                new Length(all.Select(row => Height(row, extraHeight)).DefaultIfEmpty(0).Max(), LengthUnit.PT));
        }

        private static Stream Draw(List<Placed> row, double extraHeight)
        {
            double width = Width(row);
            double height = Height(row, extraHeight);
            StringBuilder svg = new StringBuilder();
            svg.AppendFormat("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}pt\" height=\"{1}pt\" viewBox=\"0 0 {0} {1}\">\n", N(width), N(height));
            foreach (Placed face in row)
            {
                svg.AppendFormat("<rect x=\"{0}\" y=\"0\" width=\"{1}\" height=\"{2}\" fill=\"#{3:x6}\"/>\n",
                    N(face.X), N(face.Size.Width.AsPT), N(face.Size.Height.AsPT), face.Face.Color.Rgb & 0xFFFFFF);
                foreach (Imposition content in new[] { face.Face.Imposition, face.Face.SheetMarks }.Where(i => i != null))
                {
                    foreach (RenderInstruction instruction in content.RenderInstructions)
                    {
                        Transformation t = instruction.Transformation;
                        svg.AppendFormat("<rect width=\"{0}\" height=\"{1}\" transform=\"translate({2} 0) matrix({3} {4} {5} {6} {7} {8})\" fill=\"none\" stroke=\"#000000\"/>\n",
                            N(instruction.Size.Width.AsPT), N(instruction.Size.Height.AsPT), N(face.X), N(t.A), N(t.B), N(t.C), N(t.D), N(t.Tx), N(t.Ty));
                    }
                }
            }
            svg.Append("</svg>\n");
            return new MemoryStream(Encoding.UTF8.GetBytes(svg.ToString()));
        }

        private static string N(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
