/*
 * Base of the text units stored in a GlyphText; one glyph may span several characters
 * (CharacterLength), read through GetCharAt. The Style setter is ignored unless the subclass
 * reports StyleChanging, so fixed-style glyphs keep the style set in their constructor.
 */
using System. Collections. Generic;
using System. Text;

namespace Editor.Text
{
    public abstract class Glyph : ICloneable<Glyph>, ITypeable<EGlyphType>
    {
        protected short style;

        public abstract int CharacterLength
        {
            get;
        }

        public short Style
        {
            get { return this.style; }
            set
            {
                if (this.StyleChanging == true)
                    this.style = value;
            }
        }

        public abstract bool StyleChanging
        {
            get;
        }

        public abstract bool StyleCopying
        {
            get;
        }

        public abstract EGlyphType Type
        {
            get;
        }

        public abstract Glyph Clone();

        public abstract char GetCharAt(int index);
    }
}
