/*
 * Draws text, rules and images onto a System.Drawing Graphics for printed pages: aligned
 * single-line text shortened with "...", multi-column rows at fixed fractions of a span, and
 * wrapped text that returns the position for the next line so calls can be chained. Each layout
 * has a horizontal form and a "VerticalAlignment" form. The vertical form draws with
 * StringFormatFlags.DirectionVertical, treats the y range as the text's run, and moves lines along
 * x: forward, or backward when isPrintFromTopRight is set. Every line step goes through NextLine
 * or PreviousLine, which scale a measured text height by numLine. Truncation and wrapping both
 * count the characters that fit a one-line MeasureString layout box with LineLimit. The only
 * static state is a PrintDocument and openDrawerTime, used together by OpenPrinterPortDrawer; some
 * helpers also leave the caller's Graphics page unit set to millimetres.
 */
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace PrintUtilNET
{
    /// <summary>
    /// Every member is static, so the class works as a set of drawing helpers. The only state
    /// shared between calls is the drawer PrintDocument and openDrawerTime near the end.
    /// </summary>
    public class PritUtilNET
    {
        /// <summary>
        /// Default fraction of one measured text height that NextLine and PreviousLine move per
        /// line. With a measured height of 4 units, one default step is 3 units. Overloads without
        /// a numLine argument pass this value.
        /// </summary>
        public const float DEFAULTNUMBERLINE = 0.75f;

        /// <summary>
        /// Assigning through the pdocDrawer property rather than the field attaches
        /// pdocDrawer_PrintPage to the document's PrintPage event, so OpenPrinterPortDrawer can
        /// print straight away.
        /// </summary>
        static PritUtilNET()
        {
            pdocDrawer = new PrintDocument();
        }

        #region Print To Center
        /// <summary>
        /// Convenience overload that draws in black. The span sXPos..eXPos and the top edge yPos
        /// are in the Graphics object's current page units.
        /// </summary>
        public static void PrintInCenter(Graphics e, Font prntFnt, string prntText, float sXPos, float eXPos, float yPos)
        {
            PritUtilNET.PrintInCenter(e, prntFnt, prntText, sXPos, eXPos, yPos, Brushes.Black);
        }
        public static void PrintInCenter(Graphics e, Font prntFnt, string prntText, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            PrintInCenterProcess(e, prntFnt, prntText, sXPos, eXPos, yPos, prntBrush, false);
        }
        /// <summary>
        /// The y span sYPos..eYPos goes into the x-span parameters and xPos goes into the yPos
        /// parameter. PrintInCenterProcess swaps them back when drawing, so the text is centered
        /// down the page in column xPos.
        /// </summary>
        public static void PrintInCenterVerticalAlignment(Graphics e, Font prntFnt, string prntText, float sYPos, float eYPos, float xPos, Brush prntBrush)
        {
            PrintInCenterProcess(e, prntFnt, prntText, sYPos, eYPos, xPos, prntBrush, true);
        }
        /// <summary>
        /// Centers prntText inside a span, or starts a truncated string ending in "..." at the
        /// span's start when the text is wider than the span. MeasureString is called without the
        /// vertical format, so its Width is also the run length the text occupies when drawn
        /// vertically, and the same arithmetic serves both directions.
        /// </summary>
        private static void PrintInCenterProcess(Graphics e, Font prntFnt, string prntText, float sXPos, float eXPos, float yPos, Brush prntBrush, bool isVerticalAlign)
        {
            SizeF prntTextLen = e.MeasureString(prntText, prntFnt);
            // Example: sXPos 10, eXPos 110 and a measured width of 40 give 10 + (100 - 40) / 2 =
            // 40, leaving 30 units free on each side.
            float xPos = sXPos + (eXPos - sXPos - prntTextLen.Width) / 2;
            string displayText;
            // A start before sXPos means the text is wider than the span; it is then pinned to the
            // span's start rather than spilling past both ends.
            if (xPos < sXPos)
            {
                xPos = sXPos;
                prntTextLen.Width = eXPos - sXPos;
                // Reusing prntTextLen as the layout box keeps the original one-line height while
                // narrowing the width to the span. With LineLimit, charactersFitted is then the
                // number of leading characters that fit on one line of that width.
                e.MeasureString(prntText, prntFnt, prntTextLen, new StringFormat(StringFormatFlags.LineLimit), out int charactersFitted, out int linesFilled);
                // Two fitted characters are dropped to make room for the three-character ellipsis:
                // if 20 characters fit, 18 are kept and "..." is appended. Math.Max keeps the
                // Substring length from going negative when fewer than two characters fit, leaving
                // only "...".
                displayText = prntText.Substring(0, Math.Max(charactersFitted - 2, 0)) + "...";
            }
            else
            {
                displayText = prntText;
            }

            if (isVerticalAlign)
            {
                StringFormat vertical = new StringFormat();
                vertical.FormatFlags = StringFormatFlags.DirectionVertical;

                // The arguments are swapped here: yPos carries the column's x coordinate, and the
                // computed xPos is the offset down the y axis.
                e.DrawString(displayText, prntFnt, prntBrush, yPos, xPos, vertical);
            }
            else
                e.DrawString(displayText, prntFnt, prntBrush, xPos, yPos);
        }
        #endregion

        #region Print To Left
        public static void PrintLeft(Graphics e, Font prntFnt, string prntText, float sXPos, float maxLen, float yPos)
        {
            PrintLeft(e, prntFnt, prntText, sXPos, maxLen, yPos, Brushes.Black);
        }

        public static void PrintLeft(Graphics e, Font prntFnt, string prntText, float sXPos, float yPos)
        {
            PrintLeft(e, prntFnt, prntText, sXPos, yPos, Brushes.Black);
        }

        /// <summary>
        /// Passing 0 as maxLen means no width limit, because PrintLeftProcess only truncates when
        /// maxLen is positive.
        /// </summary>
        public static void PrintLeft(Graphics e, Font prntFnt, string prntText, float sXPos, float yPos, Brush prntBrush)
        {
            PrintLeft(e, prntFnt, prntText, sXPos, 0, yPos, prntBrush);
        }

        public static void PrintLeft(Graphics e, Font prntFnt, string prntText, float sXPos, float maxLen, float yPos, Brush prntBrush)
        {
            PrintLeftProcess(e, prntFnt, prntText, sXPos, yPos, maxLen, prntBrush, false);
        }
        /// <summary>
        /// Vertical form: xPos is the column and sYPos the top of the run, and maxLen limits the
        /// run length down the page.
        /// </summary>
        public static void PrintLeftVerticalAlignment(Graphics e, Font prntFnt, string prntText, float xPos, float sYPos, float maxLen, Brush prntBrush)
        {
            PrintLeftProcess(e, prntFnt, prntText, xPos, sYPos, maxLen, prntBrush, true);
        }

        /// <summary>
        /// Draws text starting at sXPos, shortening it with "..." when maxLen is positive and the
        /// measured width exceeds it. The start point never moves, unlike in the centered and
        /// right-aligned helpers, so only the string changes when truncation happens.
        /// </summary>
        private static void PrintLeftProcess(Graphics e, Font prntFnt, string prntText, float sXPos, float yPos, float maxLen, Brush prntBrush, bool isVerticalAlign)
        {
            string displayText;

            // A zero or negative maxLen skips measuring entirely, so the text is drawn at full
            // length however wide it is.
            if (maxLen > 0)
            {
                SizeF prntTextLen = e.MeasureString(prntText, prntFnt);
                // If Text size > maxLen, Text will be cut and add ...
                if (prntTextLen.Width > maxLen)
                {
                    prntTextLen.Width = maxLen;
                    // Same one-line fit count as in the centered case: charactersFitted minus two
                    // characters, plus "...", is drawn. Example: if maxLen fits 15 characters, 13
                    // characters and the ellipsis are drawn.
                    e.MeasureString(prntText, prntFnt, prntTextLen, new StringFormat(StringFormatFlags.LineLimit), out int charactersFitted, out int linesFilled);
                    displayText = prntText.Substring(0, Math.Max(charactersFitted - 2, 0)) + "...";
                }
                else
                {
                    displayText = prntText;
                }
            }
            else
            {
                // No need to cut text and replace with ...
                displayText = prntText;
            }
            if (isVerticalAlign)
            {
                StringFormat vertical = new StringFormat();
                vertical.FormatFlags = StringFormatFlags.DirectionVertical;

                // In the vertical form sXPos already holds the column x and yPos the start of the
                // run, so no swap is needed.
                e.DrawString(displayText, prntFnt, prntBrush, sXPos, yPos, vertical);
            }
            else
                e.DrawString(displayText, prntFnt, prntBrush, sXPos, yPos);

        }
        #endregion

        #region Print To Right
        public static void PrintRight(Graphics e, Font prntFnt, string prntText, float eXPos, float yPos)
        {
            PritUtilNET.PrintRight(e, prntFnt, prntText, eXPos, yPos, Brushes.Black);
        }
        public static void PrintRight(Graphics e, Font prntFnt, string prntText, float eXPos, float maxLen, float yPos)
        {
            PritUtilNET.PrintRight(e, prntFnt, prntText, eXPos, maxLen, yPos, Brushes.Black);
        }
        public static void PrintRight(Graphics e, Font prntFnt, string prntText, float eXPos, float yPos, Brush prntBrush)
        {
            // A maxLen of 0 turns off truncation in PrintRightProcess, which then right-aligns the
            // full measured width against eXPos.
            PritUtilNET.PrintRight(e, prntFnt, prntText, eXPos, 0, yPos, prntBrush);
        }
        public static void PrintRight(Graphics e, Font prntFnt, string prntText, float eXPos, float maxLen, float yPos, Brush prntBrush)
        {
            PrintRightProcess(e, prntFnt, prntText, eXPos, yPos, maxLen, prntBrush, false);
        }
        /// <summary>
        /// Vertical form: xPos is the column and eYPos is the point down the run where the text
        /// should end. PrintRightProcess receives them in its eXPos and yPos slots.
        /// </summary>
        public static void PrintRightVerticalAlign(Graphics e, Font prntFnt, string prntText, float xPos, float eYPos, float maxLen, Brush prntBrush)
        {
            PrintRightProcess(e, prntFnt, prntText, xPos, eYPos, maxLen, prntBrush, true);
        }

        /// <summary>
        /// Right-aligns text so it ends at an end coordinate, shortening it with "..." when maxLen
        /// is positive and the text is longer. In the vertical case the parameters arrive swapped:
        /// eXPos holds the column x and yPos the end of the run, which is why the start is computed
        /// from yPos there.
        /// </summary>
        private static void PrintRightProcess(Graphics e, Font prntFnt, string prntText, float eXPos, float yPos, float maxLen, Brush prntBrush, bool isVerticalAlign)
        {
            SizeF prntTextLen = e.MeasureString(prntText, prntFnt);
            float xPos;
            string displayText;

            // Both conditions are needed. maxLen 0 means unlimited, so without the maxLen > 0 test
            // every non-empty string would be truncated to almost nothing.
            if (prntTextLen.Width > maxLen && maxLen > 0)
            {
                prntTextLen.Width = maxLen;
                e.MeasureString(prntText, prntFnt, prntTextLen, new StringFormat(StringFormatFlags.LineLimit), out int charactersFitted, out int linesFilled);
                displayText = prntText.Substring(0, Math.Max(charactersFitted - 2, 0)) + "...";
                // When truncated, the text starts exactly maxLen before the end, at the start of
                // the allowed box, instead of at the end minus the shortened string's width.
                // Example: end 200 and maxLen 50 give a start of 150.
                if (isVerticalAlign)
                    xPos = yPos - maxLen;
                else
                {
                    xPos = eXPos - maxLen;
                }

            }
            else
            {
                displayText = prntText;

                // Untruncated text starts its own measured width before the end: end 200 and width
                // 35 give 165.
                if (isVerticalAlign)
                    xPos = yPos - prntTextLen.Width;
                else
                {
                    xPos = eXPos - prntTextLen.Width;
                }

            }

            if (isVerticalAlign)
            {
                StringFormat vertical = new StringFormat();
                vertical.FormatFlags = StringFormatFlags.DirectionVertical;
                // The column x comes from eXPos, and the computed start along the run is passed as
                // the y argument.
                e.DrawString(displayText, prntFnt, prntBrush, eXPos, xPos, vertical);
            }
            else
                e.DrawString(displayText, prntFnt, prntBrush, xPos, yPos);
        }
        #endregion

        #region Left and Right

        public static void PrintLeftRight(Graphics e, Font prntFnt, string strLeft, string strRight, float sXPos, float eXPos, float yPos)
        {
            PritUtilNET.PrintLeftRight(e, prntFnt, strLeft, strRight, sXPos, eXPos, yPos, Brushes.Black);
        }
        /// <summary>
        /// Puts strRight flush against eXPos and strLeft at sXPos, and truncates only the left
        /// string so it stops before the right one begins. Example: eXPos 150 and a right width of
        /// 30 put strRight at 120, leaving maxLen = 120 - sXPos for strLeft. The right string is
        /// never shortened.
        /// </summary>
        public static void PrintLeftRight(Graphics e, Font prntFnt, string strLeft, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            float maxLen;
            SizeF strLen = e.MeasureString(strRight, prntFnt);
            float xPos = eXPos - strLen.Width;
            maxLen = xPos - sXPos;

            strLen = e.MeasureString(strLeft, prntFnt);
            // Truncation uses the same one-line LineLimit fit count as the other helpers:
            // charactersFitted minus two characters are kept and "..." is added.
            if (strLen.Width > maxLen)
            {
                strLen.Width = maxLen;
                e.MeasureString(strLeft, prntFnt, strLen, new StringFormat(StringFormatFlags.LineLimit), out int charactersFitted, out int linesFilled);
                strLeft = strLeft.Substring(0, Math.Max(charactersFitted - 2, 0)) + "...";
            }

            e.DrawString(strLeft, prntFnt, prntBrush, sXPos, yPos);
            e.DrawString(strRight, prntFnt, prntBrush, xPos, yPos);
        }

        /// <summary>
        /// Vertical form of PrintLeftRight: both strings share column xPos. strLeft starts at
        /// sYPos, strRight ends at eYPos, and the left string is cut to the gap between them.
        /// </summary>
        public static void PrintLeftRightVerticalAlignment(Graphics e, Font prntFnt, string strLeft, string strRight, float xPos, float sYPos, float eYPos, Brush prntBrush)
        {
            float maxLen;
            SizeF strLen;

            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            strLen = e.MeasureString(strRight, prntFnt);
            // The measured width is the run length down the page, so subtracting it from eYPos
            // gives the point where the right string must begin.
            float yPos = eYPos - strLen.Width;
            maxLen = yPos - sYPos;

            strLen = e.MeasureString(strLeft, prntFnt);
            if (strLen.Width > maxLen)
            {
                strLen.Width = maxLen;
                e.MeasureString(strLeft, prntFnt, strLen, new StringFormat(StringFormatFlags.LineLimit), out int charactersFitted, out int linesFilled);
                strLeft = strLeft.Substring(0, Math.Max(charactersFitted - 2, 0)) + "...";
            }

            e.DrawString(strLeft, prntFnt, prntBrush, xPos, sYPos, vertical);
            e.DrawString(strRight, prntFnt, prntBrush, xPos, yPos, vertical);
        }
        #endregion

        #region Left and Right - Middle

        public static float PrintLeftRightMiddle(Graphics e, Font prntFnt, string strLeft, string strRight, float sXPos, float eXPos, float yPos)
        {
            return PrintLeftRightMiddle(e, prntFnt, strLeft, strRight, sXPos, eXPos, yPos, Brushes.Black, 0);
        }

        public static float PrintLeftRightMiddle(Graphics e, Font prntFnt, string strLeft, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            return PrintLeftRightMiddle(e, prntFnt, strLeft, strRight, sXPos, eXPos, yPos, prntBrush, 0);
        }
        public static float PrintLeftRightMiddle(Graphics e, Font prntFnt, string strLeft, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine)
        {
            return PrintLeftRightMiddle(e, prntFnt, strLeft, strRight, sXPos, eXPos, yPos, prntBrush, spaceBetweenLine, PritUtilNET.DEFAULTNUMBERLINE);
        }

        /// <summary>
        /// Splits the span in half. strLeft is truncated to the left half and drawn on yPos, while
        /// strRight is wrapped into the right half by PrintAcrossPage. The return value is the
        /// position below strRight's last wrapped line, so a long right value decides how far the
        /// caller moves down; a long left value never wraps.
        /// </summary>
        public static float PrintLeftRightMiddle(Graphics e, Font prntFnt, string strLeft, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine, float numLine)
        {
            float maxLen;
            float middle;
            // Example: sXPos 20 and eXPos 180 give middle 100 and maxLen 80, so each half is 80
            // units wide.
            middle = sXPos + (eXPos - sXPos) / 2;
            maxLen = (eXPos - sXPos) / 2;

            // If Text size > maxLen, Text will be cut and add ...
            SizeF strLen = e.MeasureString(strLeft, prntFnt);
            if (strLen.Width > maxLen)
            {
                strLen.Width = maxLen;
                e.MeasureString(strLeft, prntFnt, strLen, new StringFormat(StringFormatFlags.LineLimit), out int charactersFitted, out int linesFilled);
                strLeft = strLeft.Substring(0, Math.Max(charactersFitted - 2, 0)) + "...";
            }

            e.DrawString(strLeft, prntFnt, prntBrush, sXPos, yPos);
            // PrintAcrossPage also starts strRight at yPos and applies spaceBetweenLine and
            // numLine between its lines.
            return PrintAcrossPage(e, prntFnt, strRight, middle, eXPos, yPos, prntBrush, spaceBetweenLine, numLine);
        }
        #endregion

        #region Three Column
        public static void PrintIn3Column(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float sXPos, float eXPos, float yPos)
        {
            PritUtilNET.PrintIn3Column(e, prntFnt, strLeft, strCenter, strRight, sXPos, eXPos, yPos, Brushes.Black);
        }
        /// <summary>
        /// Three values on one line. strCenter starts at five sevenths of the free space (the span
        /// minus the center's width), strLeft is clipped to end where the center starts, and
        /// strRight is right-aligned to eXPos by its own width alone.
        /// </summary>
        public static void PrintIn3Column(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            SizeF strLen = e.MeasureString(strCenter, prntFnt);
            // Example: sXPos 0, eXPos 140 and a center width of 14 give 5 * 126 / 7 = 90, so
            // strLeft gets 90 units and the center occupies 90..104.
            float xPos = sXPos + 5 * (eXPos - sXPos - strLen.Width) / 7;
            float xPrint;
            // TextInWithinLen returns strLeft unchanged when it is narrower than the limit;
            // otherwise it returns a fitted prefix followed by "...".
            string displayText = TextInWithinLen(e, prntFnt, strLeft, "...", xPos - sXPos);
            e.DrawString(displayText, prntFnt, prntBrush, sXPos, yPos);

            e.DrawString(strCenter, prntFnt, prntBrush, xPos, yPos);

            strLen = e.MeasureString(strRight, prntFnt);
            xPrint = eXPos - strLen.Width;
            e.DrawString(strRight, prntFnt, prntBrush, xPrint, yPos);
        }

        /// <summary>
        /// Vertical form of PrintIn3Column: all three strings share column xPos, and the
        /// five-sevenths rule is applied to the y span.
        /// </summary>
        public static void PrintIn3ColumnVerticalAlignment(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float xPos, float sYPos, float eYPos, Brush prntBrush)
        {
            SizeF strLen;
            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            strLen = e.MeasureString(strCenter, prntFnt);
            float yPos = sYPos + 5 * (eYPos - sYPos - strLen.Width) / 7;
            float yPrint;
            string displayText = TextInWithinLen(e, prntFnt, strLeft, "...", yPos - sYPos);
            e.DrawString(displayText, prntFnt, prntBrush, xPos, sYPos, vertical);
            e.DrawString(strCenter, prntFnt, prntBrush, xPos, yPos, vertical);

            strLen = e.MeasureString(strRight, prntFnt);
            yPrint = eYPos - strLen.Width;
            e.DrawString(strRight, prntFnt, prntBrush, xPos, yPrint, vertical);
        }
        /// <summary>
        /// Same layout as PrintIn3Column, except the center starts at six elevenths of the free
        /// space, giving the left column a smaller share. Example: a span of 0..110 with a center
        /// width of 0 puts the center at 60 instead of about 78.6.
        /// </summary>
        public static void PrintIn3ColumnInSession(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            SizeF strLen = e.MeasureString(strCenter, prntFnt);
            float xPos = sXPos + 6 * (eXPos - sXPos - strLen.Width) / 11;
            float xPrint;
            string displayText = TextInWithinLen(e, prntFnt, strLeft, "...", xPos - sXPos);
            e.DrawString(displayText, prntFnt, prntBrush, sXPos, yPos);

            e.DrawString(strCenter, prntFnt, prntBrush, xPos, yPos);

            strLen = e.MeasureString(strRight, prntFnt);
            xPrint = eXPos - strLen.Width;
            e.DrawString(strRight, prntFnt, prntBrush, xPrint, yPos);
        }

        public static float PrintIn3ColumnLeftAcrossPage(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine)
        {
            return PrintIn3ColumnLeftAcrossPage(e, prntFnt, strLeft, strCenter, strRight, sXPos, eXPos, yPos, prntBrush, spaceBetweenLine, PritUtilNET.DEFAULTNUMBERLINE);
        }

        /// <summary>
        /// Three-column row whose left text wraps instead of being truncated. The center position
        /// comes from the five-sevenths rule, and the left text is wrapped within sXPos..xPos; if
        /// that takes several lines, it is rewrapped against a wider limit at 6.5/7 of the span.
        /// The center and right values go on the last left line, or on the line after it when the
        /// wider wrap fits on one line. The right value drops another line if it would run into the
        /// center, and the position for the next row is returned.
        /// </summary>
        public static float PrintIn3ColumnLeftAcrossPage(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine, float numLine)
        {
            bool trailerIsShow;
            float yPrint = yPos;
            float centerEndPos;

            SizeF strLen = e.MeasureString(strCenter, prntFnt);
            float xPos = sXPos + 5 * (eXPos - sXPos - strLen.Width) / 7;
            float xPrint;
            // Wrapping splits on \r and \n first, then breaks each piece by width. This call also
            // sets the Graphics page unit to millimetres, which stays in effect for every
            // measurement and drawing after it.
            string[] displayText = TextArrayForMultilpleLine(e, prntFnt, strLeft, sXPos, xPos);

            trailerIsShow = false;

            // An empty strLeft yields an empty array, so no left lines are drawn and the center
            // and right values go on yPos.
            if (displayText.Length > 1)
            {
                //Check where to print the strLeft in 1 line
                float endPos = (float)(sXPos + 6.5 * (eXPos - sXPos) / 7);
                // The wider wrap replaces the narrow one whether or not it fits on one line. A
                // left text that still needs several lines is therefore drawn with lines up to
                // 6.5/7 of the span wide.
                displayText = TextArrayForMultilpleLine(e, prntFnt, strLeft, sXPos, endPos);
                // When the wider limit holds the text on one line, that line reaches past the
                // center's position, so trailerIsShow moves the center and right values one line
                // below it.
                if (displayText.Length == 1)
                    trailerIsShow = true;
            }
            int line;
            // The first line is drawn at yPos. Each following line moves down by numLine of the
            // measured text height plus spaceBetweenLine.
            for (line = 0; line <= displayText.Length - 1; line++)
            {
                if (line > 0)
                    yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;

                e.DrawString(displayText[line], prntFnt, prntBrush, sXPos, yPrint);
            }

            if (trailerIsShow)
                yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;

            // yPrint is now the y of the last left line, or one line below it when trailerIsShow
            // was set.
            e.DrawString(strCenter, prntFnt, prntBrush, xPos, yPrint);

            strLen = e.MeasureString(strCenter, prntFnt);
            centerEndPos = xPos + strLen.Width;

            strLen = e.MeasureString(strRight, prntFnt);
            xPrint = eXPos - strLen.Width;

            // If the center's end passes the right value's start, the right value moves down one
            // line, so the row can end two lines below the center.
            if (centerEndPos > xPrint)
                yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;

            e.DrawString(strRight, prntFnt, prntBrush, xPrint, yPrint);
            // The returned position is always one line past the last value drawn, so callers can
            // pass it straight in as the next row's yPos.
            yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;

            return yPrint;
        }

        /// <summary>
        /// Vertical form: lines advance along x instead of y, forward with NextLine or backward
        /// with PreviousLine when isPrintFromTopRight is set. Unlike the horizontal form there is
        /// no wider rewrap or trailer line: the left text is wrapped only within sYPos..yPos, and
        /// the center and right values go on the x of the last left line.
        /// </summary>
        public static float PrintIn3ColumnLeftAcrossPageVerticalAlignment(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float xPos, float sYPos, float eYPos, Brush prntBrush, int spaceBetweenLine, float numLine, bool isPrintFromTopRight)
        {
            // Despite its name, yPrint holds the current column x; it starts at xPos.
            float yPrint = xPos;
            int line;

            SizeF strLen;
            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            strLen = e.MeasureString(strCenter, prntFnt);
            float yPos = sYPos + 5 * (eYPos - sYPos - strLen.Width) / 7;
            float xPrint;
            string[] displayText = TextArrayForMultilpleLine(e, prntFnt, strLeft, sYPos, yPos);

            for (line = 0; line <= displayText.Length - 1; line++)
            {
                if (line > 0)
                    if (!isPrintFromTopRight)
                        yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
                    else
                        yPrint = PreviousLine(e, prntFnt, yPrint, numLine) - spaceBetweenLine;

                e.DrawString(displayText[line], prntFnt, prntBrush, yPrint, sYPos, vertical);
            }

            // The center and right values share the final column x, and the right value ends at
            // eYPos.
            e.DrawString(strCenter, prntFnt, prntBrush, yPrint, yPos, vertical);

            strLen = e.MeasureString(strRight, prntFnt);
            xPrint = eYPos - strLen.Width;
            e.DrawString(strRight, prntFnt, prntBrush, yPrint, xPrint, vertical);

            // The returned x is one line beyond the last column used, in the direction given by
            // isPrintFromTopRight.
            if (!isPrintFromTopRight)
                yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
            else
                yPrint = PreviousLine(e, prntFnt, yPrint, numLine) - spaceBetweenLine;

            return yPrint;
        }
        #endregion

        #region Three Column Amount First
        public static void PrintIn3ColumnAmountFirst(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float sXPos, float eXPos, float yPos)
        {
            PritUtilNET.PrintIn3ColumnAmountFirst(e, prntFnt, strLeft, strCenter, strRight, sXPos, eXPos, yPos, Brushes.Black);
        }
        /// <summary>
        /// Amount-first layout: strLeft is drawn in full at sXPos, strCenter runs from 0.75/7 to
        /// 5.25/7 of the span and is truncated to fit, and strRight is right-aligned to eXPos.
        /// Example: a span of 0..140 puts the center at 15 with a 90-unit limit, ending at 105.
        /// Unlike PrintIn3Column, the center's position does not depend on any string's width.
        /// </summary>
        public static void PrintIn3ColumnAmountFirst(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            SizeF strLen;
            float xPos = (float)(sXPos + 0.75 * (eXPos - sXPos) / 7);
            float xPos2 = (float)(sXPos + 5.25 * (eXPos - sXPos) / 7);
            float xPrint;

            e.DrawString(strLeft, prntFnt, prntBrush, sXPos, yPos);
            string displayText = TextInWithinLen(e, prntFnt, strCenter, "...", xPos2 - xPos);
            e.DrawString(displayText, prntFnt, prntBrush, xPos, yPos);

            strLen = e.MeasureString(strRight, prntFnt);
            xPrint = eXPos - strLen.Width;
            e.DrawString(strRight, prntFnt, prntBrush, xPrint, yPos);
        }
        /// <summary>
        /// Vertical form using the same fractions along sYPos..eYPos, with every string drawn in
        /// column xPos.
        /// </summary>
        public static void PrintIn3ColumnAmountFirstVerticalAlignment(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float xPos, float sYPos, float eYPos, Brush prntBrush)
        {
            SizeF strLen;
            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            float yPos = (float)(sYPos + 0.75 * (eYPos - sYPos) / 7);
            float yPos2 = (float)(sYPos + 5.25 * (eYPos - sYPos) / 7);
            float yPrint;

            e.DrawString(strLeft, prntFnt, prntBrush, xPos, sYPos, vertical);
            string displayText = TextInWithinLen(e, prntFnt, strCenter, "...", yPos2 - yPos);
            e.DrawString(displayText, prntFnt, prntBrush, xPos, yPos, vertical);

            strLen = e.MeasureString(strRight, prntFnt);
            yPrint = eYPos - strLen.Width;
            e.DrawString(strRight, prntFnt, prntBrush, xPos, yPrint, vertical);
        }
        public static float PrintIn3ColumnAmountFirstCenterAcrossPage(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine)
        {
            return PrintIn3ColumnAmountFirstCenterAcrossPage(e, prntFnt, strLeft, strCenter, strRight, sXPos, eXPos, yPos, prntBrush, spaceBetweenLine, PritUtilNET.DEFAULTNUMBERLINE);
        }

        /// <summary>
        /// Amount-first row whose center text wraps. strLeft is drawn once on the first line, and
        /// strCenter is wrapped between the 0.75/7 and 5.25/7 marks; if that needs several lines,
        /// it is rewrapped up to the 6.5/7 mark. strRight goes on the last center line, or one line
        /// lower when the wider wrap fits on a single line, and the position one line after the row
        /// is returned.
        /// </summary>
        public static float PrintIn3ColumnAmountFirstCenterAcrossPage(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine, float numLine)
        {
            bool trailerIsShow;
            float yPrint = yPos;
            int line;

            SizeF strLen;
            float xPos = (float)(sXPos + 0.75 * (eXPos - sXPos) / 7);
            float xPos2 = (float)(sXPos + 5.25 * (eXPos - sXPos) / 7);

            // strLeft is drawn as given, with no width limit, on the row's first line.
            e.DrawString(strLeft, prntFnt, prntBrush, sXPos, yPrint);
            string[] displayText = TextArrayForMultilpleLine(e, prntFnt, strCenter, xPos, xPos2);
            trailerIsShow = false;
            if (displayText.Length > 1)
            {
                //Check where to print the strCenter in 1 line
                float endPos = (float)(sXPos + 6.5 * (eXPos - sXPos) / 7);
                // As in PrintIn3ColumnLeftAcrossPage, the wider wrap is kept whatever its line
                // count; only a single-line result sets trailerIsShow.
                displayText = TextArrayForMultilpleLine(e, prntFnt, strCenter, xPos, endPos);
                if (displayText.Length == 1)
                    trailerIsShow = true;
            }

            for (line = 0; line <= displayText.Length - 1; line++)
            {
                if (line > 0)
                    yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;

                e.DrawString(displayText[line], prntFnt, prntBrush, xPos, yPrint);

            }
            if (trailerIsShow)
                yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;

            // xPos2 is reused here as the right value's start, eXPos minus its width. The strings'
            // widths never move the center column.
            strLen = e.MeasureString(strRight, prntFnt);
            xPos2 = eXPos - strLen.Width;
            e.DrawString(strRight, prntFnt, prntBrush, xPos2, yPrint);
            yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;

            return yPrint;
        }



        /// <summary>
        /// Vertical form: lines advance along x, forward or backward per isPrintFromTopRight. The
        /// center text is wrapped only between the 0.75/7 and 5.25/7 marks, with no wider retry.
        /// strLeft is drawn in the first column and strRight in the last center column.
        /// </summary>
        public static float PrintIn3ColumnAmountFirstCenterAcrossPageVerticalAlignment(Graphics e, Font prntFnt, string strLeft, string strCenter, string strRight, float xPos, float sYPos, float eYPos, Brush prntBrush, int spaceBetweenLine, float numLine, bool isPrintFromTopRight)
        {
            float yPrint = xPos;
            int line;

            SizeF strLen;
            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            float yPos = (float)(sYPos + 0.75 * (eYPos - sYPos) / 7);
            float yPos2 = (float)(sYPos + 5.25 * (eYPos - sYPos) / 7);

            e.DrawString(strLeft, prntFnt, prntBrush, yPrint, sYPos, vertical);
            string[] displayText = TextArrayForMultilpleLine(e, prntFnt, strCenter, yPos, yPos2);


            for (line = 0; line <= displayText.Length - 1; line++)
            {
                if (line > 0)
                    if (!isPrintFromTopRight)
                        yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
                    else
                        yPrint = PreviousLine(e, prntFnt, yPrint, numLine) - spaceBetweenLine;

                e.DrawString(displayText[line], prntFnt, prntBrush, yPrint, yPos, vertical);

            }

            strLen = e.MeasureString(strRight, prntFnt);
            yPos2 = eYPos - strLen.Width;
            e.DrawString(strRight, prntFnt, prntBrush, yPrint, yPos2, vertical);
            if (!isPrintFromTopRight)
                yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
            else
                yPrint = PreviousLine(e, prntFnt, yPrint, numLine) - spaceBetweenLine;

            return yPrint;

        }
        #endregion

        #region Four Column
        public static void PrintIn4Column(Graphics e, Font prntFnt, string strName, string strValue1, string strValue2, string strValue3, float sXPos, float eXPos, float yPos)
        {
            PritUtilNET.PrintIn4Column(e, prntFnt, strName, strValue1, strValue2, strValue3, sXPos, eXPos, yPos, Brushes.Black);
        }

        /// <summary>
        /// A name column followed by three values, each right-aligned to its own boundary: value1
        /// ends at 3/5 of the span, value2 at 4/5 and value3 at eXPos. The name is truncated to the
        /// space left of value1's start.
        /// </summary>
        public static void PrintIn4Column(Graphics e, Font prntFnt, string strName, string strValue1, string strValue2, string strValue3, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            SizeF strLen = e.MeasureString(strValue1, prntFnt);
            // Example: a span of 0..100 with value1 30 wide gives 60 - 30 = 30, so the name is
            // limited to 30 units and value1 runs from 30 to 60.
            float xPos = sXPos + 3 * (eXPos - sXPos) / 5 - strLen.Width;
            string displayText = TextInWithinLen(e, prntFnt, strName, "...", xPos - sXPos);
            e.DrawString(displayText, prntFnt, prntBrush, sXPos, yPos);

            e.DrawString(strValue1, prntFnt, prntBrush, xPos, yPos);

            strLen = e.MeasureString(strValue2, prntFnt);
            // value2's start is recomputed from its own width; the 4/5 boundary is 80 on a 0..100
            // span.
            xPos = sXPos + 4 * (eXPos - sXPos) / 5 - strLen.Width;
            e.DrawString(strValue2, prntFnt, prntBrush, xPos, yPos);

            strLen = e.MeasureString(strValue3, prntFnt);
            xPos = eXPos - strLen.Width;
            e.DrawString(strValue3, prntFnt, prntBrush, xPos, yPos);
        }

        /// <summary>
        /// Vertical form of PrintIn4Column: the same boundaries apply along sYPos..eYPos in column
        /// xPos.
        /// </summary>
        public static void PrintIn4ColumnVerticalAlignment(Graphics e, Font prntFnt, string strName, string strValue1, string strValue2, string strValue3, float xPos, float sYPos, float eYPos, Brush prntBrush)
        {
            SizeF strLen;
            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            strLen = e.MeasureString(strValue1, prntFnt);
            float yPos = sYPos + 3 * (eYPos - sYPos) / 5 - strLen.Width;
            string displayText = TextInWithinLen(e, prntFnt, strName, "...", yPos - sYPos);

            e.DrawString(displayText, prntFnt, prntBrush, xPos, sYPos, vertical);

            e.DrawString(strValue1, prntFnt, prntBrush, xPos, yPos, vertical);

            strLen = e.MeasureString(strValue2, prntFnt);
            yPos = sYPos + 4 * (eYPos - sYPos) / 5 - strLen.Width;
            e.DrawString(strValue2, prntFnt, prntBrush, xPos, yPos, vertical);

            strLen = e.MeasureString(strValue3, prntFnt);
            yPos = eYPos - strLen.Width;
            e.DrawString(strValue3, prntFnt, prntBrush, xPos, yPos, vertical);
        }
        #endregion

        #region Four Column Amount First
        public static void PrintIn4ColumnAmountFirst(Graphics e, Font prntFnt, string strName, string strValue1, string strValue2, string strValue3, float sXPos, float eXPos, float yPos)
        {
            PrintIn4ColumnAmountFirst(e, prntFnt, strName, strValue1, strValue2, strValue3, sXPos, eXPos, yPos, Brushes.Black);
        }

        /// <summary>
        /// Amount-first four-column row: value1 at sXPos, the name between 1/10 and 3/5 of the span
        /// (truncated to that width), value2 right-aligned at 7.5/10, and value3 at eXPos. Example:
        /// a span of 0..100 gives a name box of 10..60 and value2 ending at 75.
        /// </summary>
        public static void PrintIn4ColumnAmountFirst(Graphics e, Font prntFnt, string strName, string strValue1, string strValue2, string strValue3, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            e.DrawString(strValue1, prntFnt, prntBrush, sXPos, yPos);

            SizeF strLen;
            float xPos = sXPos + 1 * (eXPos - sXPos) / 10;
            float xPos1 = sXPos + 3 * (eXPos - sXPos) / 5;

            string displayText = TextInWithinLen(e, prntFnt, strName, "...", xPos1 - xPos);
            e.DrawString(displayText, prntFnt, prntBrush, xPos, yPos);

            strLen = e.MeasureString(strValue2, prntFnt);
            xPos = (float)(sXPos + 7.5 * (eXPos - sXPos) / 10 - strLen.Width);
            e.DrawString(strValue2, prntFnt, prntBrush, xPos, yPos);

            strLen = e.MeasureString(strValue3, prntFnt);
            xPos = eXPos - strLen.Width;
            e.DrawString(strValue3, prntFnt, prntBrush, xPos, yPos);
        }

        /// <summary>
        /// Vertical form with the same fractions along sYPos..eYPos in column xPos.
        /// </summary>
        public static void PrintIn4ColumnAmountFirstVerticalAlignment(Graphics e, Font prntFnt, string strName, string strValue1, string strValue2, string strValue3, float xPos, float sYPos, float eYPos, Brush prntBrush)
        {
            float yPos1;
            SizeF strLen;
            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            e.DrawString(strValue1, prntFnt, prntBrush, xPos, sYPos, vertical);

            float yPos = sYPos + 1 * (eYPos - sYPos) / 10;
            yPos1 = sYPos + 3 * (eYPos - sYPos) / 5;

            string displayText = TextInWithinLen(e, prntFnt, strName, "...", yPos1 - yPos);
            e.DrawString(displayText, prntFnt, prntBrush, xPos, yPos, vertical);

            strLen = e.MeasureString(strValue2, prntFnt);
            yPos = (float)(sYPos + 7.5 * (eYPos - sYPos) / 10 - strLen.Width);

            e.DrawString(strValue2, prntFnt, prntBrush, xPos, yPos, vertical);

            strLen = e.MeasureString(strValue3, prntFnt);
            yPos = eYPos - strLen.Width;

            e.DrawString(strValue3, prntFnt, prntBrush, xPos, yPos, vertical);
        }

        public static float PrintIn4ColumnAmountFirstFullName(Graphics e, Font prntFnt, string strName, string strValue1, string strValue2, string strValue3, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine)
        {
            return PrintIn4ColumnAmountFirstFullName(e, prntFnt, strName, strValue1, strValue2, strValue3, sXPos, eXPos, yPos, prntBrush, spaceBetweenLine, PritUtilNET.DEFAULTNUMBERLINE);
        }

        /// <summary>
        /// Amount-first row that prints the whole name instead of truncating it. Name pieces are
        /// wrapped across the full width from the name column to eXPos. When the last piece is
        /// wider than the gap before value2, the row moves down a line so the amounts sit below the
        /// name. value2 and value3 are drawn on the final line, and the position after it is
        /// returned.
        /// </summary>
        public static float PrintIn4ColumnAmountFirstFullName(Graphics e, Font prntFnt, string strName, string strValue1, string strValue2, string strValue3, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine, float numLine)
        {
            int charactersFitted;
            int linesFilled;
            int line;
            int noOfNewLine;
            float maxLen;
            SizeF strLen;
            float xPos;
            string text;
            string remainderText;

            // value1 is drawn on the first line only; later moves of yPrint1 affect only value2
            // and value3.
            float yPrint1 = yPos;

            e.DrawString(strValue1, prntFnt, prntBrush, sXPos, yPrint1);

            xPos = sXPos + 1 * (eXPos - sXPos) / 10;

            strLen = e.MeasureString(strValue2, prntFnt);
            // amt1stLeft is where value2 will start: 7.5/10 of the span less value2's width. For a
            // 0..100 span and a 10-wide value2 that is 65, giving maxLen 55 from a name column at
            // 10.
            float amt1stLeft = (float)(sXPos + 7.5 * (eXPos - sXPos) / 10 - strLen.Width);

            maxLen = amt1stLeft - xPos; //display full Name for space between amount and full name
            float maxLen2 = eXPos - xPos; //display until end of the line

            remainderText = strName;
            // Each pass either draws the rest of the name and empties remainderText, or draws the
            // part that fits within maxLen2 and loops on the remainder.
            while (remainderText != "")
            {
                strLen = e.MeasureString(remainderText, prntFnt);
                if (strLen.Width <= maxLen2)
                {
                    text = remainderText;
                    e.DrawString(text, prntFnt, prntBrush, xPos, yPrint1);
                    remainderText = "";
                    // Example: with maxLen 55, a final piece 70 wide still fits maxLen2 (90) but
                    // would reach past value2's start, so the row moves down one line before the
                    // amounts are drawn.
                    if (strLen.Width > maxLen)
                        yPrint1 = NextLine(e, prntFnt, yPrint1, numLine) + spaceBetweenLine;

                    // One further line is added for every \n in the whole name, counted from
                    // strName rather than from the remaining text; two newlines add two lines.
                    noOfNewLine = NoOfNewLineInString(strName);
                    //DisplayLineForPostVoucher - If detail account have more than 1 line to display
                    if (noOfNewLine > 0)
                    {
                        for (line = 0; line <= noOfNewLine - 1; line++)
                            yPrint1 = NextLine(e, prntFnt, yPrint1, numLine) + spaceBetweenLine;
                    }
                }
                else
                {
                    // Narrowing the measured size to maxLen2 while keeping one line's height makes
                    // charactersFitted the number of characters that fit across the rest of the
                    // row. Those characters are drawn and removed from remainderText.
                    strLen.Width = maxLen2;
                    e.MeasureString(remainderText, prntFnt, strLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);
                    text = remainderText.Substring(0, charactersFitted);
                    remainderText = remainderText.Substring(charactersFitted);

                    e.DrawString(text, prntFnt, prntBrush, xPos, yPrint1);
                    yPrint1 = NextLine(e, prntFnt, yPrint1, numLine) + spaceBetweenLine;

                }
            }

            // value2 is re-measured and placed at the same start computed as amt1stLeft, on
            // whatever line the name finished.
            strLen = e.MeasureString(strValue2, prntFnt);
            xPos = (float)(sXPos + 7.5 * (eXPos - sXPos) / 10 - strLen.Width);
            e.DrawString(strValue2, prntFnt, prntBrush, xPos, yPrint1);

            strLen = e.MeasureString(strValue3, prntFnt);
            xPos = eXPos - strLen.Width;
            e.DrawString(strValue3, prntFnt, prntBrush, xPos, yPrint1);
            yPrint1 = NextLine(e, prntFnt, yPrint1, numLine) + spaceBetweenLine;

            return yPrint1;
        }
        #endregion

        #region Under Line

        /// <summary>
        /// Builds an underscore string at least as wide as strPrnt by adding one underscore at a
        /// time until its measured width reaches the text's width, so the result can overshoot by
        /// up to one underscore. An empty strPrnt still returns a single underscore.
        /// </summary>
        public static string UnderLineText(Graphics e, Font prntFnt, string strPrnt)
        {
            SizeF strLen = e.MeasureString(strPrnt, prntFnt);
            float maxLen = strLen.Width;

            string lineText = "_";
            strLen = e.MeasureString(lineText, prntFnt);

            while (strLen.Width < maxLen)
            {
                lineText += "_";
                strLen = e.MeasureString(lineText, prntFnt);
            }
            return lineText;
        }

        /// <summary>
        /// Same underscore loop, with the target width given directly; a len no wider than one
        /// underscore returns "_".
        /// </summary>
        public static string UnderLineText(Graphics e, Font prntFnt, float len)
        {
            SizeF strLen;
            string lineText = "_";
            strLen = e.MeasureString(lineText, prntFnt);


            while (strLen.Width < len)
            {
                lineText += "_";
                strLen = e.MeasureString(lineText, prntFnt);
            }
            return lineText;
        }
        #endregion

        #region TextInWithinLen
        //strTrailer        = ...
        private static string TextInWithinLen(Graphics e, Font prntFnt, string strPrnt, string strTrailer, float limitedLen)
        {
            // Returns strPrnt when its measured width is strictly below limitedLen; otherwise it
            // returns a fitted prefix plus strTrailer. The fit is measured on strPrnt minus as
            // many trailing characters as strTrailer has, within a one-line box limitedLen wide,
            // and that many leading characters of strPrnt are kept. Example: with "..." and a
            // limit that fits 12 characters, the first 12 characters and "..." are returned.
            SizeF strLen = e.MeasureString(strPrnt, prntFnt);
            // The comparison is strict, so text exactly as wide as the limit takes the truncation
            // path.
            if (strLen.Width < limitedLen)
                return strPrnt;
            else
            {
                strLen.Width = limitedLen;
                e.MeasureString(strPrnt.Substring(0, strPrnt.Length - strTrailer.Length), prntFnt, strLen, new StringFormat(StringFormatFlags.LineLimit), out int charactersFitted, out int linesFilled);
                string strNameText = strPrnt.Substring(0, charactersFitted);
                return strNameText + strTrailer;
            }
        }
        #endregion

        #region NextLine
        /// <summary>
        /// Moves down by DEFAULTNUMBERLINE of a line.
        /// </summary>
        public static float NextLine(Graphics e, Font prntFnt, float currentYPos)
        {
            return NextLine(e, prntFnt, currentYPos, PritUtilNET.DEFAULTNUMBERLINE);
        }

        /// <summary>
        /// Returns currentYPos plus numLine times the measured height of a sample word in prntFnt.
        /// Example: a height of 5 and numLine 0.75 give currentYPos + 3.75. Every line step in this
        /// class goes through here or PreviousLine, so row spacing in all layouts scales with the
        /// font.
        /// </summary>
        public static float NextLine(Graphics e, Font prntFnt, float currentYPos, float numLine)
        {
            SizeF strLen = e.MeasureString("Price", prntFnt);
            return currentYPos + (strLen.Height * numLine);
        }

        public static float PreviousLine(Graphics e, Font prntFnt, float currentYPos)
        {
            return PreviousLine(e, prntFnt, currentYPos, PritUtilNET.DEFAULTNUMBERLINE);
        }

        /// <summary>
        /// Mirror of NextLine that moves toward smaller coordinates; the vertical helpers use it
        /// when isPrintFromTopRight is set.
        /// </summary>
        public static float PreviousLine(Graphics e, Font prntFnt, float currentYPos, float numLine)
        {
            SizeF strLen = e.MeasureString("Price", prntFnt);
            return currentYPos - (strLen.Height * numLine);
        }

        /// <summary>
        /// Returns the y that centers one line of text between two y positions: the midpoint less
        /// half a line height. Example: lines at 10 and 20 with height 4 give (30 - 4) / 2 = 13, so
        /// the text spans 13..17 around the midpoint 15.
        /// </summary>
        public static float PositionBetween2Line(Graphics e, Font prntFnt, float line1YPos, float line2YPos)
        {
            SizeF strLen = e.MeasureString("Price", prntFnt);
            return (line1YPos + line2YPos - strLen.Height) / 2;
        }
        #endregion

        #region Print Line Dot and Print including new line
        /// <summary>
        /// Draws a full-width rule of underscores from sXPos and returns yPos plus 0.7 of a line
        /// height, a tighter step than the default. The first comparison uses the width of a
        /// hyphen, and after that the underscore string itself is measured. If one hyphen already
        /// spans the width, the loop never runs and an empty string is drawn.
        /// </summary>
        public static float PrintLineAcrossPage(Graphics e, Font prntFnt, float sXPos, float eXPos, float yPos)
        {
            SizeF strLen;
            float maxLen = eXPos - sXPos;
            string lineText = "";

            strLen = e.MeasureString("-", prntFnt);
            while (strLen.Width < maxLen)
            {
                lineText += "_";
                strLen = e.MeasureString(lineText, prntFnt);
            }

            e.DrawString(lineText, prntFnt, Brushes.Black, sXPos, yPos);

            return NextLine(e, prntFnt, yPos, 0.7f);

        }

        /// <summary>
        /// Same loop built from hyphens, giving a dotted rule; it returns yPos plus 0.7 of a line
        /// height.
        /// </summary>
        public static float PrintDotLineAcrossPage(Graphics e, Font prntFnt, float sXPos, float eXPos, float yPos)
        {
            SizeF strLen;
            float maxLen = eXPos - sXPos;
            string lineText = "";

            strLen = e.MeasureString("-", prntFnt);
            while (strLen.Width < maxLen)
            {
                lineText += "-";
                strLen = e.MeasureString(lineText, prntFnt);
            }

            e.DrawString(lineText, prntFnt, Brushes.Black, sXPos, yPos);

            return NextLine(e, prntFnt, yPos, 0.7f);
        }

        /// <summary>
        /// Draws the hyphen rule twice, the second copy 0.1 of a line lower, and returns 0.8 of a
        /// line below yPos, which clears both copies.
        /// </summary>
        public static float PrintDoubleDotLineAcrossPage(Graphics e, Font prntFnt, float sXPos, float eXPos, float yPos)
        {
            SizeF strLen;
            float maxLen = eXPos - sXPos;
            string lineText = "";

            strLen = e.MeasureString("-", prntFnt);
            while (strLen.Width < maxLen)
            {
                lineText += "-";
                strLen = e.MeasureString(lineText, prntFnt);
            }

            e.DrawString(lineText, prntFnt, Brushes.Black, sXPos, yPos);
            e.DrawString(lineText, prntFnt, Brushes.Black, sXPos, NextLine(e, prntFnt, yPos, 0.1f));

            return NextLine(e, prntFnt, yPos, 0.8f);
        }
        /// <summary>
        /// Vertical rule down column xPos starting at sYPos. It returns the next column x, 0.7 of a
        /// line forward, or backward when isPrintFromTopRight is set.
        /// </summary>
        public static float PrintLineAcrossPageVerticalAlignment(Graphics e, Font prntFnt, float xPos, float sYPos, float eYPos, bool isPrintFromTopRight)
        {
            SizeF strLen;
            float maxLen = eYPos - sYPos;
            string lineText = "";

            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            strLen = e.MeasureString("-", prntFnt);
            while (strLen.Width < maxLen)
            {
                lineText += "_";
                strLen = e.MeasureString(lineText, prntFnt);
            }

            e.DrawString(lineText, prntFnt, Brushes.Black, xPos, sYPos, vertical);

            if (!isPrintFromTopRight)
                return NextLine(e, prntFnt, xPos, 0.7f);
            else
                return PreviousLine(e, prntFnt, xPos, 0.7f);
        }

        public static float PrintDotLineAcrossPageVerticalAlignment(Graphics e, Font prntFnt, float xPos, float sYPos, float eYPos, bool isPrintFromTopRight)
        {
            SizeF strLen;
            float maxLen = eYPos - sYPos;
            string lineText = "";

            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            strLen = e.MeasureString("-", prntFnt);
            while (strLen.Width < maxLen)
            {
                lineText += "-";
                strLen = e.MeasureString(lineText, prntFnt);
            }

            e.DrawString(lineText, prntFnt, Brushes.Black, xPos, sYPos, vertical);

            if (!isPrintFromTopRight)
                return NextLine(e, prntFnt, xPos, 0.7f);
            else
                return PreviousLine(e, prntFnt, xPos, 0.7f);
        }

        /// <summary>
        /// Vertical double rule: the second copy sits 0.1 of a line beside the first, on the side
        /// isPrintFromTopRight moves toward. The returned x is 0.8 of a line from xPos in that
        /// direction.
        /// </summary>
        public static float PrintDoubleDotLineAcrossPageVerticalAlignment(Graphics e, Font prntFnt, float xPos, float sYPos, float eYPos, bool isPrintFromTopRight)
        {
            SizeF strLen;
            float maxLen = eYPos - sYPos;
            string lineText = "";

            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            strLen = e.MeasureString("-", prntFnt);
            while (strLen.Width < maxLen)
            {
                lineText += "-";
                strLen = e.MeasureString(lineText, prntFnt);
            }

            e.DrawString(lineText, prntFnt, Brushes.Black, xPos, sYPos, vertical);

            if (!isPrintFromTopRight)
                e.DrawString(lineText, prntFnt, Brushes.Black, NextLine(e, prntFnt, xPos, 0.1f), sYPos, vertical);
            else
                e.DrawString(lineText, prntFnt, Brushes.Black, PreviousLine(e, prntFnt, xPos, 0.1f), sYPos, vertical);

            if (!isPrintFromTopRight)
                return NextLine(e, prntFnt, xPos, 0.8f);
            else
                return PreviousLine(e, prntFnt, xPos, 0.8f);
        }
        #endregion

        #region Print to End of Page
        public static float PrintAcrossPage(Graphics e, Font prntFnt, string prntText, float sXPos, float eXPos, float yPos)
        {
            return PrintAcrossPage(e, prntFnt, prntText, sXPos, eXPos, yPos, Brushes.Black, 0);
        }

        public static float PrintAcrossPage(Graphics e, Font prntFnt, string prntText, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            return PrintAcrossPage(e, prntFnt, prntText, sXPos, eXPos, yPos, prntBrush, 0);
        }

        public static float PrintAcrossPage(Graphics e, Font prntFnt, string prntText, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine)
        {
            return PrintAcrossPage(e, prntFnt, prntText, sXPos, eXPos, yPos, prntBrush, spaceBetweenLine, PritUtilNET.DEFAULTNUMBERLINE);
        }

        /// <summary>
        /// Wraps prntText between sXPos and eXPos and returns the y for the next text. Each pass
        /// draws either the whole remainder, when it fits, or the leading characters that fit on
        /// one line of width maxLen, then moves down numLine of a line plus spaceBetweenLine. An
        /// empty prntText draws nothing and returns yPos unchanged.
        /// </summary>
        public static float PrintAcrossPage(Graphics e, Font prntFnt, string prntText, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine, float numLine)
        {
            int charactersFitted;
            int noOfNewLine;
            int linesFilled;
            int line;
            float maxLen;
            string remainderText = prntText;
            string text;
            float yPrint = yPos;

            SizeF prntTextLen;
            maxLen = eXPos - sXPos;


            while (remainderText != "")
            {
                prntTextLen = e.MeasureString(remainderText, prntFnt);
                if (prntTextLen.Width <= maxLen)
                {
                    text = remainderText;
                    remainderText = "";
                    e.DrawString(text, prntFnt, prntBrush, sXPos, yPrint);
                }
                else
                {
                    // The layout box keeps one line's height and the span's width, so with
                    // LineLimit charactersFitted counts only what fits on that single line. That
                    // prefix is drawn and cut from the remainder.
                    prntTextLen.Width = maxLen;
                    e.MeasureString(remainderText, prntFnt, prntTextLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);

                    text = remainderText.Substring(0, charactersFitted);
                    remainderText = remainderText.Substring(charactersFitted);
                    e.DrawString(text, prntFnt, prntBrush, sXPos, yPrint);
                }
                yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
            }


            //DisplayLineForPostVoucher - If detail account have more than 1 line to display
            noOfNewLine = NoOfNewLineInString(prntText);
            // After wrapping, the position moves down noOfNewLine + 1 further lines, because the
            // loop runs from 0 through noOfNewLine inclusive; one \n adds two lines. The row
            // helpers that use this count add exactly noOfNewLine instead.
            if (noOfNewLine > 0)
            {
                for (line = 0; line <= noOfNewLine; line++)
                    yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
            }

            return yPrint;
        }

        /// <summary>
        /// Vertical form of PrintAcrossPage. Text runs down column yPrint (starting at xPos) within
        /// sYPos..eYPos, and each wrapped line moves the column by numLine of a line plus
        /// spaceBetweenLine, forward or backward per isPrintFromTopRight. The same noOfNewLine + 1
        /// extra steps follow when the text contains \n.
        /// </summary>
        public static float PrintAcrossPageVerticalAlignment(Graphics e, Font prntFnt, string prntText, float xPos, float sYPos, float eYPos, Brush prntBrush, int spaceBetweenLine, float numLine, bool isPrintFromTopRight)
        {
            int charactersFitted;
            int noOfNewLine;
            int linesFilled;
            int line;
            float maxLen;
            string remainderText = prntText;
            string text;
            float yPrint = xPos;

            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            SizeF prntTextLen;
            maxLen = eYPos - sYPos;

            while (remainderText != "")
            {
                prntTextLen = e.MeasureString(remainderText, prntFnt);
                if (prntTextLen.Width <= maxLen)
                {
                    text = remainderText;
                    remainderText = "";
                    e.DrawString(text, prntFnt, prntBrush, yPrint, sYPos, vertical);
                }
                else
                {
                    prntTextLen.Width = maxLen;
                    e.MeasureString(remainderText, prntFnt, prntTextLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);

                    text = remainderText.Substring(0, charactersFitted);
                    remainderText = remainderText.Substring(charactersFitted);

                    e.DrawString(text, prntFnt, prntBrush, yPrint, sYPos, vertical);
                }

                if (!isPrintFromTopRight)
                    yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
                else
                    yPrint = PreviousLine(e, prntFnt, yPrint, numLine) - spaceBetweenLine;
            }


            //DisplayLineForPostVoucher - If detail account have more than 1 line to display
            noOfNewLine = NoOfNewLineInString(prntText);
            if (noOfNewLine > 0)
            {
                for (line = 0; line <= noOfNewLine; line++)
                {
                    if (!isPrintFromTopRight)
                        yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
                    else
                        yPrint = PreviousLine(e, prntFnt, yPrint, numLine) - spaceBetweenLine;
                }
            }

            return yPrint;
        }
        #endregion

        #region Function NoOfNewLineInString
        /// <summary>
        /// Counts "\n" characters with the 1-based Strings.InStr. Each search resumes one past the
        /// last hit, and InStr returns 0 when nothing more is found. "a\nb\n" gives 2, text without
        /// \n gives 0, and a lone \r is not counted.
        /// </summary>
        private static int NoOfNewLineInString(string printText)
        {
            int noOfNewLineChar;
            int startPos = Strings.InStr(printText, "\n");
            noOfNewLineChar = 0; //default number

            while (startPos > 0)
            {
                noOfNewLineChar = noOfNewLineChar + 1;
                startPos = Strings.InStr(startPos + 1, printText, "\n");
            }
            return noOfNewLineChar;
        }
        #endregion

        #region Print Left Right Across Page

        public static float PrintLeftRightAcrossPage(Graphics e, Font prntFnt, string prntLeftText, string prntRightText, float sXPos, float eXPos, float yPos)
        {
            return PrintLeftRightAcrossPage(e, prntFnt, prntLeftText, prntRightText, sXPos, eXPos, yPos, Brushes.Black, 0, false);

        }

        public static float PrintLeftRightAcrossPage(Graphics e, Font prntFnt, string prntLeftText, string prntRightText, float sXPos, float eXPos, float yPos, Brush prntBrush)
        {
            return PrintLeftRightAcrossPage(e, prntFnt, prntLeftText, prntRightText, sXPos, eXPos, yPos, prntBrush, 0, false);

        }

        public static float PrintLeftRightAcrossPage(Graphics e, Font prntFnt, string prntLeftText, string prntRightText, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine)
        {
            return PrintLeftRightAcrossPage(e, prntFnt, prntLeftText, prntRightText, sXPos, eXPos, yPos, prntBrush, spaceBetweenLine, false);
        }

        public static float PrintLeftRightAcrossPage(Graphics e, Font prntFnt, string prntLeftText, string prntRightText, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine, bool for3ColumnAmountFirst)
        {
            return PrintLeftRightAcrossPage(e, prntFnt, prntLeftText, prntRightText, sXPos, eXPos, yPos, prntBrush, spaceBetweenLine, PritUtilNET.DEFAULTNUMBERLINE, for3ColumnAmountFirst);
        }

        /// <summary>
        /// Prints a label and a right-aligned value, wrapping both. The left text is drawn from
        /// sXPos. If its last piece fits on one line together with the right text, the right text
        /// goes on that same line; otherwise the right text starts on the next line, cut to width.
        /// Right-text lines are right-aligned to eXPos. Continuation lines of a wrapping left text
        /// start at sXPos, or, with for3ColumnAmountFirst, past an indent taken from the text's
        /// first word.
        /// </summary>
        public static float PrintLeftRightAcrossPage(Graphics e, Font prntFnt, string prntLeftText, string prntRightText, float sXPos, float eXPos, float yPos, Brush prntBrush, int spaceBetweenLine, float numLine, bool for3ColumnAmountFirst)
        {
            // noNewLine is true while the left text is being printed and turns false once the
            // right text has started. It decides where each piece is drawn and whether the
            // continuation indent is recomputed.
            bool noNewLine = true;
            int charactersFitted;
            int noOfNewLine;
            int linesFilled;
            int line;
            float maxLen;
            SizeF prntLen;
            string remainderText = prntLeftText;
            string text;
            string displayText;
            float yPrint = yPos;
            float sXPos2;
            string space;

            sXPos2 = sXPos;
            maxLen = eXPos - sXPos;
            // remainderText first holds the rest of the left text, then the rest of the right
            // text.
            while (remainderText != "")
            {
                prntLen = e.MeasureString(remainderText, prntFnt);
                if (prntLen.Width <= maxLen)
                {
                    // This is the last (or only) piece of the left text. It is drawn here
                    // directly, followed by one extra line for each \n in the whole left text,
                    // before switching to the right text.
                    if (noNewLine)
                    {
                        displayText = remainderText;
                        e.DrawString(displayText, prntFnt, prntBrush, sXPos2, yPrint);

                        //DisplayLineForPostVoucher - If detail account have more than 1 line to display
                        noOfNewLine = NoOfNewLineInString(prntLeftText);
                        if (noOfNewLine > 0)
                        {
                            for (line = 0; line <= noOfNewLine - 1; line++)
                                yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
                        }

                        noNewLine = false;
                        // Appending gives the combined width used to test whether label and value
                        // share one line. Both branches below then overwrite remainderText with
                        // right-text content only.
                        remainderText += prntRightText;

                        sXPos2 = sXPos;
                        maxLen = eXPos - sXPos;
                        prntLen = e.MeasureString(remainderText, prntFnt);

                        // Example: with a span of 100, a left piece 60 wide and a right text 30
                        // wide, the total of 90 fits, so the right text is drawn on the same line
                        // ending at eXPos. With a right text 50 wide, the total of 110 does not
                        // fit and the right text goes to the next line.
                        if (prntLen.Width <= maxLen)
                        {
                            // prntLen is set to the right text's width here because the
                            // right-aligned draw below uses prntLen.Width as the offset back from
                            // eXPos.
                            prntLen = e.MeasureString(prntRightText, prntFnt);
                            displayText = prntRightText;
                            remainderText = "";
                        }
                        else
                        {
                            // This move to the next line adds no spaceBetweenLine, unlike the step
                            // after each draw.
                            yPrint = NextLine(e, prntFnt, yPrint, numLine);
                            prntLen.Width = maxLen;
                            // The right text is cut to the full span width. The returned size of
                            // the fitted prefix becomes prntLen, which right-aligns that prefix.
                            prntLen = e.MeasureString(prntRightText, prntFnt, prntLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);
                            displayText = prntRightText.Substring(0, charactersFitted);
                            remainderText = prntRightText.Substring(charactersFitted);
                        }
                    }
                    else
                    {
                        // A later right-text piece that fits: prntLen still holds the width
                        // measured at the top of this pass, so the piece ends at eXPos.
                        displayText = remainderText;
                        remainderText = "";
                    }
                }
                else
                {
                    // Pieces from either text that do not fit are cut to what fits on one line of
                    // width maxLen, and prntLen becomes the fitted size used for right-aligning.
                    prntLen.Width = maxLen;
                    prntLen = e.MeasureString(remainderText, prntFnt, prntLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);
                    displayText = remainderText.Substring(0, charactersFitted);
                    remainderText = remainderText.Substring(charactersFitted);
                }


                // Left pieces are drawn from sXPos2; right pieces end at eXPos.
                if (noNewLine)
                    e.DrawString(displayText, prntFnt, prntBrush, sXPos2, yPrint);
                else
                    e.DrawString(displayText, prntFnt, prntBrush, eXPos - prntLen.Width, yPrint);

                yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;

                if (noNewLine)
                {
                    // Indent for the left text's continuation lines, recomputed after each left
                    // piece that did not fit. Example: "100  Cash at bank" has its first space at
                    // 4, and the trimmed rest "Cash at bank" starts at position 6. The first 6 - 3
                    // = 3 characters plus a bar give "100|", whose width is added to sXPos.
                    if (for3ColumnAmountFirst)
                    {
                        charactersFitted = Strings.InStr(prntLeftText, " ");
                        text = Strings.Trim(Strings.Mid(prntLeftText, charactersFitted + 1));
                        charactersFitted = Strings.InStr(prntLeftText, text);
                        space = prntLeftText.Substring(0, Math.Max(charactersFitted - 3, 0)) + "|";
                        prntLen = e.MeasureString(space, prntFnt);
                        sXPos2 = sXPos + prntLen.Width;
                    }
                    else
                        sXPos2 = sXPos;

                    // maxLen shrinks by the indent, so continuation pieces are cut to the narrower
                    // width.
                    maxLen = eXPos - sXPos2;
                }
            }//end while

            //DisplayLineForPostVoucher - If detail account have more than 1 line to display
            noOfNewLine = NoOfNewLineInString(prntRightText);
            // One more line is added for each \n in the right text, then a further quarter line
            // without spacing. Right text without \n adds nothing.
            if (noOfNewLine > 0)
            {
                for (line = 0; line <= noOfNewLine - 1; line++)
                    yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
                yPrint = NextLine(e, prntFnt, yPrint, 0.25f);
            }

            return yPrint;
        }

        /// <summary>
        /// Vertical form of PrintLeftRightAcrossPage. The left text starts at sYPos (or the
        /// indented sYPos2) down column yPrint, right-text pieces end at eYPos, and every line step
        /// moves the column forward or backward per isPrintFromTopRight. The indent, the same-line
        /// test and the newline padding follow the horizontal version.
        /// </summary>
        public static float PrintLeftRightAcrossPageVerticalAlignment(Graphics e, Font prntFnt, string prntLeftText, string prntRightText, float xPos, float sYPos, float eYPos, Brush prntBrush, int spaceBetweenLine, float numLine, bool for3ColumnAmountFirst, bool isPrintFromTopRight)
        {
            bool noNewLine = true;
            int charactersFitted;
            int noOfNewLine;
            int linesFilled;
            int line;
            float maxLen;
            SizeF prntLen;
            string remainderText = prntLeftText;
            string text;
            string displayText;
            float yPrint = xPos;
            float sYPos2;
            string space;

            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            sYPos2 = sYPos;
            maxLen = eYPos - sYPos;
            while (remainderText != "")
            {
                prntLen = e.MeasureString(remainderText, prntFnt);
                if (prntLen.Width <= maxLen)
                {
                    if (noNewLine)
                    {
                        displayText = remainderText;
                        e.DrawString(displayText, prntFnt, prntBrush, yPrint, sYPos2, vertical);

                        //DisplayLineForPostVoucher - If detail account have more than 1 line to display
                        noOfNewLine = NoOfNewLineInString(prntLeftText);
                        if (noOfNewLine > 0)
                        {
                            for (line = 0; line <= noOfNewLine - 1; line++)
                            {
                                if (!isPrintFromTopRight)
                                    yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
                                else
                                    yPrint = PreviousLine(e, prntFnt, yPrint, numLine) - spaceBetweenLine;
                            }
                        }

                        noNewLine = false;
                        remainderText += prntRightText;

                        sYPos2 = sYPos;
                        maxLen = eYPos - sYPos;
                        prntLen = e.MeasureString(remainderText, prntFnt);

                        if (prntLen.Width <= maxLen)
                        {
                            prntLen = e.MeasureString(prntRightText, prntFnt);
                            displayText = prntRightText;
                            remainderText = "";
                        }
                        else
                        {
                            if (!isPrintFromTopRight)
                                yPrint = NextLine(e, prntFnt, yPrint, numLine);
                            else
                                yPrint = PreviousLine(e, prntFnt, yPrint, numLine);
                            prntLen.Width = maxLen;
                            prntLen = e.MeasureString(prntRightText, prntFnt, prntLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);
                            displayText = prntRightText.Substring(0, charactersFitted);
                            remainderText = prntRightText.Substring(charactersFitted);
                        }
                    }
                    else
                    {
                        displayText = remainderText;
                        remainderText = "";
                    }
                }
                else
                {
                    prntLen.Width = maxLen;
                    prntLen = e.MeasureString(remainderText, prntFnt, prntLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);
                    displayText = remainderText.Substring(0, charactersFitted);
                    remainderText = remainderText.Substring(charactersFitted);
                }


                if (noNewLine)
                    e.DrawString(displayText, prntFnt, prntBrush, yPrint, sYPos2, vertical);
                else
                    e.DrawString(displayText, prntFnt, prntBrush, yPrint, eYPos - prntLen.Width, vertical);

                if (!isPrintFromTopRight)
                    yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
                else
                    yPrint = PreviousLine(e, prntFnt, yPrint, numLine) - spaceBetweenLine;

                if (noNewLine)
                {
                    if (for3ColumnAmountFirst)
                    {
                        charactersFitted = Strings.InStr(prntLeftText, " ");           // first space
                        text = Strings.Trim(Strings.Mid(prntLeftText, charactersFitted + 1));  // first next characters
                        charactersFitted = Strings.InStr(prntLeftText, text);
                        space = prntLeftText.Substring(0, Math.Max(charactersFitted - 3, 0)) + "|";
                        prntLen = e.MeasureString(space, prntFnt);
                        sYPos2 = sYPos + prntLen.Width;
                    }
                    else
                        sYPos2 = sYPos;

                    maxLen = eYPos - sYPos2;
                }
            }//end while

            //DisplayLineForPostVoucher - If detail account have more than 1 line to display
            noOfNewLine = NoOfNewLineInString(prntRightText);
            if (noOfNewLine > 0)
            {
                for (line = 0; line <= noOfNewLine - 1; line++)
                {
                    if (!isPrintFromTopRight)
                        yPrint = NextLine(e, prntFnt, yPrint, numLine) + spaceBetweenLine;
                    else
                        yPrint = PreviousLine(e, prntFnt, yPrint, numLine) - spaceBetweenLine;
                }
                if (!isPrintFromTopRight)
                    yPrint = NextLine(e, prntFnt, yPrint, 0.25f);
                else
                    yPrint = PreviousLine(e, prntFnt, yPrint, 0.25f);
            }

            return yPrint;
        }
        #endregion

        #region Select Default Printer
        /// <summary>
        /// Sets ps.PrinterName to the name a newly constructed PrinterSettings reports, which is
        /// the system default printer. It returns that name when ps then confirms IsDefaultPrinter,
        /// or an empty string otherwise. The passed settings object keeps the new printer name.
        /// </summary>
        public static string PrintDocumentDefaultPrinter(PrinterSettings ps)
        {
            string printName = "";
            ps.PrinterName = new PrinterSettings().PrinterName;
            if (ps.IsDefaultPrinter)
                printName = ps.PrinterName;

            return printName;
        }

        /// <summary>
        /// Same check on a new PrintDocument's settings, so nothing passed in is changed; returns
        /// an empty string when the default cannot be confirmed.
        /// </summary>
        public static string GetDefaultPrinter()
        {
            PrintDocument pd = new PrintDocument();
            string setPrinter = "";
            pd.PrinterSettings.PrinterName = new PrinterSettings().PrinterName;
            if (pd.PrinterSettings.IsDefaultPrinter)
                setPrinter = pd.PrinterSettings.PrinterName;

            return setPrinter;
        }

        #endregion

        #region Process for split text for "\r \n" character
        /// <summary>
        /// Splits every element of printText on splitChar and returns all pieces, in order, as a
        /// new array. Empty pieces are kept: "a\n\nb" gives "a", "", "b", and a trailing separator
        /// adds a trailing "". Elements of the passed array are overwritten as they are consumed,
        /// so the caller's array is changed.
        /// </summary>
        private static string[] SplitStringForNewLineCharacter(string[] printText, string splitChar)
        {

            System.Collections.Generic.List<string> _buffer = new System.Collections.Generic.List<string>();

            int line;
            int pos;
            string[] printText2;
            for (line = 0; line <= printText.Length - 1; line++)
            {
                while (true)
                {
                    // Strings.InStr and Strings.Mid are 1-based. pos is the separator's position,
                    // Mid from 1 for pos - 1 characters is the text before it, and Mid from pos
                    // plus the separator length is the text after it.
                    pos = Strings.InStr(printText[line], splitChar);
                    if (pos <= 0)
                    {
                        _buffer.Add(printText[line]);
                        break;
                    }
                    else if (pos > 0)
                    {
                        _buffer.Add(Strings.Mid(printText[line], 1, pos - 1));
                        printText[line] = Strings.Mid(printText[line], pos + Strings.Len(splitChar));
                    }
                }

            }

            // Copies the list into an exact-sized array for the return.
            printText2 = new string[_buffer.Count];
            for (line = 0; line <= _buffer.Count - 1; line++)
                printText2[line] = _buffer[line];

            return printText2;

        }
        #endregion

        #region Printing can not print MultilpleLine, use TextArrayForMultilpleLine to split to each line instead
        public static float PrintMultipleLine(Graphics e, Font prntFnt, string prntText, float sXPos, float eXPos, float yPos, int limitToLine)
        {
            return PrintMultipleLine(e, prntFnt, prntText, sXPos, eXPos, yPos, limitToLine, PritUtilNET.DEFAULTNUMBERLINE);
        }

        /// <summary>
        /// Draws prntText in black, breaking it at \r and \n and then wrapping each piece to
        /// sXPos..eXPos. It returns the y after the last line drawn. Lines advance by numLine of a
        /// line height with no extra spacing, and limitToLine caps the number of drawn lines, with
        /// -1 meaning no cap.
        /// </summary>
        public static float PrintMultipleLine(Graphics e, Font prntFnt, string prntText, float sXPos, float eXPos, float yPos, int limitToLine, float numLine)
        {
            int noOfLine = 0;
            int line;
            int charactersFitted;
            int linesFilled;
            float maxLen;
            string displayText;
            string remainderText;
            string[] text = new string[1];
            text[0] = prntText;

            //split \r character to each line
            text = SplitStringForNewLineCharacter(text, "\r");
            //split \n character to each line
            text = SplitStringForNewLineCharacter(text, "\n");
            // Splitting on \r before \n turns "a\r\nb" into "a", "", "b". The empty middle piece
            // skips the inner loop, so it neither draws nor moves down, and the text prints as two
            // lines.
            SizeF prntLen;
            maxLen = eXPos - sXPos;
            float yPrint = yPos;
            for (line = 0; line <= text.Length - 1; line++)
            {
                remainderText = text[line];

                while (remainderText != "")
                {
                    prntLen = e.MeasureString(remainderText, prntFnt);
                    if (prntLen.Width > maxLen)
                    {
                        prntLen.Width = maxLen;
                        e.MeasureString(remainderText, prntFnt, prntLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);


                        displayText = remainderText.Substring(0, charactersFitted);
                        remainderText = remainderText.Substring(charactersFitted);
                    }
                    else //end the while when the last text is display
                    {
                        displayText = remainderText;
                        remainderText = "";
                    }

                    e.DrawString(displayText, prntFnt, Brushes.Black, sXPos, yPrint);
                    noOfLine = noOfLine + 1;
                    yPrint = NextLine(e, prntFnt, yPrint, numLine);
                    // The cap is checked after a line is drawn, so a limitToLine of 0 still draws
                    // one line. The inner break leaves the piece loop, and the same test at the
                    // outer level stops the whole print.
                    if (noOfLine >= limitToLine && limitToLine != -1)
                        break;
                }
                if (noOfLine >= limitToLine && limitToLine != -1)
                    break;
            }
            return yPrint;
        }
        #endregion

        #region Print Multiple Line for Vertical Align
        /// <summary>
        /// Vertical form of PrintMultipleLine: each line runs down column yPrint within
        /// sYPos..eYPos, and the column moves forward or backward per isPrintFromTopRight.
        /// </summary>
        public static float PrintMultipleLineVerticalAlignment(Graphics e, Font prntFnt, string prntText, float xPos, float sYPos, float eYPos, int limitToLine, float numLine, bool isPrintFromTopRight)
        {
            int noOfLine = 0;
            int line;
            int charactersFitted;
            int linesFilled;
            float maxLen;
            string displayText;
            string remainderText;
            string[] text = new string[1];
            text[0] = prntText;

            StringFormat vertical = new StringFormat();
            vertical.FormatFlags = StringFormatFlags.DirectionVertical;

            //split \r character to each line
            text = SplitStringForNewLineCharacter(text, "\r");
            //split \n character to each line
            text = SplitStringForNewLineCharacter(text, "\n");
            SizeF prntLen;
            maxLen = eYPos - sYPos;
            float yPrint = xPos;
            for (line = 0; line <= text.Length - 1; line++)
            {
                remainderText = text[line];

                while (remainderText != "")
                {
                    prntLen = e.MeasureString(remainderText, prntFnt);
                    if (prntLen.Width > maxLen)
                    {
                        prntLen.Width = maxLen;
                        e.MeasureString(remainderText, prntFnt, prntLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);


                        displayText = remainderText.Substring(0, charactersFitted);
                        remainderText = remainderText.Substring(charactersFitted);
                    }
                    else //end the while when the last text is display
                    {
                        displayText = remainderText;
                        remainderText = "";
                    }

                    e.DrawString(displayText, prntFnt, Brushes.Black, yPrint, sYPos, vertical);
                    noOfLine = noOfLine + 1;
                    if (!isPrintFromTopRight)
                        yPrint = NextLine(e, prntFnt, yPrint, numLine);
                    else
                        yPrint = PreviousLine(e, prntFnt, yPrint, numLine);
                    if (noOfLine >= limitToLine && limitToLine != -1)
                        break;
                }
                if (noOfLine >= limitToLine && limitToLine != -1)
                    break;
            }
            return yPrint;
        }
        #endregion

        #region Text to Array for Multilpleline
        /// <summary>
        /// Returns the lines prntText would be printed as: split at \r and \n, then each piece
        /// wrapped to endPos - startPos. Empty pieces add no entry, so an empty string returns an
        /// empty array. Nothing is drawn.
        /// </summary>
        public static string[] TextArrayForMultilpleLine(Graphics e, Font prntFnt, string prntText, float startPos, float endPos)
        {
            int charactersFitted;
            int linesFilled;
            float maxLen;
            string remainderText;
            string[] text = new string[1];
            text[0] = prntText;

            //split \r character to each line
            text = SplitStringForNewLineCharacter(text, "\r");
            //split \n character to each line
            text = SplitStringForNewLineCharacter(text, "\n");
            SizeF prntLen;
            maxLen = endPos - startPos;

            // The Graphics object's page unit is switched to millimetres before measuring and left
            // that way. The caller's later drawing and measuring therefore use millimetres too,
            // and startPos and endPos are taken as millimetres.
            e.PageUnit = GraphicsUnit.Millimeter;

            string[] displayText = new string[0];

            int line;
            for (line = 0; line <= text.Length - 1; line++)
            {
                remainderText = text[line];

                while (remainderText != "")
                {
                    // The array grows by one slot for each output line, and this pass fills the
                    // new last slot.
                    Array.Resize(ref displayText, displayText.Length + 1);
                    prntLen = e.MeasureString(remainderText, prntFnt);
                    if (prntLen.Width > maxLen)
                    {
                        prntLen.Width = maxLen;
                        e.MeasureString(remainderText, prntFnt, prntLen, new StringFormat(StringFormatFlags.LineLimit), out charactersFitted, out linesFilled);

                        displayText[displayText.Length - 1] = remainderText.Substring(0, charactersFitted);
                        remainderText = remainderText.Substring(charactersFitted);
                    }
                    else //end the while when the last text is display
                    {
                        displayText[displayText.Length - 1] = remainderText;
                        remainderText = "";
                    }
                }
            }
            return displayText;
        }
        #endregion

        #region Check text with in len
        /// <summary>
        /// Returns true when the measured width is at most limitedLen, inclusive, unlike the strict
        /// test in TextInWithinLen. It also leaves the Graphics page unit set to millimetres.
        /// </summary>
        public static bool IsTextWithinLen(Graphics e, Font prntFnt, string strPrnt, float limitedLen)
        {
            e.PageUnit = GraphicsUnit.Millimeter;

            SizeF strLen = e.MeasureString(strPrnt, prntFnt);
            if (strLen.Width <= limitedLen)
                return true;
            else
                return false;
        }
        #endregion

        #region Print Image
        public static float PrintImage(Graphics e, float sXPos, float eXPos, float sYPos, float eYPos, Image prntImage)
        {
            return PrintImageProcess(e, sXPos, eXPos, sYPos, eYPos, prntImage, false, false);
        }

        public static float PrintImageVerticalAlignment(Graphics e, float sXPos, float eXPos, float sYPos, float eYPos, Image prntImage, bool isPrintFromTopRight)
        {
            return PrintImageProcess(e, sXPos, eXPos, sYPos, eYPos, prntImage, true, isPrintFromTopRight);
        }

        /// <summary>
        /// Draws the image at its top-left point and returns the coordinate just past it, using the
        /// value ConvertImageHeightFromPixelToMillimeter gives for the image. That value is added
        /// to sYPos for horizontal layouts, and added to or subtracted from sXPos for vertical ones
        /// depending on isPrintFromTopRight.
        /// </summary>
        public static float PrintImageProcess(Graphics e, float sXPos, float eXPos, float sYPos, float eYPos, Image prntImage, bool isVerticalAlign, bool isPrintFromTopRight)
        {
            e.DrawImage(prntImage, sXPos, sYPos);
            if (isVerticalAlign)
                if (!isPrintFromTopRight)
                    return sXPos + pRoMiSeUtil.pRoMiSeUtil.ConvertImageHeightFromPixelToMillimeter(prntImage);
                else
                    return sXPos - pRoMiSeUtil.pRoMiSeUtil.ConvertImageHeightFromPixelToMillimeter(prntImage);
            else
                return sYPos + pRoMiSeUtil.pRoMiSeUtil.ConvertImageHeightFromPixelToMillimeter(prntImage);
        }
        #endregion

        #region Open Printer Port Drawer

        /// <summary>
        /// PrintPage handler for the drawer document. It picks a letter by the band openDrawerTime
        /// falls in and draws it at the page origin in a font named "control" at size 10. Up to 50
        /// gives "A", 51 to 100 "B", 101 to 150 "C", 151 to 200 "D" and above 200 "E"; for example,
        /// 120 gives "C".
        /// </summary>
        public static void pdocDrawer_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font prntFnt = new Font("control", 10);
            string openType;
            if (openDrawerTime <= 50)
                openType = "A";
            else if (openDrawerTime > 50 && openDrawerTime <= 100)
                openType = "B";
            else if (openDrawerTime > 100 && openDrawerTime <= 150)
                openType = "C";
            else if (openDrawerTime > 150 && openDrawerTime <= 200)
                openType = "D";
            else if (openDrawerTime > 200)
                openType = "E";
            else
                openType = "E";

            e.Graphics.DrawString(openType, prntFnt, Brushes.Black, 0, 0);
            // The font is created for each page and disposed after drawing.
            prntFnt.Dispose();
        }

        private static PrintDocument _pdocDrawer;
        /// <summary>
        /// The setter detaches the handler from the old document before attaching it to the new
        /// one, so a document never holds it twice. Removal works with a new delegate instance
        /// because delegates compare equal when their target and method match.
        /// </summary>
        private static PrintDocument pdocDrawer
        {
            get { return _pdocDrawer; }
            set
            {
                PrintPageEventHandler ph = new PrintPageEventHandler(pdocDrawer_PrintPage);
                if (_pdocDrawer != null)
                    _pdocDrawer.PrintPage -= ph;

                _pdocDrawer = value;
                if (_pdocDrawer != null)
                    _pdocDrawer.PrintPage += ph;
            }
        }
        /// <summary>
        /// Set by OpenPrinterPortDrawer and read by pdocDrawer_PrintPage during Print, since the
        /// handler has no parameter through which to receive it.
        /// </summary>
        private static int openDrawerTime;
        /// <summary>
        /// Stores openTime, then prints one page on the shared drawer document. Any exception from
        /// printing is caught and reported only through a message box with fixed text, so the
        /// caller is not told of the failure.
        /// </summary>
        public static void OpenPrinterPortDrawer(Int32 openTime)
        {
            try
            {
                openDrawerTime = openTime;
                pdocDrawer.Print(); // it will check for openDrawerTime to print the correct openType
            }
            catch (Exception)
            {
                Interaction.MsgBox("ลิ้นชักไม่สามารถเปิดได้", MsgBoxStyle.OkOnly);
            }
        }
        #endregion
    }
}
