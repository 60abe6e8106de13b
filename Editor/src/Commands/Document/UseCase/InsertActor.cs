using Editor.Document;
using Editor.Document.UseCase;
using Editor.Text.UseCase;

namespace Editor.Commands.Document.UseCase {
   /// <summary>Command that inserts the characters of a actor to the rows of the current selection.</summary>
   public sealed class InsertActor : ICommand, IDocumentCommand {
      private ActorGlyph                 actorGlyph;
      private Editor.Document.UseCaseDocument document;

      /// <summary>Gets the working document of the command.</summary>
      /// <value>The working document of the command.</value>
      public IDocument Document {
         get { return document; }
      }

      /// <summary>Initializes a new instance of the InsertActor command class.</summary>
      /// <param name="document">The document to execute the command on.</param>
      /// <param name="actorGlyph">The Actor to insert into the document.</param>
      public InsertActor(Editor.Document.UseCaseDocument document, ActorGlyph actorGlyph) {
         this.actorGlyph = actorGlyph;
         this.document   = document;
      }

      /// <summary>Executes the command.</summary>
      /// <returns>True if it succeeds, false otherwise.</returns>
      public bool Execute() {
         // A selection across several rows is refused before anything is changed.
         if (document.Selection.MultiRow) return false; // Cannot insert since the selection has been multirowed.

         IDocumentRow row  = document[document.Selection.StartRow];
         Editor.Text.IText instance = row.Text.CreateInstance();
         instance.InsertGlyph(0, actorGlyph);

         // Selected text is replaced by the actor, otherwise the actor is inserted at the caret,
         // as a command the document can undo.
         if (document.Selection.MultiIndex)
            return document.ExecuteCommand(new Editor.Commands.Document.Text.TextReplaceText(document, instance));
         else
            return document.ExecuteCommand(new Editor.Commands.Document.Text.InsertText(document, instance));
      }
   }
}
