/*
 * Represents one slot of a tool magazine as a set of properties: a name, position, id, type,
 * radius, length and tool-life data. The Create factories fill those properties on a new instance,
 * and the short overload sets all tool-life values to zero. Identity rests on Position alone:
 * CompareTo, Equals and GetHashCode all use it, so entries for the same slot match whatever their
 * other data. Disposal runs an empty cleanup hook for its path and then always hands off to the
 * base class.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Sylenix.Utils;

// ---------------------------------------------------------------------------
namespace Sylenix.Dental
{
  // ---------------------------------------------------------------------------
  public partial class MagazineEntry
    : WrappedUnmanaged
  {
    // ---------------------------------------------------------------------------
    public static MagazineEntry Create(string name, int position, int id, int type, double radius, double length, TimeSpan maxLifeTime, TimeSpan workTime, uint maxLifeTimeMinutes, uint workTimeMinutes)
    {
      // Properties are set one at a time after construction. Tool life is stored both as TimeSpan
      // values and as whole-minute counts, and this method does not derive either form from the
      // other.
      MagazineEntry magazineEntry = new MagazineEntry();
      magazineEntry.Name = name;
      magazineEntry.Position = position;
      magazineEntry.Id = id;
      magazineEntry.Type = type;
      magazineEntry.Radius = radius;
      magazineEntry.Length = length;
      magazineEntry.MaxLifeTime = maxLifeTime;
      magazineEntry.WorkTime = workTime;
      magazineEntry.MaxLifeTimeMinutes = maxLifeTimeMinutes;
      magazineEntry.WorkTimeMinutes = workTimeMinutes;
      return magazineEntry;
    }
    // ---------------------------------------------------------------------------
    public static MagazineEntry Create(string name, int position, int id, int type, double radius, double length)
    {
      // An entry without tool life data.
      return Create(name, position, id, type, radius, length, TimeSpan.Zero, TimeSpan.Zero, 0U, 0U);
    }
    // ---------------------------------------------------------------------------
    public virtual bool IsEmpty
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        // An entry is empty only when Id is 0 and Name is null or "". For example, Id 0 with Name
        // "Drill" is not empty, and any nonzero Id is never empty, whatever the Name.
        if (this.Id == 0)
        {
          result = string.IsNullOrEmpty(this.Name);
        }
        else
        {
          result = false;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------
    public virtual int CompareTo(object obj)
    {
      // A null argument or one that is not a MagazineEntry compares as -1, so this entry sorts
      // before it.
      MagazineEntry magazineEntry = obj as MagazineEntry;
      int result;
      if (magazineEntry == null)
      {
        result = -1;
      }
      else
      {
        if (this.Position == magazineEntry.Position)
        {
          result = 0;
        }
        else
        {
          // The sign starts at -1 and flips when this Position is larger. For example, Position 3
          // against 5 gives -1 and Position 5 against 3 gives 1.
          int sign = -1;
          if (this.Position > magazineEntry.Position)
          {
            sign = -sign;
          }
          result = sign;
        }
      }
      return result;
    }
    // ---------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object obj)
    {
      // Equality follows CompareTo, so two entries at the same Position are equal even if their
      // names or ids differ. A null argument gives false, because CompareTo returns -1 for it.
      return this.CompareTo(obj) == 0;
    }
    // ---------------------------------------------------------------------------	
    public override int GetHashCode()
    {
      // Returning Position keeps the hash consistent with Equals: entries that compare equal share
      // a Position and so share a hash.
      return this.Position;
    }
    // ---------------------------------------------------------------------------
    public override string ToString()
    {
      return this.Name;
    }
    // ---------------------------------------------------------------------------
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The managed path runs onDispose and the finalizer path runs onFinalize. The finally blocks
      // make sure base.Dispose still runs with the same flag if a hook throws.
      if (disposing)
      {
        try
        {
          this.onDispose();
        }
        finally
        {
          base.Dispose(true);
        }
        return;
      }
      try
      {
        this.onFinalize();
      }
      finally
      {
        base.Dispose(false);
      }
    }
    // ---------------------------------------------------------------------------	
    private void onDispose()
    {
    }
    // ---------------------------------------------------------------------------	
    private void onFinalize()
    {
    }
  }
}
