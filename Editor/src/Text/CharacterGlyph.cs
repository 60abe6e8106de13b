/*
 * A glyph holding one character, styled Normal unless a style is given. Its length is always 1, it
 * allows style changes and style copying, and Clone gives a glyph with the same character and
 * style.
 */
using System;

namespace Editor.Text
{
    public sealed class CharacterGlyph : Glyph {

        #region Constructors.
        public CharacterGlyph(char character) {
            this.character = character;
            // The enum value is cast to short to fit the inherited style field.
            style = (short) EDefaultStyles.Normal;
        }

        public CharacterGlyph(char character, short style) {
            this.character = character;
            this.style = style;
        }
        #endregion

        private char character;

        #region Accessors.
        public override int CharacterLength {
            get { return 1; }
        }
        public override bool StyleChanging {
            get { return true; }
        }
        public override bool StyleCopying {
            get { return true; }
        }
        public override EGlyphType Type {
            get { return EGlyphType.Character; }
        }
        #endregion

        #region IClonable Members
        public override Glyph Clone() {
            // The copy keeps the style of this glyph.
            return new CharacterGlyph(character, style);
        }
        #endregion
        public override string ToString() {
            return character.ToString();
        }

        #region ICharacterSource Members
        public override char GetCharAt(int index) {
            // Only index 0 is valid because the glyph holds a single character; any other index
            // throws ArgumentOutOfRangeException.
            if (index == 0) return character;
            else throw new ArgumentOutOfRangeException("index");
        }
        #endregion
    }
}
