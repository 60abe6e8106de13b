/*
 * Wraps a document row so a list box can hold it, showing the row's own ToString text and handing
 * the row back on selection.
 */
using Editor.Document;

namespace UseCaseTool.Controls
{
  public sealed class ListBoxDocumentRow
	{
    private IDocumentRow documentRow;
    public IDocumentRow DocumentRow
    {
      get
      {
        return (this.documentRow);
      }
    }

    public ListBoxDocumentRow(IDocumentRow documentRow)
    {
      this.documentRow = documentRow;
    }

    public override string ToString()
    {
      return(this.documentRow.ToString());
    }
	}
}
