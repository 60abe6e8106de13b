using System;
using Editor.Document;
using Editor.Text;

namespace Editor.Commands.Document.Text {
    /// <summary>Replaces the selected rows with a supplied text.</summary>
    public sealed class TextReplaceText : IUndoableCommand, IAppendableCommand {
        private int charIndex;
        private IDocument document;
        private IDocumentRow documentRow;
        private IText inserted;
        private IText removed;
        private int virtualIndex;

        /// <summary>Gets the working document of the command.</summary>
        /// <value>The working document of the command.</value>
        public IDocument Document {
            get { return document; }
        }

        /// <summary>Initializes a new instance of the TextReplaceText command class.</summary>
        /// <param name="document">The document to execute the command on.</param>
        /// <param name="text">The text to replace the selected rows with.</param>
        public TextReplaceText(IDocument document, IText text) {
            charIndex = -1;
            this.document = document;
            documentRow = null;
            this.inserted = text;
            removed = null;
            this.virtualIndex = -1;
        }

        /// <summary>Appends text to the command.</summary>
        /// <param name="text">The text to append to the control's buffer.</param>
        public void AppendText(IText text) {
            if (virtualIndex == -1) return;
            inserted.InsertText(inserted.VirtualLength, text);
        }

        /// <summary>Determines if the command can be appended.</summary>
        /// <param name="selectionRow">The document row that the selection resides on.</param>
        /// <param name="selectionVirtualIndex">The virtual index of the selection into the document row.</param>
        /// <returns>True if the command can be appended, false otherwise.</returns>
        public bool CanAppend(IDocumentRow selectionRow, int selectionVirtualIndex) {
            return Object.ReferenceEquals(documentRow, selectionRow) &&
                virtualIndex + inserted.VirtualLength == selectionVirtualIndex;
        }

        /// <summary>Executes the command.</summary>
        /// <returns>True if it succeeds, false otherwise.</returns>
        public bool Execute() {
            // Unlike InsertText, this accepts a selection spanning several characters, but only
            // within one row.
            if (document.Selection.MultiRow) return false;

            // Ordering makes the start come before the end even when the selection was made
            // backwards.
            SSelection selection = document.Selection.GetOrdered();
            charIndex = selection.StartIndex;
            documentRow = document[selection.StartRow];
            if (!documentRow.Editable) return false;

            int start_index, end_index, virtual_index;
            virtualIndex = documentRow.Text.GetVirtualIndex(charIndex, out start_index, out virtual_index);
            // Both ends must land on glyph boundaries, otherwise the removal would split a glyph.
            if (charIndex != start_index || virtualIndex < 0) return false;

            end_index = documentRow.Text.GetVirtualIndex(selection.EndIndex, out start_index, out virtual_index);
            if (selection.EndIndex != start_index || end_index < 0) return false;

            // The removed text is kept so Undo can put it back.
            removed = documentRow.Text.Remove(virtualIndex, end_index - virtualIndex);

            documentRow.Text.InsertText(virtualIndex, inserted);

            int r = document.IndexOf(documentRow);
            document.Selection.Change(r, charIndex + inserted.CharacterLength,
                r, charIndex + inserted.CharacterLength);

            return true;
        }

        /// <summary>Redoes the command.</summary>
        public void Redo() {
            // Undo left the caret after the restored text, so that text is selected again for
            // Execute to take out.
            int r = document.IndexOf(this.documentRow);
            document.Selection.Change(r, this.charIndex, r, this.charIndex + this.removed.CharacterLength);
            this.charIndex = -1;
            this.documentRow = null;
            this.virtualIndex = -1;

            this.Execute();
        }

        /// <summary>Undoes the command.</summary>
        public void Undo() {
            // Checking virtualIndex rather than documentRow skips Undo whenever Execute stopped
            // before computing a position.
            if (virtualIndex == -1) return;

            this.documentRow.Text.Remove(virtualIndex, inserted.VirtualLength);
            this.documentRow.Text.InsertText(virtualIndex, removed);

            int r = document.IndexOf(this.documentRow);
            // After undo the caret sits at the end of the restored text, not at the old selection.
            document.Selection.Change(r, charIndex + removed.CharacterLength,
                r, charIndex + removed.CharacterLength);
        }
    }
}
