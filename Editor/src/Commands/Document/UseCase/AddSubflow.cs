/*
 * Finds the document's SubFlow section and adds a flow row to it. The row is created as a MainFlow
 * with a DefaultNumbering labelled "S" and the title "New Subflow". The selection plays no part,
 * and Execute returns false only when FindSection gives -1.
 */
using Editor.Document;
using Editor.Document.UseCase;
using Editor.Numbering;

namespace Editor.Commands.Document.UseCase
{
        public sealed class AddSubflow : ICommand, IDocumentCommand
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
                public AddSubflow( UseCaseDocument document )
                {
                        this.document = document;
                }
                #endregion

                public bool Execute()
                {
                        int index = this.document.FindSection( ESectionType.SubFlow );

                        if ( index == -1 )
                                return false;

                        TemplateRow row = this.document[index] as TemplateRow;
                        // Uses the MainFlow type; only the label and title arguments differ from
                        // AddMainFlow.
                        row.Add( new MainFlow( new DefaultNumbering("S"), "New Subflow" ) );

                        return true;
                }
        }
}
