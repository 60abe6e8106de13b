/*
 * Shows the child items of one project item in a list and rebuilds it on each ObjectChanged of
 * that item; subclasses choose which children appear by overriding the filter, and a null item
 * leaves the list empty.
 */
using System;
using System.Windows.Forms;
using Editor.Collections;
using Editor.Project;

namespace UseCaseTool.Controls
{
  public class ItemsListBox : ListBox
	{

    protected IProjectItem projectItem;
    public IProjectItem ProjectItem
    {
      get
      {
        return (this.projectItem);
      }
      set
      {
        // Detaching from the old item first keeps a replaced item from refilling this list.
        if(this.projectItem != null)
          this.projectItem.ObjectChanged -= new EventHandler(OnProjectItemChanged);
        this.projectItem = value;
        if(this.projectItem == null)
        {
          this.Items.Clear();
          return;
        }

        this.projectItem.ObjectChanged += new EventHandler(OnProjectItemChanged);
        this.Repopulate();
      }
    }

    public ItemsListBox(IProjectItem projectItem)
    {
      this.projectItem = projectItem;
      if(this.projectItem != null)
      {
        this.projectItem.ObjectChanged += new EventHandler(OnProjectItemChanged);
        this.Repopulate();
      }
    }

    protected virtual void OnProjectItemChanged(object sender, EventArgs eventArgs)
    {
      this.Repopulate();
    }

    public void Repopulate()
    {
      if(this.projectItem == null)
        return;

      this.BeginUpdate();
      this.Items.Clear();
      // The item must also implement ISimpleList<IProjectItem>, or this cast throws; its children
      // are read by index from 0 to ItemCount - 1.
      for(int i = 0; i < ((ISimpleList<IProjectItem>)this.projectItem).ItemCount; i++)
      {
        IProjectItem item = ((ISimpleList<IProjectItem>)this.projectItem)[i];
        if(ApplyFilter(item) == true)
          this.Items.Add(new ListBoxProjectItem(item));
      }
      this.EndUpdate();
    }

    protected virtual bool ApplyFilter(IProjectItem projectItem)
    {
      return (true);
    }
	}
}
