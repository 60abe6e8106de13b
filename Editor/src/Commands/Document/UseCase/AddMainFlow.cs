/*
 * Adds a new MainFlow to the document's main-flow section, numbered with a DefaultNumbering
 * labelled "M" and titled "New Main Flow". Unlike the step commands it ignores the current
 * selection. It returns false only when FindSection reports -1 because the document has no such
 * section.
 */
using Editor.Document;
using Editor.Document.UseCase;
using Editor.Numbering;

namespace Editor.Commands.Document.UseCase
{
        public sealed class AddMainFlow : ICommand, IDocumentCommand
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
                public AddMainFlow( UseCaseDocument document )
                {
                        this.document = document;
                }
                #endregion

                public bool Execute()
                {
                        int index = this.document.FindSection( ESectionType.MainFlow );

                        if ( index == -1 )
                                return false;

                        // The section row is taken from the document index FindSection returned,
                        // and the flow is added to it as a child through Add.
                        TemplateRow row = this.document[index] as TemplateRow;
                        row.Add( new MainFlow( new DefaultNumbering("M"), "New Main Flow" ) );

                        return true;
                }
        }
}
