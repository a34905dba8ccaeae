using fmAppBase.SWIG;
using velteZo;
namespace Sylenix.Dental
{
  /// <summary>
  /// Plain value holder; nothing is sent to the native side when a value is set.
  /// </summary>
  public sealed class SLMSupportStructureParams
  {
    private double mPinDiameter;
    private double mConDiameter;
    private double mConHighness;
    private double mConGoInside;
    private double mBarDiameter;
    private double mBarDistance;
    private double mBarZOffset;
    private double mResampleRes;
    private double mGridDistance;
    private double mBorderLength;
    private double mMaximumAngle;
    private double mSurfaceAreas;
    private double mSafetyOffset;
    private double mMinimalDistance;
    private double mDistToPrep;
    private double mPinSegmentAngle;
    /// <summary>
    /// All fields start at zero, so an object from the empty constructor holds all zeros until each
    /// value is set.
    /// </summary>
    private uint mAlgoType;
    
    /// <summary>
    /// Create an empty SLM Support Structure parameter object
    /// </summary>
    public SLMSupportStructureParams()
    {

    }


    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double PinDiameter
    {
      get { return mPinDiameter; }
      set { mPinDiameter = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double ConDiameter
    {
      get { return mConDiameter; }
      set { mConDiameter = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double ConHighness
    {
      get { return mConHighness; }
      set { mConHighness = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double ConGoInside
    {
      get { return mConGoInside; }
      set { mConGoInside = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double BarDiameter
    {
      get { return mBarDiameter; }
      set { mBarDiameter = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double BarDistance
    {
      get { return mBarDistance; }
      set { mBarDistance = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double BarZOffset
    {
      get { return mBarZOffset; }
      set { mBarZOffset = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double ResampleRes
    {
      get { return mResampleRes; }
      set { mResampleRes = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double GridDistance
    {
      get { return mGridDistance; }
      set { mGridDistance = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double BorderLength
    {
      get { return mBorderLength; }
      set { mBorderLength = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double MaximumAngle
    {
      get { return mMaximumAngle; }
      set { mMaximumAngle = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double SurfaceAreas
    {
      get { return mSurfaceAreas; }
      set { mSurfaceAreas = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double SafetyOffset
    {
      get { return mSafetyOffset; }
      set { mSafetyOffset = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double MinimalDistance
    {
      get { return mMinimalDistance; }
      set { mMinimalDistance = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double DistToPrep
    {
      get { return mDistToPrep; }
      set { mDistToPrep = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public double PinSegmentAngle
    {
      get { return mPinSegmentAngle; }
      set { mPinSegmentAngle = value; }
    }

    /// <summary>
    /// Property to access/set SLM Support Structure parameter
    /// </summary>
    public uint AlgoType
    {
      // Stored as a raw uint with no range check.
      get { return mAlgoType; }
      set { mAlgoType = value; }
    }
  }

  /// <summary>
  /// Collection of SLMSupportStructures objects.
  /// </summary>
  public sealed partial class SLMSupportStructures
  {
    /// <summary>
    /// Carries no state or members in this file.
    /// </summary>
    public SLMSupportStructures()
    {
    }
  }

  /// <summary>
  /// An SLM Support Structure object
  /// </summary>
  public sealed unsafe partial class SLMSupportStructure : DomainObject, IDeleteable
  {
    /// <summary>
    /// Property to access SLM Support Structure data
    /// </summary>
    public double PinDiameter { get { return Module1.ajfz(slmss()); } }
        
    /// <summary>
    /// Property to access SLM Support Structure data
    /// </summary>
    public double ConDiameter { get { return Module1.ajgb(slmss()); } }

    /// <summary>
    /// Property to access SLM Support Structure data
    /// </summary>
    public double ConHighness { get { return Module1.ajgd(slmss()); }  }

    /// <summary>
    /// Property to access SLM Support Structure data
    /// </summary>
    public double ConGoInside { get { return Module1.ajgf(slmss()); }  }

    /// <summary>
    /// Property to access SLM Support Structure data
    /// </summary>
    public double BarDiameter { get { return Module1.ajgh(slmss()); }  }

    /// <summary>
    /// Property to access SLM Support Structure data
    /// </summary>
    public double BarDistance { get { return Module1.ajgj(slmss()); }  }

    /// <summary>
    /// Property to access SLM Support Structure data
    /// </summary>
    public double BarZOffset { get { return Module1.ajgl(slmss()); }  }

    /// <summary>
    /// Property to access SLM Support Structure data
    /// </summary>
    public double PinSegmentAngle { get { return Module1.ajgn(slmss()); }  }
  }
}
