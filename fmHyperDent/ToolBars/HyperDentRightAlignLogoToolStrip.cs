/*
 * Puts the top toolbar logo on a right-aligned strip. When the global logo bitmap exists, it is
 * stored in the inherited logo field and passed to an image renderer. Otherwise the renderer gets
 * null, and the logo field keeps whatever value the base class set.
 */
#region Using directives

using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.Toolbars;

#endregion

namespace fmHyperDent.ToolBars
{
	 /// <summary>
	/// HyperDentRightAlignLogoToolStrip
	/// </summary>
	public class HyperDentRightAlignLogoToolStrip : InterfaceBaseRightAlignToolStrip
	{		 
		#region Constructor
		public HyperDentRightAlignLogoToolStrip() : base()
		{
			// Use our own implementation 
			if ( fmInterfaceBase.Globals.imBmpIconLogoTopToolbar != null )
			{
				mLogoImage = fmInterfaceBase.Globals.imBmpIconLogoTopToolbar;

				RenderMode = ToolStripRenderMode.Professional;
				Renderer = new fmInterfaceBase.Toolbars.ImageToolStripRenderer( fmInterfaceBase.Globals.imBmpIconLogoTopToolbar );
			}
			else 
			{
				RenderMode = ToolStripRenderMode.Professional;
				Renderer = new fmInterfaceBase.Toolbars.ImageToolStripRenderer( null );
			}
		}
		#endregion
	}
}
