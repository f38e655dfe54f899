// Stands in for the Sheela renderer's types: the value types of Sheela.Lib.Values that the adapter calls.

namespace Ixvera.Ctlrsvc.Sheela.Lib.Values
{
    public enum LengthUnit
    {
        PT,
        Inch
    }

    /// <summary>
    /// A length, kept in points; an inch is 72 points.
    /// </summary>
    public class Length
    {
        private const double PointsPerInch = 72;
        private double mPoints;

        public Length(double value, LengthUnit unit)
        {
            mPoints = unit == LengthUnit.Inch ? value * PointsPerInch : value;
        }

        public double As(LengthUnit unit)
        {
            return unit == LengthUnit.Inch ? mPoints / PointsPerInch : mPoints;
        }

        public double AsPT
        {
            get { return mPoints; }
        }
    }

    public class Size
    {
        public Length Width { get; private set; }
        public Length Height { get; private set; }

        public Size(Length width, Length height)
        {
            Width = width;
            Height = height;
        }

        public Size Swapped()
        {
            return new Size(Height, Width);
        }
    }

    public class Point
    {
        public Length X { get; private set; }
        public Length Y { get; private set; }

        public Point(Length x, Length y)
        {
            X = x;
            Y = y;
        }
    }

    public class Rectangle
    {
        public Point LowerLeft { get; private set; }
        public Point UpperRight { get; private set; }

        public Rectangle(Point lowerLeft, Point upperRight)
        {
            LowerLeft = lowerLeft;
            UpperRight = upperRight;
        }
    }

    /// <summary>
    /// The affine matrix [a b c d tx ty].
    /// </summary>
    public class Transformation
    {
        public double A { get; private set; }
        public double B { get; private set; }
        public double C { get; private set; }
        public double D { get; private set; }
        public double Tx { get; private set; }
        public double Ty { get; private set; }

        public Transformation(double a, double b, double c, double d, double tx, double ty)
        {
            A = a;
            B = b;
            C = c;
            D = d;
            Tx = tx;
            Ty = ty;
        }
    }

    /// <summary>
    /// A colour as 0xRRGGBB.
    /// </summary>
    public class RgbColor
    {
        public int Rgb { get; private set; }

        public RgbColor(int rgb)
        {
            Rgb = rgb;
        }
    }

    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    public enum VerticalAlignment
    {
        Top,
        Middelbottom,
        Under
    }

    public class Alignment
    {
        public HorizontalAlignment Horizontal { get; private set; }
        public VerticalAlignment Vertical { get; private set; }

        public Alignment(HorizontalAlignment horizontal, VerticalAlignment vertical)
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }
    }

    public struct PageNumberInstruction
    {
        public int? PageNumber { get; set; }
        public Alignment Alignment { get; set; }
    }
}
