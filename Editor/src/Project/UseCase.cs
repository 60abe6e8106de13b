/*
 * Represents one use case as a tree node under a model and owns its document. Renaming updates
 * both the node text and the document name, and document changes are passed on as this item's
 * changes. BeginChange and EndChange form a change group: while it is open, ObjectChangedEvent
 * only stores the latest arguments. EndChange then raises them once, unless the change is
 * discarded.
 */
using System;
using System.Windows.Forms;

using Editor.Collections;
using Editor.Document;
using Editor.Project;

namespace Editor.Project
{
  public sealed partial class UseCase : TreeNode, IProjectItem, ISimpleList<IProjectItem>, IChangeHandler, ISaveable
  {
    /// <summary>
    /// Only the latest change in an open group is kept and replayed by EndChange.
    /// </summary>
    private EventArgs changeArgs;
    private UseCaseDocument document;
    private UseCaseModel model;
    private bool objectChanging;
    private bool saved;

    public bool Changing
    {
      get
      {
        return objectChanging;
      }
    }

    public UseCaseDocument Document
    {
      get
      {
        return document;
      }
    }

    public bool Composite
    {
      get
      {
        return false;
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
        // The node text and the document name are kept equal, and the change event follows both
        // writes.
        document.Name = value;
        ObjectChangedEvent(this, EventArgs.Empty);
      }
    }

    public IProjectItem ParentItem
    {
      get
      {
        return model;
      }
    }

    public bool Saved
    {
      get
      {
        return saved;
      }
      // Setting Saved raises no change event, unlike ItemName.
      set
      {
        saved = value;
      }
    }

    public event EventHandler ObjectChanged;
    public event EventHandler ObjectChanging;

    public UseCase(string name, UseCaseModel model)
    {
      changeArgs = null;

      // The document is built with the model, not this use case, as its owner.
      document = new UseCaseDocument(name, model);

      ImageIndex = 1;

      objectChanging = false;
      this.model = model;
      saved = false;

      SelectedImageIndex = 1;
      Text = name;
      // Document changes bubble up as this use case's changes, keeping the document as sender.
      document.ObjectChanged += new EventHandler(OnDocumentChanged);
    }

    public void BeginChange()
    {
      // There is no nesting count, so a second BeginChange is ignored and the first EndChange
      // closes the group.
      if (!objectChanging)
      {
        objectChanging = true;
        changeArgs = null;

        if (ObjectChanging != null)
          ObjectChanging(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// A group with no change leaves changeArgs null and raises nothing. A replayed document change
    /// carries this use case as sender, not the document.
    /// </summary>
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
      // Returns an empty array rather than null when nobody is subscribed.
      return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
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

    private void OnDocumentChanged(object sender, EventArgs eventArgs)
    {
      ObjectChangedEvent(sender, eventArgs);
    }
  }
}
