/*
 * Tool holder properties object ordered by Name; CompareTo returns -1 for null or any non-holder
 * object.
 */
using System;

using Sylenix.Utils;

namespace Sylenix.DentalDB
{
  public sealed class ToolHolder : Dental.Properties, System.IComparable
  {
    #region IComparable Members

    public int CompareTo(object obj)
    {
      ToolHolder pSOther = obj as ToolHolder;
      if (pSOther == null) { return -1; }
      return string.Compare(this.Name, pSOther.Name);
    }

    #endregion

  }
}
