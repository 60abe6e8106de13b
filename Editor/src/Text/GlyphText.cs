/*
 * Holds a run of rich text as a gap buffer of glyphs, where a glyph can cover one or more
 * characters, so glyph (virtual) positions and character positions differ. Edits go through
 * InsertText and Remove, which move glyphs in the buffer, keep a running character count,
 * subscribe to or unsubscribe from each change-aware glyph, clear the cached string and raise
 * ObjectChanged. A change inside any subscribed glyph triggers a full recount. BeginChange and
 * EndChange gather the events raised in between into one deferred ObjectChanged.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Editor.Collections;

namespace Editor.Text
{
    public sealed class GlyphText : IText, IChangeHandler
    {
        /// <summary>
        /// Latest arguments recorded while a change block is open; null means there is no change to
        /// report at EndChange.
        /// </summary>
        private EventArgs changeArgs;
        /// <summary>
        /// Cached result of ToString; an empty string marks it stale, and every edit resets it to
        /// empty.
        /// </summary>
        private string characters;
        /// <summary>
        /// Sum of CharacterLength over all glyphs; it differs from VirtualLength when a glyph spans
        /// several characters, e.g. a 10-character URL glyph counts 1 in VirtualLength and 10 here.
        /// </summary>
        private int characterLength;
        private GapBuffer<Glyph> glyphBuffer;
        private bool objectChanging;

        public event EventHandler ObjectChanged;
        public event EventHandler ObjectChanging;

        // Property Indexer Read-Only.
        // Gets Glyph at the virtual index.
        public Glyph this[int index]
        {
            // The index counts glyphs, not characters; GetVirtualIndex converts a character index
            // to a glyph index.
            get { return glyphBuffer[index]; }
        }

        // Property Changing Read-Only.
        // Gets the whether the object is changing.
        public bool Changing
        {
            get { return this.objectChanging; }
        }

        // Property CharacterLength Read-Only.
        // Gets the character length.
        public int CharacterLength
        {
            get { return this.characterLength; }
        }

        // Property VirtualLength Read-Only.
        // Gets the virtual length.
        public int VirtualLength
        {
            get { return this.glyphBuffer.Length; }
        }

        // Property Empty Read-Only.
        // Gets whether the text is empty.
        public bool Empty
        {
            get { return this.glyphBuffer.Length == 0; }
        }

        /// <summary>
        /// ChangeStyle fills a new text through this with SetBuffer.
        /// </summary>
        internal GapBuffer<Glyph> Glyphs
        {
            get { return this.glyphBuffer; }
        }

        // Default Constructor.
        public GlyphText()
        {
            this.characters = String.Empty;
            this.characterLength = 0;
            this.glyphBuffer = new GapBuffer<Glyph>();
        }

        /// <summary>
        /// Counts characters and subscribes to change-aware glyphs; the gap buffer copies the
        /// array, but the glyph objects themselves are shared, not cloned.
        /// </summary>
        public GlyphText(Glyph[] glyphArray)
        {
            this.characters = String.Empty;
            this.characterLength = 0;
            this.glyphBuffer = new GapBuffer<Glyph>(glyphArray);
            IChangeHandler changeHandler = null;

            for (int i = 0; i < glyphBuffer.Length; i++)
            {
                this.characterLength += this.glyphBuffer[i].CharacterLength;
                changeHandler = this.glyphBuffer[i] as IChangeHandler;

                if (changeHandler != null)
                    changeHandler.ObjectChanged += this.OnGlyphChanged;
            }
        }

        /// <summary>
        /// Only the first call opens the block and raises ObjectChanging; repeated calls are
        /// ignored.
        /// </summary>
        public void BeginChange()
        {
            if (this.objectChanging == false)
            {
                this.objectChanging = true;
                this.changeArgs = null;

                if (this.ObjectChanging != null)
                    this.ObjectChanging(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns a text holding the original glyph objects of the range, then puts a restyled
        /// clone in place of each one, so a glyph object shared with another text is not restyled
        /// there. A glyph whose StyleChanging is false keeps its style, as the Style setter ignores
        /// the value.
        /// </summary>
        public IText ChangeStyle(int index, int length, short style)
        {
            GlyphText glyphText = new GlyphText();
            glyphText.Glyphs.SetBuffer(this.glyphBuffer.GetRange(index, length));

            IChangeHandler changeHandler = null;

            for (int i = index; i < index + length; i++)
            {
                // The clone takes the old glyph's place in this text's change handling too.
                changeHandler = this.glyphBuffer[i] as IChangeHandler;
                if (changeHandler != null)
                    changeHandler.ObjectChanged -= this.OnGlyphChanged;
                this.glyphBuffer[i] = this.glyphBuffer[i].Clone();
                this.glyphBuffer[i].Style = style;
                changeHandler = this.glyphBuffer[i] as IChangeHandler;
                if (changeHandler != null)
                    changeHandler.ObjectChanged += this.OnGlyphChanged;
            }

            this.ObjectChangedEvent(this, EventArgs.Empty);
            return glyphText;
        }

        /// <summary>
        /// Every glyph in the range is cloned, so edits to the copy never reach this text, and the
        /// copy starts with no listeners of its own.
        /// </summary>
        public IText Copy(int index, int length)
        {
            Glyph[] glyphArray = this.glyphBuffer.GetRange(index, length);

            for (int i = 0; i < glyphArray.Length; i++)
                glyphArray[i] = glyphArray[i].Clone();

            GlyphText glyphText = new GlyphText(glyphArray);
            return glyphText;
        }

        public IText CreateInstance()
        {
            return new GlyphText();
        }

        public Delegate[] GetReferences()
        {
            return this.ObjectChanged == null ? new Delegate[0] : this.ObjectChanged.GetInvocationList();
        }

        // Gets the style.
        public short GetStyle(int index)
        {
            return this.glyphBuffer[index].Style;
        }

        /// <summary>
        /// Acts only inside an open block; with discardEvent false it raises one ObjectChanged
        /// carrying the last recorded arguments, if any edit happened.
        /// </summary>
        public void EndChange(bool discardEvent)
        {
            if (this.objectChanging == true)
            {
                this.objectChanging = false;
                if (discardEvent == false && this.changeArgs != null)
                        this.ObjectChangedEvent(this, this.changeArgs);
            }
        }

        /// <summary>
        /// New text takes the style of the glyph before the caret, otherwise the one after it, and
        /// only from glyphs that allow style copying; default is Normal.
        /// </summary>
        public short GetInsertStyle(int index)
        {
            short style = (short)EDefaultStyles.Normal;

            // Example: inserting at 2 where glyph 1 does not allow copying takes glyph 2's style
            // if that one allows it, else Normal; at the end only the glyph before counts, and an
            // empty text gives Normal.
            if (index == 0)
            {
                if (this.glyphBuffer.Length > 0 && this.glyphBuffer[0].StyleCopying == true)
                    style = this.glyphBuffer[0].Style;
            }
            else
            {
                if (this.glyphBuffer[index - 1].StyleCopying == true)
                    style = this.glyphBuffer[index - 1].Style;
                else if (index != this.glyphBuffer.Length && this.glyphBuffer[index].StyleCopying == true)
                    style = this.glyphBuffer[index].Style;
            }

            return style;
        }

        // Gets range of glyphs from the buffer.
        public Glyph[] GetRange(int index, int length)
        {
            return this.glyphBuffer.GetRange(index, length);
        }

        /// <summary>
        /// Walks the glyphs summing their lengths until the one containing charIndex, returning its
        /// glyph index and its character range in startIndex and endIndex. Example: glyphs of
        /// length 1 and 4; charIndex 3 gives glyph 1 with range 1 to 4. charIndex equal to
        /// CharacterLength is the end position and returns VirtualLength with both bounds there; an
        /// index further past the end returns -1 with bounds -1.
        /// </summary>
        public int GetVirtualIndex(int charIndex, out int startIndex, out int endIndex)
        {
            int i = 0, j = 0;

            for (; j < this.glyphBuffer.Length; j++)
            {
                if (i + this.glyphBuffer[j].CharacterLength > charIndex)
                {
                    if (this.glyphBuffer[j].CharacterLength > 1)
                    {
                        startIndex = i;
                        endIndex = i + this.glyphBuffer[j].CharacterLength - 1;
                        return j;
                    }
                    else
                    {
                        startIndex = i;
                        endIndex = i;
                        return j;
                    }
                }

                i += this.glyphBuffer[j].CharacterLength;
            }

            // Handle end of line case.
            if (charIndex == i)
            {
                startIndex = i;
                endIndex = i;

                return glyphBuffer.Length;
            }
            else
            {
                startIndex = -1;
                endIndex = -1;
                return -1;
            }
        }

        /// <summary>
        /// The character takes the style GetInsertStyle picks, e.g. inserting after a glyph of
        /// style 3 that allows copying yields style 3.
        /// </summary>
        public IText InsertCharacter(int index, char character)
        {
            Glyph[] glyphArray = new Glyph[1];
            glyphArray[0] = new CharacterGlyph(character, this.GetInsertStyle(index));
            GlyphText glyphText = new GlyphText(glyphArray);

            return this.InsertText(index, glyphText);
        }

        /// <summary>
        /// The glyph is inserted as given, keeping its own style and object identity.
        /// </summary>
        public IText InsertGlyph(int index, Glyph glyph)
        {
            Glyph[] glyphArray = new Glyph[1];
            glyphArray[0] = glyph;
            GlyphText glyphText = new GlyphText(glyphArray);

            return this.InsertText(index, glyphText);
        }

        public IText InsertString(int index, string characters)
        {
            // Inserted strings take the style at the insert position, as typed characters do.
            short style = this.GetInsertStyle(index);
            Glyph[] glyphArray = new Glyph[characters.Length];

            for (int i = 0; i < characters.Length; i++)
                glyphArray[i] = new CharacterGlyph(characters[i], style);

            GlyphText glyphText = new GlyphText(glyphArray);

            return this.InsertText(index, glyphText);
        }

        /// <summary>
        /// Inserts the other text's glyph objects themselves, so both texts share them and the
        /// source is left unchanged; this text adds their character lengths and subscribes to
        /// change-aware ones. The given text is returned as the inserted content.
        /// </summary>
        public IText InsertText(int index, IText text)
        {
            IChangeHandler changeHandler = null;
            // VirtualLength is the glyph count, so this takes every glyph of the source.
            Glyph[] glyphArray = text.GetRange(0, text.VirtualLength);
            this.glyphBuffer.Insert(index, glyphArray);

            for (int i = 0; i < glyphArray.Length; i++)
            {
                this.characterLength += glyphArray[i].CharacterLength;
                changeHandler = glyphArray[i] as IChangeHandler;

                if (changeHandler != null)
                    changeHandler.ObjectChanged += this.OnGlyphChanged;
            }

            this.characters = String.Empty;
            this.ObjectChangedEvent(this, EventArgs.Empty);
            return text;
        }

        /// <summary>
        /// The range is read before the buffer removal, since it is gone afterwards. The removed
        /// glyphs come back as a new text that counts and subscribes to them itself, while this
        /// text unsubscribes, so later glyph changes no longer touch its count.
        /// </summary>
        public IText Remove(int index, int length)
        {
            IChangeHandler changeHandler = null;
            Glyph[] glyphArray = this.glyphBuffer.GetRange(index, length);
            GlyphText glyphText = new GlyphText(glyphArray);

            this.glyphBuffer.Remove(index, length);
            this.characterLength -= glyphText.CharacterLength;

            for (int i = 0; i < glyphArray.Length; i++)
            {
                changeHandler = glyphArray[i] as IChangeHandler;

                if (changeHandler != null)
                    changeHandler.ObjectChanged -= this.OnGlyphChanged;
            }

            this.characters = String.Empty;
            this.ObjectChangedEvent(this, EventArgs.Empty);

            return glyphText;
        }

        // Gets the string of characters in the gap buffer.
        public override string ToString()
        {
            // An empty buffer returns at once, since its cache of empty string would always look
            // stale; otherwise the cache is rebuilt from each glyph's ToString when stale.
            if (this.glyphBuffer.Length == 0)
                return string.Empty;

            if (this.characters == string.Empty)
            {
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < this.glyphBuffer.Length; i++)
                    stringBuilder.Append(this.glyphBuffer[i].ToString());

                this.characters = stringBuilder.ToString();
            }

            return this.characters;
        }

        /// <summary>
        /// Inside a change block only the latest arguments are stored; otherwise listeners are told
        /// at once.
        /// </summary>
        private void ObjectChangedEvent(object sender, EventArgs eventArgs)
        {
            if (this.objectChanging == true)
            {
                this.changeArgs = eventArgs;
            }
            else
            {
                if (this.ObjectChanged != null)
                    this.ObjectChanged(sender, eventArgs);
            }
        }

        /// <summary>
        /// A glyph whose text changed may have changed its length, so the character length is
        /// summed again and the cached string is dropped.
        /// </summary>
        private void OnGlyphChanged(object sender, EventArgs eventArgs)
        {
            this.characterLength = 0;
            for (int i = 0; i < this.glyphBuffer.Length; i++)
                this.characterLength += this.glyphBuffer[i].CharacterLength;

            this.characters = String.Empty;
            this.ObjectChangedEvent(this, EventArgs.Empty);
        }
    }
}
