using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using fmAppBase.SWIG;
using velteZo;
using fmGeo.SWIG;
using fmGeo.Container;
using fmUtils;
using fmUtils.SWIG;
using fmUtils.Callback;

namespace Sylenix.Dental
{ 
  public sealed unsafe partial class MillStrategy : DomainObject, IProperties
  {

    private PropertyInfoChangedHandler mpPropinfoChanged;
    unsafe private millstrategyObserver* mpObserver;

    /// <summary>
    /// Each query forwards the native handle returned by millStrategy().
    /// </summary>
    public bool IsValid()
    {
      return Module1.alck(millStrategy());
    }

    /// <summary>
    /// Checks if the Local Data contains values different from the Global Data
    /// </summary>
    /// <returns>True if Local Data contains values</returns>
    public bool ContainsLocalOnlyData()
    {
      return Module1.ajcs(millStrategy());
    }

    //PropertyInfo
    //-----------

    public PropertyInfo GetInfo(string n)
    {
      // The two false flags pick the default variant of the wider overload.
      return(GetInfo(n, false, false));
    }
    
    public object GetValue(string n)
    {
      return(GetValue(n, false, false));
    }

    public bool SetValue(string n, object o)
    {
      return(SetValue(n, o, false, false));
    }

    //PropertyInfoChanged
    //-------------------

    /// <summary>
    /// Observes change of the observed always.
    /// </summary>
    public event PropertyInfoChangedHandler PropertyInfoChanged
    {
      add
      {
        // The native observer is only created when the first handler is attached, so an object
        // nobody listens to holds no observer.
        if( mpObserver == null )
        {
          setupObserver();
        }
        mpPropinfoChanged += value;
      }
      remove
      {
        mpPropinfoChanged -= value;

        // Once the last handler is gone, checkObserverRequired decides whether the observer can be
        // released.
        if( mpPropinfoChanged == null )
        {
          checkObserverRequired();
        }
      }
    }
    //Provides public access to triggering of Event PropertyInfoChanged(pSender as object, fn as String) from external objects.
    [SpecialName]
    public void raise_PropertyInfoChanged(object pSender, string fn)
    {
      if (mpPropinfoChanged != null)
      {
        // Handlers are called synchronously on the thread that raises the event.
        mpPropinfoChanged(pSender, fn);
      }

    }

    //Provides public access to raising the FieldChanged inherited from DomainObject.
    [SpecialName]
    new public void raise_FieldChanged(object pSender, string fn)
    {
        base.raise_FieldChanged(pSender, fn);

    }

    //--------------------------------------

    /// <summary>
    /// Checks if the mill strategy is equal to the base mill strategy profile.
    /// If there is no base mill strategy profile found this function returns false.
    /// </summary>
    /// <returns>True if the strategy has the same values as the base profile.</returns>
    public bool IsEqualToBaseProfile()
    {
      return(IsEqualToBaseProfile(false));
    }

    /// <summary>
    /// Checks if the mill strategy is protected by password
    /// </summary>
    /// <returns>True if the mill strategy is protected by password</returns>
    public bool IsPasswordProtected()
    {
      return Module1.ajcv(millStrategy());
    }

    /// <summary>
    /// Checks if the mill strategy is protected by code
    /// </summary>
    /// <returns>True if the mill strategy is protected by code</returns>
    public bool IsCodeProtected()
    {
      return Module1.alcz(millStrategy());
    }

    /// <summary>
    /// Checks if the profile is licensed for a specific feature in the current session.
    /// </summary>
    /// <param name="pJSCCID">JSC ID of the license feature</param>
    /// <returns>True if licensed</returns>
    public bool IsLicensed([MarshalAs(UnmanagedType.U2)] char pJSCCID)
    {
      // The char is narrowed to sbyte, so only the low 8 bits of the UTF-16 value reach the native
      // call.
      return Module1.alda(millStrategy(), (sbyte)pJSCCID);
    }

    /// <summary>
    /// Lets a corrupted-state exception thrown in native cleanup reach this method instead of
    /// ending the process at once.
    /// </summary>
    [HandleProcessCorruptedStateExceptions()]
    protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool safeClean)
    {
      if (safeClean)
      {
        try
        {
          // The finally block makes sure base disposal runs even when the cleanup here throws.
          AttemptToCleanUp();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        // On the finalizer path only the base class cleans up, because managed members may already
        // have been collected.
        base.Dispose(false);
      }
    }
  }
}
