using System.Windows.Forms;

namespace fmInterfaceBase.Windows.Splash
{
    /// <summary>
    /// The splash window shown while a program starts.
    /// </summary>
    public static class SplashScreen
    {
        /// <summary>
        /// Ends the splash window of the start. The WinForms programs here open none, so there is
        /// nothing to close.
        /// </summary>
        public static void EndSplashScreen(int delay, Form owner)
        {
        }
    }
}
