/*
 * Presents a document as an indexed list of rows, plus a name, a selection and row events; the
 * document is also its own command manager and change handler. IndexOf maps a row object back to
 * its position, which commands use after inserting rows to place the selection.
 */
using System;

namespace Editor.Document
{
        public interface IDocument
                : Editor.Commands.ICommandManager, IChangeHandler
        {
                #region Indexers
                IDocumentRow this[int index]
                {
                        get;
                }
                #endregion

                #region Properties
                string Name
                {
                        get;
                        set;
                }
                
                int RowCount
                {
                        get;
                }

                ISelection Selection
                {
                        get;
                }
                #endregion

                #region Events
                event EventHandler RowAdded;
                event EventHandler RowChanged;
                event EventHandler RowRemoved;
                #endregion

                #region Methods
                int IndexOf( IDocumentRow row );
                #endregion
        }
}
