/*
 * Magazine slot entry that wraps a native object, is filled field by field through Create, and is
 * identified by its Position. CompareTo, Equals and GetHashCode all key on Position, so two
 * entries at the same position are equal whatever their names or ids. Disposal follows the
 * WrappedUnmanaged pattern with empty release hooks.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Sylenix.Utils;

namespace Sylenix.DentalDB
{
  public sealed partial class MagazineEntry : WrappedUnmanaged
  {    
    /// <summary>
    /// Assigns each argument through its property setter in order. The TimeSpan and minute-count
    /// forms of life time and work time are taken separately and are not reconciled.
    /// </summary>
    static public MagazineEntry Create(string name, int position, int id, int type, double radius, double length, TimeSpan maxLifeTime, TimeSpan workTime, uint maxLifeTimeMinutes, uint workTimeMinutes)
    {
      MagazineEntry entry = new MagazineEntry();
      entry.Name = name;
      entry.Position = position;
      entry.Id = id;
      entry.Type = type;
      entry.Radius = radius;
      entry.Length = length;
      entry.MaxLifeTime = maxLifeTime;
      entry.WorkTime = workTime;
      entry.MaxLifeTimeMinutes = maxLifeTimeMinutes;
      entry.WorkTimeMinutes = workTimeMinutes;
      return entry;
    }

    /// <summary>
    /// An entry is empty only when Id is 0 and Name is null or empty. An entry with id 0 but a name
    /// is not empty.
    /// </summary>
    public bool IsEmpty{ [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get { return (this.Id == 0 && string.IsNullOrEmpty(this.Name)) ? true : false; } }

    #region unspecified
    void ReleaseManaged()
    {
    }

    void ReleaseUnmanaged()
    {
    }
    #endregion
    #region IComparable Members

    /// <summary>
    /// Example: positions 3 and 5 give -1, positions 5 and 3 give 1, and equal positions give 0.
    /// Null or a non-entry gives -1, so Equals is false for it.
    /// </summary>
    public int CompareTo(object obj)
    {
      MagazineEntry magazineEntry = obj as MagazineEntry;
      if (magazineEntry == null) { return -1; }
      if (this.Position == magazineEntry.Position) { return 0; }
      int ret = -1;
      if (this.Position > magazineEntry.Position) { ret = -ret; }
      return ret;
    }

    #region Overrides for Object
    #region Object.Equals

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public sealed override bool Equals(object obj)
    {
      return (this.CompareTo(obj) == 0);
    }

    #endregion
    #region Object.GetHashCode

    public sealed override int GetHashCode()
    {
      return this.Position;
    }
    #endregion
    #region Object.ToString

    public sealed override String ToString()
    {
      return Name;
    }
    #endregion
    #endregion
    #endregion
    #region dispose
    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          ReleaseManaged();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          ReleaseUnmanaged();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
    #endregion
  }
}
