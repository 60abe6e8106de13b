/*
 * A button that previews a text style, taking the style's font family, font style and colours and
 * labelling itself with the style's name and size.
 */
using System;
using System.Drawing;
using Editor.Text;

namespace UseCaseTool.Controls
{
  public sealed class StyleButton : System.Windows.Forms.Button
  {

    private short index;
    private IStyle style;
    public IStyle Style
    {
      get
      {
        return (this.style);
      }
    }

    public short Index
    {
      get
      {
        return (this.index);
      }
    }

    public StyleButton(IStyle style, short index)
    {
      this.index = index;
      this.style = style;

      // The font is fixed at 12 points whatever the style's size; the size shows only in the
      // caption, so a style Body of size 10 reads Body [10].
      this.Font = new Font(style.FontFamily, 12.0f, style.Font.Style);
      this.BackColor = style.BackColor;
      this.ForeColor = style.TextColor;
      this.Text = style.Name + " [" + style.Size + "]";
    }

    /// <summary>
    /// The button does not watch its style, so this must be called after the style changes.
    /// </summary>
    public void UpdateStyle()
    {
      // The button's own font from the last update is released once replaced.
      Font oldFont = this.Font;
      this.Font = new Font(style.FontFamily, 12.0f, style.Font.Style);
      oldFont.Dispose();
      this.BackColor = style.BackColor;
      this.ForeColor = style.TextColor;
      this.Text = style.Name + " [" + style.Size + "]";
    }
  }
}
