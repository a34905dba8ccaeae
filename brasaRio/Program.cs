/*
 * Starts the application: reads the app ID and pre-check folders from the command line, builds the
 * application object, then sets up overlay, class model, settings, config directories and language
 * before running the main form. A startup failure is shown but stops the program only when the
 * last error code is the settings one; otherwise the form still opens. After the form closes, the
 * merger is released and settings are saved, even if the form threw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using InfoBox;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;

using brasaRio.AppLogic;
using brasaRio.DataModels;

using Sylenix.Dental;
using Sylenix.Utils;

namespace brasaRio
{
    /// <summary>
    /// Startup: the application object (from -appId:), overlay, settings, language, then the
    /// main form, which checks the calculations named by -preCheck:.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // Passive lets idle OpenMP worker threads sleep instead of spinning; it is set first
            // so any runtime started later reads it.
            Environment.SetEnvironmentVariable("OMP_WAIT_POLICY", "passive");

            Application.EnableVisualStyles();
            // Both calls must come before any window is created, so they precede the error message
            // box below.
            Application.SetCompatibleTextRenderingDefault(false);

            string appId;
            List<string> preCheckFolders;
            CommandLineHandler.EvaluateCommandLineParameters(args, out appId, out preCheckFolders);
            if (string.IsNullOrEmpty(appId))
            {
                MessageBox.Show("App ID is missing. Calculation Merge cannot continue.");
                return ExitCode.EXC_CMDLINE();
            }
            ProjectLogic.PreCheckFolders = preCheckFolders;

            CalculationMergeApp app = new CalculationMergeApp(appId);
            // Every non-empty argument, the -appId: one included, is handed to the application
            // object.
            foreach (string arg in args)
            {
                if (!string.IsNullOrEmpty(arg))
                    app.AddCommandlineParameter(arg);
            }
            CommandHandler.GetInstance().CmdExeModule = appId;

            try
            {
                string overlay = null;
                foreach (string arg in args)
                {
                    // The length test needs text after the prefix, so a bare -overlay: is ignored;
                    // -Overlay:abc gives abc, and a later match replaces an earlier one.
                    if (arg != null && arg.Length > "-overlay:".Length && arg.StartsWith("-overlay:", StringComparison.OrdinalIgnoreCase))
                        overlay = arg.Substring("-overlay:".Length);
                }
                app.InitOverlay(overlay);
                app.InitClassModel();
                app.LoadAppSettings();
                app.CheckConfigDirectories();

                if (app.AppSettings.OverlayId() != null)
                    LocString.SetOverlayId(app.AppSettings.OverlayId());
                // ExecutablePath names the exe file itself, so from app\bin\tool.exe the path
                // resolves to app\config\Language.
                MultiLanguageUtil.SetLanguage(Path.Combine(Application.ExecutablePath, @"..\..\config\Language\"),
                    "language.loc", app.AppSettings.GetValue("language").ToString());
            }
            catch (Exception exception)
            {
                InformationBox.Show(exception.Message, Globals.TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
                if (ExitCode.LastErrorCode == ExitCode.EXC_GSETTINGS())
                    return ExitCode.EXC_GSETTINGS();
            }

            try
            {
                using (brasaRioForm form = new brasaRioForm(args))
                {
                    Application.Run(form);
                }
            }
            catch (Exception exception)
            {
                InformationBox.Show(exception.Message, Globals.TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            finally
            {
                DataModels.CalculationMerger.Release();
                try
                {
                    app.SaveAppSettings();
                }
                catch (Exception exception)
                {
                    InformationBox.Show(exception.Message, Globals.TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
                }
            }

            // This is also reached after the form threw, so the exit code is OK then too.
            app.Exit();
            return ExitCode.EXC_OK();
        }
    }
}
