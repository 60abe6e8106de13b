/*
 * Piece of a laid-out line, drawn in one style. It spans StartIndex to EndIndex with a Length, and
 * has an indent and a width.
 */
using System.Drawing;

namespace Editor.View
{
        public interface ISegment
        {
                #region Properties
                int EndIndex
                {
                        get;
                }

                int Length
                {
                        get;
                }

                int StartIndex
                {
                        get;
                }
                #endregion

                #region Properties
                int Indent
                {
                        get;
                }

                Text.IStyle Style
                {
                        get;
                }

                int Width
                {
                        get;
                }
                #endregion

                #region Methods
                /// <summary>
                /// One Draw overload takes a flag for the whole segment being selected, the other a
                /// selection start and end; both also take the selection's ascent and descent.
                /// </summary>
                void Draw( int offset, bool selected, int selectionAscent, int selectionDescent );
                void Draw( int offset, int selectionStart, int selectionEnd, int selectionAscent, int selectionDescent );
                /// <summary>
                /// GetSelectionIndex maps an x coordinate to an index, and Measure returns the Size
                /// of a sub-range.
                /// </summary>
                int GetSelectionIndex( int x );
                Size Measure( int index, int length );
                #endregion
        }
}
