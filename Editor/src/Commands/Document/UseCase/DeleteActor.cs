/*
 * Removes a given actor glyph from the Actors row together with one ", " separator, taking apart
 * the layout AssignActor builds. Execute searches every Actors row for that exact glyph instance
 * and returns false if none holds it.
 */
using Editor.Document;
using Editor.Document.UseCase;
using Editor.Text.UseCase;

namespace Editor.Commands.Document.UseCase
{
        public sealed class DeleteActor : ICommand, IDocumentCommand
        {
                /// <summary>
                /// Matched by reference against the glyphs in the text, so it must be the very
                /// instance stored there.
                /// </summary>
                private ActorGlyph actorGlyph;
                private UseCaseDocument document;

                public IDocument Document
                {
                        get
                        {
                                return this.document;
                        }
                }

                public DeleteActor( UseCaseDocument document, ActorGlyph actorGlyph )
                {
                        this.actorGlyph = actorGlyph;
                        this.document = document;
                }

                public bool Execute()
                {
                        for ( int i = 0; i < this.document.RowCount; i++ )
                        {
                                if ( this.document[i] is Actors )
                                {
                                        Actors actors = this.document[i] as Actors;

                                        for ( int j = 0; j < actors.Text.VirtualLength; j++ )
                                        {
                                                ActorGlyph glyph = actors.Text[j] as ActorGlyph;

                                                // For a glyph past the start, the removal begins two
                                                // positions earlier to take the separator in front
                                                // of it: with A, comma, space, B, removing B at j =
                                                // 3 calls Remove(1, 3) and leaves A.
                                                if ( ReferenceEquals( this.actorGlyph, glyph ) )
                                                {
                                                        // For the first item, the glyph and the separator
                                                        // after it are removed; a lone glyph has no
                                                        // separator, so only one position goes. With A,
                                                        // comma, space, B, removing A calls Remove(0, 3) and
                                                        // leaves B.
                                                        if ( j == 0 )
                                                        {
                                                                if ( actors.Text.VirtualLength >= 3 )
                                                                        actors.Text.Remove( 0, 3 );
                                                                else
                                                                        actors.Text.Remove( 0, 1 );
                                                        }
                                                        else
                                                                actors.Text.Remove( j - 2, 3 );

                                                        return true;
                                                }
                                        }
                                }
                        }

                        return false;
                }
        }
}
