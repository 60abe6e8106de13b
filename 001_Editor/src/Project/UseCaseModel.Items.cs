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

    public bool Load(Arguments arguments)
    {
      return false;
    }

    public bool Save(Arguments arguments)
    {
      return false;
    }
  }
}
