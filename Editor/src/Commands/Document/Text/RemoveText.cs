using System;
using Editor.Document;
using Editor.Text;

namespace Editor.Commands.Document.Text {
    /// <summary>Command that removes a string to the rows of the current selection.</summary>
    public sealed class RemoveText : IUndoableCommand, IAppendableCommand {
        private int             charIndex;
        private IDocument       document;
        private IDocumentRow    documentRow;
        private IText           removed;
        private int             virtualIndex;

        /// <summary>Gets the working document of the command.</summary>
        /// <value>The working document of the command.</value>
        public IDocument Document {
            get { return document; }
        }

        /// <summary>Initializes a new instance of the RemoveText command class.</summary>
        /// <param name="document">The document to execute the command on.</param>
        public RemoveText(IDocument document) {
            this.charIndex   = -1;
            this.document    = document;
            this.documentRow = null;
            this.removed     = null;
            this.virtualIndex = -1;
        }

        /// <summary>Appends text to the command.</summary>
        /// <param name="text">The text to append to the control's buffer.</param>
        public void AppendText(IText text) {
            if (this.virtualIndex == -1) return;

            // Backspace text is taken from just before the current start, so the start moves left
            // and the text is prepended. Removing "b" then "a" from "ab" stores "ab".
            this.charIndex    -= text.CharacterLength;
            this.virtualIndex -= text.VirtualLength;
            this.removed.InsertText(0, text);
        }

        /// <summary>Determines if the command can be appended.</summary>
        /// <param name="selectionRow">The document row that the selection resides on.</param>
        /// <param name="selectionVirtualIndex">The virtual index of the selection into the document row.</param>
        /// <returns>True if the command can be appended, false otherwise.</returns>
        public bool CanAppend(IDocumentRow selectionRow, int selectionVirtualIndex) {
            // Mergeable only when the caret is on the same row and sits exactly at the start of
            // the removed range.
            return Object.ReferenceEquals(this.documentRow, selectionRow) &&
                this.virtualIndex == selectionVirtualIndex;
        }

        /// <summary>Executes the command.</summary>
        /// <returns>True if it succeeds, false otherwise.</returns>
        public bool Execute() {
            if (document.Selection.MultiRow) return false; // Cannot remove since the selection has been multirowed.

            SSelection selection = document.Selection.GetOrdered();
            this.charIndex = selection.StartIndex;
            this.documentRow = document[selection.StartRow];
            if (!this.documentRow.Editable) return false; // Cannot remove, since the row is not editable.

            int sci, vi;
            this.virtualIndex = documentRow.Text.GetVirtualIndex(this.charIndex, out sci, out vi);
            if (this.charIndex != sci || this.virtualIndex < 0) return false; // Incomplete document text or style table.

            int ei, vei;
            vei = documentRow.Text.GetVirtualIndex(selection.EndIndex, out ei, out vi);
            if (selection.EndIndex != ei || vei < 0) return false; // Incomplete document text or style table.

            // A collapsed selection removes zero glyphs; the command still succeeds.
            removed = documentRow.Text.Remove(this.virtualIndex, vei - virtualIndex);

            int r = document.IndexOf(this.documentRow);
            document.Selection.Change(r, this.charIndex, r, this.charIndex);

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
            if (this.documentRow == null) return;

            this.documentRow.Text.InsertText(this.virtualIndex, this.removed);

            int r = document.IndexOf(this.documentRow);
            // Undo leaves the caret after the restored text.
            document.Selection.Change(r, this.charIndex + removed.CharacterLength, r, this.charIndex + removed.CharacterLength);
        }
    }
}
