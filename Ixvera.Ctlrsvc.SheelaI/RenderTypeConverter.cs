/*
 * Converts imposition and rendering data between the Sheela render-value model and the
 * IFace.Sheelai interface model, in both directions. The ToSheelaI overloads go outward, writing
 * every length as a plain number of inches. The FromSheelaI overloads go inward and rebuild each
 * number as a Length in inches, so distances keep their value on a round trip. The public entry
 * points are the Sheet, Spread and Imposition conversions, ToSheelaISheetMarks and the two
 * spread-positioning mappers, and each of them delegates to the private per-type overloads. The
 * class holds no state, and each enum mapping throws on a value it does not list.
 */
namespace Ixvera.Ctlrsvc.SheelaI
{
    using System;
    using System.Linq;

    using Sheela.RenderValues;
    using IFace.Sheelai;
    using Sheela.Lib.Values;

    using Lib = Sheela.Lib;
    using ValueType = Sheela.Lib.Extractor.ValueType;
    using HorizontalAlignment = Sheela.Lib.Values.HorizontalAlignment;
    using VerticalAlignment = Sheela.Lib.Values.VerticalAlignment;
    using MarkType = Sheela.Lib.Extractor.MarkType;
    using MarkCategory = Sheela.Lib.Extractor.MarkCategory;
    using SpreadPositioning = Sheela.RenderValues.SpreadPositioning;
    using LeafFace = Sheela.RenderValues.LeafFace;

    /// <summary>
    /// The class has no fields and every conversion builds new objects, so one instance can serve
    /// any number of calls in any order.
    /// </summary>
    public class RenderTypeConverter : ISheelaIConverter
    {
        /// <summary>
        /// Both faces are always created, even when the sheet lacks that side. Media colour, media
        /// size and sheet shape come from sheet-wide values, so the two faces get the same values.
        /// Only the imposition and the sheet marks are taken per side.
        /// </summary>
        public SheetRendering FromSheelaI(Sheet sheet)
        {
            var front = new SheetFace();
            var back = new SheetFace();

            // When the sheet has no front, Imposition is not assigned and keeps whatever value a
            // new SheetFace starts with. The back side below follows the same rule.
            if (sheet.HasFront)
            {
                front.Imposition = FromSheelaI(sheet.Front);
            }

            // Sheet marks are converted with no has-side check, so SheetMarksFront and
            // SheetMarksBack must both be readable even when that side is absent.
            front.SheetMarks = FromSheelaI(sheet.SheetMarksFront);
            front.Color = FromSheelaI(sheet.MediaColor);
            front.Size = FromSheelaI(sheet.MediaDescription.Size);
            front.SheetShape = sheet.SheetShapePath;

            if (sheet.HasBack)
            {
                back.Imposition = FromSheelaI(sheet.Back);
            }

            back.SheetMarks = FromSheelaI(sheet.SheetMarksBack);
            back.Color = FromSheelaI(sheet.MediaColor);
            back.Size = FromSheelaI(sheet.MediaDescription.Size);
            back.SheetShape = sheet.SheetShapePath;

            // The swap runs only after both sizes are set, so each face is swapped exactly once.
            // For any other feed edge, the sizes stay exactly as MediaDescription.Size gives them.
            if (sheet.MediaFeedEdge == MediaFeedEdge.Lef)
            {
                front.Size = front.Size.Swapped();
                back.Size = back.Size.Swapped();
            }

            return new SheetRendering
                       {
                           Front = front, Back = back
                       };
        }

        /// <summary>
        /// Each render instruction is converted in its original order, and the clip path, CTM and
        /// index are copied across. An imposition-level clip path that is null stays null here.
        /// Only the instruction-level clip path is replaced with an empty rectangle.
        /// </summary>
        public IFace.Sheelai.Imposition ToSheelaI(Sheela.RenderValues.Imposition impos)
        {
            // An imposition with no render instructions becomes null rather than an empty object,
            // so callers must handle a null result. Count() walks the sequence once here, and
            // Select walks it again below.
            if (impos.RenderInstructions.Count() == 0)
            {
                return null;
            }
            return new IFace.Sheelai.Imposition
                         {
                             ClipPath = ToSheelaI(impos.ClipPath),
                             CtmToSheet = ToSheelaI(impos.CtmToSheet),
                             RenderInstructions = impos.RenderInstructions.Select(ToSheelaI).ToList(),
                             Index = impos.Index
                         };
        }

