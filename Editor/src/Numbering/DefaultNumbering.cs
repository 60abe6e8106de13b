/*
 * Holds a hierarchical item number such as "1.2.3", optionally prefixed by a label, as a list of
 * ShortNumber parts with one part per level. Increase and Decrease change only the last part,
 * while IncreaseLevel and DecreaseLevel add or drop a part within one to eight parts. These four
 * raise ObjectChanged on success with NumberingArgs giving the number and level deltas. Between
 * BeginChange and EndChange those deltas are summed and raised once at EndChange unless discarded.
 * NextNumber and PreviousNumber work on a clone, so they never alter the original.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Numbering
{
  public sealed class DefaultNumbering : INumbering, ICloneable<INumbering>, IComparable<INumbering>, IChangeHandler
  {
    #region Attributes

    private NumberingArgs changeArgs;
    private string label;
    /// <summary>
    /// The constructors and Reset leave exactly one entry; the last entry is the part that Increase
    /// and Decrease act on.
    /// </summary>
    private List<ShortNumber> numbers;
    /// <summary>
    /// True between BeginChange and EndChange, while ObjectChangedEvent collects deltas in
    /// changeArgs instead of raising ObjectChanged.
    /// </summary>
    private bool objectChanging;

    #endregion

    #region Properties

    public bool Changing
    {
      get
      {
        return objectChanging;
      }
    }

    public string Label
    {
      get
      {
        return label;
      }
      set
      {
        label = value;
      }
    }

    public int Level
    {
      get
      {
        return numbers.Count;
      }
    }

    public string LongestNumber
    {
      get
      {
        // Builds the widest text at this depth from each part's Longest, e.g. label "A" and three
        // parts give "A99.99.99".
        StringBuilder builder = new StringBuilder();

        builder.Append(label);

        for (int i = 0; i < numbers.Count - 1; i++)
        {
          builder.Append(numbers[i].Longest);
          builder.Append('.');
        }

        builder.Append(numbers[numbers.Count - 1].Longest);

        return builder.ToString();
      }
    }

    internal List<ShortNumber> Numbers
    {
      get
      {
        return numbers;
      }
    }

    #endregion

    #region Events

    public event EventHandler ObjectChanged;
    public event EventHandler ObjectChanging;

    #endregion

    #region Constructors

    public DefaultNumbering()
    {
      label = String.Empty;
      numbers = new List<ShortNumber>();

      // All item numbers must start with at least one ordinal number ("1").
      numbers.Add(new ShortNumber());
    }
    
    public DefaultNumbering(string label)
    {
      changeArgs = null;

      this.label = label;
      numbers = new List<ShortNumber>();
      objectChanging = false;

      // All item numbers must start with at least one ordinal number ("1").
      numbers.Add(new ShortNumber());
    }

    #endregion

    #region Methods

    public void BeginChange()
    {
      if (!objectChanging)
      {
        objectChanging = true;
        // A new group starts with no delta, so EndChange raises nothing if no change happened
        // inside it.
        changeArgs = null;

        if (ObjectChanging != null)
          ObjectChanging(this, EventArgs.Empty);
      }
    }

    public INumbering Clone()
    {
      DefaultNumbering clonedItem = new DefaultNumbering();
      clonedItem.Label = label;

      // The list view item is always constructed with one ordinal number.
      clonedItem.Numbers.Clear();

      for (int i = 0; i < numbers.Count; i++)
      {
        clonedItem.Numbers.Add(numbers[i].Clone());
      }

      return clonedItem;
    }

    public void Copy(INumbering other, int level)
    {
      if (other == null)
        throw new ArgumentNullException("other");

      DefaultNumbering copy = other as DefaultNumbering;

      if (copy == null)
        throw new ArgumentException("Argument not " + GetType().Name, "other");

      // Replaces all parts with clones of the first level parts of other and raises no change
      // event; level must not exceed other's Level or the list indexer throws.
      numbers.Clear();

      for (int i = 0; i < level; i++)
      {
        numbers.Add(copy.Numbers[i].Clone());
      }
    }

    public bool Decrease(short difference)
    {
      // Fails without an event when the last part would drop below 1, e.g. part 1 with difference
      // 1.
      bool result = numbers[numbers.Count - 1].Decrease(difference);

      if (result)
        ObjectChangedEvent(this, new NumberingArgs(Convert.ToInt16(-difference), 0));

      return result;
    }

    public bool DecreaseLevel()
    {
      // This method never removes the first part, so the number keeps at least one level.
      if (numbers.Count > 1)
      {
        numbers.RemoveAt(numbers.Count - 1);

        ObjectChangedEvent(this, new NumberingArgs(0, -1));

        return true;
      }

      return false;
    }

    public void EndChange(bool discardEvent)
    {
      if (objectChanging)
      {
        objectChanging = false;

        // A discarded group drops its summed delta; otherwise the delta goes through
        // ObjectChangedEvent, which now that objectChanging is false reaches ObjectChanged
        // directly.
        if (!discardEvent && changeArgs != null)
          ObjectChangedEvent(this, changeArgs);
      }
    }

    public Delegate[] GetReferences()
    {
      return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
    }

    public bool Increase(short difference)
    {
      bool result = numbers[numbers.Count - 1].Increase(difference);

      if (result)
        ObjectChangedEvent(this, new NumberingArgs(difference, 0));

      return result;
    }

    public bool IncreaseLevel()
    {
      // At most eight levels; a new level starts at 1, e.g. 2.3 becomes 2.3.1.
      if (numbers.Count < 0x8)
      {
        numbers.Add(new ShortNumber());

        ObjectChangedEvent(this, new NumberingArgs(0, 1));

        return true;
      }

      return false;
    }

    public INumbering NextNumber()
    {
      INumbering clonedItem = Clone();

      // Adds one to the last part of the copy; at 99 the increase fails and null is returned.
      if (clonedItem.Increase(1))
        return clonedItem;
      else
        return null;
    }

    public INumbering PreviousNumber()
    {
      INumbering clonedItem = Clone();

      if (clonedItem.Decrease(1))
        return clonedItem;
      else
        return null;
    }

    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();

      builder.Append(label);

      // Joins the parts' current values with dots after the label, e.g. label "A" with parts 1 and
      // 2 gives "A1.2".
      for (int i = 0; i < numbers.Count - 1; i++)
      {
        builder.Append(numbers[i].Current);
        builder.Append('.');
      }

      builder.Append(numbers[numbers.Count - 1].Current);

      return builder.ToString();
    }

    #endregion

    #region INumbering Members

    public int CompareTo(INumbering other)
    {
      if (other == null)
        throw new ArgumentNullException("other");

      DefaultNumbering otherNumbering = other as DefaultNumbering;

      // Numberings of other types are ordered by their text alone.
      if (otherNumbering == null)
        return String.Compare(ToString(), other.ToString());

      // Compare both numbers on a per item basis.

      int signum = 0;

      // Parts are compared level by level; on an equal shared prefix the shorter number comes
      // first, e.g. 1.2 before 1.2.1, while 1.3 comes after 1.2.5 at the second part.
      if (numbers.Count <= otherNumbering.Numbers.Count)
      {
        for (int i = 0; i < numbers.Count; i++)
        {
          signum = numbers[i].CompareTo(otherNumbering.Numbers[i]);

          if (signum != 0)
            return signum;
        }

        if (numbers.Count < otherNumbering.Numbers.Count)
          signum = -1;
      }

      if (numbers.Count > otherNumbering.Numbers.Count)
      {
        for (int i = 0; i < otherNumbering.Numbers.Count; i++)
        {
          signum = numbers[i].CompareTo(otherNumbering.Numbers[i]);

          if (signum != 0)
            return signum;
        }

        signum = 1;
      }

      return signum;
    }

    public void Reset()
    {
      numbers.Clear();

      // All item numbers must start with at least one ordinal number ("1").
      numbers.Add(new ShortNumber());
    }

    #endregion

    #region Internal Methods

    private void ObjectChangedEvent(object sender, NumberingArgs eventArgs)
    {
      if (objectChanging)
      {
        // Changes inside a group are summed, e.g. Increase(1) then IncreaseLevel gives number 1,
        // level 1. The constructor takes the number change first.
        if (changeArgs == null)
          changeArgs = eventArgs;
        else
          changeArgs = new NumberingArgs((short) (eventArgs.Number + changeArgs.Number), (short) (eventArgs.Level + changeArgs.Level));
      }
      else
        if (ObjectChanged != null)
          ObjectChanged(sender, eventArgs);
    }

    #endregion
  }
}
