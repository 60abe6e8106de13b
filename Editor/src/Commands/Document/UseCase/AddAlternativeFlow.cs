/*
 * Adds a new alternative flow, tied to the selected step, to the document's alternative-flow
 * section. Execute refuses multi-row selections and any row that is not a StepRow. It then finds
 * the section with FindSection and adds to it an AlternativeFlow that holds a reference to that
 * step.
 */
using Editor.Document;
using Editor.Document.UseCase;
using Editor.Numbering;

namespace Editor.Commands.Document.UseCase
{
        public sealed class AddAlternativeFlow : ICommand, IDocumentCommand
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
                public AddAlternativeFlow( UseCaseDocument document )
                {
                        this.document = document;
                }
                #endregion

                public bool Execute ()
                {
                        if ( this.document.Selection.MultiRow )
                                return false;

                        // The as cast yields null for rows that are not TemplateRows; the is
                        // StepRow test below is false for null, so such rows fall to the else
                        // branch and return false.
                        TemplateRow row = this.document[this.document.Selection.StartRow] as TemplateRow;

                        if ( row is StepRow )
                        {
                                int sectionIndex = this.document.FindSection( ESectionType.AlternativeFlow );

                                // No alternative-flow section exists, so there is nowhere to put
                                // the new flow.
                                if ( sectionIndex == -1 )
                                        return false;

                                TemplateRow sectionRow = this.document[sectionIndex] as TemplateRow;
                                sectionRow.Add( new AlternativeFlow( new DefaultNumbering("A"), "New Alternative Flow", row as StepRow ) );
                        }
                        else
                                return false;

                        return true;
                }
        }
}
