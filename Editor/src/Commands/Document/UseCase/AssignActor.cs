/*
 * Adds an actor glyph to the document's Actors row, keeping that row as a comma-separated list.
 * Execute scans rows in order and uses only the first Actors row it meets. It returns false when a
 * glyph there already refers to the same Actor object, or when no Actors row exists. An empty row
 * receives the glyph alone; otherwise a ", " separator and then the glyph are appended.
 */
using Editor.Document;
using Editor.Document.UseCase;
using Editor.Text.UseCase;

namespace Editor.Commands.Document.UseCase
{
        public sealed class AssignActor : ICommand, IDocumentCommand
        {
                /// <summary>
                /// Glyph to insert; duplicates are matched on its Actor, not on the glyph instance
                /// itself.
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

                public AssignActor( UseCaseDocument document, ActorGlyph actorGlyph )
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

                                                // Compares the Actor objects by reference, so
                                                // another glyph instance for the same Actor counts
                                                // as a duplicate. Glyphs that are not ActorGlyphs
                                                // come out of the cast as null and are skipped.
                                                if ( glyph != null && ReferenceEquals( this.actorGlyph.Actor, glyph.Actor ) )
                                                        return false;
                                        }

                                        if ( actors.Text.VirtualLength == 0 )
                                        {
                                                actors.Text.InsertGlyph( 0, this.actorGlyph );
                                        }
                                        else
                                        {
                                                // The separator and the glyph are bracketed in one
                                                // BeginChange/EndChange pair, with discardEvent
                                                // passed as false.
                                                actors.Text.BeginChange();
                                                actors.Text.InsertString( actors.Text.VirtualLength, ", " );
                                                // VirtualLength is read again after the separator
                                                // insert, so the glyph lands after the ", " rather
                                                // than before it.
                                                actors.Text.InsertGlyph( actors.Text.VirtualLength, this.actorGlyph );
                                                actors.Text.EndChange( false );
                                        }

                                        // Returning inside the loop means any later Actors rows
                                        // are never examined.
                                        return true;
                                }
                        }

                        return false;
                }
        }
}
