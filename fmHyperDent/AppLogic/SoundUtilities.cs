/*
 * Plays the sounds for a finished or failed calculation when the "playSoundAfterCalc" setting is
 * on. Both public methods check that setting, then call PlaySound, which resolves the wave file
 * under the config folder, plays it if it exists and shows any error in a message box.
 */
using System;
using System.IO;
using System.Media;

using Sylenix.Dental;
using landaRex;
using fmInterfaceBase;
using System.Windows.Forms;

namespace fmHyperDent.AppLogic
{
    public sealed class SoundUtilities
    {
        #region Soundeffects  --

        public static void PlaySound_CalculationComplete()
        {
            AppGlobals ag = AppGlobals.Instance();
            if (ag == null)
                return;
            // The setting is unboxed straight to bool, and no sound plays when it is false or when
            // AppGlobals is unavailable.
            if (!(bool)ag.GetValue("playSoundAfterCalc"))
                return;
            PlaySound("Sounds\\calcComplete.wav");
        }

        public static void PlaySound_CalculationProblem()
        {
            AppGlobals ag = AppGlobals.Instance();
            if (ag == null)
                return;
            if (!(bool)ag.GetValue("playSoundAfterCalc"))
                return;
            PlaySound("Sounds\\calcProblem.wav");
        }

        internal static void PlaySound(string relPath)
        {
            try
            {
                // The relative sound path is resolved against "..\\..\\config\\" before the file
                // is checked.
                string fullPath = PathUtil.GetAbsolutePath("..\\..\\config\\", relPath);
                // A missing sound file is skipped silently, with no message.
                if (File.Exists(fullPath))
                {
                    SoundPlayer p = new SoundPlayer(fullPath);
                    // SoundPlayer.Play plays asynchronously, so the caller is not held up while
                    // the sound plays.
                    p.Play();
                }
            }
            catch (Exception e)
            {
                // Errors while resolving or playing the sound are shown to the user with the
                // translated application name as the title, not rethrown.
                fmInterfaceBase.Globals.ShowMessageBox(e.Message, fmInterfaceBase.Globals.TranslatedAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

    }
}
