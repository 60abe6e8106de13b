/*
 * A numbered, editable step row of a use case whose number comes from an INumbering it listens to.
 * A change of that numbering is relayed first through NumberingChanged and then through the row's
 * own change event. Each new row takes the next number at the same level.
 */
using System;

using Editor.Numbering;

namespace Editor.Document.UseCase
{
  public sealed class StepRow : TemplateRow, INumbered
  {
    private INumbering numbering;

    public string CurrentNumber
    {
      get
      {
        // A trailing dot is appended, e.g. numbering 2.3 shows as "2.3.".
        return numbering.ToString() + ".";
      }
    }

    public override bool Editable
    {
      get
      {
        return true;
      }
    }

    public bool EqualNumberIndent
    {
      get
      {
        return true;
      }
    }

    public override bool Formattable
    {
      get
      {
        return true;
      }
    }

    public bool LevelChanging
    {
      get
      {
        return true;
      }
    }

    public override bool Removable
    {
      get
      {
        return true;
      }
    }

    public string LongestNumber
    {
      get
      {
        return numbering.LongestNumber + ".";
      }
    }

    public INumbering Numbering
    {
      get
      {
        return numbering;
      }
    }

    public short NumberingStyle
    {
      get
      {
        return 8;
      }
    }

    public event EventHandler NumberingChanged;

    public StepRow(INumbering numbering)
    {
      leftIndent = 20;

      this.numbering = numbering;
      // This subscription is what lets OnNumberingChanged relay later changes of this numbering.
      numbering.ObjectChanged += new EventHandler(OnNumberingChanged);
    }

    /// <summary>
    /// Takes the next number at the same level; at 99 there is none, and no row follows.
    /// </summary>
    public override TemplateRow CreateNewRow()
    {
      INumbering next = numbering.NextNumber();
      return next == null ? null : new StepRow(next);
    }

    private void OnNumberingChanged(object sender, EventArgs eventArgs)
    {
      // Subscribers of NumberingChanged hear first; then ObjectChangedEvent passes the same sender
      // and arguments on.
      if (NumberingChanged != null)
        NumberingChanged(sender, eventArgs);

      ObjectChangedEvent(sender, eventArgs);
    }
  }
}
