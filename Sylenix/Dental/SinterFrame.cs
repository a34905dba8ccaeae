using fmAppBase.SWIG;
using velteZo;

namespace Sylenix.Dental
{
  public sealed unsafe partial class SinterFrame : DomainObject, IDeleteable
  {
    public bool SwitchBaseSide()
    {
      // The bool result of the native call is returned unchanged.
      return Module1.alqa(frame());
    }

    //adv. settings
    public bool UsesReducedHeight { get { return Module1.aize(frame()); } }
    public double WallHeight { get { return Module1.aiyl(frame()); } set { Module1.aiyk(frame(), value); } }
    public bool WallTopAlignPart { get { return Module1.aiyn(frame()); } set { Module1.aiym(frame(), value); } }
    public double WallTopOffset { get { return Module1.aiyp(frame()); } set { Module1.aiyo(frame(), value); } }
    public double WallCenterOffset { get { return Module1.aiyr(frame()); } set { Module1.aiyq(frame(), value); } }
    public double WallThickness { get { return Module1.aiyt(frame()); } set { Module1.aiys(frame(), value); } }
    public bool UsesBase { get { return Module1.aizf(frame()); } }
    public double BaseThickness { get { return Module1.aiyv(frame()); } set { Module1.aiyu(frame(), value); } }
    public double BaseExtendedWidth { get { return Module1.aiyx(frame()); } set { Module1.aiyw(frame(), value); } }
    public bool UsesSupportPlate { get { return Module1.aizg(frame()); } }
    public double SupportPlateThickness { get { return Module1.aiyz(frame()); } set { Module1.aiyy(frame(), value); } }
    /// <summary>
    /// Read-only, unlike the thickness next to it.
    /// </summary>
    public double SupportPlateCenterOffset { get { return Module1.aiza(frame()); } }
    public bool AddBaseConnectors { get { return Module1.aizc(frame()); } set { Module1.aizb(frame(), value); } }

    /// <summary>
    /// this is an ugly hack to solve PSD-53456:
    /// at the time the new frame height is assigned in SFFrameSizeX/Y, we do not have any valid data to determine if custom height is true, so setting it is not possible.
    /// at a later point in time the new size is applied to the frame, there would exactly the function workingSpaceCustomHeight, that could avoid this hack.
    /// but we have to call this function in the frame side here explicitly, because we do not have or the time to create a workingSpaceCustomHeight in the job side, and the frame sizes are
    /// correct here and will not get changed in the meantime.
    /// </summary>
    public void ParameterChanged()
    {
      // Must be called after the frame sizes are assigned, so the native side can re-evaluate
      // values that depend on them.
      Module1.aizd(frame());
    }
  }
}
