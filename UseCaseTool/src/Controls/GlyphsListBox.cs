/*
 * Shows the glyphs of one document row in a list and keeps it in step: whenever the row raises
 * ObjectChanged the list is rebuilt from scratch, and subclasses pick which glyphs appear by
 * overriding the filter.
 */
using System;
using System.Windows.Forms;
using Editor.Document;
using Editor.Text;

namespace UseCaseTool.Controls
{
  public class GlyphsListBox : ListBox
  {

    protected IDocumentRow documentRow;
    public IDocumentRow DocumentRow
    {
      get
      {
        return (this.documentRow);
      }
      set
      {
        // The handler is detached from the previous row first, so a replaced row no longer
        // rebuilds this list.
        if(this.documentRow != null)
          this.documentRow.ObjectChanged -= new EventHandler(OnDocumentChanged);
        this.documentRow = value;
        if(this.documentRow == null)
        {
          this.Items.Clear();
          return;
        }

        this.documentRow.ObjectChanged += new EventHandler(OnDocumentChanged);
        this.Repopulate();
      }
    }

    public GlyphsListBox(IDocumentRow documentRow)
    {
      this.documentRow = documentRow;
      if(this.documentRow != null)
      {
        this.documentRow.ObjectChanged += new EventHandler(OnDocumentChanged);
        this.Repopulate();
      }
    }

    protected virtual void OnDocumentChanged(object sender, EventArgs eventArgs)
    {
      this.Repopulate();
    }

    public void Repopulate()
    {
      if(this.documentRow == null)
        return;

      this.BeginUpdate();
      this.Items.Clear();
      // Walks positions 0 to VirtualLength - 1 of the row's text; BeginUpdate above holds off
      // repainting until every item is added.
      for(int i = 0; i < this.documentRow.Text.VirtualLength; i++)
      {
        Glyph glyph = this.documentRow.Text[i];
        if(ApplyFilter(glyph) == true)
          this.Items.Add(new ListBoxTextGlyph(glyph));
      }
      this.EndUpdate();
    }

    protected virtual bool ApplyFilter(Glyph glyph)
    {
      return (true);
    }
  }
}
