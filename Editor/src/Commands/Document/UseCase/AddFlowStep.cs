/*
 * Inserts a new empty StepRow and moves the caret onto it. With a flow selected, the step goes in
 * front of the flow's first existing step, or at the end of the flow if it has none. With a step
 * selected, it goes right after that step in the same parent. After each insert the document's row
 * cache is rebuilt before IndexOf is used, so the new row's document index can be found and the
 * selection collapsed to its start.
 */
using System;

using Editor.Document;
using Editor.Document.UseCase;
using Editor.Numbering;

namespace Editor.Commands.Document.UseCase
{
        public sealed class AddFlowStep : ICommand, IDocumentCommand
        {
                #region Variables
                private UseCaseDocument document;
                #endregion

                #region Properties
                public IDocument Document
                {
                        get
                        {
                                return this.document;
                        }
                }
                #endregion

                #region Constructors
                public AddFlowStep( UseCaseDocument document )
                {
                        this.document = document;
                }
                #endregion

                public bool Execute ()
                {
                        if ( this.document.Selection.MultiRow )
                                return false;

                        TemplateRow row = this.document[this.document.Selection.StartRow] as TemplateRow;

                        if ( row is Flow )
                        {
                                // Insert at the correct place
                                for ( int i = 0; i < row.ItemCount; i++ )
                                {
                                        // Any non-step items ahead of the first StepRow stay in
                                        // front: for items [X, S1, S2] the new step lands at index
                                        // 1, giving [X, new, S1, S2].
                                        if ( row[i] is StepRow )
                                        {
                                                row.Insert( i, new StepRow( new DefaultNumbering() ) );
                                                // Runs before document.IndexOf so the lookup sees
                                                // the newly inserted child.
                                                this.document.RecacheRows();

                                                int index = this.document.IndexOf( row[i] );
                                                // Collapses the selection to index 0 of the new row,
                                                // which puts the caret at its start.
                                                this.document.Selection.Change( index, 0, index, 0 );

                                                return true;
                                        }
                                }

                                // Add while (the first item not being a step)
                                row.Insert( row.ItemCount, new StepRow( new DefaultNumbering() ) );
                                this.document.RecacheRows();

                                // row[ItemCount-1] is the step just appended at the end of the
                                // flow.
                                int index2 = this.document.IndexOf( row[row.ItemCount-1] );
                                this.document.Selection.Change( index2, 0, index2, 0 );

                                return true;
                        }
                        else if ( row is StepRow )
                        {
                                TemplateRow parent = row.Parent;
                                // Position of the selected step among its siblings; the new step
                                // goes at index+1, so the steps after it move down by one.
                                int index = parent.IndexOf( row );

                                parent.Insert( index+1, new StepRow( new DefaultNumbering() ) );
                                this.document.RecacheRows();
                                
                                int index2 = this.document.IndexOf( parent[index+1] );
                                this.document.Selection.Change( index2, 0, index2, 0 );

                                return true;
                        }

                        return false;
                }
        }
}
