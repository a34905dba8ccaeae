/*
 * Shows a splash image on a separate STA thread and fades it out once the main window is ready.
 * StartSplash starts the thread, which runs the splash window's own modal loop and signals
 * mSplashReady after its first render. CleanUpSplash blocks its caller until that signal, requests
 * the fade and records the window to activate. When the fade ends, the handler runs on the
 * application dispatcher, activates a window and drops the splash reference.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

using alroTia.Window;

using zalviNor.Window;

using System.Threading;
using zalviNor.Utilities;

namespace alroTia.AppLogic
{
	public class Splasher
	{
		private SplashWindow mSplashWindow;
		private static Splasher mSplasher;
		private ExtendedWindow mNextWindow;
		/// <summary>
		/// Unsignalled until the splash content has rendered; CleanUpSplash waits on it because
		/// mSplashWindow is assigned on the splash thread.
		/// </summary>
		private ManualResetEvent mSplashReady;

		public static Splasher GetInstance()
		{
			if (mSplasher == null)
			{
				mSplasher = new Splasher();
			}
			return mSplasher;
		}

		private Splasher()
		{

		}

		public void StartSplash(string imageFile, int splashFadeIntervalMilliSec)
		{
			mSplashReady = new ManualResetEvent(false);
			Thread worker = new Thread(() =>
			{
				mSplashWindow = new SplashWindow(imageFile);
				mSplashWindow.FadeIntervalMilliSec = splashFadeIntervalMilliSec;

				mSplashWindow.ContentRendered += MSplashWindow_ContentRendered;

				// ShowDialog runs a message loop on this worker thread, so the splash stays
				// responsive while the main thread builds the UI.
				mSplashWindow.ShowDialog();
			});

			worker.Priority = ThreadPriority.Highest;
			// WPF windows require an STA thread.
			worker.SetApartmentState(ApartmentState.STA);
			worker.Start();
		}

		public void CleanUpSplash(ExtendedWindow extWnd)
		{
			// mSplashWindow is assigned on the splash thread, so wait until it has been shown.
			mNextWindow = extWnd;

			if (mSplashReady != null)
			{
				// Blocks the calling thread until the splash has rendered once; StartSplash must
				// run first for the wait to happen at all.
				mSplashReady.WaitOne();
			}

			if (mSplashWindow != null)
			{
				mSplashWindow.FadeOutThreadSafe();
				mSplashWindow.FadeOutEndedEvent += MSplashWindow_FadeOutEndedEvent;
			}
		}

		public void Dispose()
		{
			if (mSplashWindow != null)
			{
				mSplashWindow.CloseThreadSafe();
			}
		}



		private void MSplashWindow_FadeOutEndedEvent()
		{
			// The fade-end event may arrive on the splash thread, so the handler re-posts itself
			// to the application dispatcher and does its work only there.
			if (Application.Current.Dispatcher.CheckAccess())
			{
				mSplashWindow.FadeOutEndedEvent -= MSplashWindow_FadeOutEndedEvent;

				System.Windows.Window activeSubWindow = null;
				try
				{
					// An already active window keeps focus; mNextWindow is activated only when no
					// window is active.
					activeSubWindow = Application.Current.Windows.OfType<System.Windows.Window>().FirstOrDefault(x => x.IsActive);
				}
				catch(Exception exception)
				{
					MessageBox.Show(exception.Message);
					activeSubWindow = null;
				}

				if (activeSubWindow != null)
				{
					activeSubWindow.Activate();
				}
				else if(mNextWindow != null)
				{
					mNextWindow.Activate();
				}

				mSplashWindow = null;
			}
			else
			{
				Application.Current.Dispatcher.Invoke(DispatcherPriority.Render, (Action)(() => { MSplashWindow_FadeOutEndedEvent(); }));
			}
		}

		private void MSplashWindow_ContentRendered(object sender, EventArgs e)
		{
			mSplashWindow.ContentRendered -= MSplashWindow_ContentRendered;
			// Releases the thread blocked in CleanUpSplash.
			mSplashReady.Set();
		}
	}
}
