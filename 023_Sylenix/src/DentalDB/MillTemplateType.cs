/*
 * Value-like template type identified by a numeric value, a string, or both, with uint.MaxValue
 * meaning no numeric value. Validity, equality and the == and != operators are built on those two
 * fields. LocString defers to the part type lookup for part-dependent types. Disposal does nothing
 * beyond suppressing finalization.
 */
using System;

using Sylenix.Utils;

namespace Sylenix.DentalDB
{
  public sealed partial class MillTemplateType : IDisposable
  {
    private MillTemplateType(int val, string str)
    {
      // The int is cast to uint, so -1 becomes uint.MaxValue and gives the same no-value state as
      // the default.
      mTypeVal = (uint)val;
      mTypeStr = str;
    }

    private MillTemplateType(int val)
    {
      mTypeVal = (uint)val;
      mTypeStr = string.Empty;
    }

    /// <summary>
    /// uint.MaxValue means no numeric value is set.
    /// </summary>
    private uint mTypeVal = uint.MaxValue;
    private string mTypeStr = string.Empty;

    private MillTemplateType()
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool IsValid() 
    {
      // A type is valid when a numeric value is set or the string is non-empty. Example: (5, "")
      // is valid, while (-1, "") is not.
      return (mTypeVal != uint.MaxValue || ((mTypeStr != null && mTypeStr != string.Empty)) ? true : false);
    }

    #region properties
    public int TypeValue
    {
      get { return (int)mTypeVal; }
    }

    public string TypeString
    {
      get { return mTypeStr; }
    }

    /// <summary>
    /// Returns null for invalid or part-independent types.
    /// </summary>
    public string LocString
    {
      get
      {
        if (this.IsValid() && this.IsPartDependent())
        {
          return this.GetPartType().DisplayString;
        }

        return null;
      }
    }
    #endregion 

    #region overrides
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public override bool Equals(object pOther)
    {
      MillTemplateType pSTypeOther = pOther as MillTemplateType;
      if (pSTypeOther != null && this.IsValid() && pSTypeOther.IsValid())
      {
        // Two valid types are equal when either a set value or a non-empty string matches, so equality is
        // not transitive and GetHashCode is not overridden to match it.
        return ((this.mTypeVal != uint.MaxValue && this.mTypeVal == pSTypeOther.mTypeVal) || (!string.IsNullOrEmpty(this.mTypeStr) && this.mTypeStr == pSTypeOther.mTypeStr)) ? true : false;
      }

      return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool operator ==(MillTemplateType pt1, MillTemplateType pt2)
    {
      if (object.ReferenceEquals(pt1, pt2))
      {
        return true;
      }
      if (object.ReferenceEquals(pt1, null))
      {
        return false;
      }
      if (object.ReferenceEquals(pt2, null))
      {
        return false;
      }

      return pt1.Equals(pt2);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool operator !=(MillTemplateType pt1, MillTemplateType pt2)
    {
      if (object.ReferenceEquals(pt1, pt2))
      {
        return false;
      }
      if (object.ReferenceEquals(pt1, null))
      {
        return true;
      }
      if (object.ReferenceEquals(pt2, null))
      {
        return true;
      }

      return !pt1.Equals(pt2);
    }
    #endregion


    #region dispose
    protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    #endregion
  }
}
