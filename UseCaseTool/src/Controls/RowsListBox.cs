/*
 * Lists the rows of a document and rebuilds the whole list whenever the document raises
 * ObjectChanged; the filter hook decides which rows are shown, and a null document leaves the list
 * empty.
 */
using System;
using System.Windows.Forms;
using Editor.Document;

namespace UseCaseTool.Controls
{
  public class RowsListBox : ListBox
  {

    protected IDocument document;
    public IDocument Document
    {
      get
      {
        return (this.document);
      }
      set
      {
        // Unhooking the previous document first stops its changes from reaching this list after
        // replacement.
        if(this.document != null)
          this.document.ObjectChanged -= new EventHandler(OnDocumentChanged);
        this.document = value;
        if(this.document == null)
        {
          this.Items.Clear();
          return;
        }

        this.document.ObjectChanged += new EventHandler(OnDocumentChanged);
        this.Repopulate();
      }
    }

    public RowsListBox(IDocument document)
    {
      this.document = document;
      if(this.document != null)
      {
        this.document.ObjectChanged += new EventHandler(OnDocumentChanged);
        this.Repopulate();
      }
    }

    protected virtual void OnDocumentChanged(object sender, EventArgs eventArgs)
    {
      this.Repopulate();
    }

    public void Repopulate()
    {
      if(this.document == null)
        return;

      this.BeginUpdate();
      this.Items.Clear();
      // Rows are read by index from 0 to RowCount - 1; rejected rows are skipped, so list
      // positions need not match row indices.
      for(int i = 0; i < this.document.RowCount; i++)
      {
        IDocumentRow documentRow = this.document[i];
        if(ApplyFilter(documentRow) == true)
          this.Items.Add(new ListBoxDocumentRow(documentRow));
      }
      this.EndUpdate();
    }

    protected virtual bool ApplyFilter(IDocumentRow documentRow)
    {
      return (true);
    }
  }
}
