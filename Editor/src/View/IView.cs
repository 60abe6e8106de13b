/*
 * Laid-out view of a document as indexed view rows, together with its caret, graphics, margins,
 * overall size and style table. The editor calls Prepare once after creating a view and Draw on
 * every paint, and it uses Size plus twice Margins as its scroll area. Helpers measure and draw
 * strings, map a y coordinate to a row, and place the caret at a y position.
 */
using System.Drawing;

namespace Editor.View
{
        public interface IView : IChangeHandler
        {
                #region Indexers
                IViewRow this[int index]
                {
                        get;
                }
                #endregion

                #region Properties
                Caret Caret
                {
                        get;
                }

                Document.IDocument Document
                {
                        get;
                        set;
                }

                Graphics Graphics
                {
                        get;
                }

                int RowLevelIndent
                {
                        get;
                }

                int Margins
                {
                        get;
                }

                int RowCount
                {
                        get;
                }

                Size Size
                {
                        get;
                }

                Text.IStyleTable StyleTable
                {
                        get;
                }
                #endregion

                #region Methods
                void Draw( Arguments arguments );
                void DrawString( string text, Font font, Color textColor, Point point );
                void DrawString( string text, Font font, Color textColor, Color backColor, Point point );
                int GetSelectionRow( int y );
                Size MeasureString( string text, Font font );
                /// <summary>
                /// The editor passes Int32.MaxValue here after each successful edit.
                /// </summary>
                void PlaceCaret( int y );
                void Prepare();
                void Redraw();
                #endregion
        }
}
