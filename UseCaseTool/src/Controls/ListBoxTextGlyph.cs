/*
 * Wraps a glyph for a list box, showing the glyph's own text and returning the glyph itself.
 */
using Editor.Text;

namespace UseCaseTool.Controls
{
  public sealed class ListBoxTextGlyph
	{
    private Glyph glyph;
    public Glyph Glyph
    {
      get
      {
        return (this.glyph);
      }
    }

    public ListBoxTextGlyph(Glyph glyph)
    {
      this.glyph = glyph;
    }

    public override string ToString()
    {
      return (this.glyph.ToString());
    }
	}
}
