/*
 * Selection running from a start row and index to an end row and index, with colors for drawing
 * it. MultiRow and MultiIndex let callers tell a selection that crosses rows or covers several
 * positions from a plain caret; the editor and the commands refuse multi-row selections.
 */
using System.Drawing;

namespace Editor.Document
{
        public interface ISelection : IChangeHandler
        {
                #region Properties
                Brush BackColor
                {
                        get;
                }

                int EndIndex
                {
                        get;
                        set;
                }

                int EndRow
                {
                        get;
                        set;
                }

                bool MultiIndex
                {
                        get;
                }

                bool MultiRow
                {
                        get;
                }

                bool Reversed
                {
                        get;
                }

                int StartIndex
                {
                        get;
                        set;
                }

                int StartRow
                {
                        get;
                        set;
                }

                Color TextColor
                {
                        get;
                }
                #endregion

                #region Methods
                /// <summary>
                /// Sets all four ends at once; commands pass the same row with index 0 twice to put
                /// a collapsed caret at the start of a row.
                /// </summary>
                void Change( int startRow, int startIndex, int endRow, int endIndex );
                bool Contains( int row, int index );
                bool ContainsRow( int row );
                SSelection GetCurrent();
                SSelection GetOrdered();
                #endregion
        }
}
