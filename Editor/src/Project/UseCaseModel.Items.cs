using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Editor.Project
{
  public sealed partial class UseCaseModel
  {
    public void InsertRange(int index, IProjectItem[] items)
    {
      for (int i = 0; i < items.Length; i++)
        Insert(index + i, items[i]);
    }

    public void RemoveRange(int index, int length)
    {
      for (int i = 0; i < length; i++)
        RemoveAt(index);
    }

    /// <summary>
    /// The actors in the order they are saved: sorted by name the way Insert sorts them, equal
    /// names kept in their order, so loading them one by one gives the same order and a saved
    /// actor can be found again by its position.
    /// </summary>
    internal List<Actor> SavedActors()
    {
      List<Actor> actors = new List<Actor>();
      foreach (TreeNode node in Nodes)
        if (node is Actor)
          actors.Add(node as Actor);
      return actors.OrderBy(actor => actor.ItemName, StringComparer.CurrentCulture).ToList();
    }

    /// <summary>
    /// Reads the name, then each actor and use case element handed on, in that order.
    /// </summary>
    public bool Load(Arguments arguments)
    {
      XmlElement element = XmlArguments.ElementOf(arguments);
      if (element == null)
        return false;

      ItemName = element.GetAttribute("name");
      foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
      {
        IProjectItem item;
        if (child.Name == "actor")
          item = CreateSubItem(new ActorArguments(child.GetAttribute("name")));
        else if (child.Name == "useCase")
          item = CreateSubItem(new UseCaseArguments(child.GetAttribute("name")));
        else
          return false;
        if (!item.Load(new XmlArguments(child)))
          return false;
      }
      saved = true;
      return true;
    }

    public bool Save(Arguments arguments)
    {
      XmlElement element = XmlArguments.ElementOf(arguments);
      if (element == null)
        return false;

      element.SetAttribute("name", ItemName);
      foreach (Actor actor in SavedActors())
        if (!actor.Save(new XmlArguments(XmlArguments.AddChild(element, "actor"))))
          return false;
      foreach (TreeNode node in Nodes)
        if (node is UseCase && !(node as UseCase).Save(new XmlArguments(XmlArguments.AddChild(element, "useCase"))))
          return false;
      saved = true;
      return true;
    }
  }
}
