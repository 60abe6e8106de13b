/*
 * Text command that can take more text: CanAppend takes a row and a virtual index, and AppendText
 * takes the text.
 */
using Editor.Document;
using Editor.Text;

namespace Editor.Commands.Document.Text
{
        public interface IAppendableCommand
        {
                #region Methods
                void AppendText( IText text );
                bool CanAppend( IDocumentRow selectionRow, int selectionVirtualIndex );
                #endregion
        }
}
