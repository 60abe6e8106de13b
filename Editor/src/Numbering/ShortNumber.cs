/*
 * One part of a hierarchical number, kept between 1 and 99. It starts at 1, and Increase and
 * Decrease change it only when the difference is positive and the result stays in that range.
 */
using System;

namespace Editor.Numbering
{
  public sealed class ShortNumber : INumber, IComparable<INumber>, ICloneable<ShortNumber>
  {
    #region Attributes

    private short number;

    #endregion

    #region Properties

    public string Current
    {
      get
      {
        return number.ToString();
      }
    }

    public string Longest
    {
      get
      {
        // The width is fixed at two digits whatever the current value.
        short longest = 99;
        return longest.ToString();
      }
    }

    internal short Value
    {
      get
      {
        return number;
      }
      set
      {
        number = value;
      }
    }

    #endregion

    #region Constructors

    public ShortNumber()
    {
      number = 1;
    }

    #endregion

    #region Methods

    public ShortNumber Clone()
    {
      ShortNumber clonedItem = new ShortNumber();
      clonedItem.Value = number;

      return clonedItem;
    }

    public int CompareTo(INumber other)
    {
      if (other == null)
        return 1;

      if (other is ShortNumber)
        return number.CompareTo(((ShortNumber) other).Value);

      // Other INumber types are ordered by their Current text, so "10" sorts before "9".
      return String.Compare(Current, other.Current);
    }

    public bool Decrease(short difference)
    {
      // The value stays at least 1, e.g. 3 with difference 2 gives 1, but difference 3 fails.
      if (difference > 0 && number > difference)
      {
        number -= difference;
        return true;
      }

      return false;
    }

    public bool Increase(short difference)
    {
      if (difference > 0 && number + difference <= 99)
      {
        number += difference;
        return true;
      }

      return false;
    }

    #endregion
  }
}
