/*
 * Narrows the base item list to Actor items only; the project item is assigned later through
 * ProjectItem.
 */
using Editor.Project;

namespace UseCaseTool.Controls
{
  public sealed class ActorsListBox : ItemsListBox 
  {
    public ActorsListBox() : base(null)
    {
    }

    protected override bool ApplyFilter(IProjectItem projectItem)
    {
      if(projectItem is Actor == true)
        return (true);

      return (false);
    }
  }
}
