/*
 * Lays out one document row as a stack of wrapped view lines and then draws it, hit-tests it and
 * places the caret in it. Prepare, run at construction and again on every indent, text or
 * numbering change event, clears the lines and rebuilds them with FormatText. FormatText splits
 * the text into whitespace and non-whitespace runs with MeasureString and hands each run to one of
 * the two PlaceCharacters overloads, which cut it into CharacterSegments, one per style run. The
 * row's Height is the sum of its line heights, and Offset is its top y coordinate, which Draw,
 * GetSelectionIndex and PlaceCaret all measure from.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace Editor.View
{
    /// <summary>
    /// ViewRow class, implements an IViewRow instance.
    /// </summary>
    public sealed class ViewRow : IViewRow
    {
        private Editor.Document.IDocumentRow documentRow;
        private Int32 height;
        private Int32 textIndent;
        private Int32 offset;
        /// <summary>
        /// Holds at least one line after the constructor or Clear runs, and segmentLines[0] is
        /// already in the list while layout runs, so later lines are added only once they are
        /// complete.
        /// </summary>
        private List<IViewLine> segmentLines;
        private IView view;

        #region properties

        public Editor.Document.IDocumentRow DocumentRow
        {
            get { return documentRow; }
        }

        public Int32 TextIndent
        {
            get { return textIndent; }
        }

        public Int32 Height
        {
            get { return (height); }
        }

        /// <summary>
        /// Offset is the row's top y coordinate and is set from outside this class; drawing and
        /// hit-testing here are relative to it.
        /// </summary>
        public Int32 Offset
        {
            get { return (offset); }
            set { offset = value; }
        }

        public IView View
        {
            get { return view; }
        }
        #endregion

        public ViewRow(IView view, Editor.Document.IDocumentRow documentRow)
        {
            this.documentRow = documentRow;
            this.textIndent = 0;
            this.segmentLines = new List<IViewLine>();
            this.view = view;
            // The first line has to exist before height is read from it; Prepare rebuilds the
            // lines anyway through Clear.
            this.segmentLines.Add(CreateLine());
            this.height = this.segmentLines[0].Height;
            this.documentRow.IndentChanged += new EventHandler(OnIndentChanged);
            this.documentRow.TextChanged += new EventHandler(OnTextChanged);
            if (this.documentRow is Editor.Numbering.INumbered)
                (this.documentRow as Editor.Numbering.INumbered).NumberingChanged += new EventHandler(OnNumberingChanged);
            Prepare();
        }

        public void Draw()
        {
            // Compares row indexes with the ordered selection, so StartRow is never after EndRow.
            // End indexes are exclusive, and the calls pass EndIndex - 1 as an inclusive last
            // character: a selection from 2 to 5 on this row draws characters 2 to 4.
            Int32 index = view.Document.IndexOf(documentRow);
            Editor.Document.SSelection select = view.Document.Selection.GetOrdered();
            Int32 yOffset = offset;
            for (Int32 line = 0; line < segmentLines.Count; line++)
            {
                if (select.StartRow == index && select.EndRow == index)
                    segmentLines[line].Draw(yOffset, select.StartIndex, select.EndIndex - 1);
                else if (select.StartRow == index)
                    segmentLines[line].Draw(yOffset, select.StartIndex);
                else if (select.EndRow == index)
                    segmentLines[line].Draw(yOffset, 0, select.EndIndex - 1);
                else if (view.Document.Selection.ContainsRow(index))
                    segmentLines[line].Draw(yOffset, true);
                else
                    segmentLines[line].Draw(yOffset, false);
                // Each line is drawn below the one before it, starting at the row's Offset.
                yOffset += segmentLines[line].Height;
            }
        }

        public Int32 GetSelectionIndex(Int32 x, Int32 y)
        {
            IViewLine line = null;
            Int32 lineHeight = 0;

            for (int no = 0; no < segmentLines.Count; no++)
            {
                line = segmentLines[no];
                lineHeight += line.Height;
                // Heights are summed line by line, so the first line whose bottom is below y is
                // hit. With line heights of 16 and 16, an offset of 100 and a y of 120, y - offset
                // is 20, so the second line is hit. A y above the row also hits the first line,
                // because its difference is negative.
                if (y - offset < lineHeight)
                {
                    // A click left of where the text starts maps to the first segment on the line
                    // with a non-negative StartIndex, or -1 if there is none.
                    if (x < view.Margins + textIndent)
                    {
                        line = segmentLines[no];
                        for (Int32 i = 0; i < line.ItemCount; i++)
                        {
                            if (line[i].StartIndex >= 0)
                                return line[i].StartIndex;
                        }
                        return -1;
                    }
                    else
                    {
                        Int32 endIndex = 0;
                        Int32 index = 0;
                        for (Int32 i = 0; i < line.ItemCount; i++)
                        {
                            index = line[i].GetSelectionIndex(x);
                            if (index == -1)
                            {
                                // When no segment claims x, the result is one past the last
                                // segment with an EndIndex, which puts the index after the line's
                                // text.
                                if (line[i].EndIndex >= 0)
                                    endIndex = line[i].EndIndex + 1;
                            }
                            else
                                return index;
                        }
                        return endIndex;
                    }
                }
            }
            // Reached only when y is below every line of the row.
            return 0;
        }

        private void Insert(Int32 index, IViewLine item)
        {
            segmentLines.Insert(index, item);
        }

        public void PlaceCaret(Int32 index, Int32 y, Int32 correction)
        {
            IViewLine line = null;
            ISegment segment = null;
            Int32 viewTop = offset;
            // When y is above the row, the caret first goes to the start of the text on the first
            // line. A later Place in this same call can move it again.
            if (y < viewTop)
                view.Caret.Place(view.Margins + textIndent, viewTop, segmentLines[0].Height, true);
            for (Int32 l = 0; l < segmentLines.Count; l++)
            {
                line = segmentLines[l];
                for (Int32 i = 0; i < line.ItemCount; i++)
                {
                    if (line[i].StartIndex == -1)
                        continue;
                    segment = line[i];
                    // EndIndex is matched inclusively, so an index just after a segment's last
                    // character still lands in that segment. The caret x is the segment's indent
                    // plus the measured width of the characters before the index.
                    if (index >= segment.StartIndex && index <= segment.EndIndex)
                    {
                        Size size = Size.Empty;
                        size = segment.Measure(segment.StartIndex, index - segment.StartIndex);
                        view.Caret.Place(segment.Indent + size.Width + correction, viewTop, line.Height, true);
                        return;
                    }
                }
                viewTop += line.Height;
                // The scan stops after the line whose bottom passes y, so only lines down to the
                // clicked one are searched.
                if (y < viewTop)
                    break;
            }
            // With no segment found, the caret goes to the text start of the last line scanned.
            // Otherwise it goes to the right end of the last segment seen, on that line's top.
            if (segment == null)
                view.Caret.Place(view.Margins + textIndent, viewTop - line.Height, line.Height, true);
            else
            {
                view.Caret.Place(segment.Indent + segment.Width + correction, viewTop - line.Height, line.Height, true);
            }
        }

        public void Prepare()
        {
            if (documentRow is Editor.Numbering.INumbered)
            {
                Editor.Numbering.INumbered numberedRow = documentRow as Editor.Numbering.INumbered;
                Editor.Text.IStyle numberStyle = view.StyleTable[numberedRow.NumberingStyle];
                // With EqualNumberIndent set, the width is measured on the longest number, so text
                // in rows of one numbering lines up even when their own numbers differ in width.
                Size numberSize = view.MeasureString(numberedRow.EqualNumberIndent ? numberedRow.LongestNumber : numberedRow.CurrentNumber, numberStyle.Font);
                // Levels 0 and 1 both give no nesting. With LeftIndent 10, level 3, RowLevelIndent
                // 20 and a number 15 wide, nestLevel is 2 and textIndent is 10 + 40 + 15 + 5 = 70.
                Int32 nestLevel = numberedRow.Numbering.Level == 0 ? 0 : numberedRow.Numbering.Level - 1;
                textIndent = documentRow.LeftIndent + (nestLevel * view.RowLevelIndent) + numberSize.Width + 5;
                FormatText(documentRow.Text);
                // The number goes in front on the first line only, at the nesting position plus
                // the margin. It is inserted after FormatText, because FormatText clears all
                // lines.
                segmentLines[0].Insert(0, new NumberSegment(view, numberedRow.CurrentNumber, numberStyle, documentRow.LeftIndent + (nestLevel * view.RowLevelIndent) + view.Margins, numberSize.Width));
                // Heights are summed again after the number segment is added to the first line.
                Update();
            }
            else
            {
                textIndent = documentRow.LeftIndent;
                FormatText(documentRow.Text);
            }
        }

        private void Add(IViewLine item)
        {
            segmentLines.Add(item);
        }

        /// <summary>
        /// Resets to a single empty line rather than an empty list, because layout and PlaceCaret
        /// index segmentLines[0].
        /// </summary>
        private void Clear()
        {
            segmentLines.Clear();
            segmentLines.Add(CreateLine());
            height = segmentLines[0].Height;
        }

        private IViewLine CreateLine()
        {
            return (new ViewLine(this));
        }

        private void FormatText(Editor.Text.IText text)
        {
            Clear();
            Int32 charCount = 0;
            IViewLine line = segmentLines[segmentLines.Count - 1];
            Int32 indent = view.Margins + textIndent;
            // Wrap decisions compare a word with the full width, while a word narrower than
            // wordWrapSpace is moved whole to a new line instead of being split.
            Int32 wordWrapSpace = view.Size.Width - textIndent;
            Editor.Text.TextIterator position = new Editor.Text.TextIterator(text);
            int wordWidth = 0;
            char c;
            // An empty text leaves only the single empty line from Clear.
            if (position.NextChar() == false)
            {
                Update();
                return;
            }
            do
            {
                c = position.Character;
                wordWidth = MeasureString(position, out charCount);
                if (char.IsWhiteSpace(c))
                {
                    // A run fits when it is narrower than the space left up to Margins +
                    // Size.Width. With Margins 5, width 200, indent 150 and a word 60 wide, 55 is
                    // not greater than 60, so the word wraps.
                    if (view.Margins + view.Size.Width - indent > wordWidth)
                        line = PlaceCharacters(line, indent, position, charCount, out indent);
                    else
                        line = PlaceCharacters(line, indent, view.Margins + textIndent,
                            view.Margins + view.Size.Width, position, charCount, out indent);
                }
                else
                {
                    if (view.Margins + view.Size.Width - indent > wordWidth)
                        line = PlaceCharacters(line, indent, position, charCount, out indent);
                    else
                    {
                        // A word that does not fit but is narrower than a full line starts a new
                        // line. A wider word, like a whitespace run that does not fit, is split
                        // character by character by the wrapping PlaceCharacters.
                        if (wordWidth < wordWrapSpace)
                        {
                            // The line being closed is added unless it is segmentLines[0], which
                            // Clear already put in the list.
                            if (!object.ReferenceEquals(line, segmentLines[0]))
                                Add(line);
                            line = CreateLine();
                            indent = view.Margins + textIndent;
                            line = PlaceCharacters(line, indent, position, charCount, out indent);
                        }
                        else
                            line = PlaceCharacters(line, indent, view.Margins + textIndent,
                                view.Margins + view.Size.Width, position, charCount, out indent);
                    }
                }
            } while (position.CanIterate());
            // The last open line is added only if it holds segments, so a trailing empty line
            // created by wrapping is dropped.
            if (line.ItemCount > 0 && !object.ReferenceEquals(line, segmentLines[0]))
                Add(line);
            Update();
        }

        /// <summary>
        /// Measures one run of characters that share whitespace or non-whitespace, starting at
        /// position. Each style change measures the buffered characters in their own font and adds
        /// the width. For bold "ab" then plain "cd" followed by a space, it measures twice and sets
        /// charCount to 4. It works on a clone, so position itself is not moved.
        /// </summary>
        private Int32 MeasureString(Editor.Text.TextIterator position, out Int32 charCount)
        {
            StringBuilder charBuffer = new StringBuilder();
            char glyphChar = position.Character;
            Int16 currentStyle = position.Glyph.Style;
            Size charSize = Size.Empty;
            Editor.Text.TextIterator next = position.Clone();
            Boolean whiteSpace = char.IsWhiteSpace(position.Character);
            Int32 width = 0;
            charCount = 0;
            do
            {
                glyphChar = next.Character;
                if (char.IsWhiteSpace(glyphChar) != whiteSpace)
                    break;
                if (next.Glyph.Style != currentStyle)
                {
                    charSize = view.MeasureString(charBuffer.ToString(), view.StyleTable[currentStyle].Font);
                    width += charSize.Width;
                    charCount += charBuffer.Length;
                    charBuffer.Remove(0, charBuffer.Length);
                }
                currentStyle = next.Glyph.Style;
                charBuffer.Append(glyphChar);
            } while (next.NextChar());
            if (charBuffer.Length > 0)
            {
                charSize = view.MeasureString(charBuffer.ToString(), view.StyleTable[currentStyle].Font);
                width += charSize.Width;
                charCount += charBuffer.Length;
            }
            return width;
        }

        private void OnIndentChanged(object sender, EventArgs eventArgs)
        {
            Prepare();
        }

        private void OnNumberingChanged(object sender, EventArgs eventArgs)
        {
            Prepare();
        }

        private void OnTextChanged(object sender, EventArgs eventArgs)
        {
            Prepare();
        }

        /// <summary>
        /// Places charCount characters on the given line without wrapping. It adds one
        /// CharacterSegment per style run at increasing x and returns, in currentIndent, the x just
        /// past the last segment.
        /// </summary>
        private IViewLine PlaceCharacters(IViewLine line, Int32 indent, Editor.Text.TextIterator position, Int32 charCount, out Int32 currentIndent)
        {
            StringBuilder charBuffer = new StringBuilder();
            char glyphChar = position.Character;
            Int32 charStart = position.CharIndex;
            Int16 currentStyle = position.Glyph.Style;
            Rectangle charRectangle = Rectangle.Empty;
            Size charSize = Size.Empty;
            // next is assigned from position instead of being cloned as in MeasureString. The
            // FormatText loop goes on from wherever position stands after this call.
            Editor.Text.TextIterator next = position;
            Editor.Text.IStyle xStyle = null;
            currentIndent = indent;
            for (Int32 i = 0; i < charCount; i++)
            {
                glyphChar = next.Character;
                if (position.Glyph.Style != currentStyle)
                {
                    xStyle = view.StyleTable[currentStyle];
                    charSize = view.MeasureString(charBuffer.ToString(), xStyle.Font);
                    line.Add(new CharacterSegment(view, charBuffer.ToString(), xStyle, charStart,
                        currentIndent, charSize.Width));
                    charStart = next.CharIndex;
                    currentIndent += charSize.Width;
                    charBuffer.Remove(0, charBuffer.Length);
                }
                charBuffer.Append(glyphChar);
                currentStyle = next.Glyph.Style;
                next.NextChar();
            }
            if (charBuffer.Length > 0)
            {
                xStyle = view.StyleTable[currentStyle];
                charSize = view.MeasureString(charBuffer.ToString(), xStyle.Font);
                line.Add(new CharacterSegment(view, charBuffer.ToString(), xStyle, charStart,
                    currentIndent, charSize.Width));
                currentIndent += charSize.Width;
            }
            return line;
        }

        /// <summary>
        /// Places charCount characters like the other overload, but measures the buffer after each
        /// character. When it would pass maxIndent, the last character is dropped, the part that
        /// fits is emitted and the line is closed. The dropped character then begins a new line at
        /// minIndent. It returns the line still open, which the caller keeps filling.
        /// </summary>
        private IViewLine PlaceCharacters(IViewLine line, Int32 indent, Int32 minIndent, Int32 maxIndent,
            Editor.Text.TextIterator position, Int32 charCount, out Int32 currentIndent)
        {
            StringBuilder charBuffer = new StringBuilder();
            char glyphChar = position.Character;
            Int32 charStart = position.CharIndex;
            IViewLine currentLine = line;
            Int16 currentStyle = position.Glyph.Style;
            Rectangle charRectangle = Rectangle.Empty;
            Size charSize = Size.Empty;
            Editor.Text.TextIterator next = position;
            Editor.Text.IStyle xStyle = null;
            currentIndent = indent;
            for (Int32 i = 0; i < charCount; i++)
            {
                glyphChar = next.Character;
                if (position.Glyph.Style != currentStyle)
                {
                    xStyle = view.StyleTable[currentStyle];
                    charSize = view.MeasureString(charBuffer.ToString(), xStyle.Font);
                    currentLine.Add(new CharacterSegment(view, charBuffer.ToString(), xStyle, charStart,
                        currentIndent, charSize.Width));
                    charStart = next.CharIndex;
                    currentIndent += charSize.Width;
                    charBuffer.Remove(0, charBuffer.Length);
                }
                charBuffer.Append(glyphChar);
                currentStyle = position.Glyph.Style;
                xStyle = view.StyleTable[currentStyle];
                charSize = view.MeasureString(charBuffer.ToString(), xStyle.Font);
                if (currentIndent + charSize.Width > maxIndent)
                {
                    charBuffer.Remove(charBuffer.Length - 1, 1);
                    charSize = view.MeasureString(charBuffer.ToString(), xStyle.Font);
                    currentLine.Add(new CharacterSegment(view, charBuffer.ToString(), xStyle, charStart,
                        currentIndent, charSize.Width));
                    // The first line is already in the list, so only later lines are added here
                    // when they are closed.
                    if (!object.ReferenceEquals(currentLine, segmentLines[0]))
                        this.Add(currentLine);
                    currentLine = CreateLine();
                    charStart = next.CharIndex;
                    currentIndent += charSize.Width;
                    charBuffer.Remove(0, charBuffer.Length);
                    charBuffer.Append(glyphChar);
                    // Overrides the width added just above, so the new line's text starts at
                    // minIndent.
                    currentIndent = minIndent;
                }
                next.NextChar();
            }
            if (charBuffer.Length > 0)
            {
                xStyle = view.StyleTable[currentStyle];
                charSize = view.MeasureString(charBuffer.ToString(), xStyle.Font);
                currentLine.Add(new CharacterSegment(view, charBuffer.ToString(), xStyle, charStart,
                    currentIndent, charSize.Width));
                currentIndent += charSize.Width;
            }
            return currentLine;
        }

        private void RemoveAt(Int32 index)
        {
            segmentLines.RemoveAt(index);
        }

        private void Update()
        {
            // Height is the sum of all line heights, so it has to be recomputed after any layout
            // change.
            height = 0;
            for (Int32 i = 0; i < segmentLines.Count; i++)
                height += segmentLines[i].Height;
        }
    }
}
