using System;
using System.Runtime.InteropServices;
using fmAppBase.SWIG;
using velteZo;
using fmUtils;
using Sylenix.Utils;

namespace Sylenix.Dental
{ 
  /*!
   * \brief This is the equivalent to MillStrategyObject in c++.
   *
   * Note that the Name is not guaranteed to be unique in general. se the
   * MillStrategyName object to convert the Strings to one that conforms with the JSC
   * esp. regarding the forbidden characters.
   */
  public sealed partial class MillStrategyProfile : WrappedUnmanaged, IComparable
  { 
    /// <summary>
    /// Assign the mill strategy using existing handles.
    /// Will overwrite all properties that are already in the current profile with current strategy properties.
    /// </summary>
    /// <param name="strategy">The millstrategy to use</param>
    /// <param name="byJobName">Use jobname instead of strategy name</param>
    public void AssignOverridden(MillStrategy strategy, [MarshalAs(UnmanagedType.U1)] bool byJobName)
    {
      // The trailing true is the default of the wider overload.
      AssignOverridden(strategy, byJobName, true);
    }

    public int CompareTo(object obj)
    {
      MillStrategyProfile rhs = obj as MillStrategyProfile;
      // A null or foreign object sorts first, so Equals on such an argument is always false.
      if (rhs == null)
        return(-1);

      // String.Compare uses the culture-sensitive ordering, and null names sort first.
      return(System.String.Compare(Name, rhs.Name));
    }
    
    public sealed override bool Equals(object obj)
    {
      return(CompareTo(obj) == 0);
    }
    
    public sealed override int GetHashCode()
    {
      // Two profiles that are equal by name hash alike; a null Name throws here.
      return(Name.GetHashCode());
    }
    
    public sealed override string ToString()
    {
      return(Name);
    }
  }

  /// <summary>
  /// A multiply-reference counted, memory managed collection of MillStrategyProfile.
  /// </summary>
  public sealed partial class MillStrategyProfileSet : IDisposable
  {
    unsafe private veltezo.namedProfileSet* mpInstance;
    unsafe private veltezo.namedProfileDefaultSet* mpInstanceDefault;

    /// <summary>
    /// Clean up all resources that are hold by this object. Note that after calling this
    /// method the object shall not be used any further.
    /// </summary>
    private unsafe void AttemptToCleanUp()
    {
      if (mpInstance != null)
      {
        // The pointer is cleared before the native release, so a second call does nothing.
        mpInstance = null;
        Module1.aldd();
      }

      if (mpInstanceDefault != null)
      {
        mpInstanceDefault = null;
        // Each field is released on its own, so a set that has only one of them releases only that
        // one.
        Module1.aldn();
      }
    }

    /// <summary>
    /// Gets all stored MillStrategy profiles of the specified profile LEVEL in the active database.
    /// </summary>
    /// <param name="level">Profile LEVEL</param>
    /// <returns>Array of MillStrategy</returns>
    public MillStrategyProfile[] GetAll(ProfileLevel level)
    { 
      // The null second argument selects the default of the wider overload.
      return GetAll(level, null);
    }

    protected void Dispose([MarshalAs(UnmanagedType.U1)]bool safe)
    {
      if (safe)
      {
        // Nothing happens on the unsafe path, so the native release depends on Dispose being
        // called explicitly.
        AttemptToCleanUp();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
