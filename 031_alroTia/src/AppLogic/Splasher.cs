/*
 * Shows a splash window on a separate STA thread, then fades it out and brings a window to the
 * front. StartSplash creates the window on that thread, which then stays inside ShowDialog for as
 * long as the splash is open. CleanUpSplash stores the window to activate and starts the fade.
 * When the fade-end event arrives, the handler re-dispatches itself to the application's UI thread
 * and activates the currently active window, or else the stored one. Dispose closes the splash
 * with its thread-safe close.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;

using zalviNor.Window;
using alroTia.Window;

namespace alroTia.AppLogic
{
    public class Splasher
    {
        private SplashWindow mSplashWindow = null;

        private static Splasher splasher = null;
        private ExtendedWindow mNextWindow = null;

        public static Splasher GetInstance()
        {
            if (splasher == null)
            {
                splasher = new Splasher();
            }
            return splasher;
        }

        private Splasher()
        {
        }

        public void StartSplash(String imageFile, int splashFadeIntervalMilliSec)
        {
            // WPF windows need an STA thread; ShowDialog runs the splash's own message loop here,
            // so the main UI thread is not blocked.
            var t = new Thread(new ThreadStart(delegate ()
            {
                mSplashWindow = new SplashWindow(imageFile);
                mSplashWindow.FadeIntervalMilliSec = splashFadeIntervalMilliSec;

                EventHandler contentRenderedMethod = null;
                contentRenderedMethod = (s, e) =>
                {
                    // The handler removes itself, so it runs on the first ContentRendered only.
                    mSplashWindow.ContentRendered -= contentRenderedMethod;
                };
                mSplashWindow.ContentRendered += contentRenderedMethod;

                mSplashWindow.ShowDialog();
            }))
            {
                Priority = ThreadPriority.Highest
            };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
         }

        public void CleanUpSplash(ExtendedWindow extWnd)
        {
            // Stored before the fade starts so the fade-end handler can fall back to it.
            mNextWindow = extWnd;
            if (mSplashWindow != null)
            {
                // The thread-safe variant is used because the splash window belongs to the splash
                // thread, not the caller's.
                mSplashWindow.FadeOutThreadSafe();

                mSplashWindow.FadeOutEndedEvent += new SplashWindow.FadeOutEndedHandler(SplashWindow_FadeOutEndedEvent);
            }
        }

        public void Dispose()
        {
            if (mSplashWindow != null)
            {
                mSplashWindow.CloseThreadSafe();
            }
        }

        private void SplashWindow_FadeOutEndedEvent()
        {
            // The fade-end event may arrive on another thread. Calls that are not on the
            // application's UI thread are marshalled there synchronously at Render priority and
            // run this method again, so unsubscribing and activation happen on that thread.
            if (System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                mSplashWindow.FadeOutEndedEvent -= new SplashWindow.FadeOutEndedHandler(SplashWindow_FadeOutEndedEvent);

                System.Windows.Window activeWnd = null;
                try
                {
                    // Prefers whichever window is already active, so focus is not taken from a
                    // dialog that opened during the splash.
                    activeWnd = System.Windows.Application.Current.Windows.OfType<System.Windows.Window>().FirstOrDefault(x => x.IsActive);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    activeWnd = null;
                }
                if (activeWnd != null)
                {
                    activeWnd.Activate();
                }
                else 
                if (mNextWindow != null)
                {
                    mNextWindow.Activate();
                }
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, new Action(() => { SplashWindow_FadeOutEndedEvent(); }));
            }
        }
    }
}
