/*
 * Professional tool strip rendering that takes its colors from a MenuColorTable.
 */
using System.Windows.Forms;

namespace fmInterfaceBase.Toolbars
{
	public sealed class MenuRenderer : ToolStripProfessionalRenderer
	{
		public MenuRenderer() : base(new MenuColorTable())
		{
		}
	}
}
