/*
 * Managed views over native sinter pin and tag profiles, plus the set classes that hold their
 * native collections. Each property getter and setter forwards straight to NativeModule with the
 * pointer from sinterPinProfile() or tagProfile(), so values live in the native object and nothing
 * is cached here. Profiles sort by Name through CompareTo, which returns -1 for null or any object
 * of another type. Each set class disposes the same way: it clears its stored pointer, then calls
 * the matching NativeModule release.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Sylenix.Utils;
using Sylenix.Geo;

namespace Sylenix.DentalDB
{
  /// <summary>
  /// Plain holder for an angle and a diameter, with no native backing and no range checks.
  /// </summary>
  public sealed class SinterPinProfileParams
  {
    double mAngle;
    double mDiameter;

    public double Angle
    {
      set { mAngle = value; }
      get { return mAngle; }
    }

    public double Diameter
    {
      set { mDiameter = value; }
      get { return mDiameter; }
    }
  }

  public sealed partial class SinterPinProfile : Dental.Properties, System.IComparable
  {
    /// <summary>
    /// Every read and write goes to the native sinter pin profile.
    /// </summary>
    unsafe public double Size
    {
      set
      {
        NativeModule.SetSinterPinSize(sinterPinProfile(), value);
      }

      get
      {
        return NativeModule.GetSinterPinSize(sinterPinProfile());
      }
    }

    unsafe public bool IsUserdefined
    {
      // U1 marshals the bool as a single byte.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return NativeModule.IsSinterPinUserdefined(sinterPinProfile());
      }
    }

    public sealed override String ToString()
    {
      return this.Name;
    }

   #region IComparable Members

    /// <summary>
    /// Returns -1 for null or any object that is not a SinterPinProfile, so such objects never
    /// compare as equal. Otherwise it does a culture-sensitive comparison of Name; for example,
    /// "Alpha" against "Beta" gives a negative value.
    /// </summary>
    public int CompareTo(object obj)
    {
      SinterPinProfile pSOther = obj as SinterPinProfile;
      if (pSOther == null){ return -1; }
      return string.Compare(this.Name, pSOther.Name);
    }
    #endregion
  }

  public sealed class SinterPinProfileSet : IDisposable
  {
    unsafe private mellanor.sinterPinProfileSet* mpInstance = null;

    #region dispose -----------------
    unsafe private void ReleaseInstance()
    {
      if (mpInstance != null)
      {
        // Because the pointer is nulled first, a second call skips the native release.
        mpInstance = null;
        NativeModule.ReleaseSinterPinProfileSet();
      }
    }

    /// <summary>
    /// Only disposing == true releases; a call with false does nothing.
    /// </summary>
    unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        if (mpInstance != null)
        {
          mpInstance = null;
          NativeModule.ReleaseSinterPinProfileSet();
        }
      }
    }
    #endregion-----------
    public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
  }

  #region tag profile
  public sealed partial class TagProfile : Dental.Properties, System.IComparable
  {
    unsafe public TagContentType ContentType
    {
      set
      {
        // The cast converts by underlying value, so the managed and native enums must share their
        // numbering.
        NativeModule.SetTagContentType(tagProfile(), (mellanor.eTagContentType)value);
      }

      get
      {
        return (TagContentType)NativeModule.GetTagContentType(tagProfile());
      }
    }

    unsafe public TagContentPattern ContentPattern
    {
      set
      {
        NativeModule.SetTagContentPattern(tagProfile(), (mellanor.eTagContentPattern)value);
      }

      get
      {
        return (TagContentPattern)NativeModule.GetTagContentPattern(tagProfile());
      }
    }

    /// <summary>
    /// The value is passed to native code as given, with no range validation here.
    /// </summary>
    unsafe public int ContentMaxChars
    {
      set
      {
        NativeModule.SetTagContentMaxChars(tagProfile(), value);
      }

      get
      {
        return NativeModule.GetTagContentMaxChars(tagProfile());
      }
    }

    unsafe public double TextHeight
    {
      set
      {
        NativeModule.SetTagTextHeight(tagProfile(), value);
      }

      get
      {
        return NativeModule.GetTagTextHeight(tagProfile());
      }
    }

    unsafe public bool OutlineClosed
    {
      // The param and return U1 attributes marshal the flag as one byte in both directions.
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        NativeModule.SetTagOutlineClosed(tagProfile(), value);
      }

      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return NativeModule.IsTagOutlineClosed(tagProfile());
      }
    }
    unsafe public bool Occlusal
    {
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        NativeModule.SetTagOcclusal(tagProfile(), value);
      }

      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return NativeModule.IsTagOcclusal(tagProfile());
      }
    }
    
    unsafe public bool IsActive
    {
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        NativeModule.SetTagActive(tagProfile(), value);
      }

      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return NativeModule.IsTagActive(tagProfile());
      }
    }
    unsafe public bool IsUserdefined
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return NativeModule.IsTagUserdefined(tagProfile());
      }
    }

    public sealed override String ToString()
    {
      return Name;
    }

   #region IComparable Members

    /// <summary>
    /// Uses the same ordering as SinterPinProfile: null or another type returns -1, otherwise Name
    /// decides.
    /// </summary>
    public int CompareTo(object obj)
    {
      TagProfile pSOther = obj as TagProfile;
      if (pSOther == null){ return -1; }
      return string.Compare(this.Name, pSOther.Name);
    }
    #endregion
  }

  public sealed class TagProfileSet : IDisposable
  {
    unsafe private mellanor.tagProfileSet* mpInstance = null;

    #region dispose -----------------
    unsafe private void ReleaseInstance()
    {
      if (mpInstance != null)
      {
        mpInstance = null;
        NativeModule.ReleaseTagProfileSet();
      }
    }

    /// <summary>
    /// Repeats the ReleaseInstance steps, but only when disposing is true.
    /// </summary>
    unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        if (mpInstance != null)
        {
          mpInstance = null;
          NativeModule.ReleaseTagProfileSet();
        }
      }
    }
    #endregion-----------
    public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
  }
  #endregion
}
