/*
 * Walks an IText one character or one glyph at a time. It keeps the glyph position (VirtualIndex),
 * the offset inside the current glyph and a running character count (CharIndex). A new or reset
 * iterator stands before the text with CharIndex -1 and no glyph, and the first NextChar loads
 * glyph 0 without moving on. Character and Glyph are valid only after a step has returned true.
 * Both steps return false and clear the glyph once past the last glyph.
 */
using System;

namespace Editor.Text
{
    /// <summary>
    /// Iterator class for working with Buffers.
    /// </summary>
    public sealed class TextIterator : ICloneable<TextIterator>
    {
        /// <summary>
        /// Is -1 before the first step; otherwise it counts the characters before the current one
        /// across all glyphs.
        /// </summary>
        private Int32 charIndex;
        /// <summary>
        /// Gives the position within the current glyph, from 0 to its CharacterLength - 1.
        /// </summary>
        private Int32 charOffset;
        private Glyph glyph;
        private Int32 virtualIndex;
        private IText text;

        #region properties

        public char Character { get { return glyph.GetCharAt(charOffset); } }
        public Int32 CharIndex { get { return charIndex; } }
        public Glyph Glyph { get { return glyph; } }
        public IText Text { get { return text; } }
        public Int32 VirtualIndex { get { return virtualIndex; } }
        #endregion

        public TextIterator(IText text)
        {
            charIndex = -1;
            charOffset = 0;
            this.glyph = null;
            this.virtualIndex = 0;
            this.text = text;
        }

        private TextIterator(IText text, Int32 virtualIndex, Glyph glyph, Int32 charIndex,
            Int32 charOffset)
        {
            this.charIndex = charIndex;
            this.charOffset = charOffset;
            this.glyph = glyph;
            this.virtualIndex = virtualIndex;
            this.text = text;
        }

        public TextIterator Clone()
        {
            // The copy shares the same text but moves independently.
            TextIterator clone = new TextIterator(this.text, this.virtualIndex, this.glyph, this.charIndex, this.charOffset);
            return clone;
        }

        /// <summary>
        /// Moves through the current glyph up to its last character, then to the next glyph's first
        /// character. With glyph lengths 2 and 1, successive calls give (glyph 0, offset 0,
        /// CharIndex 0), then (0, 1, 1), then (1, 0, 2), then false with VirtualIndex 2.
        /// </summary>
        public Boolean NextChar()
        {
            if (this.virtualIndex < text.VirtualLength)
            {
                if (this.charIndex < 0)
                {
                    this.glyph = text[virtualIndex];
                    this.charIndex = 0;
                }
                else
                {
                    // A glyph with CharacterLength 0 or 1 is left on the next call.
                    if (this.charOffset < this.glyph.CharacterLength - 1)
                        this.charOffset++;
                    else
                    {
                        this.virtualIndex++;
                        this.charOffset = 0;
                        if (this.virtualIndex < text.VirtualLength)
                            this.glyph = text[this.virtualIndex];
                        else
                        {
                            this.glyph = null;
                            return (false);
                        }
                    }
                    this.charIndex++;
                }
                return (true);
            }
            else
            {
                this.glyph = null;
                return (false);
            }
        }

        public Boolean NextGlyph()
        {
            // Always moves to the following glyph, so on a fresh iterator the first call lands on
            // glyph 1.
            if (this.virtualIndex < text.VirtualLength)
            {
                this.virtualIndex++;
                // Past the last glyph there is none to read, as in NextChar.
                if (this.virtualIndex == text.VirtualLength)
                {
                    this.glyph = null;
                    return (false);
                }
                this.glyph = text[this.virtualIndex];
                if (this.virtualIndex > 0)
                {
                    // Rewinds CharIndex to the start of the glyph just left, then adds that
                    // glyph's length, and starts at the new glyph's first character. With
                    // CharIndex 7 at offset 2 in a glyph of length 4, the result is 7 - 2 + 4 = 9.
                    this.charIndex -= this.charOffset;
                    this.charIndex += text[this.virtualIndex - 1].CharacterLength;
                    this.charOffset = 0;
                }
                else this.charIndex = 0;
                return (true);
            }
            else
            {
                this.glyph = null;
                return (false);
            }
        }

        public void Reset()
        {
            // Returns to the before-the-text state of a new iterator and keeps the same text.
            this.charIndex = -1;
            this.charOffset = 0;
            this.glyph = null;
            this.virtualIndex = 0;
        }

        public Boolean CanIterate()
        {
            // True while a glyph remains at or after VirtualIndex. Once NextChar has returned
            // false at the end, this is false too.
            if (this.virtualIndex < text.VirtualLength)
                return true;
            else return false;
        }
    }
}
