using System;
using System.Runtime.InteropServices;
using fmAppBase.SWIG;
using velteZo;

namespace Sylenix.Dental
{ 
  public sealed partial class MillTemplateType : IDisposable
  {
    /// <summary>
    /// Creates a mill template type with a basic type. This may be e.g. Plate or Block.
    /// </summary>
    /// <param name="val">The type value as integer.</param>
    /// <param name="str">The string representation of the type.</param>
    private MillTemplateType(int val, string str)
    {
      // The cast keeps the bit pattern, so a value of -1 becomes 0xffffffff, the marker IsValid
      // treats as unset.
      mTypeVal = ((uint)val);
      mTypeStr = str;
    }
    /// <summary>
    /// Creates a mill template type with a part dependent type like e.g. Bridge.
    /// </summary>
    /// <param name="val">The type value as integer.</param>
    private MillTemplateType(int val)
    {
      mTypeVal = ((uint)val);
      // A part dependent type carries no string, so validity rests only on mTypeVal.
      mTypeStr = string.Empty;
    }

    /// <summary>
    /// 0xffffffff marks "no type value"; the parameterless constructor leaves it in place, so such
    /// an instance is invalid until a string is set.
    /// </summary>
    uint mTypeVal = 0xffffffff;
    string mTypeStr = string.Empty;
    private MillTemplateType()
    {
    }
    /// <summary>
    /// Checks if the mill type is valid.
    /// A valid type type is either a part dependent type != UserDefined or it
    /// uses a custom string for defining the type.
    /// If the type value is UserDefined the mill type is not valid.
    /// </summary>
    /// <returns>Returns True if the type is valid.</returns>
    public bool IsValid()
    {
      // Either a set value or a non-empty string is enough; both unset gives false.
      return (mTypeVal != 0xffffffff || (mTypeStr != null && mTypeStr != string.Empty));
    }

   
  /// <summary>
  /// Gets the type value as int
  /// </summary>
  public int TypeValue { get {  return (int)mTypeVal; } }

  /// <summary>
  /// Gets the type string
  /// </summary>
  public string TypeString { get {  return mTypeStr; } }

    
  /// <summary>
  /// This is a convenience function! If the type is valid and part dependent returns
  /// GetPartType->DisplayString, otherwise null.
  /// </summary>
  public string LocString { get {
    if (IsValid())
    {
      if (IsPartDependent())
      {
        return GetPartType().DisplayString;
      }

    }
    return null;
  }
  }

    /// <summary>
    /// Two invalid instances never compare equal, not even the same instance against itself, so
    /// Equals is not reflexive for invalid types.
    /// </summary>
    public sealed override bool Equals(object pOther)
    {
      MillTemplateType other = pOther as MillTemplateType;
      if ((other == null) || !(IsValid()) || !(other.IsValid()))
      {
        return (false);
      }
      return (mTypeVal == other.mTypeVal && mTypeStr == other.mTypeStr);
     }
    public static bool operator ==(MillTemplateType pt1, MillTemplateType pt2)
    {
      // Reference identity returns true before Equals runs, so x == x holds even for an invalid
      // instance while x.Equals(x) is false.
      if (Object.ReferenceEquals(pt1, pt2))
      {
        return (true);
      }
      if (Object.ReferenceEquals(pt1, null))
      {
        return (false);
      }
      if (Object.ReferenceEquals(pt2, null))
      {
        return (false);
      }
      return (pt1.Equals(pt2));
    }

    public static bool operator !=(MillTemplateType pt1, MillTemplateType pt2)
    {
      // Mirrors operator == so that != stays its exact negation, including for invalid instances.
      if (Object.ReferenceEquals(pt1, pt2))
      {
        return (false);
      }
      if (Object.ReferenceEquals(pt1, null))
      {
        return (true);
      }
      if (Object.ReferenceEquals(pt2, null))
      {
        return (true);
      }
      return (!pt1.Equals(pt2));
    }

    /// <summary>
    /// Convenience function to cleanup all resources that are hold by this object.
    /// </summary>
    /// <param name="safeClean">if true do cleanup</param>
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool safeClean)
    {
    }

    /// <summary>
    /// Cleanup all resources that are hold by this object.
    /// </summary>
    public void Dispose()
    {
      // The protected overload has an empty body, so disposing releases nothing here.
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
