using System;
using System.Drawing;
using System.Runtime.InteropServices;
using fmAppBase.SWIG;
using velteZo;
using fmGeo.SWIG;
using fmUtils.SWIG;

namespace Sylenix.Dental
{
  /// <summary>
  /// Represents a blank color layer inside a blank color scheme that is a part
  /// of a blank container.
  /// </summary>
  public sealed unsafe partial class BlankColorSchemeLayer : Properties, IComparable
  {
    /// <summary>
    /// The percentage height of this color scheme layer. 1.0 is 100%.
    /// </summary>
    public double Height { get { return Module1.ajjl(blankColorSchemeLayer()); } set {  Module1.ajjm(blankColorSchemeLayer(), value); } }
  }
  /// <summary>
  /// Represents a blank color scheme that is a part of a blank container.
  /// It contains several different BlankColorSchemeLayer.
  /// </summary>
  public sealed unsafe partial class BlankColorScheme : Properties, IComparable
  {
    /// <summary>
    /// Is this object used to store user defined data to blank containers.
    /// Those objects can not be deleted.
    /// </summary>
    public bool IsUserdefined { get { return Module1.aizr(blankColorScheme()); } }
    /// <summary>
    /// Returns Name unchanged.
    /// </summary>
    public sealed override string ToString()
    {
      return(Name);
    }

    //Color Layer
    //------------

    /// <summary>
    /// Remove the color layer at the given index
    /// </summary>
    /// <param name="index">Zero based index of the color layer</param>
    public void RemoveLayer(int index)
    {
      // The index is passed straight to the native call with no range check here.
      Module1.ajxr(blankColorScheme(), index);
    }

    /// <summary>
    /// Remove all color layers
    /// </summary>
    public void RemoveAllLayers()
    {
      Module1.ajxs(blankColorScheme());
    }

    /// <summary>
    /// Swap two existing color layers
    /// </summary>
    /// <param name="index1">First color layer to swap</param>
    /// <param name="index2">Second color layer to swap</param>
    public void SwapLayers(int index1, int index2)
    {
      // The two indices reach the native swap without checks; equal indices are passed on
      // unchanged.
      Module1.ajxt(blankColorScheme(), index1, index2);
    }


    //Per tooth Color
    //---------------
    public void ClearToothColors()
    {
      Module1.ajxw(blankColorScheme());
    }

    /// <summary>
    /// Check if all FDI tooth colors are supported. If this is true
    /// blank colors can be applied per FDI tooth position.
    /// </summary>
    /// <returns>Return true if colors per fdi position are supported.</returns>
    public bool AllToothColorsSupported { get { return Module1.aizs(blankColorScheme()); } }
  }
  /// <summary>
  /// Represents the collection of BlankColorScheme.
  /// </summary>
  public sealed partial class BlankColorSchemeSet : IDisposable
  {
    unsafe private veltezo.blankColorSchemeSet* mpInstance;

    /// <summary>
    /// Clean up all resources that are hold by this object. Note that after calling this
    /// method the object shall not be used any further.
    /// </summary>
    private unsafe void AttemptToCleanUp()
    {
      // Only the reference is dropped; no native release is called for this set.
      if (mpInstance != null)
      { //Do not allow to use this object after the singleton is destroyed.
        mpInstance = null;
      }
    }

    protected void Dispose([MarshalAs(UnmanagedType.U1)]bool safe)
    {
      if (safe)
      {
        // Cleanup only runs on the explicit disposal path.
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
