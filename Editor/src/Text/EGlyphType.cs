/*
 * Kinds of glyph in text, with byte values 0 to 7 in declaration order.
 */
namespace Editor.Text
{
        public enum EGlyphType : byte
        {
                Actor,
                Character,
                Definition,
                Flow,
                Icon,
                Image,
                Step,
                Url
        }
}
