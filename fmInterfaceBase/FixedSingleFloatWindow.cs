/*
 * Builds floating dock windows with a fixed, non-resizable single-line border and no title-bar
 * icon, and provides a float-window factory whose two overloads each return a new such window,
 * matching the two base constructors.
 */
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using System.Drawing;

namespace fmInterfaceBase
{
	public sealed class FixedSingleFloatWindow : FloatWindow
	{
		public FixedSingleFloatWindow(DockPanel dockPanel, DockPane pane)
			: base(dockPanel, pane)
		{
			// FixedSingle stops the user from resizing the floating pane by dragging its edges.
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ShowIcon = false;
		}

		public FixedSingleFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds)
			: base(dockPanel, pane, bounds)
		{
			// Both constructors must apply the same style, or windows created with explicit bounds
			// would look different.
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ShowIcon = false;
		}
	}

	public sealed class FixedSingleWindowFactory : DockPanelExtender.IFloatWindowFactory
	{
	#region IFloatWindowFactory Members

		public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds)
		{
			return new FixedSingleFloatWindow(dockPanel, pane, bounds);
		}

		public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane)
		{
			return new FixedSingleFloatWindow(dockPanel, pane);
		}

	#endregion
	}
}
