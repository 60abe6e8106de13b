/*
 * Exposes the document a command acts on; the UseCase commands return their UseCaseDocument here.
 */
using Editor.Document;

namespace Editor.Commands.Document
{
        public interface IDocumentCommand
        {
                #region Properties
                IDocument Document
                {
                        get;
                }
                #endregion
        }
}
