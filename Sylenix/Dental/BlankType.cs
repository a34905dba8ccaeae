using System;
using System.Runtime.InteropServices;
using fmAppBase.SWIG;
using velteZo;
using fmUtils.SWIG;
using velteZo.Container;
using fmGeo.SWIG;

namespace Sylenix.Dental
{ 
  public sealed unsafe partial class BlankType: Properties, IComparable
  {
    /// <summary>
    /// Is this object used to store user defined data to blank containers.
    /// Those objects can not be deleted.
    /// </summary>
    public bool IsUserdefined { get { return Module1.ajic(blankType()); } }
    public double Transparency { get { return Module1.vyq(blankType()); } }
    public BlankTypePartAlignment PartAlignment { get { return (BlankTypePartAlignment)Module1.vys(blankType()); } }
    public double PartOffset { get { return Module1.vyu(blankType()); } }
    /// <summary>
    /// The height is requested through the eBGST_Height size type of the shared native size query.
    /// </summary>
    public double Height { get { return Module1.ajii(blankType(), veltezo.eBlankGeometrySizeType.eBGST_Height); } }
    /// <summary>
    /// Read separately from Height; the two values may differ.
    /// </summary>
    public double UsableHeight { get { return Module1.ajih(blankType()); } }

    public sealed override string ToString()
    {
      return(Name);
    }

    public int CompareTo(object obj)
    {
      BlankType rhs = obj as BlankType;
      if (rhs == null)
        return(-1);

      // Ordered by Name only, so two blank types with the same name compare as equal.
      return(System.String.Compare(Name, rhs.Name));
    }
  }

  /// <summary>
  /// A BlankTypeSet should not exist often. All blank types must be retrieved from
  /// class MCToolManager instead. This class MUST NOT be exported to any API surface.
  /// </summary>
  public partial class BlankTypeSet : IDisposable
  {
    unsafe private veltezo.blankTypeSet* mpInstance;

    /// <summary>
    /// Clean up all resources that are hold by this object. Note that after calling this
    /// method the object shall not be used any further.
    /// </summary>
    private unsafe void AttemptToCleanUp()
    {
      if (mpInstance != null)
      { //Do not allow to use this object after the singleton is destroyed.
        mpInstance = null;
        // The pointer is cleared before the native release, so a repeated Dispose skips it.
        Module1.ajvb();
      }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool safe)
    {
      if (safe)
      {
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
