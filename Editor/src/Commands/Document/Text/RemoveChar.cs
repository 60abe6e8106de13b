using Editor.Document;
using Editor.Text;

namespace Editor.Commands.Document.Text {
    /// <summary>Command that removes a character to the rows of the current selection.</summary>
    public sealed class RemoveChar : ICommand, IDocumentCommand {
        private Editor.Document.IDocument    document;

        /// <summary>Gets the working document of the command.</summary>
        /// <value>The working document of the command.</value>
        public Editor.Document.IDocument Document {
            get { return document; }
        }

        /// <summary>Initializes a new instance of the RemoveChar command class.</summary>
        /// <param name="document">The document to execute the command on.</param>
        public RemoveChar(Editor.Document.IDocument document) {
            this.document = document;
        }

        /// <summary>Executes the command.</summary>
        /// <returns>True if it succeeds, false otherwise.</returns>
        public bool Execute() {
            if (document.Selection.MultiIndex) return false; // Cannot remove since the selection spans several characters.

            IDocumentRow row = document[document.Selection.StartRow];
            if (!row.Editable) return false; // Cannot remove the characters, since the row is not editable.

            int sci, vi, vei;
            vei = row.Text.GetVirtualIndex(document.Selection.StartIndex, out sci, out vi);
            // vei of 0 means the caret is at the row start, so there is nothing before it to
            // remove.
            if (document.Selection.StartIndex != sci || vei <= 0) return false; // Incomplete document text or style table.

            // Backspace removes the whole glyph before the caret, which can span several
            // characters, such as an actor or a definition.
            int cl = row.Text[vei - 1].CharacterLength;

            // Only a previous removal takes the backspace, and only for a single-character glyph;
            // multi-character glyphs always get their own undo step.
            IAppendableCommand lastAppendableCommand = document.LastCommand as RemoveText;
            if (lastAppendableCommand != null && cl == 1 && lastAppendableCommand.CanAppend(row, vei)) {
                IText text = row.Text.Remove(vei - 1, 1);
                lastAppendableCommand.AppendText(text);
            }
            else {
                // Selects the glyph backwards so RemoveText, after ordering, removes exactly cl
                // characters.
                document.Selection.Change(document.Selection.StartRow, document.Selection.StartIndex,
                    document.Selection.StartRow, document.Selection.StartIndex - cl);

                return document.ExecuteCommand(new Editor.Commands.Document.Text.RemoveText(document));
            }

            // Merged path: the caret steps back by the removed glyph's length.
            document.Selection.Change(document.Selection.StartRow, document.Selection.StartIndex - cl,
                document.Selection.StartRow, document.Selection.StartIndex - cl);

            return true;
        }
    }
}
