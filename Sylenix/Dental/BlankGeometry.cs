using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using fmAppBase.SWIG;
using fmGeo.SWIG;
using velteZo;
using fmUtils.SWIG;
using velteZo.Container;

namespace Sylenix.Dental
{
  /// <summary>
  /// The BlankGeometry models the the outer volume of a given blank and provides
  /// access to characteristic measurements and a method to automatically optimize
  /// material usage.
  /// </summary>
  public unsafe partial class BlankGeometry : Properties, IComparable
  {
    /// <summary>
    /// Is this object used to store user defined data to blank containers.
    /// Those objects can not be deleted.
    /// </summary>
    public bool IsUserdefined { get { return Module1.ajfh(blankGeometry()); } }

    /// <summary>
    /// Each tolerance pair reads and writes the same native field through separate getter and
    /// setter calls.
    /// </summary>
    public double DiameterTolerance { get { return Module1.ajej(blankGeometry()); } set { Module1.ajei(blankGeometry(), value); } }
    public double HeightTolerance { get { return Module1.ajel(blankGeometry()); } set { Module1.ajek(blankGeometry(), value); } }
    public double DepthTolerance { get { return Module1.ajet(blankGeometry()); } set { Module1.ajes(blankGeometry(), value); } }
    public double WidthTolerance { get { return Module1.ajep(blankGeometry()); } set { Module1.ajeo(blankGeometry(), value); } }
    public double ShoulderHeightTolerance { get { return Module1.ajen(blankGeometry()); } set { Module1.ajem(blankGeometry(), value); } }
    public double ShoulderWidthTolerance { get { return Module1.ajer(blankGeometry()); } set { Module1.ajeq(blankGeometry(), value); } }

    /// <summary>
    /// The dimensions are read-only; set them through the SetDiscParams, SetCylinderParams or
    /// SetBoxParams call that matches the shape.
    /// </summary>
    public double Width { get { return Module1.ajfa(blankGeometry()); } }
    public double Depth { get { return Module1.ajfc(blankGeometry()); } }
    public double Height { get { return Module1.ajey(blankGeometry()); } }
    public double Diameter { get { return Module1.ajex(blankGeometry()); } }
    public double ShoulderWidth { get { return Module1.ajfb(blankGeometry()); } }
    public double ShoulderHeight { get { return Module1.ajez(blankGeometry()); } }
    /// <summary>
    /// The native integer is cast to the enum without a range check.
    /// </summary>
    public BlankGeometryType Type { get { return (BlankGeometryType)Module1.ajvo(blankGeometry()); } }

    public void SetDiscParams(double diameter, double height, double shoulderWidth, double shoulderHeight)
    {
      // All four disc values go to the native side in one call, so they are updated together.
      Module1.ajeu(blankGeometry(), diameter, height, shoulderWidth, shoulderHeight);
    }

    public void SetCylinderParams(double diameter, double width)
    {
      Module1.ajev(blankGeometry(), diameter, width);
    }
        

    public void SetBoxParams(double width, double depth, double height)
    {
      Module1.ajew(blankGeometry(), width, depth, height);
    }

    /// <summary>
    /// Returns true if the connector X diameter for the blank is valid.
    /// </summary>
    public bool ImplantPositionDataValid { get { return Module1.ajff(blankGeometry()); } }

    /// <summary>
    /// Returns if the blank has discrete slots for Islands or Prep Holes
    /// </summary>
    public bool HasDiscreteSlots { get { return Module1.ajfd(blankGeometry())!=0; } }

    /// <summary>
    /// Returns the diameter for the hole extraction in stl export for screw channel grabbing.
    /// </summary>
    public double ScrewHoleOccDiameter { get { return Module1.ajfg(blankGeometry()); } }
    public override string ToString()
    {
      return(Name);
    }

    public override bool Equals(object obj)
    {
      return(CompareTo(obj) == 0);
    }

