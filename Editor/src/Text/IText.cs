/*
 * Styled text held as a sequence of glyphs addressed by virtual index, which is how the actor
 * commands walk and edit it; CharacterLength is a separate count. Edits insert a character, a
 * string, a glyph or other text, or remove a range, and each returns an IText. GetVirtualIndex
 * converts a character index into a virtual one and also reports a start and end index through out
 * parameters.
 */
namespace Editor.Text
{
        public interface IText
                : IChangeHandler
        {
                #region Indexers
                Glyph this[int index]
                {
                        get;
                }
                #endregion

                #region Properties
                int CharacterLength
                {
                        get;
                }

                bool Empty
                {
                        get;
                }

                int VirtualLength
                {
                        get;
                }
                #endregion

                #region Methods
                IText ChangeStyle( int index, int length, short style );
                IText Copy( int index, int length );
                IText CreateInstance();
                short GetInsertStyle( int index );
                short GetStyle( int index );
                Glyph[] GetRange( int index, int length );
                int GetVirtualIndex( int charIndex, out int startIndex, out int endIndex );
                IText InsertCharacter( int index, char character );
                IText InsertGlyph( int index, Glyph glyph );
                IText InsertString( int index, string characters );
                IText InsertText( int index, IText text );
                IText Remove( int index, int length );
                #endregion
        }
}
