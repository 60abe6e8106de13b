/*
 * A tree node for a model in a use case project, holding use case and actor children as project
 * items. Insert keeps use cases sorted by name at the front and actors sorted by name after them.
 * It hooks each child's ObjectChanged so that a child's change is reported as a change of the
 * model. Structural changes and a rename raise ObjectChanged; between BeginChange and EndChange
 * only the last such change is kept and raised once at EndChange.
 */
using System;
using System.Windows.Forms;

using Editor.Collections;

namespace Editor.Project
{
  public sealed partial class UseCaseModel : TreeNode, IProjectItem, ISimpleList<IProjectItem>, IChangeHandler, ISaveable
  {
    private EventArgs changeArgs;
    private bool objectChanging;
    private UseCaseProject project;
    private bool saved;

    public IProjectItem this[int index]
    {
      get
      {
        // A child that is not an IProjectItem comes back as null.
        return Nodes[index] as IProjectItem;
      }
    }

    public bool Composite
    {
      get
      {
        return true;
      }
    }

    public bool Changing
    {
      get
      {
        return objectChanging;
      }
    }

    public int ItemCount
    {
      get
      {
        return Nodes.Count;
      }
    }

    public string ItemName
    {
      get
      {
        return Text;
      }
      set
      {
        Text = value;
        ObjectChangedEvent(this, EventArgs.Empty);
      }
    }

    public IProjectItem ParentItem
    {
      get
      {
        return project;
      }
    }

    public bool Saved
    {
      get
      {
        return saved;
      }
      set
      {
        // Only stored here; the constructor starts it as false.
        saved = value;
      }
    }

    public event EventHandler ObjectChanged;
    public event EventHandler ObjectChanging;

    public UseCaseModel(string name, UseCaseProject project)
    {
      ImageIndex = 0;

      this.project = project;
      saved = false;

      SelectedImageIndex = 0;
      Text = name;
    }

    public void Add(IProjectItem item)
    {
      Insert(Nodes.Count, item);
    }

    public void BeginChange()
    {
      if (!objectChanging)
      {
        objectChanging = true;
        changeArgs = null;

        if (ObjectChanging != null)
          ObjectChanging(this, EventArgs.Empty);
      }
    }

    public void Clear()
    {
      // The children are unhooked from OnProjectItemChanged, as in Remove and RemoveAt.
      foreach (TreeNode node in Nodes)
      {
        var item = node as IProjectItem;

        if (item != null)
          item.ObjectChanged -= new EventHandler(OnProjectItemChanged);
      }
      Nodes.Clear();
      ObjectChangedEvent(this, EventArgs.Empty);
    }

    public IProjectItem CreateSubItem(Arguments arguments)
    {
      // Creates an Actor or UseCase with the given name, adds it in name order through Add, and
      // returns it; other argument types give null and add nothing.
      if (arguments is ActorArguments)
      {
        var actor = new Actor((arguments as ActorArguments).Name, this);

        Add(actor);

        return actor;
      }
      else
        if (arguments is UseCaseArguments)
        {
          var useCase = new UseCase((arguments as UseCaseArguments).Name, this);

          Add(useCase);

          return useCase;
        }
        else
          return null;
    }

    public void EndChange(bool discardEvent)
    {
      if (objectChanging)
      {
        objectChanging = false;

        if (!discardEvent && changeArgs != null)
          ObjectChangedEvent(this, changeArgs);
      }
    }

    public Delegate[] GetReferences()
    {
      return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
    }

    public int IndexOf(IProjectItem item)
    {
      var node = item as TreeNode;

      // Items that are not tree nodes cannot be children, so -1 is returned.
      if (node == null)
        return -1;

      return Nodes.IndexOf(node);
    }

    public int IndexOf(IProjectItem item, int startIndex)
    {
      // Matches by reference only, searching from startIndex to the end.
      for (int index = startIndex; index < Nodes.Count; index++)
        if (ReferenceEquals(item, Nodes[index]))
          return index;

      return -1;
    }

    public void Insert(int index, IProjectItem item)
    {
      var node = item as TreeNode;

      // Only UseCase and Actor nodes are placed; other items are not inserted and raise no event.
      if (node == null)
        return;

      if (item is UseCase)
      {
        item.ObjectChanged += new EventHandler(OnProjectItemChanged);

        // A use case goes before the first use case with a greater name or before the first
        // non-use-case, e.g. with children B, D and actor X, use case C goes at 1 and Z at 2,
        // ahead of X.
        for (int i = 0; i < Nodes.Count; i++)
        {
          if (Nodes[i] is UseCase)
          {
            var useCase = Nodes[i] as UseCase;

            if (String.Compare(item.ItemName, useCase.ItemName) < 0)
            {
              Nodes.Insert(i, node);
              ObjectChangedEvent(this, EventArgs.Empty);

              return;
            }
          }
          else
          {
            Nodes.Insert(i, node);
            ObjectChangedEvent(this, EventArgs.Empty);
            return;
          }
        }

        Nodes.Insert(Nodes.Count, node);

        ObjectChangedEvent(this, EventArgs.Empty);
      }
      else
        if (item is Actor)
        {
          item.ObjectChanged += new EventHandler(OnProjectItemChanged);

          // Nodes that are not actors are skipped, so an actor lands before the first actor with a
          // greater name, else at the end, e.g. actor A goes before X.
          for (int i = 0; i < Nodes.Count; i++)
          {
            var actor = Nodes[i] as Actor;

            if (actor != null)
            {
              if (String.Compare(item.ItemName, actor.ItemName) < 0)
              {
                Nodes.Insert(i, node);
                ObjectChangedEvent(this, EventArgs.Empty);

                return;
              }
            }
          }

          Nodes.Insert(Nodes.Count, node);

          ObjectChangedEvent(this, EventArgs.Empty);
        }
    }

    public bool Remove(IProjectItem item)
    {
      var node = item as TreeNode;

      // An item that is not a child is not removed.
      if (node == null || !Nodes.Contains(node))
        return false;

      // Unhooking with a new delegate works because delegates compare equal by target and method.
      item.ObjectChanged -= new EventHandler(OnProjectItemChanged);

      Nodes.Remove(node);

      ObjectChangedEvent(this, EventArgs.Empty);

      return true;
    }

    public void RemoveAt(int index)
    {
      // An index out of range throws here, before any handler is removed or event raised.
      var item = Nodes[index] as IProjectItem;

      if (item != null)
        item.ObjectChanged -= new EventHandler(OnProjectItemChanged);

      Nodes.RemoveAt(index);

      ObjectChangedEvent(this, EventArgs.Empty);
    }

    private void ObjectChangedEvent(object sender, EventArgs eventArgs)
    {
      if (objectChanging)
      {
        changeArgs = eventArgs;
      }
      else
        if (ObjectChanged != null)
          ObjectChanged(sender, eventArgs);
    }

    private void OnProjectItemChanged(object sender, EventArgs eventArgs)
    {
      // The child is kept as sender, but its event arguments are replaced by EventArgs.Empty.
      ObjectChangedEvent(sender, EventArgs.Empty);
    }
  }
}
