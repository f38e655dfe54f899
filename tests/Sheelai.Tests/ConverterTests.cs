using System;
using System.Collections.Generic;
using System.Linq;
using Ixvera.Ctlrsvc.Sheela.Lib.Values;
using Ixvera.Ctlrsvc.Sheela.RenderValues;
using Ixvera.Ctlrsvc.SheelaI;
using Ixvera.IFace.Sheelai;
using Xunit;
using Extractor = Ixvera.Ctlrsvc.Sheela.Lib.Extractor;
using I = Ixvera.IFace.Sheelai;
using R = Ixvera.Ctlrsvc.Sheela.RenderValues;
using V = Ixvera.Ctlrsvc.Sheela.Lib.Values;

namespace Sheelai.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// xUnit builds a new test class instance for each fact, so each test gets its own
        /// converter.
        /// </summary>
        private readonly RenderTypeConverter mConverter = new RenderTypeConverter();

        /// <summary>
        /// The page id is what lets a test trace which face a page ended on after conversion.
        /// </summary>
        private static I.Imposition Page(int id)
        {
            I.Imposition imposition = new I.Imposition();
            imposition.RenderInstructions.Add(new I.RenderInstruction() { Type = I.ValueType.PdlPage, PdlPageId = id, Size = Samples.Size(8.5, 11) });
            return imposition;
        }

        /// <summary>
        /// Each face can be identified after conversion by its page id and by its mark count: one
        /// mark on the back, none on the front.
        /// </summary>
        private static Sheet Letter(MediaFeedEdge feed)
        {
            Sheet sheet = new Sheet() { MediaFeedEdge = feed, Front = Page(1), Back = Page(2) };
            sheet.MediaDescription.Size = Samples.Size(8.5, 11);
            sheet.SheetMarksBack.RenderInstructions.Add(new I.RenderInstruction() { Type = I.ValueType.Mark });
            return sheet;
        }

        /// <summary>
        /// Gives [width, height] in inches, so results can be compared with the inch values that
        /// Samples.Size was given.
        /// </summary>
        private static double[] Inches(V.Size size)
        {
            return new[] { size.Width.As(LengthUnit.Inch), size.Height.As(LengthUnit.Inch) };
        }

        [Fact]
        public void LefSheet_HasBothFacesSwapped_SefSheetDoesNot()
        {
            // The two sheets differ only in feed edge. Lef is expected to swap the width and
            // height of both faces to 11 by 8.5, while Sef keeps 8.5 by 11.
            SheetRendering lef = mConverter.FromSheelaI(Letter(MediaFeedEdge.Lef));
            SheetRendering sef = mConverter.FromSheelaI(Letter(MediaFeedEdge.Sef));

            Assert.Equal(new[] { 11, 8.5 }, Inches(lef.Front.Size));
            Assert.Equal(new[] { 11, 8.5 }, Inches(lef.Back.Size));
            Assert.Equal(new[] { 8.5, 11 }, Inches(sef.Front.Size));
            // The swap changes only the size: page 1 stays on the front, page 2 stays on the back,
            // and the single back mark stays with the back face.
            Assert.Equal(1, lef.Front.Imposition.RenderInstructions.Single().PdlPageId);
            Assert.Equal(2, lef.Back.Imposition.RenderInstructions.Single().PdlPageId);
            Assert.Single(lef.Back.SheetMarks.RenderInstructions);
        }

        [Fact]
        public void SpreadLeafFace_TakesTheSideThatItsFaceNames()
        {
            // Both leaves point at the same Lef sheet. The first leaf names Back and the second
            // names Front, so the face name, not the position, is shown to pick the sheet side.
            Sheet sheet = Letter(MediaFeedEdge.Lef);
            I.Spread spread = new I.Spread()
            {
                FirstLeafFace = new I.LeafFace() { Leaf = new Leaf() { Sheet = sheet, Size = Samples.Size(4.25, 11) }, Face = Face.Back },
                SecondLeafFace = new I.LeafFace() { Leaf = new Leaf() { Sheet = sheet, Size = Samples.Size(4.25, 11) }, Face = Face.Front },
                Positioning = I.SpreadPositioning.RightLeft,
                SpreadsSeparated = true,
            };

            SpreadRendering rendering = mConverter.FromSheelaI(spread);

            // The first leaf face gets page 2 and the back mark. The second gets page 1 and no
            // marks, because the sheet's front marks are empty.
            Assert.Equal(2, rendering.First.SheetFace.Imposition.RenderInstructions.Single().PdlPageId);
            Assert.Single(rendering.First.SheetFace.SheetMarks.RenderInstructions);
            Assert.Equal(1, rendering.Second.SheetFace.Imposition.RenderInstructions.Single().PdlPageId);
            Assert.Empty(rendering.Second.SheetFace.SheetMarks.RenderInstructions);
            // The sheet face size shows the Lef swap (11 by 8.5), while the leaf size stays 4.25
            // by 11 as given.
            Assert.Equal(new[] { 11, 8.5 }, Inches(rendering.First.SheetFace.Size));
            Assert.Equal(new[] { 4.25, 11 }, Inches(rendering.First.Size));
            Assert.Equal(R.SpreadPositioning.RightLeft, rendering.Positioning);
            Assert.True(rendering.ShowSeparate);
        }

        [Fact]
        public void ToSheelaI_PairsEachValueTypeMarkCategoryAndAlignment()
        {
            // Element i of each array goes into instruction i. Alignments repeat through i % 3, so
            // only the first three instructions are checked for alignment.
            Extractor.ValueType[] types = { Extractor.ValueType.Image, Extractor.ValueType.ColorBar, Extractor.ValueType.InfoBar, Extractor.ValueType.Rip, Extractor.ValueType.PageNumber };
            Extractor.MarkCategory[] categories = { Extractor.MarkCategory.Trim, Extractor.MarkCategory.Stitch, Extractor.MarkCategory.Cut, Extractor.MarkCategory.Fold, Extractor.MarkCategory.Punch };
            V.Alignment[] alignments =
            {
                new V.Alignment(HorizontalAlignment.Left, VerticalAlignment.Top),
                new V.Alignment(HorizontalAlignment.Center, VerticalAlignment.Middelbottom),
                new V.Alignment(HorizontalAlignment.Right, VerticalAlignment.Under),
            };
            // The fifth argument is Tx, as the sheet marks test reads it back; these values give
            // an identity transform.
            V.Transformation identity = new V.Transformation(1, 0, 0, 1, 0, 0);
            R.Imposition internalImposition = new R.Imposition() { CtmToSheet = identity, Index = 4 };
            for (int i = 0; i < types.Length; ++i)
            {
                // Instruction 0 has no page number and no size, which shows the defaults written
                // for missing values. The others carry page number i and a size of 72 by 144 pt.
                internalImposition.RenderInstructions.Add(new R.RenderInstruction()
                {
                    Type = types[i],
                    Transformation = identity,
                    MarkType = new Extractor.MarkType() { MarkCategory = categories[i] },
                    PageNumber = new V.PageNumberInstruction() { PageNumber = i == 0 ? (int?)null : i, Alignment = alignments[i % 3] },
                    Size = i == 0 ? null : new V.Size(new Length(72, LengthUnit.PT), new Length(144, LengthUnit.PT)),
                });
            }

            I.Imposition result = mConverter.ToSheelaI(internalImposition);

            // Image becomes PdlPage and Rip becomes Mark; ColorBar, InfoBar and PageNumber keep
            // their names.
            Assert.Equal(new[] { I.ValueType.PdlPage, I.ValueType.ColorBar, I.ValueType.InfoBar, I.ValueType.Mark, I.ValueType.PageNumber }, result.RenderInstructions.Select(r => r.Type));
            Assert.Equal(new[] { I.MarkCategory.Trim, I.MarkCategory.Stitch, I.MarkCategory.Cut, I.MarkCategory.Fold, I.MarkCategory.Punch }, result.RenderInstructions.Select(r => r.MarkType.MarkCategory));
            // Vertical pairs: Top to Top, Middelbottom to Center, Under to Bottom.
            Assert.Equal(new[] { AlignmentVertical.Top, AlignmentVertical.Center, AlignmentVertical.Bottom }, result.RenderInstructions.Take(3).Select(r => r.PageNumber.Alignment.Vertical));
            Assert.Equal(new[] { AlignmentHorizontal.Left, AlignmentHorizontal.Center, AlignmentHorizontal.Right }, result.RenderInstructions.Take(3).Select(r => r.PageNumber.Alignment.Horizontal));
            // The null page number of instruction 0 comes out as 0, and instruction 1 keeps its 1.
            Assert.Equal(new[] { 0, 1 }, result.RenderInstructions.Take(2).Select(r => r.PageNumber.PageNumber));
            Assert.Equal(4, result.Index);
            // Instruction 0 gets a default clip rectangle, and its missing size becomes -1 by -1.
            // The 72 by 144 pt size becomes 1 by 2, at 72 points to the inch.
            Assert.Equal(new I.Rectangle(), result.RenderInstructions[0].ClipPath);
            Assert.Equal(Samples.Size(-1, -1), result.RenderInstructions[0].Size);
            Assert.Equal(Samples.Size(1, 2), result.RenderInstructions[1].Size);
            // An imposition with no instructions converts to null, unlike the sheet marks
            // conversion tested next.
            Assert.Null(mConverter.ToSheelaI(new R.Imposition() { CtmToSheet = identity }));
        }

        [Fact]
        public void ToSheelaISheetMarks_OfAnEmptyImposition_StillGivesMarks()
        {
            // A SheetMarks object is returned even when there are no instructions, and the
            // transform is carried over: Tx is the fifth argument, 5.
            SheetMarks marks = mConverter.ToSheelaISheetMarks(new R.Imposition() { CtmToSheet = new V.Transformation(2, 0, 0, 2, 5, 6) });

            Assert.Empty(marks.RenderInstructions);
            Assert.Equal(5, marks.CtmToSheet.Tx);
        }

        [Fact]
        public void Positioning_ConvertsBothWaysForEachMember_AndRefusesUnknownValues()
        {
            // Walks every declared interface member, so a member added to one enum but not the
            // other fails here. Names must match, and the round trip must return the same value.
            foreach (I.SpreadPositioning positioning in Enum.GetValues(typeof(I.SpreadPositioning)))
            {
                R.SpreadPositioning internalPositioning = mConverter.FromSheelaISpreadPositioning(positioning);
                Assert.Equal(positioning.ToString(), internalPositioning.ToString());
                Assert.Equal(positioning, mConverter.ToSheelaISpreadPositioning(internalPositioning));
            }

            // A value not declared in the enum must make each direction throw
            // InvalidOperationException rather than pass through.
            Assert.Throws<InvalidOperationException>(() => mConverter.FromSheelaISpreadPositioning((I.SpreadPositioning)99));
            Assert.Throws<InvalidOperationException>(() => mConverter.ToSheelaISpreadPositioning((R.SpreadPositioning)99));
        }
    }
}
