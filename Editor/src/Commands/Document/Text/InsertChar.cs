using Editor.Document;
using Editor.Text;

namespace Editor.Commands.Document.Text {
    /// <summary>Command that inserts a character into the rows of the current selection.</summary>
    public sealed class InsertChar : ICommand, IDocumentCommand {
        private char                    character;
        private Editor.Document.IDocument   document;

        /// <summary>Gets the working document of the command.</summary>
        /// <value>The working document of the command.</value>
        public Editor.Document.IDocument Document {
            get { return document; }
        }

        /// <summary>Initializes a new instance of the InsertChar command class.</summary>
        /// <param name="document">The document to execute the command on.</param>
        /// <param name="character">The character to insert into the document.</param>
        public InsertChar(Editor.Document.IDocument document, char character) {
            this.character = character;
            this.document  = document;
        }

        /// <summary>Executes the command.</summary>
        /// <returns>True if it succeeds, false otherwise.</returns>
        public bool Execute() {
            // Typing over a selection needs a replace command; this command only handles a plain
            // caret.
            if (document.Selection.MultiIndex) return false; // Cannot insert since the selection spans several characters.

            IDocumentRow row = document[document.Selection.StartRow];
            if (!row.Editable) return false; // Cannot insert the characters, since the row is not editable.

            int sci, vi, vei;
            vei = row.Text.GetVirtualIndex(document.Selection.StartIndex, out sci, out vi);
            // The caret must fall on a glyph boundary. When it falls inside a multi-character
            // glyph, sci differs from StartIndex and nothing is inserted.
            if (document.Selection.StartIndex != sci || vei < 0) return false; // Incomplete document text or style table.

            IAppendableCommand lastAppendableCommand = document.LastCommand is RemoveText ? null : document.LastCommand as IAppendableCommand;
            // Continues the previous insert or replacement when the caret sits right at its end, so
            // consecutive keystrokes undo as a single step. A removal never takes typed text.
            if (lastAppendableCommand != null && lastAppendableCommand.CanAppend(row, vei)) {
                IText text = row.Text.InsertCharacter(vei, character);
                lastAppendableCommand.AppendText(text);
            }
            else {
                IText text = row.Text.CreateInstance();
                // The new character takes the style at the caret, so it matches the surrounding
                // text.
                text.InsertGlyph(0, new CharacterGlyph(character, row.Text.GetInsertStyle(vei)));

                return document.ExecuteCommand(new Editor.Commands.Document.Text.InsertText(document, text));
            }

            // The caret moves by exactly one because a typed char has a character length of 1.
            document.Selection.Change(document.Selection.StartRow, document.Selection.StartIndex + 1,
                                      document.Selection.StartRow, document.Selection.StartIndex + 1);

            return true;
        }
    }
}
