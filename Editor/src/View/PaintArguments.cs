/*
 * Carries a Graphics object as Arguments; the constructor stores it and the read-only property
 * returns it.
 */
using System.Drawing;

using Editor.Project;

namespace Editor.View
{
  public sealed class PaintArguments : Arguments
  {
    private Graphics graphics;

    public Graphics Graphics
    {
      get
      {
        return graphics;
      }
    }

    public PaintArguments(Graphics graphics)
    {
      this.graphics = graphics;
    }
  }
}
