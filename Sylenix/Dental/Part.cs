using fmAppBase.SWIG;
using velteZo;
using fmGeo;
using fmGeo.SWIG;
using fmUtils;
using fmUtils.SWIG;

namespace Sylenix.Dental
{
  public sealed unsafe partial class Part : DomainObject, IDeleteable
  {
    /// <summary>
    /// Check if the managed object contains to one or more warnings.
    /// This is the case if the object was changed in a way that may result
    /// in errors next time that it is calculated.
    /// </summary>
    public bool HasWarningMessage()
    {
      // Every query here forwards the native handle returned by part(); the managed object keeps
      // no copy of the warning or error state.
      return Module1.ajlw(part());
    }
    
    /// <summary>
    /// Check if the managed object contains to one or more error messages.
    /// This is the case if the managed object was calculated before and failed
    /// to do it.
    /// </summary>
    public bool HasErrorMessage()
    {
      return Module1.ajlx(part());
    }

    /// <summary>
    /// Deletes the preparation line at the given index
    /// </summary>
    /// <param name="index">The zero based index of the preparation line to delete</param>
    public void DeletePrepLineAt(int index)
    {
      // The index is passed through unchecked, so range handling is left to the native call.
      Module1.alji(part(),index);
    }

    /// <summary>
    /// Deletes the screw channel
    /// </summary>
    /// <param name="index">The zero based index of the channel to delete</param>
    public void DeleteScrewChannelAt(int index)
    {
      // As with preparation lines, the index reaches the native side without any bounds check
      // here.
      Module1.aljp(part(), index);
    }

    /// <summary>
    /// Computes the number of preparation elements that are used
    /// to create boundary conditions and building platforms.
    /// </summary>
    /// <returns>The number of preparation elements.</returns>
    public uint CountElementPrepLines()
    {
      // The count comes back as uint, so callers that index with int must convert before looping.
      return Module1.ajmf(part());
    }

    /// <summary>
    /// Computes the number of connector interfaces.
    /// </summary>
    /// <returns>Return the number of interfaces.</returns>
    public uint CountImplantInterfaces()
    {
      return Module1.ajmq(part());
    }

    /// <summary>
    /// Computes the number of additional holes the Part has. With additional holes we mean,
    /// all other holes that are not implant interfaces.
    /// </summary>
    /// <returns>Returns the number of additional holes.</returns>
    public uint CountAnyHoles()
    {
      return Module1.ajmr(part());
    }
    /// <summary>
    /// Checks if the part has valid feature lines.
    /// A part has valid feature lines if it has one or more lines and all
    /// of feature lines are valid.
    /// </summary>
    public bool HasValidFeatureLines()
    {
      // Per the summary, a part with zero feature lines reports false here, not true.
      return Module1.ajms(part());
    }
  }
}
