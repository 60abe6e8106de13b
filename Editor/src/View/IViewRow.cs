/*
 * View-side counterpart of one document row, linked to its IDocumentRow and its IView, with a
 * height, a text indent and a settable offset. It is prepared and drawn, maps an x and y to an
 * index, and places the caret at an index and y with a correction.
 */
namespace Editor.View
{
        public interface IViewRow
        {
                #region Properties
                Document.IDocumentRow DocumentRow
                {
                        get;
                }

                int Height
                {
                        get;
                }

                int TextIndent
                {
                        get;
                }

                int Offset
                {
                        get;
                        set;
                }

                IView View
                {
                        get;
                }
                #endregion

                #region Methods
                void Draw();
                int GetSelectionIndex( int x, int y );
                void PlaceCaret( int index, int y, int correction );
                void Prepare();
                #endregion
        }
}
