using System;
using Editor.Document;
using Editor.Text;

namespace Editor.Commands.Document.Text {
    /// <summary>Command that replaces rows with the specified characters.</summary>
    public sealed class StringReplaceText : IUndoableCommand, IAppendableCommand {
        private string          characters;
        private int             charIndex;
        private IDocument       document;
        private IDocumentRow    documentRow;
        private IText           inserted;
        private IText           removed;
        private int             virtualIndex;

        /// <summary>Gets the working document of the command.</summary>
        /// <value>The working document of the command.</value>
        public IDocument Document {
            get { return document; }
        }

        /// <summary>Initializes a new instance of the StringReplaceText command class.</summary>
        /// <param name="document">The document to execute the command on.</param>
        /// <param name="characters">The characters to insert into the document.</param>
        public StringReplaceText(IDocument document, string characters) {
            this.characters   = characters;
            this.charIndex    = -1;
            this.document     = document;
            this.documentRow  = null;
            this.inserted     = null;
            this.removed      = null;
            this.virtualIndex = -1;
        }

        /// <summary>Appends text to the command.</summary>
        /// <param name="text">The text to append to the control's buffer.</param>
        public void AppendText(IText text) {
            if (this.virtualIndex == -1) return;
            inserted.InsertText(inserted.VirtualLength, text);
            // Redo inserts the characters again, typed ones included.
            this.characters += text.ToString();
        }

        /// <summary>Determines if the command can be appended.</summary>
        /// <param name="selectionRow">The document row that the selection resides on.</param>
        /// <param name="selectionVirtualIndex">The virtual index of the selection into the document row.</param>
        /// <returns>True if the command can be appended, false otherwise.</returns>
        public bool CanAppend(IDocumentRow selectionRow, int selectionVirtualIndex) {
            return Object.ReferenceEquals(this.documentRow, selectionRow) &&
                this.virtualIndex + this.inserted.VirtualLength == selectionVirtualIndex;
        }

        /// <summary>Executes the command.</summary>
        /// <returns>True if it succeeds, false otherwise.</returns>
        public bool Execute() {
            if (document.Selection.MultiRow) return false; // Cannot insert since the selection has been multirowed.

            SSelection selection = document.Selection.GetOrdered();

            this.charIndex = selection.StartIndex;
            this.documentRow = document[selection.StartRow];
            if (!this.documentRow.Editable) return false; // Cannot insert the characters, since the row is not editable.

            int sci, vi;
            this.virtualIndex = documentRow.Text.GetVirtualIndex(this.charIndex, out sci, out vi);
            if (this.charIndex != sci || this.virtualIndex < 0) return false; // Incomplete document text or style table.

            int ei, vei;
            vei = documentRow.Text.GetVirtualIndex(selection.EndIndex, out ei, out vi);
            if (selection.EndIndex != ei || vei < 0) return false; // Incomplete document text or style table.

            this.removed = documentRow.Text.Remove(this.virtualIndex, vei - this.virtualIndex);
            // The replacement text is built from the plain string with styles applied by the row's
            // text, and is kept for Undo.
            this.inserted = documentRow.Text.InsertString(this.virtualIndex, this.characters);

            int r = document.IndexOf(documentRow);
            document.Selection.Change(r, this.charIndex + this.inserted.CharacterLength,
                r, this.charIndex + this.inserted.CharacterLength);

            return true;
        }

        /// <summary>Redoes the command.</summary>
        public void Redo() {
            // Undo left the caret after the restored text, so that text is selected again for
            // Execute to take out.
            int r = document.IndexOf(this.documentRow);
            document.Selection.Change(r, this.charIndex, r, this.charIndex + this.removed.CharacterLength);
            this.charIndex   = -1;
            this.documentRow = null;
            this.virtualIndex = -1;

            this.Execute();
        }

        /// <summary>Undoes the command.</summary>
        public void Undo() {
            // Skipped unless Execute got as far as computing a position.
            if (this.virtualIndex == -1) return;

            // The inserted text is removed first and the old text restored at the same virtual
            // index.
            this.documentRow.Text.Remove(this.virtualIndex, this.inserted.VirtualLength);
            this.documentRow.Text.InsertText(this.virtualIndex, this.removed);

            int r = document.IndexOf(this.documentRow);
            document.Selection.Change(r, this.charIndex + this.removed.CharacterLength,
                r, this.charIndex + this.removed.CharacterLength);
        }
    }
}
