/*
 * Hosts one use case document in a tab: the page builds its own editor for the document, fills
 * itself with that editor and takes the document's name as its caption.
 */
using System.Windows.Forms;
using Editor;
using Editor.Document;
using Editor.View;

namespace UseCaseTool.Controls
{
  public sealed class DocumentTabPage : TabPage
  {
    private UseCaseEditor editor;

    public UseCaseDocument Document
    {
      get
      {
        // Null if the editor's view holds a document that is not a UseCaseDocument.
        return (this.editor.View.Document as UseCaseDocument);
      }
    }

    public UseCaseEditor Editor
    {
      get
      {
        return (this.editor);
      }
    }

    public UseCaseView View
    {
      get
      {
        return (this.editor.View);
      }
    }

    public DocumentTabPage(UseCaseDocument document)
    {
      this.editor = new UseCaseEditor(document);
      this.editor.Dock = DockStyle.Fill;
      this.Text = document.Name;
      this.Controls.Add(this.editor);
    }
  }
}
