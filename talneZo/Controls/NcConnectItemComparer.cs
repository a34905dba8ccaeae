using System;
using System.Collections;
using System.ComponentModel;

using talneZo.Calculation;

namespace talneZo.Controls
{
  /// <summary>
  /// Sorts NcConnectItem rows by the chosen Column; with ShowActiveProcsOnTop set, items with a
  /// process start time come before all others.
  /// </summary>
  public class NcConnectItemComparer : IComparer
  {
    public string Column { get; set; }
    public ListSortDirection Direction { get; set; }

    public bool ShowActiveProcsOnTop { get; set; }

    public NcConnectItemComparer()
    {
    }

    public int Compare(object x, object y)
    {
      // Handle null values
      if (x == null && y == null)
      {
        return 0;
      }
      if (x == null && y != null)
      {
        return -1; // x is smaller than y if x is null
      }
      if (x != null && y == null)
      {
        return 1; // x is greater than y if y is null
      }

      // Any other item type throws InvalidCastException here.
      NcConnectItem listItemX = (NcConnectItem)x;
      NcConnectItem listItemY = (NcConnectItem)y;

      // Handle null values
      if (listItemX == null && listItemY == null)
      {
        return 0;
      }
      if (listItemX == null && listItemY != null)
      {
        return -1; // x is smaller than y if x is null
      }
      if (listItemX != null && listItemY == null)
      {
        return 1; // x is greater than y if y is null
      }

      // place running processes always on top
      if (ShowActiveProcsOnTop)
      {
        // DateTime.MinValue means no process was started; when both items lack a start time they
        // fall through to the column sort.
        if (listItemX.ProcStartTimeStamp != DateTime.MinValue || listItemY.ProcStartTimeStamp != DateTime.MinValue)
          // check if at least one has already a process start date
        {
          if (listItemY.ProcStartTimeStamp == DateTime.MinValue && listItemX.ProcStartTimeStamp != DateTime.MinValue)
          {
            return -1;
          }
          else if (listItemY.ProcStartTimeStamp != DateTime.MinValue && listItemX.ProcStartTimeStamp == DateTime.MinValue)
          {
            return 1;
          }
          else if (listItemY.ProcStartTimeStamp != DateTime.MinValue && listItemX.ProcStartTimeStamp != DateTime.MinValue)
          {
            // Arguments are swapped, so the most recently started process comes first.
            return listItemY.ProcStartTimeStamp.CompareTo(listItemX.ProcStartTimeStamp);
          }
        }
      }

      var columnName = Column;
      switch (columnName)
      {
        case "col_date":
        case "TimeStampCompare":
          // Both column names sort by TimeStampCompare.
          return Direction == ListSortDirection.Ascending
            ? listItemX.TimeStampCompare.CompareTo(listItemY.TimeStampCompare)
            : listItemY.TimeStampCompare.CompareTo(listItemX.TimeStampCompare);
      }
      // An unknown or null column leaves all items equal.
      return 0;
    }
  }
}
