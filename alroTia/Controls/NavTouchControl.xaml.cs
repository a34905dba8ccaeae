/*
 * Turns touch drags on three areas of the control into rotate, pan and zoom camera moves on the 3D
 * scene of the main application window. Each area has the same set of handlers: Starting allows
 * all manipulation modes, Started paints the area with the hover brush, and Completed makes it
 * transparent again. Delta looks up the scene afresh on every event and applies that frame's
 * translation. When no main window, model view, controller or ModelScene3d can be reached, Delta
 * returns without doing anything. The boundary feedback handlers are empty.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using zalviNor;
using zalviNor.Interfaces;
using Sylenix.Graphics;
using Sylenix.Dental;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.AppLogic.OpConditions;
using fmInterfaceBase.AppLogic.Commands;
using System.Windows;
using zalviNor.Interaction;
using fmInterfaceBase.AppViews;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Interaction.ControlProgramming;
using zalviNor.Image;
using fmInterfaceBase.AppLogic.Utilities;

namespace alroTia.Controls
{
	/// <summary>
	/// Interaction logic for NavTouchControl.xaml
	/// </summary>
	public partial class NavTouchControl : UserControl
	{
		public NavTouchControl()
		{
			InitializeComponent();
		}

		#region ROTATE

		private void OnManipulationStarting_Rotate(object sender, ManipulationStartingEventArgs e)
		{
			// Allowing all modes keeps translation deltas flowing; the Delta handlers below use
			// only the translation and the origin, never scale or rotation.
			e.Mode = ManipulationModes.All;
		}

		private void OnManipulationStarted_Rotate(object sender, ManipulationStartedEventArgs e)
		{
			border_Rotate.Background = TryFindResource("NavHoverBackgroundBrush") as Brush;
		}

		private void OnManipulationCompleted_Rotate(object sender, ManipulationCompletedEventArgs e)
		{
			border_Rotate.Background = Brushes.Transparent;
		}

		private void OnManipulationDelta_Rotate(object sender, ManipulationDeltaEventArgs e)
		{
			Vector t = e.DeltaManipulation.Translation; // Translation manipulation.
			Point currentPoint = e.ManipulationOrigin; // Origin of the current event.

			System.Windows.Window window = Globals.GetInstance() == null ? null : Globals.GetInstance().GetMainAppWindow();
			var appWindow = window == null ? null : window as fmAppWindow;
			IController con = (appWindow != null) && appWindow.ModelView != null ? appWindow.ModelView.Controller : null;
			ModelScene3d scene = (con != null) ? con.Scene as ModelScene3d : null;

			if(scene == null)
				return;

			if(t.Length > 0)
			{
				// The scene receives the current origin and the origin minus this frame's
				// translation, each truncated to int; for example, origin (100,50) with
				// translation (4,-2) passes (100,50) and (96,52).
				scene.RotateCamera((int)currentPoint.X, (int)currentPoint.Y, (int)(currentPoint.X - t.X), (int)(currentPoint.Y - t.Y),
					GraphicViewUtilities.GetGraphicViewPivotPoint(true));
			}
		}

		private void OnManipulationBoundaryFeedback_Rotate(object sender, ManipulationBoundaryFeedbackEventArgs e)
		{

		}

		#endregion // ROTATE

		#region PAN

		private void OnManipulationStarting_Pan(object sender, ManipulationStartingEventArgs e)
		{
			e.Mode = ManipulationModes.All;
		}

		private void OnManipulationStarted_Pan(object sender, ManipulationStartedEventArgs e)
		{
			border_Pan.Background = TryFindResource("NavHoverBackgroundBrush") as Brush;
		}

		private void OnManipulationCompleted_Pan(object sender, ManipulationCompletedEventArgs e)
		{
			border_Pan.Background = Brushes.Transparent;
		}

		private void OnManipulationDelta_Pan(object sender, ManipulationDeltaEventArgs e)
		{
			Vector t = e.DeltaManipulation.Translation; // Translation manipulation.

			System.Windows.Window window = Globals.GetInstance() == null ? null : Globals.GetInstance().GetMainAppWindow();
			var appWindow = window == null ? null : window as fmAppWindow;
			IController con = (appWindow != null) && appWindow.ModelView != null ? appWindow.ModelView.Controller : null;
			ModelScene3d scene = (con != null) ? con.Scene as ModelScene3d : null;

			if(scene == null)
				return;

			if(t.Length > 0)
			{
				// The cast binds before the negation, so each component is truncated first: a
				// translation of (0.7, -3.4) moves the camera by (0, 3), and frames smaller than a
				// pixel move nothing.
				scene.MoveCamera((int)t.X * -1, (int)t.Y * -1, 0, 0);
			}
		}

		private void OnManipulationBoundaryFeedback_Pan(object sender, ManipulationBoundaryFeedbackEventArgs e)
		{

		}

		#endregion // PAN

		#region ZOOM

		private void OnManipulationStarting_Zoom(object sender, ManipulationStartingEventArgs e)
		{
			e.Mode = ManipulationModes.All;
		}

		private void OnManipulationStarted_Zoom(object sender, ManipulationStartedEventArgs e)
		{
			border_Zoom.Background = this.TryFindResource("NavHoverBackgroundBrush") as Brush;
		}

		private void OnManipulationCompleted_Zoom(object sender, ManipulationCompletedEventArgs e)
		{
			border_Zoom.Background = Brushes.Transparent;
		}

		private void OnManipulationDelta_Zoom(object sender, ManipulationDeltaEventArgs e)
		{
			Vector t = e.DeltaManipulation.Translation; // Translation manipulation.

			System.Windows.Window window = Globals.GetInstance() == null ? null : Globals.GetInstance().GetMainAppWindow();
			var appWindow = window == null ? null : window as fmAppWindow;
			IController con = (appWindow != null) && appWindow.ModelView != null ? appWindow.ModelView.Controller : null;
			ModelScene3d scene = (con != null) ? con.Scene as ModelScene3d : null;

			if(scene == null)
				return;
			
			if(t.Length > 0)
			{
				int width = 1;
				// Horizontal and vertical movement are summed, so dragging right or down zooms one
				// way and dragging left or up zooms the other; a diagonal such as (5,-5) sums to 0
				// and falls to the negative branch.
				double val = t.X + t.Y;

				// The factor's size is always above 1: a sum of 36 gives 36/720 + 1 = 1.05, and a
				// sum of -36 passes -1.05; width is fixed at 1, so it only scales the divisor.
				double targetValue1 = Math.Abs(val) / (width * 720) + 1;

				scene.ZoomDynamic(0, 0, val > 0 ? targetValue1 : -targetValue1);
				// The scene is flagged invalid explicitly after zooming, which the rotate and pan
				// handlers do not do.
				scene.raise_SceneInvalid();
			}
		}

		private void OnManipulationBoundaryFeedback_Zoom(object sender, ManipulationBoundaryFeedbackEventArgs e)
		{
		}
		#endregion // ZOOM
	}
}
