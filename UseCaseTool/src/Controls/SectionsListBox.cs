/*
 * Keeps only rows that are document sections or flows, so the list shows a document's structure;
 * the document is assigned later.
 */
using Editor.Document;
using Editor.Document.UseCase;

namespace UseCaseTool.Controls
{
  public sealed class SectionsListBox : RowsListBox
  {
    public SectionsListBox() : base(null)
    {
    }

    protected override bool ApplyFilter(IDocumentRow documentRow)
    {
      if((documentRow is DocumentSection == true) ||
        (documentRow is Flow == true))
        return (true);

      return (false);
    }
  }
}
