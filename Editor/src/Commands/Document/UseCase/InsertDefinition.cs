using Editor.Document;
using Editor.Document.UseCase;
using Editor.Text.UseCase;

namespace Editor.Commands.Document.UseCase {
    /// <summary>Command that inserts the characters of a definition to the rows of the current selection.</summary>
    public sealed class InsertDefinition : ICommand, IDocumentCommand {
        private Editor.Text.UseCase.DefinitionGlyph definitionGlyph;
        private Editor.Document.UseCaseDocument   document;

        /// <summary>Gets the working document of the command.</summary>
        /// <value>The working document of the command.</value>
        public IDocument Document {
            get { return document; }
        }

        /// <summary>Initializes a new instance of the InsertDefinition command class.</summary>
        /// <param name="document">The document to execute the command on.</param>
        /// <param name="definitionGlyph">The definition to insert into the document.</param>
        public InsertDefinition(Editor.Document.UseCaseDocument document, DefinitionGlyph definitionGlyph) {
            this.definitionGlyph = definitionGlyph;
            this.document = document;
        }

        /// <summary>Executes the command.</summary>
        /// <returns>True if it succeeds, false otherwise.</returns>
        public bool Execute() {
            // A selection across several rows is refused before anything is changed.
            if (document.Selection.MultiRow) return false; // Cannot insert since the selection has been multirowed.

            IDocumentRow row     = document[document.Selection.StartRow];
            Editor.Text.IText instance = row.Text.CreateInstance();
            // The definition glyph itself is inserted, not copied, so every insertion of the same
            // command object shares one glyph instance.
            instance.InsertGlyph(0, definitionGlyph);

            // A selection spanning characters is replaced, a caret gets a plain insert; in both
            // cases the new command goes through the document so it can be undone.
            if (document.Selection.MultiIndex)
                return document.ExecuteCommand(new Editor.Commands.Document.Text.TextReplaceText(document, instance));
            else
                return document.ExecuteCommand(new Editor.Commands.Document.Text.InsertText(document, instance));
        }
    }
}
