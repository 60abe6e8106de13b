/*
 * Represents a run of characters in one style placed at a horizontal indent, and draws it at a
 * baseline offset, either whole or partly selected. Indexes passed in are absolute positions, with
 * the segment's first character at startIndex, so each method subtracts startIndex to reach its
 * own string. Drawing, measuring and hit testing all go through the view's DrawString and
 * MeasureString with the style's font, and selection colours come from the document's selection.
 */
using System;
using System.Drawing;
using System.Text;

using Editor.Text;

namespace Editor.View
{
    public sealed class CharacterSegment : ISegment
    {
        private int indent;
        /// <summary>
        /// Position of the first character; EndIndex is inclusive, so a 3-character segment
        /// starting at 10 ends at 12.
        /// </summary>
        private int startIndex;
        private string characters;
        private IStyle style;
        private IView view;
        private int width;

        // Property EndIndex Read-Only
        // Gets the end index of this segment.
        public int EndIndex
        {
            get { return this.startIndex + this.characters.Length - 1; }
        }

        // Property Length Read-Only
        // Gets the length of the segment.
        public int Length
        {
            get { return this.characters.Length; }
        }

        // Property Indent Read-Only
        // Gets the indent of the segment.
        public int Indent
        {
            get { return this.indent; }
        }

        // Property StartIndex Read-Only
        // Gets the start index of this segment.
        public int StartIndex
        {
            get { return this.startIndex; }
        }

        // Property Style Read-Only
        // Gets the style.
        public IStyle Style
        {
            get { return this.style; }
        }

        // Property Width Read-Only
        // Gets the width.
        public int Width
        {
            get { return this.width; }
        }

        // Constructor.
        public CharacterSegment(IView view, string text, IStyle style, int startIndex, int indent, int width)
        {
            this.characters = text;
            this.indent = indent;
            this.startIndex = startIndex;
            this.style = style;
            this.view = view;
            this.width = width;
        }

        // Draws the segment.
        public void Draw(int offset, bool selected, int selectionAscent, int selectionDescent)
        {
            // offset is the baseline; subtracting the style's ascent gives the top of the text.
            // The selection fill reaches selectionAscent above and selectionDescent below the
            // baseline, which need not equal this style's own ascent and descent.
            Point point = new Point(this.indent, offset - this.style.GetAscent(this.view));

            if (selected)
            {
                this.view.Graphics.FillRectangle(this.view.Document.Selection.BackColor, this.indent, offset - selectionAscent,
                    this.width, selectionAscent + selectionDescent);
                this.view.DrawString(this.characters, this.style.Font,
                    this.view.Document.Selection.TextColor,
                    point);
            }
            else
            {
                this.view.DrawString(this.characters, this.style.Font,
                    this.style.TextColor, this.style.BackColor,
                    point);
            }
        }

        /// <summary>
        /// Draws a segment that the selection starts or ends inside: unselected head, highlighted
        /// middle, unselected tail, each placed after the measured width of the part before it.
        /// selectionStart and selectionEnd are inclusive absolute indexes inside the segment, e.g.
        /// "hello" at 10 with selection 11 to 12 draws "h", then "el" highlighted, then "lo".
        /// </summary>
        public void Draw(int offset, int selectionStart, int selectionEnd, int selectionAscent, int selectionDescent)
        {
            Point point = new Point(this.indent, offset - this.style.GetAscent(this.view));
            Size size = Size.Empty;
            string characterS = String.Empty;

            if (this.startIndex < selectionStart)
            {
                characterS = this.characters.Substring(0, selectionStart - this.startIndex);
                this.view.DrawString(characterS, this.style.Font,
                    this.style.TextColor, this.style.BackColor,
                    point);
                size = this.view.MeasureString(characterS, this.style.Font);
                point.X += size.Width;
            }

            characterS = this.characters.Substring(selectionStart - this.startIndex, selectionEnd - selectionStart + 1);
            size = this.view.MeasureString(characterS, this.style.Font);

            this.view.Graphics.FillRectangle(this.view.Document.Selection.BackColor, point.X, offset - selectionAscent,
                size.Width, selectionAscent + selectionDescent);
            this.view.DrawString(characterS, this.style.Font,
                this.view.Document.Selection.TextColor,
                point);

            point.X += size.Width;

            if (selectionEnd < this.startIndex + this.characters.Length - 1)
            {
                characterS = this.characters.Substring(selectionEnd - this.startIndex + 1);
                this.view.DrawString(characterS, this.style.Font,
                    this.style.TextColor, this.style.BackColor,
                    point);
                size = this.view.MeasureString(characterS, this.style.Font);

            }
        }

        /// <summary>
        /// Grows a prefix one character at a time until its measured width passes x, returning that
        /// character's absolute index; x outside the segment, or beyond the last measured width,
        /// returns -1. Example: x 5 past the indent with prefix widths 4 and 9 for "ab" returns
        /// startIndex + 1.
        /// </summary>
        public int GetSelectionIndex(int x)
        {
            if (this.indent <= x && x <= this.indent + this.width)
            {
                StringBuilder buffer = new StringBuilder();
                Size size = Size.Empty;
                x -= this.indent;

                for (int i = 0; i < this.characters.Length; i++)
                {
                    buffer.Append(this.characters[i]);
                    size = this.view.MeasureString(buffer.ToString(), this.style.Font);

                    if (x < size.Width)
                        return this.startIndex + i;
                }
            }

            return -1;
        }

        /// <summary>
        /// index is absolute; zero length returns an empty size without measuring.
        /// </summary>
        public Size Measure(int index, int length)
        {
            if (length == 0)
                return Size.Empty;
            else
                return this.view.MeasureString(this.characters.Substring(
                    index - this.startIndex, length), this.style.Font);
        }
    }
}