        /// <summary>
        /// Each field maps through the matching overload. Null-valued inputs get the defaults
        /// chosen here, so that the interface object never carries a null clip path or size.
        /// </summary>
        private IFace.Sheelai.RenderInstruction ToSheelaI(Sheela.RenderValues.RenderInstruction arg)
        {
            // A missing clip path is sent as a default Rectangle, and a missing size is sent as
            // Width = -1 and Height = -1. For example, an instruction with no Size arrives on the
            // interface side as -1 by -1 instead of null.
            return new IFace.Sheelai.RenderInstruction
                                  {
                                      ClipPath = ToSheelaI(arg.ClipPath)
                                                 ?? new IFace.Sheelai.Rectangle(),
                                      ColorBarName = arg.ColorBarName,
                                      InfoBarName = arg.InfoBarName,
                                      MarkType = this.ToSheelaI(arg.MarkType),
                                      PdlPageId = arg.PdlPageId,
                                      Size = ToSheelaI(arg.Size) ?? new IFace.Sheelai.Size { Height = -1, Width = -1 },
                                      Transformation = ToSheelaI(arg.Transformation),
                                      Type = ToSheelaI(arg.Type),
                                      PageNumber = ToSheelaI(arg.PageNumber)
                                  };
        }

        /// <summary>
        /// With no page-number instruction the result is null. When one is present but its
        /// PageNumber is null, the number is sent as 0.
        /// </summary>
        private IFace.Sheelai.PageNumberInstruction ToSheelaI(Lib.Values.PageNumberInstruction? pageNumber)
        {
            if (pageNumber.HasValue)
            {
                return new IFace.Sheelai.PageNumberInstruction
                           {
                               PageNumber = pageNumber.Value.PageNumber ?? 0,
                               Alignment = this.ToSheelaI(pageNumber.Value.Alignment)
                           };
            }

            return null;
        }

        /// <summary>
        /// A null alignment passes through as null. Otherwise both axes are mapped separately, and
        /// either one can throw if its value is not listed.
        /// </summary>
        private IFace.Sheelai.Alignment ToSheelaI(Lib.Values.Alignment alignment)
        {
            return alignment == null
                       ? null
                       : new IFace.Sheelai.Alignment
                             {
                                 Horizontal = ToSheelaI(alignment.Horizontal),
                                 Vertical = ToSheelaI(alignment.Vertical)
                             };
        }

