/*
 * Mill strategy profile domain object attached to a native index pointer at construction.
 * Equality, ordering and hashing all use Name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;
using Sylenix.Geo;

namespace Sylenix.DentalDB
{
  public sealed partial class MillStrategyProfile : Dental.DomainObject, System.IComparable
  {
    /// <summary>
    /// If setMillStrategyProfile throws, the flag stays false and the base object is disposed
    /// before the exception propagates. This keeps a half-built profile from holding its resources.
    /// </summary>
    unsafe internal MillStrategyProfile(SylenixNative.Index* p)
    {
      bool constructed = false;
      try
      {
        setMillStrategyProfile(p);
        constructed = true;
      }
      finally
      {
        if (!constructed) { base.Dispose(true); }
      }
    }

    #region operations

    /// <summary>
    /// Forwards with the third argument set to true.
    /// </summary>
    public void AssignOverridden(MillStrategy strategy, [MarshalAs(UnmanagedType.U1)] bool byJobName) 
    {
      AssignOverridden(strategy, byJobName, true);
    }
#endregion
    #region IComparable Members

    public int CompareTo(object obj)
    {
      MillStrategyProfile pSOther = obj as MillStrategyProfile;
      if (pSOther == null) { return -1; }
      return string.Compare(this.Name, pSOther.Name);
    }
    
    #region Overrides for Object
    #region Object.Equals

    [return: MarshalAs(UnmanagedType.U1)]
    public sealed override bool Equals(object obj)
    {
      return (this.CompareTo(obj) == 0);
    }
    #endregion
    #region Object.GetHashCode

    /// <summary>
    /// Uses the hash of Name, matching Equals, which compares by Name.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.Name.GetHashCode();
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
  }
}
