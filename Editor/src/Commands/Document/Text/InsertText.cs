using System;
using Editor.Document;
using Editor.Text;

namespace Editor.Commands.Document.Text {
    /// <summary>Command that inserts a string into the rows of the current selection.</summary>
    public sealed class InsertText : IUndoableCommand, IAppendableCommand {
        private int             charIndex;
        private IDocument       document;
        private IDocumentRow    documentRow;
        private IText           inserted;
        private int             virtualIndex;

        /// <summary>Gets the working document of the command.</summary>
        /// <value>The working document of the command.</value>
        public IDocument Document {
            get { return document; }
        }

        /// <summary>Initializes a new instance of the InsertText command class.</summary>
        /// <param name="document">The document to execute the command on.</param>
        /// <param name="text">The text to insert into the document.</param>
        public InsertText(IDocument document, IText text) {
            this.charIndex   = -1;
            this.document    = document;
            this.documentRow = null;
            this.inserted    = text;
            this.virtualIndex = -1;
        }

        /// <summary>Appends text to the command.</summary>
        /// <param name="text">The text to append to the control's buffer.</param>
        public void AppendText(IText text) {
            // Appending before a successful Execute is ignored, since there is no position yet.
            if (this.virtualIndex == -1) return;
            // Appends at the end of the buffered text, so undo removes the whole merged run.
            this.inserted.InsertText(this.inserted.VirtualLength, text);
        }

        /// <summary>Determines if the command can be appended.</summary>
        /// <param name="selectionRow">The document row that the selection resides on.</param>
        /// <param name="selectionVirtualIndex">The virtual index of the selection into the document row.</param>
        /// <returns>True if the command can be appended, false otherwise.</returns>
        public bool CanAppend(IDocumentRow selectionRow, int selectionVirtualIndex) {
            // Mergeable only when the caret is on the same row and exactly at the end of the
            // inserted text, for example virtualIndex 4 plus length 3 gives 7.
            return Object.ReferenceEquals(this.documentRow, selectionRow) &&
                this.virtualIndex + this.inserted.VirtualLength == selectionVirtualIndex;
        }

        /// <summary>Executes the command.</summary>
        /// <returns>True if it succeeds, false otherwise.</returns>
        public bool Execute() {
            if (document.Selection.MultiIndex) return false; // Cannot insert since the selection spans several characters.

            this.charIndex = document.Selection.StartIndex;
            this.documentRow = document[document.Selection.StartRow];
            if (!this.documentRow.Editable) return false; // Cannot insert the characters, since the row is not editable.

            int sci, vi;
            this.virtualIndex = documentRow.Text.GetVirtualIndex(this.charIndex, out sci, out vi);
            if (this.charIndex != sci) return false; // Incomplete document text or style table.

            // The inserted IText instance is kept for Undo and AppendText.
            documentRow.Text.InsertText(this.virtualIndex, this.inserted);

            // The row index is looked up again because rows may have moved since the selection was
            // read.
            int r = document.IndexOf(documentRow);
            document.Selection.Change(r, this.charIndex + this.inserted.CharacterLength,
                r, this.charIndex + this.inserted.CharacterLength);

            return true;
        }

        /// <summary>Redoes the command.</summary>
        public void Redo() {
            // Resets the positions so Execute recomputes them from the current selection. Redo
            // relies on the selection Undo left behind.
            this.charIndex   = -1;
            this.virtualIndex = -1;

            this.Execute();
        }

        /// <summary>Undoes the command.</summary>
        public void Undo() {
            // An Execute that never ran leaves documentRow null. If Execute stopped after setting
            // the row, this still proceeds with a stale virtualIndex.
            if (this.documentRow == null) return;

            // Removes by virtual length, which can differ from the character length when glyphs
            // span several characters.
            this.documentRow.Text.Remove(this.virtualIndex, this.inserted.VirtualLength);

            int r = document.IndexOf(this.documentRow);
            document.Selection.Change(r, this.charIndex, r, this.charIndex);
        }
    }
}
