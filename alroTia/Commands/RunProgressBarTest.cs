using System;
using System.ComponentModel;
using System.Collections.Generic;

using InfoBox;

using fmCompute;

using landaRex;
using fmUtils.Graphics;

using Sylenix.MiscMeasures;
using Sylenix.Geo;
using velteZo;

using fmInterfaceBase;
using fmInterfaceBase.Commands;

using Sylenix.Utils;

namespace alroTia.Commands
{
	/// <summary>
	/// Accepts nothing, Completes the cast.
	/// </summary>
	public class RunProgressBarTest : InstantCommand
	{
		/// <summary>
		/// Created on the first GetLabel call and shared by every instance.
		/// </summary>
		private static LocString mLabel;
		private Int32 mCounter;

		////////////////////////////////
		// ctors /////////////////////// 
		public RunProgressBarTest()
		{
			mCanBeInterrupted = false;
		}

		////////////////////////////////
		// public static /////////////// 
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("...", "Run ProgressBar Test");
			}
			return mLabel;
		}

		// call only one time, the result is ok for each subsequent call
		public override List<Type> GetValidCommandsInContext(CommandContext cc)
		{
			return base.GetValidCommandsInContext(cc);
		}

		/// <summary>
		///  Call this one or more times to find out if all Mouse&Key-Lined commands are executable.
		/// </summary>
		public static Boolean CanBeExecuted(CommandContext cc)
		{
			return true;
		}

		public static Boolean CanAlwaysBeExecuted()
		{
			return true;
		}

		////////////////////////////////
		// public override ///////////// 
		public override bool Execute(CommandContext cc)
		{
			// On success this returns true while the worker is still running, and the command ends
			// later in OnWorkerEnded. On failure it ends the command here so that callers are not
			// left waiting.
			try
			{
				/// init WorkingThread & WorkingThreadEntrypoint ///
				InitBackgroundWorker();

				fmAppWindow appWnd = Globals.GetInstance().GetMainAppWindow() as fmAppWindow;
				if (appWnd != null)
				{
					appWnd.StartProgress(0, 100, "ProgressBar started", true, false);
				}

				/// start worker thread object ///
				Worker.StartWorker();
			}
			catch (Exception ex)
			{
				CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
				FireCommandEnded();
				return false;
			}

			return true;
		}

        // define "do work" part of the work
		protected override void OnDoWork(DoWorkEventArgs e)
		{
			// e.Argument must be a boxed int holding the start value, or the cast throws. The
			// count rises by 1 every 100 ms up to 100, so from 0 it takes about 10 s. A cancel
			// stops it early.
			int count = (int)e.Argument;
            while (!Worker.Cancelled && count < 100)
            {
				count++;
				// OnProgressChanged reads this field, not e.ProgressPercentage.
				mCounter = count;
                Worker.ReportProgress(count, "text" + count.ToString() + " %");
                System.Threading.Thread.Sleep(1 * 100);
            }

			// outgoing result, could be any object
			e.Result = count;
        }
        
		protected override void OnProgressChanged(ProgressChangedEventArgs e)
		{
			// progress bar component in main window
			fmAppWindow appWnd = Globals.GetInstance().GetMainAppWindow() as fmAppWindow;
			if (appWnd != null)
			{
				appWnd.SetProgress(mCounter, "Progress running", false);
			}
		}

		// call application... on worker ended
		protected override void OnWorkerEnded(RunWorkerCompletedEventArgs e)
		{
			// progress bar component in main window
			var window = Globals.GetInstance().GetMainAppWindow();
			fmAppWindow appWnd = window as fmAppWindow;
			if (appWnd != null)
			{
				// The bar is set to full at once. StopProgress is queued at ContextIdle so the
				// full bar is drawn before it is removed.
				appWnd.SetProgress(100, "Complete", false);
				// no main wnd close without progressbar shows 
				System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
					(Action)(() =>
					{
						appWnd.StopProgress();
					}),
					System.Windows.Threading.DispatcherPriority.ContextIdle
					, null
				);
			}

			// Runs whether or not a main window exists, so the command always ends.
			FireCommandEnded();
		}
	}
}