    public override int GetHashCode()
    {
      return(Name.GetHashCode());
    }

    /// <summary>
    /// Virtual, so subclasses can change the ordering that Equals relies on.
    /// </summary>
    public virtual int CompareTo(object obj)
    {
      BlankGeometry rhs = obj as BlankGeometry;
      if (rhs == null)
        return(-1);

      return(System.String.Compare(Name, rhs.Name));
    }
  }
  /// <summary>
  /// A BlankGeometrySet should not exist often. All blank types must be retrieved from
  /// class BlankTypeSet instead. This class MUST NOT be exported to any API surface.
  /// </summary>
  public partial class BlankGeometrySet : IDisposable
  {
    unsafe private veltezo.blankGeometrySet* mpInstance;

    /// <summary>
    /// Clean up all resources that are hold by this object. Note that after calling this
    /// method the object shall not be used any further.
    /// </summary>
    private unsafe void AttemptToCleanUp()
    {
      if (mpInstance != null)
      { //Do not allow to use this object after the singleton is destroyed.
        mpInstance = null;
        // The pointer is cleared before the native release, so repeated disposal does nothing.
        Module1.ajuo();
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
  /// <summary>
  /// The BlankGeometryGroup combines several blank geometries in a group.
  /// </summary>
  public unsafe partial class BlankGeometryGroup : Properties, IComparable
  {
    /// <summary>
    /// Is this object used to store user defined data to blank containers.
    /// Those objects can not be deleted.
    /// </summary>
    public bool IsUserdefined { get { return Module1.ajkn(blankGeometryGroup()); } }

    public List<BlankGeometry> BlankGeometries { get
    {
      List<BlankGeometry> oBlankGeometries = new List<BlankGeometry>();

      // A new set is created on every read.
      BlankGeometrySet lBlankGeometrySet = new BlankGeometrySet();
      BlankGeometry[] lBlankGeometries = lBlankGeometrySet.GetAll();
      if (lBlankGeometries != null)
      {
        foreach (BlankGeometry lBlankGeometry in lBlankGeometries)
        {
          // The group's own entry is skipped, and a geometry counts as a member when the name of
          // BelongsToGroup matches this group.
          if (lBlankGeometry != null && CompareTo(lBlankGeometry) != 0 && lBlankGeometry.BelongsToGroup != null && CompareTo(lBlankGeometry.BelongsToGroup) == 0)
          {
            oBlankGeometries.Add(lBlankGeometry);
          }
        }
      }
      lBlankGeometrySet.Dispose();

      // Returns a new list on each read; changing it does not affect the native data.
      return oBlankGeometries;
    }  }

    public override string ToString()
    {
      return(Name);
    }

    public override bool Equals(object obj)
    {
      return(CompareTo(obj) == 0);
    }

    public override int GetHashCode()
    {
      return(Name.GetHashCode());
    }

    /// <summary>
    /// Groups are compared by Name only, with null sorting first.
    /// </summary>
    public virtual int CompareTo(object obj)
    {
      BlankGeometryGroup rhs = obj as BlankGeometryGroup;
      if (rhs == null)
        return(-1);

      return(System.String.Compare(Name, rhs.Name));
    }
  }
  /// <summary>
  /// A BlankGeometryGroupSet should not exist often. All blank types must be retrieved from
  /// class BlankTypeSet instead. This class MUST NOT be exported to any API surface.
  /// </summary>
  public partial class BlankGeometryGroupSet : IDisposable
  {
    unsafe private veltezo.blankGeometryGroupSet* mpInstance;

    /// <summary>
    /// Clean up all resources that are hold by this object. Note that after calling this
    /// method the object shall not be used any further.
    /// </summary>
    private unsafe void AttemptToCleanUp()
    {
      if (mpInstance != null)
      { //Do not allow to use this object after the singleton is destroyed.
        mpInstance = null;
        // As with the geometry set, the pointer is cleared before the native release.
        Module1.ajwj();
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
