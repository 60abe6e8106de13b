/*
 * A fixed section heading row in a use case document: its text is set once from the name and given
 * the section style. Every flag makes it read-only and unremovable, with no level changes. It
 * keeps a section type for ITypeable and yields no following row.
 */
using System;

namespace Editor.Document.UseCase
{
  public sealed class DocumentSection : TemplateRow, ITypeable<ESectionType>
  {
    private ESectionType sectionType;

    public override bool Editable
    {
      get
      {
        return false;
      }
    }

    public override bool Formattable
    {
      get
      {
        return false;
      }
    }

    public bool LevelChanging
    {
      get
      {
        return false;
      }
    }

    public override bool Removable
    {
      get
      {
        return false;
      }
    }

    public ESectionType Type
    {
      get
      {
        return sectionType;
      }
    }

    public DocumentSection(string name, ESectionType sectionType)
    {
      this.sectionType = sectionType;

      // The heading is written and styled as one change of the text.
      text.BeginChange();
      text.InsertString(0, name);
      text.ChangeStyle(0, text.VirtualLength, (short)Editor.Text.EDefaultStyles.Section);
      text.EndChange(false);
    }

    public override TemplateRow CreateNewRow()
    {
      return null; // No more rows can be created.
    }

    public override string ToString()
    {
      // Gives the heading text written from the name in the constructor.
      return text.ToString();
    }
  }
}
