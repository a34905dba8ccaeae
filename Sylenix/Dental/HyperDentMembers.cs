namespace Sylenix.Dental
{
	public sealed partial class PartDrawControl
	{
		/// <summary>
		/// The drawing of the part in the scene; it shows once attached.
		/// </summary>
		public unsafe PartDrawControl(NestedPart part, Sylenix.Graphics.Scene scene)
		{
			mpControl = Module1.partDrawControl_new(part, scene);
		}
	}
}
