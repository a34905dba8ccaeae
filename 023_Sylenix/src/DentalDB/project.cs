/*
 * Holds the update center application's native-backed entry points and several small DentalDB
 * types. UpdateCenterApp forwards the folder reset and the database preload to NativeModule only
 * when its native pointer is non-null. It also sets up a native observer lazily when the first
 * FinalizeLoadAppSettings handler is added. The other types are name-ordered domain objects
 * (FixtureType, Machinetool), plain data holders for slot and fixture adjustments, and empty set
 * classes.
 */
using System;
using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;

namespace Sylenix.DentalDB
{
  ///<summary>  
  /// Provides specific settings for updatecenter application.
  ///</summary>
  public sealed partial class UpdateCenterApp : Application
  {
    ///<summary>
    /// Use this method to set the databases folders to defaults.
    ///</summary>
    public unsafe  void SetDefaultDbFolders()
    {
      unsafe
      {
        // A null native pointer turns the call into a silent no-op.
        mellanor.updateCenterApp* pthis = updateCenterApp();
        
        if (pthis != null) {
          NativeModule.SetDefaultDbFolders(pthis);
        }
      }
    
    }
  
    /// <summary>
    /// Null until the first handler subscribes; setupObserver creates it.
    /// </summary>
    unsafe private updateCenterAppObserver* mpObserver = null;
    
    /// <summary>
    /// Occurs during the load application settings.
    /// </summary>
    public unsafe event FinalizeLoadAppSettingsHandler FinalizeLoadAppSettings
    {
      add
      {
        unsafe
        {
          if (mpObserver == null) setupObserver();
        }
        mpFinalizeLoadAppSettings = (FinalizeLoadAppSettingsHandler) Delegate.Combine(mpFinalizeLoadAppSettings, value);
      }
      remove
      {
        unsafe
        {
          mpFinalizeLoadAppSettings = (FinalizeLoadAppSettingsHandler) Delegate.Remove(mpFinalizeLoadAppSettings, value);
          // When the last handler is removed, checkObserverRequired decides what happens to the
          // observer.
          if (mpFinalizeLoadAppSettings == null) checkObserverRequired();
        }
      }
    }
    
    private FinalizeLoadAppSettingsHandler mpFinalizeLoadAppSettings = null;

    /// <summary>
    /// pSender is passed through to every handler in the chain.
    /// </summary>
    public void raise_FinalizeLoadAppSettings(object pSender)
    {
      if (mpFinalizeLoadAppSettings != null)
      {
        mpFinalizeLoadAppSettings(pSender);
      }
    }

    
    public unsafe void PreloadDatabase()
    {
      mellanor.updateCenterApp* pthis = updateCenterApp();
      
      if (pthis != null) {
        NativeModule.PreloadDatabase(pthis);
      }
    
    }
  
  }

  /// <summary>
  /// Read-only view of a slot's name and index.
  /// </summary>
  public sealed class FixtureSlotInfo
  {
    public string Name { get { return name; } }
    
    
    public uint Index { get { return index; } }
    
    
    private uint index;
    private string name;
  }

  public sealed partial class FixtureType : DomainObject, System.IComparable
  {
    /// <summary>
    /// Queried from native code on each access.
    /// </summary>
    public unsafe  ulong NrOfSlots
    {
      get
      {
        return NativeModule.GetNrOfSlots(fixtureType());
      }
    }
    #region IComparable Members

    public int CompareTo(object obj)
    {
      FixtureType pSOther = obj as FixtureType;
      if (pSOther == null){ return -1; }
      return string.Compare(this.Name, pSOther.Name);
    }

    public sealed override String ToString()
    {
      return Name;
    }
    #endregion
   }

  public class SlotAdjust
  {
    public Point3d Origin;
  }

  public class FixtureAdjust
  {
    public Vector3d Offset;
  }

  public sealed class FixtureTypeSet
  {
  }

  public sealed class Machinetool : DomainObject, System.IComparable
  {
    #region IComparable Members

    public int CompareTo(object obj)
    {
      Machinetool pSOther = obj as Machinetool;
      if (pSOther == null) { return -1; }
      return string.Compare(this.Name, pSOther.Name);
    }

    #region Overrides for Object
    #region Object.Equals

    /// <summary>
    /// Equal when Name compares as 0, so two machinetools with the same name are equal. Null gives
    /// -1 and is never equal.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      return (this.CompareTo(obj) == 0);
    }
    #endregion
    #region Object.GetHashCode

    /// <summary>
    /// The hash comes from Name, in line with Equals.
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

  public sealed class MachinetoolSet
  {
  }
}
