/*
 * Narrows the base glyph list to actor glyphs only; the document row is assigned later through
 * DocumentRow.
 */
using Editor.Text;
using Editor.Text.UseCase;

namespace UseCaseTool.Controls
{
  public sealed class ActorGlyphsListBox : GlyphsListBox
  {
    public ActorGlyphsListBox() : base(null)
    {
    }

    protected override bool ApplyFilter(Glyph glyph)
    {
      if(glyph is ActorGlyph == true)
        return (true);

      return (false);
    }
  }
}
