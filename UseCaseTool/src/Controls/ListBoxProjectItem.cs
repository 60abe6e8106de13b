/*
 * Wraps a project item for a list box, which displays its ItemName, and gives the item back after
 * selection.
 */
using Editor.Project;

namespace UseCaseTool.Controls
{
  public sealed class ListBoxProjectItem
	{
    private IProjectItem projectItem;
    public IProjectItem ProjectItem
    {
      get
      {
        return (this.projectItem);
      }
    }

    public ListBoxProjectItem(IProjectItem projectItem)
    {
      this.projectItem = projectItem;
    }

    public override string ToString()
    {
      return (this.projectItem.ItemName);
    }
	}
}
