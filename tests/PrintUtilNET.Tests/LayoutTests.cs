/*
 * Checks the text-layout helpers of PritUtilNET by running each call on an off-screen bitmap and
 * inspecting the pixels. A test either compares the output byte for byte with a bitmap drawn by
 * plain DrawString at the expected positions, or finds the box of dark pixels and checks its
 * edges. Draw builds the canvas and Measure routes a call through it to capture the return value.
 * CutAt searches for the truncation that reproduces a drawing. Step, Height and Amount are
 * measured once with the shared font and reused as the expected line advances and column
 * positions.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace PrintUtilNET.Tests
{
    // Each layout is drawn on a Bitmap at one pixel a millimetre: libgdiplus draws and measures text
    // in pixels whatever the PageUnit, while lines and images follow the unit, so here both read alike.
    public class LayoutTests
    {
        /// <summary>
        /// Every expected width, height and step is measured with this same font, so the assertions
        /// follow its metrics rather than fixed numbers.
        /// </summary>
        static readonly Font F = new Font("DejaVu Sans", 10);
        static readonly Brush B = Brushes.Black;
        /// <summary>
        /// Wider than most of the rooms used below, so it is the text that gets cut or wrapped.
        /// </summary>
        const string Long = "Green tea latte with extra oat milk and honey";

        /// <summary>
        /// Gives a white 600 by 120 canvas, with the Graphics disposed before the bitmap is handed
        /// back; the caller keeps the bitmap.
        /// </summary>
        static Bitmap Draw(Action<Graphics> draw)
        {
            var bmp = new Bitmap(600, 120);
            // 25.4 dots per inch is one dot per millimetre, so Millimeter page coordinates land
            // one to one on pixels.
            bmp.SetResolution(25.4f, 25.4f);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                draw(g);
            }
            return bmp;
        }

        static T Measure<T>(Func<Graphics, T> call)
        {
            T result = default(T);
            // The lambda stores the call's value in a captured local, because Draw returns only
            // the bitmap.
            Draw(g => result = call(g));
            return result;
        }

        static float Width(string text) => Measure(g => g.MeasureString(text, F).Width);
        /// <summary>
        /// The advance NextLine gives from y = 0 is one line of this font, so expected y values are
        /// written as 10 + n * Step.
        /// </summary>
        static readonly float Step = Measure(g => PritUtilNET.NextLine(g, F, 0));
        /// <summary>
        /// The raw text height; the line-stepping tests expect fixed fractions of it (0.75, 0.7,
        /// 0.8).
        /// </summary>
        static readonly float Height = Measure(g => g.MeasureString("Price", F).Height);
        /// <summary>
        /// The x where "90.00" starts when its right edge sits at 400, the right x that the column
        /// tests use.
        /// </summary>
        static readonly float Amount = 400 - Width("90.00");

        // The box of the ink within the columns [left, right)
        static Rectangle Ink(Bitmap bmp, int left = 0, int right = 600)
        {
            // Starts from an inverted box so the first dark pixel sets all four edges; r left at
            // -1 means no ink was found.
            int l = int.MaxValue, t = int.MaxValue, r = -1, b = -1;
            for (int y = 0; y < bmp.Height; y++)
                for (int x = left; x < right; x++)
                    if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                    {
                        l = Math.Min(l, x); r = Math.Max(r, x); t = Math.Min(t, y); b = Math.Max(b, y);
                    }
            // Right and bottom are exclusive: ink only in column 100 gives Left 100, Right 101.
            return r < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r + 1, b + 1);
        }

        static byte[] Bytes(Bitmap bmp)
        {
            var stream = new MemoryStream();
            // Both sides of a comparison come from Draw with the same size and resolution, so the
            // BMP headers match and only pixel data can differ.
            bmp.Save(stream, ImageFormat.Bmp);
            return stream.ToArray();
        }

        /// <summary>
        /// Exact equality, so a helper must draw with the same font, brush and coordinates as the
        /// reference; any sub-pixel shift fails.
        /// </summary>
        static bool Same(Bitmap a, Bitmap b) => Bytes(a).SequenceEqual(Bytes(b));

        // The length of the prefix of text that, followed by "..." and drawn by draw, gives what was drawn; -1 when none does
        static int CutAt(Bitmap drawn, string text, Action<Graphics, string> draw)
        {
            var want = Bytes(drawn);
            // Tries prefixes from the longest down and returns the first that redraws identically.
            // k = 0, "..." alone, is never tried, so that case gives -1.
            for (int k = text.Length - 1; k > 0; k--)
                if (want.SequenceEqual(Bytes(Draw(g => draw(g, text.Substring(0, k) + "...")))))
                    return k;
            return -1;
        }

        [Fact]
        public void PrintInCenter_CentresTextBetweenTwoX()
        {
            // The midpoint of 100 and 500 is 300; the three-pixel slack allows for the glyphs'
            // side bearings.
            var ink = Ink(Draw(g => PritUtilNET.PrintInCenter(g, F, "Total", 100, 500, 10)));
            Assert.InRange((ink.Left + ink.Right) / 2f, 297, 303);
        }

        [Fact]
        public void PrintLeft_DrawsTextFromLeftX()
        {
            Assert.True(Same(Draw(g => PritUtilNET.PrintLeft(g, F, Long, 50, 10)), Draw(g => g.DrawString(Long, F, B, 50, 10))));
        }

        [Fact]
        public void PrintRight_EndsTextAtRightX()
        {
            // The measured string box carries some padding, so the ink may end a few pixels short
            // of 400.
            Assert.InRange(Ink(Draw(g => PritUtilNET.PrintRight(g, F, "90.00", 400, 10))).Right, 395, 402);
        }

        [Fact]
        public void TooLongText_IsCutWithDotsWithinItsRoom()
        {
            // too wide between the two x: from the left one
            var drawn = Draw(g => PritUtilNET.PrintInCenter(g, F, Long, 100, 250, 10));
            // The reference starts at the left x 100, so cut text is not centred. The room is 150
            // wide, from 100 to 250.
            Assert.InRange(CutAt(drawn, Long, (g, s) => g.DrawString(s, F, B, 100, 10)), 1, Long.Length - 1);
            Assert.InRange(Ink(drawn).Right, 200, 255);

            drawn = Draw(g => PritUtilNET.PrintLeft(g, F, Long, 50, 150, 10));
            // A maximum length of 150 from x = 50: the cut text must end near 200.
            Assert.InRange(CutAt(drawn, Long, (g, s) => g.DrawString(s, F, B, 50, 10)), 1, Long.Length - 1);
            Assert.InRange(Ink(drawn).Right, 150, 205);

            // cut past maxLen, it starts maxLen before the right x
            drawn = Draw(g => PritUtilNET.PrintRight(g, F, Long, 400, 150, 10));
            // The text starts at 400 - 150 = 250, not at 400 minus its own width.
            Assert.InRange(CutAt(drawn, Long, (g, s) => g.DrawString(s, F, B, 250, 10)), 1, Long.Length - 1);

            // within maxLen, nothing is cut
            Assert.True(Same(Draw(g => PritUtilNET.PrintLeft(g, F, "Total", 50, 150, 10)), Draw(g => g.DrawString("Total", F, B, 50, 10))));
        }

        [Fact]
        public void PrintLeftRight_CutsLeftTextToLeaveRoomForRight()
        {
            // The right text keeps its full width, right-aligned to 300. Only the left text is
            // cut.
            var drawn = Draw(g => PritUtilNET.PrintLeftRight(g, F, Long, "1,250.00", 10, 300, 10));
            float right = 300 - Width("1,250.00");
            Assert.InRange(CutAt(drawn, Long, (g, s) => { g.DrawString(s, F, B, 10, 10); g.DrawString("1,250.00", F, B, right, 10); }), 1, Long.Length - 1);

            // room for less than two letters: the dots alone
            drawn = Draw(g => PritUtilNET.PrintLeftRight(g, F, Long, "1,250.00", 10, 13 + Width("1,250.00"), 10));
            Assert.True(Same(drawn, Draw(g => { g.DrawString("...", F, B, 10, 10); g.DrawString("1,250.00", F, B, 13, 10); })));
        }

        [Fact]
        public void PrintLeftRightMiddle_StartsRightTextAtTheMiddle()
        {
            float y = 0;
            // The middle of 100 and 400 is 250. Columns below 250 hold the left text from 100, and
            // columns from 250 hold the right text.
            var drawn = Draw(g => y = PritUtilNET.PrintLeftRightMiddle(g, F, "Address", "12 Main Street", 100, 400, 10));
            Assert.InRange(Ink(drawn, 0, 250).Left, 100, 103);
            Assert.InRange(Ink(drawn, 0, 250).Right, 140, 160);
            Assert.InRange(Ink(drawn, 250).Left, 250, 253);
            Assert.Equal(10 + Step, y, 3);
        }

        [Fact]
        public void PrintIn3Column_CutsNameAndEndsAmountAtRightX()
        {
            // Builds a reference: the name from 10, "2" at the given centre x, and "90.00" ending
            // at 400.
            Action<Graphics, string> Columns(float centre) => (g, s) => { g.DrawString(s, F, B, 10, 10); g.DrawString("2", F, B, centre, 10); g.DrawString("90.00", F, B, Amount, 10); };
            var drawn = Draw(g => PritUtilNET.PrintIn3Column(g, F, Long, "2", "90.00", 10, 400, 10));
            // The centre column sits 5/7 of the way across the width less the centre text: if "2"
            // were 6 wide, 10 + 5 * 384 / 7 ≈ 284.3.
            Assert.InRange(CutAt(drawn, Long, Columns(10 + 5 * (390 - Width("2")) / 7)), 1, Long.Length - 1);

            drawn = Draw(g => PritUtilNET.PrintIn3ColumnInSession(g, F, Long, "2", "90.00", 10, 400, 10, B));
            // The session variant puts the centre at 6/11 of the same span instead.
            Assert.InRange(CutAt(drawn, Long, Columns(10 + 6 * (390 - Width("2")) / 11)), 1, Long.Length - 1);
        }

        [Fact]
        public void PrintIn3ColumnLeftAcrossPage_WrapsNameAndReturnsNextY()
        {
            float y = 0;
            var drawn = Draw(g => y = PritUtilNET.PrintIn3ColumnLeftAcrossPage(g, F, Long + " " + Long, "2", "90.00", 10, 400, 10, B, 0));
            Assert.Equal(10 + 2 * Step, y, 3);
            // Step is 0.75 of Height, so a line's ink reaches past the next line's top. The second
            // line drawn at 10 + Step therefore ends between 10 + 2 * Step and 10 + 3 * Step.
            Assert.InRange(Ink(drawn).Bottom, 10 + 2 * Step, 10 + 3 * Step);
        }

        [Fact]
        public void ThreeColumnName_StaysOnItsLineOrMovesTheRestToTheNext()
        {
            // fits within 5/7 of the width: one line
            Assert.Equal(10 + Step, Measure(g => PritUtilNET.PrintIn3ColumnLeftAcrossPage(g, F, "Tea", "2", "90.00", 10, 400, 10, B, 0)), 3);
            // past 5/7 but within 6.5/7: the name alone on its line, centre and amount on the next
            Assert.Equal(10 + 2 * Step, Measure(g => PritUtilNET.PrintIn3ColumnLeftAcrossPage(g, F, Long, "2", "90.00", 10, 400, 10, B, 0)), 3);
            // the centre text runs into the amount: the amount goes one line down
            Assert.Equal(10 + 2 * Step, Measure(g => PritUtilNET.PrintIn3ColumnLeftAcrossPage(g, F, "Tea", "Large iced cup", "90.00", 10, 200, 10, B, 0)), 3);
        }

        [Fact]
        public void PrintIn3ColumnAmountFirst_CutsCentreOrWrapsIt()
        {
            // 390 / 7 ≈ 55.71, and three quarters of it is ≈ 41.79, so the centre text starts near
            // x = 51.79.
            float centre = (float)(10 + 0.75 * 390 / 7);
            var drawn = Draw(g => PritUtilNET.PrintIn3ColumnAmountFirst(g, F, "2", Long, "90.00", 10, 400, 10));
            Assert.InRange(CutAt(drawn, Long, (g, s) => { g.DrawString("2", F, B, 10, 10); g.DrawString(s, F, B, centre, 10); g.DrawString("90.00", F, B, Amount, 10); }), 1, Long.Length - 1);

            // Two copies of Long in the centre column take two lines.
            Assert.Equal(10 + 2 * Step, Measure(g => PritUtilNET.PrintIn3ColumnAmountFirstCenterAcrossPage(g, F, "2", Long + " " + Long, "90.00", 10, 400, 10, B, 0)), 3);
        }

        [Fact]
        public void PrintIn4Column_CutsNameAndEndsValuesAtTheirColumns()
        {
            var drawn = Draw(g => PritUtilNET.PrintIn4Column(g, F, Long, "1.00", "2.00", "3.00", 10, 400, 10));
            float w = Width("1.00");
            Assert.InRange(CutAt(drawn, Long, (g, s) =>
            {
                g.DrawString(s, F, B, 10, 10);
                // The value columns end at 10 + 0.6 * 390 = 244, then 78 (0.2 * 390) further each,
                // at 322 and 400.
                g.DrawString("1.00", F, B, 244 - w, 10);
                g.DrawString("2.00", F, B, 322 - w, 10);
                g.DrawString("3.00", F, B, 400 - w, 10);
            }), 1, Long.Length - 1);
        }

        [Fact]
        public void PrintIn4ColumnAmountFirst_CutsNameOrWrapsFullName()
        {
            var drawn = Draw(g => PritUtilNET.PrintIn4ColumnAmountFirst(g, F, Long, "2", "45.00", "90.00", 10, 400, 10));
            // The second amount ends at 10 + 0.75 * 390 = 302.5, and the name starts at 10 + 0.1 *
            // 390 = 49.
            float second = 302.5f - Width("45.00");
            Assert.InRange(CutAt(drawn, Long, (g, s) =>
            {
                g.DrawString("2", F, B, 10, 10);
                g.DrawString(s, F, B, 49, 10);
                g.DrawString("45.00", F, B, second, 10);
                g.DrawString("90.00", F, B, Amount, 10);
            }), 1, Long.Length - 1);

            // the full name runs on to the right x and wraps; the amounts go below it
            Assert.Equal(10 + 3 * Step, Measure(g => PritUtilNET.PrintIn4ColumnAmountFirstFullName(g, F, Long + " " + Long, "2", "45.00", "90.00", 10, 400, 10, B, 0)), 3);
            // a name within the room before the amounts: all on one line
            Assert.Equal(10 + Step, Measure(g => PritUtilNET.PrintIn4ColumnAmountFirstFullName(g, F, "Tea", "2", "45.00", "90.00", 10, 400, 10, B, 0)), 3);
        }

        [Fact]
        public void UnderLineText_IsAsWideAsTextOrLength()
        {
            string line = Measure(g => PritUtilNET.UnderLineText(g, F, "Total amount"));
            // The underline string may overrun the text by less than one "_", so it is a whole
            // number of underscores at least as wide as the target.
            Assert.InRange(Width(line), Width("Total amount"), Width("Total amount") + Width("_"));
            line = Measure(g => PritUtilNET.UnderLineText(g, F, 100f));
            Assert.InRange(Width(line), 100, 100 + Width("_"));
        }

        [Fact]
        public void LineStepping_FollowsTheFontHeight()
        {
            // NextLine advances by 0.75 of the height, while PreviousLine moves back by the full
            // height per line. PositionBetween2Line centres one text height between two y values.
            Assert.Equal(10 + 0.75f * Height, Measure(g => PritUtilNET.NextLine(g, F, 10)), 3);
            Assert.Equal(50 - 2 * Height, Measure(g => PritUtilNET.PreviousLine(g, F, 50, 2)), 3);
            Assert.Equal((10 + 50 - Height) / 2, Measure(g => PritUtilNET.PositionBetween2Line(g, F, 10, 50)), 3);
        }

        [Fact]
        public void RuledAndDottedLines_SpanThePageAndReturnNextY()
        {
            float y = 0;
            var ruled = Draw(g => y = PritUtilNET.PrintLineAcrossPage(g, F, 10, 300, 10));
            // A ruled line advances by 0.7 of the height and runs from the left x to about the
            // right x.
            Assert.Equal(10 + 0.7f * Height, y, 3);
            Assert.InRange(Ink(ruled).Left, 10, 12);
            Assert.InRange(Ink(ruled).Right, 295, 310);

            var dotted = Draw(g => y = PritUtilNET.PrintDotLineAcrossPage(g, F, 10, 300, 10));
            Assert.Equal(10 + 0.7f * Height, y, 3);
            Assert.InRange(Ink(dotted).Right, 295, 310);

            var doubled = Draw(g => y = PritUtilNET.PrintDoubleDotLineAcrossPage(g, F, 10, 300, 10));
            Assert.Equal(10 + 0.8f * Height, y, 3);
            // The double dotted line advances by 0.8 of the height and its ink is taller than a
            // single dotted line.
            Assert.True(Ink(doubled).Height > Ink(dotted).Height);
        }

        [Fact]
        public void PrintAcrossPage_WrapsParagraphAndReturnsNextY()
        {
            float y = 0;
            var drawn = Draw(g => y = PritUtilNET.PrintAcrossPage(g, F, Long, 10, 200, 10));
            // Long does not fit in the 190 between 10 and 200, so it takes two lines.
            Assert.Equal(10 + 2 * Step, y, 3);
            Assert.InRange(Ink(drawn).Right, 150, 200);
        }

        [Fact]
        public void PrintLeftRightAcrossPage_RightAlignsRightText()
        {
            float y = 0;
            var drawn = Draw(g => y = PritUtilNET.PrintLeftRightAcrossPage(g, F, "Card", "1,250.00", 10, 300, 10));
            Assert.Equal(10 + Step, y, 3);
            Assert.True(Same(drawn, Draw(g => { g.DrawString("Card", F, B, 10, 10); g.DrawString("1,250.00", F, B, 300 - Width("1,250.00"), 10); })));

            // no room for both: the right text goes to the next line, still at the right x
            drawn = Draw(g => y = PritUtilNET.PrintLeftRightAcrossPage(g, F, Long, "1,250.00", 10, 320, 10));
            Assert.Equal(10 + 2 * Step, y, 3);
            Assert.True(Same(drawn, Draw(g => { g.DrawString(Long, F, B, 10, 10); g.DrawString("1,250.00", F, B, 320 - Width("1,250.00"), 10 + Step); })));
        }

        [Fact]
        public void PrintMultipleLine_SplitsWrapsAndLimitsLines()
        {
            float y = 0;
            // Splits on both "\r\n" and "\n". A limit of -1 lets all three lines through.
            var drawn = Draw(g => y = PritUtilNET.PrintMultipleLine(g, F, "One\r\nTwo\nThree", 10, 300, 10, -1));
            Assert.Equal(10 + 3 * Step, y, 3);

            // a limit of two: the third line is not drawn
            var limited = Draw(g => y = PritUtilNET.PrintMultipleLine(g, F, "One\r\nTwo\nThree", 10, 300, 10, 2));
            Assert.Equal(10 + 2 * Step, y, 3);
            // With a limit of 2 the third line is left undrawn, so the ink ends higher.
            Assert.True(Ink(limited).Bottom < Ink(drawn).Bottom);

            // a long line wraps
            Assert.Equal(10 + 3 * Step, Measure(g => PritUtilNET.PrintMultipleLine(g, F, Long + "\nEnd", 10, 200, 10, -1)), 3);
        }

        [Fact]
        public void TextArrayForMultilpleLine_GivesTheWrappedLines()
        {
            // A lone "\r" also splits lines.
            Assert.Equal(new[] { "One", "Two", "Three" }, Measure(g => PritUtilNET.TextArrayForMultilpleLine(g, F, "One\r\nTwo\rThree", 0, 300)));

            string[] lines = Measure(g => PritUtilNET.TextArrayForMultilpleLine(g, F, Long, 100, 250));
            Assert.True(lines.Length > 1);
            // The pieces join back into Long, so wrapping keeps the spaces inside them, and each
            // piece, trimmed, fits the 150 between 100 and 250.
            Assert.Equal(Long, string.Concat(lines));
            Assert.All(lines, line => Assert.True(Width(line.TrimEnd()) <= 150));
        }

        [Fact]
        public void IsTextWithinLen_ComparesWidthWithLength()
        {
            float w = Width("Total");
            Assert.True(Measure(g => PritUtilNET.IsTextWithinLen(g, F, "Total", w)));
            // The comparison is inclusive: the exact width passes and one less fails.
            Assert.False(Measure(g => PritUtilNET.IsTextWithinLen(g, F, "Total", w - 1)));
        }

        static Bitmap Logo()
        {
            // All black, so every image pixel counts as ink; at one dot a millimetre it is 40 by
            // 20 mm.
            var logo = new Bitmap(40, 20);
            logo.SetResolution(25.4f, 25.4f);
            using (var g = Graphics.FromImage(logo))
                g.Clear(Color.Black);
            return logo;
        }

        [Fact]
        public void PrintImage_ReturnsYBelowImage()
        {
            float y = 0;
            // In Millimeter units the 40 by 20 image lands on pixels 30 to 70 by 15 to 35. The
            // returned y of 35 is its top, 15, plus its height.
            var drawn = Draw(g => { g.PageUnit = GraphicsUnit.Millimeter; y = PritUtilNET.PrintImage(g, 30, 200, 15, 60, Logo()); });
            Assert.Equal(35, y, 3);
            Assert.Equal(Rectangle.FromLTRB(30, 15, 70, 35), Ink(drawn));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void VerticalCalls_ReturnNextXStepRightOrFromTopRightLeft(bool fromTopRight)
        {
            // The vertical variants return an x instead of a y, stepping right normally and left
            // when fromTopRight.
            float sign = fromTopRight ? -1 : 1;
            Assert.Equal(100 + sign * 2 * Step, Measure(g => PritUtilNET.PrintAcrossPageVerticalAlignment(g, F, Long, 100, 10, 200, B, 0, PritUtilNET.DEFAULTNUMBERLINE, fromTopRight)), 3);
            Assert.Equal(100 + sign * 2 * Step, Measure(g => PritUtilNET.PrintMultipleLineVerticalAlignment(g, F, "One\nTwo\nThree", 100, 10, 200, 2, PritUtilNET.DEFAULTNUMBERLINE, fromTopRight)), 3);
            Assert.Equal(100 + sign * 2 * Step, Measure(g => PritUtilNET.PrintLeftRightAcrossPageVerticalAlignment(g, F, Long, "1,250.00", 100, 10, 320, B, 0, PritUtilNET.DEFAULTNUMBERLINE, false, fromTopRight)), 3);
            Assert.Equal(100 + sign * 2 * Step, Measure(g => PritUtilNET.PrintIn3ColumnLeftAcrossPageVerticalAlignment(g, F, Long, "2", "90.00", 100, 10, 400, B, 0, PritUtilNET.DEFAULTNUMBERLINE, fromTopRight)), 3);
            Assert.Equal(100 + sign * 2 * Step, Measure(g => PritUtilNET.PrintIn3ColumnAmountFirstCenterAcrossPageVerticalAlignment(g, F, "2", Long, "90.00", 100, 10, 400, B, 0, PritUtilNET.DEFAULTNUMBERLINE, fromTopRight)), 3);
            Assert.Equal(100 + sign * 0.7f * Height, Measure(g => PritUtilNET.PrintLineAcrossPageVerticalAlignment(g, F, 100, 10, 300, fromTopRight)), 3);
            Assert.Equal(100 + sign * 0.7f * Height, Measure(g => PritUtilNET.PrintDotLineAcrossPageVerticalAlignment(g, F, 100, 10, 300, fromTopRight)), 3);
            Assert.Equal(100 + sign * 0.8f * Height, Measure(g => PritUtilNET.PrintDoubleDotLineAcrossPageVerticalAlignment(g, F, 100, 10, 300, fromTopRight)), 3);
            // The image advance is the logo's height of 20.
            Assert.Equal(100 + sign * 20, Measure(g => PritUtilNET.PrintImageVerticalAlignment(g, 100, 200, 10, 60, Logo(), fromTopRight)), 3);
        }
    }
}
