/*
 * A dictionary word with a definition and a bindable list of variations. Setting Name or
 * Variations raises ObjectChanged, or between BeginChange and EndChange stores the change to be
 * raised once at EndChange. Setting Name also raises PropertyChanged. CloneVariations gives a new
 * list filled with each variation's Clone result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Editor.Document;

namespace Editor.Project
{
  public sealed class DictionaryWord : INotifyPropertyChanged, IChangeHandler
  {
    /// <summary>
    /// Holds only the last change seen in an open group; later changes overwrite it rather than
    /// adding up.
    /// </summary>
    private EventArgs changeArgs;
    private string definition;
    private string name;
    private bool objectChanging;
    private BindingList<Variation> variations;

    public bool Changing
    {
      get
      {
        return objectChanging;
      }
    }

    public string Definition
    {
      get
      {
        return definition;
      }
      set
      {
        // No change event is raised for the definition.
        definition = value;
      }
    }

    public string Name
    {
      get
      {
        return name;
      }
      set
      {
        name = value;

        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs("Name"));

        ObjectChangedEvent(this, EventArgs.Empty);
      }
    }

    public BindingList<Variation> Variations
    {
      get
      {
        return variations;
      }
      set
      {
        variations = value;

        ObjectChangedEvent(this, EventArgs.Empty);
      }
    }

    public event EventHandler ObjectChanged;
    public event EventHandler ObjectChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    public DictionaryWord(string name, string definition)
    {
      changeArgs = null;

      this.definition = definition;
      this.name = name;

      objectChanging = false;

      // A new word always starts with twelve variations, each made from an empty string.
      variations = new BindingList<Variation>();
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
      variations.Add(new Variation(String.Empty));
    }

    public void BeginChange()
    {
      if (!objectChanging)
      {
        objectChanging = true;
        // A fresh group starts empty, so EndChange raises nothing unless Name or Variations was
        // set.
        changeArgs = null;

        if (ObjectChanging != null)
          ObjectChanging(this, EventArgs.Empty);
      }
    }

    public BindingList<Variation> CloneVariations()
    {
      var clonedVariations = new BindingList<Variation>();

      for (int i = 0; i < variations.Count; i++)
        clonedVariations.Add(variations[i].Clone());

      return clonedVariations;
    }

    public void EndChange(bool discardEvent)
    {
      if (objectChanging)
      {
        objectChanging = false;

        // With objectChanging now false, the stored change goes straight to ObjectChanged.
        if (!discardEvent && changeArgs != null)
          ObjectChangedEvent(this, changeArgs);
      }
    }

    public Delegate[] GetReferences()
    {
      // Returns the ObjectChanged subscribers, or an empty array when there are none.
      return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
    }

    public override string ToString()
    {
      return name;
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
  }
}