        /// <summary>
        /// Only Center, Left and Right are mapped. Any other value, including a cast integer
        /// outside the enum, throws InvalidOperationException.
        /// </summary>
        private AlignmentHorizontal ToSheelaI(HorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case HorizontalAlignment.Center:
                    return AlignmentHorizontal.Center;
                case HorizontalAlignment.Left:
                    return AlignmentHorizontal.Left;
                case HorizontalAlignment.Right:
                    return AlignmentHorizontal.Right;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Only three vertical values are mapped. Anything else throws InvalidOperationException,
        /// as the horizontal mapper does.
        /// </summary>
        private AlignmentVertical ToSheelaI(VerticalAlignment alignment)
        {
            switch (alignment)
            {
                case VerticalAlignment.Under:
                    return AlignmentVertical.Bottom;
                // The internal Middelbottom value corresponds to the interface's Center; the
                // reverse mapping below pairs them the same way so alignment survives a round
                // trip.
                case VerticalAlignment.Middelbottom:
                    return AlignmentVertical.Center;
                case VerticalAlignment.Top:
                    return AlignmentVertical.Top;

                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// A null mark type passes through as null. A null MarkId is sent as an empty string, so
        /// the interface side never sees a null id.
        /// </summary>
        private IFace.Sheelai.MarkType ToSheelaI(MarkType? markType)
        {
            return markType == null
                       ? null
                       : new IFace.Sheelai.MarkType
                             {
                                 MarkCategory = ToSheelaI(markType.Value.MarkCategory),
                                 MarkId = markType.Value.MarkId ?? ""
                             };
        }

        /// <summary>
        /// Five categories are mapped one-to-one by name. Any category not listed throws
        /// InvalidOperationException.
        /// </summary>
        private IFace.Sheelai.MarkCategory ToSheelaI(MarkCategory markCategory)
        {
            switch (markCategory)
            {
                case MarkCategory.Trim:
                    return IFace.Sheelai.MarkCategory.Trim;
                case MarkCategory.Stitch:
                    return IFace.Sheelai.MarkCategory.Stitch;
                case MarkCategory.Cut:
                    return IFace.Sheelai.MarkCategory.Cut;
                case MarkCategory.Fold:
                    return IFace.Sheelai.MarkCategory.Fold;
                case MarkCategory.Punch:
                    return IFace.Sheelai.MarkCategory.Punch;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// A value type outside these five cases throws InvalidOperationException.
        /// </summary>
        private IFace.Sheelai.ValueType ToSheelaI(ValueType type)
        {
            switch (type)
            {
                // Image and PdlPage, and Rip and Mark, are the only pairs whose names differ; the
                // inbound mapping uses the same pairs so a value converted out and back is
                // unchanged.
                case ValueType.Image:
                    return IFace.Sheelai.ValueType.PdlPage;
                case ValueType.ColorBar:
                    return IFace.Sheelai.ValueType.ColorBar;
                case ValueType.InfoBar:
                    return IFace.Sheelai.ValueType.InfoBar;
                case ValueType.Rip:
                    return IFace.Sheelai.ValueType.Mark;
                case ValueType.PageNumber:
                    return IFace.Sheelai.ValueType.PageNumber;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Width and height are written as inch values. For example, a 3-inch width leaves as 3.0
        /// and comes back through FromSheelaI(double) as Length(3.0, Inch).
        /// </summary>
        private IFace.Sheelai.Size ToSheelaI(Lib.Values.Size size)
        {
            if (size == null)
            {
                return null;
            }

            return new IFace.Sheelai.Size { Width = size.Width.As(LengthUnit.Inch), Height = size.Height.As(LengthUnit.Inch) };
        }

        /// <summary>
        /// A null rectangle stays null. Otherwise both corners go through the point overload, which
        /// has no null check of its own.
        /// </summary>
        private IFace.Sheelai.Rectangle ToSheelaI(Lib.Values.Rectangle rect)
        {
            if (rect == null)
            {
                return null;
            }

            return new IFace.Sheelai.Rectangle { LowerLeft = ToSheelaI(rect.LowerLeft), UpperRight = ToSheelaI(rect.UpperRight) };
        }

        /// <summary>
        /// Both coordinates are written in inches, matching the inch Length that FromSheelaI(Point)
        /// rebuilds.
        /// </summary>
        private IFace.Sheelai.Point ToSheelaI(Lib.Values.Point point)
        {
            return new IFace.Sheelai.Point { X = point.X.As(LengthUnit.Inch), Y = point.Y.As(LengthUnit.Inch) };
        }

        /// <summary>
        /// The six coefficients, including Tx and Ty, are copied unchanged. Unlike points and
        /// sizes, they get no unit conversion, and the inbound overload copies them back the same
        /// way.
        /// </summary>
        private IFace.Sheelai.Transformation ToSheelaI(Lib.Values.Transformation ctmToSheet)
        {
            return new IFace.Sheelai.Transformation
                       {
                           A = ctmToSheet.A,
                           B = ctmToSheet.B,
                           C = ctmToSheet.C,
                           D = ctmToSheet.D,
                           Tx = ctmToSheet.Tx,
                           Ty = ctmToSheet.Ty
                       };
        }

        /// <summary>
        /// Sheet marks reuse the Imposition render-value type, but only the CTM and the render
        /// instructions are sent. Unlike ToSheelaI(Imposition), an empty instruction list still
        /// produces an object rather than null.
        /// </summary>
        public SheetMarks ToSheelaISheetMarks(Sheela.RenderValues.Imposition sheetMarks)
        {
            return new SheetMarks
                       {
                           CtmToSheet = ToSheelaI(sheetMarks.CtmToSheet),
                           RenderInstructions = sheetMarks.RenderInstructions.Select(ToSheelaI).ToList()
                       };
        }

        /// <summary>
        /// Only the CTM and the instructions are filled. Index and ClipPath keep their default
        /// values, because SheetMarks has no counterpart for them here.
        /// </summary>
        private static Sheela.RenderValues.Imposition FromSheelaI(SheetMarks sheetMarks)
        {
            return new Sheela.RenderValues.Imposition
                       {
                           CtmToSheet = FromSheelaI(sheetMarks.CtmToSheet),
                           RenderInstructions = FromSheelaI(sheetMarks.RenderInstructions)
                       };
        }

        /// <summary>
        /// ConvertAll builds a new list of the same length and order, and the caller's list is left
        /// unchanged.
        /// </summary>
        private static System.Collections.Generic.List<Sheela.RenderValues.RenderInstruction>
            FromSheelaI(System.Collections.Generic.List<IFace.Sheelai.RenderInstruction> renderInstructions)
        {
            return renderInstructions.ConvertAll(FromSheelaI);
        }

        /// <summary>
        /// Each field is mapped with no null defaults. Null clip paths, sizes, mark types and page
        /// numbers come back as null, because those overloads return null for null input.
        /// </summary>
        private static Sheela.RenderValues.RenderInstruction FromSheelaI(IFace.Sheelai.RenderInstruction renderInstruction)
        {
            return new Sheela.RenderValues.RenderInstruction
                       {
                           ClipPath = FromSheelaI(renderInstruction.ClipPath),
                           ColorBarName = renderInstruction.ColorBarName,
                           InfoBarName = renderInstruction.InfoBarName,
                           MarkType = FromSheelaI(renderInstruction.MarkType),
                           PdlPageId = renderInstruction.PdlPageId,
                           Size = FromSheelaI(renderInstruction.Size),
                           Transformation = FromSheelaI(renderInstruction.Transformation),
                           Type = FromSheelaI(renderInstruction.Type),
                           PageNumber = FromSheelaI(renderInstruction.PageNumber)
                       };
        }

        /// <summary>
        /// This mirrors the outbound value-type mapping pair for pair. A value not listed throws
        /// NotImplementedException rather than InvalidOperationException.
        /// </summary>
        private static ValueType FromSheelaI(IFace.Sheelai.ValueType type)
        {
            switch (type)
            {
                case IFace.Sheelai.ValueType.PdlPage:
                    return ValueType.Image;
                case IFace.Sheelai.ValueType.ColorBar:
                    return ValueType.ColorBar;
                case IFace.Sheelai.ValueType.InfoBar:
                    return ValueType.InfoBar;
                case IFace.Sheelai.ValueType.Mark:
                    return ValueType.Rip;
                case IFace.Sheelai.ValueType.PageNumber:
                    return ValueType.PageNumber;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Each dimension is rebuilt as an inch Length. A null size returns null, so a -1 by -1
        /// size sent outward comes back as a Size of -1 inch by -1 inch, not as null.
        /// </summary>
        private static Lib.Values.Size FromSheelaI(IFace.Sheelai.Size size)
        {
            if (size == null)
            {
                return null;
            }
            return new Lib.Values.Size(FromSheelaI(size.Width), FromSheelaI(size.Height));
        }

        /// <summary>
        /// A null mark type becomes a null nullable struct. MarkId is copied as-is, so an empty
        /// string stays empty.
        /// </summary>
        private static MarkType? FromSheelaI(IFace.Sheelai.MarkType markType)
        {
            if (markType == null)
            {
                return null;
            }
            return new MarkType { MarkCategory = FromSheelaI(markType.MarkCategory), MarkId = markType.MarkId };
        }

        /// <summary>
        /// Each category maps to the one of the same name. Any other value throws
        /// NotImplementedException.
        /// </summary>
        private static MarkCategory FromSheelaI(IFace.Sheelai.MarkCategory markCategory)
        {
            switch (markCategory)
            {
                case IFace.Sheelai.MarkCategory.Trim:
                    return MarkCategory.Trim;
                case IFace.Sheelai.MarkCategory.Stitch:
                    return MarkCategory.Stitch;
                case IFace.Sheelai.MarkCategory.Cut:
                    return MarkCategory.Cut;
                case IFace.Sheelai.MarkCategory.Fold:
                    return MarkCategory.Fold;
                case IFace.Sheelai.MarkCategory.Punch:
                    return MarkCategory.Punch;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// PageNumber is copied without any default. A null instruction becomes null, and an
        /// alignment passes through its own null check.
        /// </summary>
        private static Lib.Values.PageNumberInstruction? FromSheelaI(IFace.Sheelai.PageNumberInstruction pageNumber)
        {
            if (pageNumber == null)
            {
                return null;
            }
            return new Lib.Values.PageNumberInstruction
                       {
                           PageNumber = pageNumber.PageNumber,
                           Alignment = FromSheelaI(pageNumber.Alignment)
                       };
        }

        /// <summary>
        /// A null alignment stays null. Otherwise both axes are mapped and passed to the Alignment
        /// constructor.
        /// </summary>
        private static Lib.Values.Alignment FromSheelaI(IFace.Sheelai.Alignment alignment)
        {
            if (alignment == null)
            {
                return null;
            }
            return new Lib.Values.Alignment(FromSheelaI(alignment.Horizontal), FromSheelaI(alignment.Vertical));
        }

        /// <summary>
        /// Same three pairs as the outbound mapper, so horizontal alignment survives a round trip.
        /// Any other value throws NotImplementedException.
        /// </summary>
        private static HorizontalAlignment FromSheelaI(AlignmentHorizontal alignment)
        {
            switch (alignment)
            {
                case AlignmentHorizontal.Center:
                    return HorizontalAlignment.Center;
                case AlignmentHorizontal.Left:
                    return HorizontalAlignment.Left;
                case AlignmentHorizontal.Right:
                    return HorizontalAlignment.Right;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Center maps back to Middelbottom and Bottom maps back to Under. These are the reverse of
        /// the outbound pairs.
        /// </summary>
        private static VerticalAlignment FromSheelaI(AlignmentVertical alignment)
        {
            switch (alignment)
            {
                case AlignmentVertical.Center:
                    return VerticalAlignment.Middelbottom;
                case AlignmentVertical.Bottom:
                    return VerticalAlignment.Under;
                case AlignmentVertical.Top:
                    return VerticalAlignment.Top;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The coefficients are passed positionally in the order A, B, C, D, Tx, Ty, and that order
        /// must match the Transformation constructor.
        /// </summary>
        private static Lib.Values.Transformation FromSheelaI(IFace.Sheelai.Transformation ctmToSheet)
        {
            return new Lib.Values.Transformation(ctmToSheet.A, ctmToSheet.B, ctmToSheet.C, ctmToSheet.D, ctmToSheet.Tx, ctmToSheet.Ty);
        }

        /// <summary>
        /// Index and clip path are copied in addition to the CTM and the instructions. The
        /// imposition argument itself is dereferenced without a null check, so callers must pass a
        /// non-null value.
        /// </summary>
        private static Sheela.RenderValues.Imposition FromSheelaI(IFace.Sheelai.Imposition imposition)
        {
            return new Sheela.RenderValues.Imposition
                       {
                           Index = imposition.Index,
                           ClipPath = FromSheelaI(imposition.ClipPath),
                           CtmToSheet = FromSheelaI(imposition.CtmToSheet),
                           RenderInstructions = FromSheelaI(imposition.RenderInstructions)
                       };
        }

        /// <summary>
        /// A null rectangle stays null. Otherwise the lower-left and upper-right corners are
        /// converted in that order for the constructor.
        /// </summary>
        private static Lib.Values.Rectangle FromSheelaI(IFace.Sheelai.Rectangle rectangle)
        {
            if (rectangle == null)
            {
                return null;
            }
            return new Lib.Values.Rectangle(FromSheelaI(rectangle.LowerLeft), FromSheelaI(rectangle.UpperRight));
        }

        /// <summary>
        /// Both coordinates are read as inches through FromSheelaI(double).
        /// </summary>
        private static Lib.Values.Point FromSheelaI(IFace.Sheelai.Point point)
        {
            return new Lib.Values.Point(FromSheelaI(point.X), FromSheelaI(point.Y));
        }

        /// <summary>
        /// Every inbound length is created in inches, which matches the As(LengthUnit.Inch)
        /// conversion used on the outbound side.
        /// </summary>
        private static Lib.Values.Length FromSheelaI(double length)
        {
            return new Length(length, LengthUnit.Inch);
        }

        /// <summary>
        /// The integer is handed straight to the RgbColor constructor, with no conversion here.
        /// </summary>
        private static Lib.Values.RgbColor FromSheelaI(int color)
        {
            return new Lib.Values.RgbColor(color);
        }

        /// <summary>
        /// Positioning and the separate-display flag are always set. Each of the two leaf faces is
        /// filled only when the spread has it, and otherwise First or Second is left unassigned.
        /// For each present leaf, the transformation, size and shape come from the leaf. A
        /// SheetFace is then built for whichever side of that leaf's sheet the Face names.
        /// </summary>
        public SpreadRendering FromSheelaI(Spread spread)
        {
            // Positioning goes through FromSheelaISpreadPositioning, so an unknown positioning
            // throws before either leaf is converted.
            var spreadRendering = new SpreadRendering { Positioning = FromSheelaISpreadPositioning(spread.Positioning), ShowSeparate = spread.SpreadsSeparated };
            if (spread.HasFirstLeafFace)
            {
                spreadRendering.First = new LeafFace();
                spreadRendering.First.Transformation = FromSheelaI(spread.FirstLeafFace.Leaf.CtmToSheet);
                spreadRendering.First.Size = FromSheelaI(spread.FirstLeafFace.Leaf.Size);
                spreadRendering.First.LeafShape = spread.FirstLeafFace.Leaf.LeafShapePath;
                // Only Face.Front selects the front data. Any other Face value takes the back
                // branch, which uses HasBack, Back and SheetMarksBack.
                if (spread.FirstLeafFace.Face == Face.Front)
                {
                    // This builds the front face as FromSheelaI(Sheet) does, including the
                    // sheet-wide colour and size and the swap for the Lef feed edge. A change to
                    // one of these copies must be made in all of them.
                    var sheetFace = new SheetFace();
                    var sheet = spread.FirstLeafFace.Leaf.Sheet;
                    if (sheet.HasFront)
                    {
                        sheetFace.Imposition = FromSheelaI(sheet.Front);
                    }
                    sheetFace.SheetMarks = FromSheelaI(sheet.SheetMarksFront);
                    sheetFace.Color = FromSheelaI(sheet.MediaColor);
                    sheetFace.Size = FromSheelaI(sheet.MediaDescription.Size);
                    if (sheet.MediaFeedEdge == MediaFeedEdge.Lef)
                    {
                        sheetFace.Size = sheetFace.Size.Swapped();
                    }

                    sheetFace.SheetShape = sheet.SheetShapePath;

                    spreadRendering.First.SheetFace = sheetFace;
                }
                else
                {
                    // Back-side counterpart of the block above. When the sheet has no back,
                    // Imposition is left unassigned.
                    var sheetFace = new SheetFace();
                    var sheet = spread.FirstLeafFace.Leaf.Sheet;
                    if (sheet.HasBack)
                    {
                        sheetFace.Imposition = FromSheelaI(sheet.Back);
                    }
                    sheetFace.SheetMarks = FromSheelaI(sheet.SheetMarksBack);
                    sheetFace.Color = FromSheelaI(sheet.MediaColor);
                    sheetFace.Size = FromSheelaI(sheet.MediaDescription.Size);
                    if (sheet.MediaFeedEdge == MediaFeedEdge.Lef)
                    {
                        sheetFace.Size = sheetFace.Size.Swapped();
                    }
                    sheetFace.SheetShape = sheet.SheetShapePath;

                    spreadRendering.First.SheetFace = sheetFace;
                }
            }

            // The second leaf face is handled exactly like the first, including the rule that any
            // Face other than Front uses the back side.
            if (spread.HasSecondLeafFace)
            {
                spreadRendering.Second = new LeafFace();
                spreadRendering.Second.Transformation = FromSheelaI(spread.SecondLeafFace.Leaf.CtmToSheet);
                spreadRendering.Second.Size = FromSheelaI(spread.SecondLeafFace.Leaf.Size);
                spreadRendering.Second.LeafShape = spread.SecondLeafFace.Leaf.LeafShapePath;
                // Front branch for the second leaf, with the same steps and the same Lef size swap
                // as the first leaf's front branch.
                if (spread.SecondLeafFace.Face == Face.Front)
                {
                    var sheetFace = new SheetFace();
                    var sheet = spread.SecondLeafFace.Leaf.Sheet;
                    if (sheet.HasFront)
                    {
                        sheetFace.Imposition = FromSheelaI(sheet.Front);
                    }
                    sheetFace.SheetMarks = FromSheelaI(sheet.SheetMarksFront);
                    sheetFace.Color = FromSheelaI(sheet.MediaColor);
                    sheetFace.Size = FromSheelaI(sheet.MediaDescription.Size);
                    if (sheet.MediaFeedEdge == MediaFeedEdge.Lef)
                    {
                        sheetFace.Size = sheetFace.Size.Swapped();
                    }
                    sheetFace.SheetShape = sheet.SheetShapePath;

                    spreadRendering.Second.SheetFace = sheetFace;
                }
                else
                {
                    // Back branch for the second leaf. When the sheet has no back, Imposition is
                    // left unassigned.
                    var sheetFace = new SheetFace();
                    var sheet = spread.SecondLeafFace.Leaf.Sheet;
                    if (sheet.HasBack)
                    {
                        sheetFace.Imposition = FromSheelaI(sheet.Back);
                    }
                    sheetFace.SheetMarks = FromSheelaI(sheet.SheetMarksBack);
                    sheetFace.Color = FromSheelaI(sheet.MediaColor);
                    sheetFace.Size = FromSheelaI(sheet.MediaDescription.Size);
                    if (sheet.MediaFeedEdge == MediaFeedEdge.Lef)
                    {
                        sheetFace.Size = sheetFace.Size.Swapped();
                    }
                    sheetFace.SheetShape = sheet.SheetShapePath;
                    spreadRendering.Second.SheetFace = sheetFace;
                }
            }

            return spreadRendering;
        }

        /// <summary>
        /// Each of the five positionings maps to the value of the same name. Any other value throws
        /// InvalidOperationException with the value's name added to the message.
        /// </summary>
        public SpreadPositioning FromSheelaISpreadPositioning(IFace.Sheelai.SpreadPositioning positioning)
        {
	        switch (positioning)
	        {
		        case IFace.Sheelai.SpreadPositioning.LeftRight:
			        return SpreadPositioning.LeftRight;
		        case IFace.Sheelai.SpreadPositioning.TopBottom:
			        return SpreadPositioning.TopBottom;
		        case IFace.Sheelai.SpreadPositioning.RightLeft:
			        return SpreadPositioning.RightLeft;
		        case IFace.Sheelai.SpreadPositioning.BottomTop:
			        return SpreadPositioning.BottomTop;
		        case IFace.Sheelai.SpreadPositioning.TopBottomCalendar:
			        return SpreadPositioning.TopBottomCalendar;
		        default:
			        throw new InvalidOperationException("Unknown SpreadPositioning" + positioning.ToString());
	        }
        }

        /// <summary>
        /// This is the inverse of FromSheelaISpreadPositioning, with the same five pairs in a
        /// different order. Any other value throws InvalidOperationException.
        /// </summary>
        public IFace.Sheelai.SpreadPositioning ToSheelaISpreadPositioning(SpreadPositioning positioning)
        {
	        switch (positioning)
	        {
		        case SpreadPositioning.LeftRight:
					return IFace.Sheelai.SpreadPositioning.LeftRight;
				case SpreadPositioning.BottomTop:
					return IFace.Sheelai.SpreadPositioning.BottomTop;
				case SpreadPositioning.TopBottomCalendar:
					return IFace.Sheelai.SpreadPositioning.TopBottomCalendar;
		        case SpreadPositioning.TopBottom:
					return IFace.Sheelai.SpreadPositioning.TopBottom;
		        case SpreadPositioning.RightLeft:
					return IFace.Sheelai.SpreadPositioning.RightLeft; 
				default:
					throw new InvalidOperationException("Unknown SpreadPositioning" + positioning.ToString());
	        }
        }
    }
}
