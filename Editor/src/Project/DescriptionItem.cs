/*
 * A named item whose Name setter raises PropertyChanged for "Name" on every assignment, even of
 * the same value; the constructor sets the name without raising it.
 */
using System.ComponentModel;

namespace Editor.Project
{
  public sealed class DescriptionItem : INotifyPropertyChanged
  {
    private string name;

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
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public DescriptionItem(string name)
    {
      this.name = name;
    }

    public override string ToString()
    {
      return name;
    }
  }
}
