/*
 * Gives a use case an item list that is always empty, and loads and saves the use case through an
 * XML element. Index reads and removals by position throw ArgumentOutOfRangeException, adding and
 * inserting throw NotSupportedException, and lookups and removals by item report not found. Load
 * and Save keep the name in the element's name attribute and the rows as its child elements.
 */
using System;
using System.Xml;

namespace Editor.Project
{
  /// <summary>
  /// A use case is a leaf of the project tree: it holds no items, only its document.
  /// </summary>
  public sealed partial class UseCase
  {
    public IProjectItem this[int index]
    {
      get
      {
        throw new ArgumentOutOfRangeException("index");
      }
    }

    public int ItemCount
    {
      get
      {
        return 0;
      }
    }

    public void Add(IProjectItem item)
    {
      throw new NotSupportedException();
    }

    public void Clear()
    {
    }

    public IProjectItem CreateSubItem(Arguments arguments)
    {
      return null;
    }

    public int IndexOf(IProjectItem item)
    {
      return -1;
    }

    public int IndexOf(IProjectItem item, int startIndex)
    {
      return -1;
    }

    public void Insert(int index, IProjectItem item)
    {
      throw new NotSupportedException();
    }

    public void InsertRange(int index, IProjectItem[] items)
    {
      throw new NotSupportedException();
    }

    public bool Remove(IProjectItem item)
    {
      return false;
    }

    public void RemoveAt(int index)
    {
      throw new ArgumentOutOfRangeException("index");
    }

    public void RemoveRange(int index, int length)
    {
      throw new ArgumentOutOfRangeException("index");
    }

    /// <summary>
    /// Reads the name and the document's rows from the use case element handed on.
    /// </summary>
    public bool Load(Arguments arguments)
    {
      XmlElement element = XmlArguments.ElementOf(arguments);
      if (element == null)
        return false;

      ItemName = element.GetAttribute("name");
      // On false the name is already set and saved keeps its old value.
      if (!document.ReadRows(element))
        return false;
      saved = true;
      return true;
    }

    public bool Save(Arguments arguments)
    {
      XmlElement element = XmlArguments.ElementOf(arguments);
      if (element == null)
        return false;

      element.SetAttribute("name", ItemName);
      // Row elements go straight under the use case element, beside its name attribute, which is
      // where Load reads them.
      document.WriteRows(element);
      saved = true;
      return true;
    }
  }
}
