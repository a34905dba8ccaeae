/*
 * The App constructor runs the whole program. It builds the machine-connect application object
 * from the -appid: and -overlay: values and initialises it in a fixed order. It then sets the
 * overlay and language, shows the main window modally, and on close disposes the process handler,
 * saves settings and shuts down. An initialisation failure ends the program with the
 * global-settings exit code before any window opens. A language failure is only reported, and a
 * window failure still reaches the cleanup in finally.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

using InfoBox;

using Sylenix.Dental;
using Sylenix.Utils;

using talneZo.AppLogic;
using talneZo.Controls;
using talneZo.Machine;

using MultiLanguageUtil = zalviNor.Utilities.MultiLanguageUtil;

namespace talneZo
{
    /// <summary>
    /// Startup: the machine-connect application object (-appid:, -overlay:), settings and
    /// language, then the main window; its settings are saved when it closes.
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // OpenMP reads this variable; passive makes waiting worker threads sleep rather than
            // spin.
            Environment.SetEnvironmentVariable("OMP_WAIT_POLICY", "passive");

            InitializeComponent();

            // Makes the shared zalviNor instance this program's Globals, which Globals.GetInstance
            // casts to, and which the message boxes below use for their titles.
            zalviNor.Globals.CreateGlobalsInstance += Globals.Create;

            string appId = null;
            CommandLineHandler.GetCommandLineValue("-appid:", ref appId);
            string overlay = null;
            CommandLineHandler.GetCommandLineValue("-overlay:", ref overlay);

            // A missing -appid: becomes an empty string.
            MachineConnectApp app = new MachineConnectApp(appId ?? string.Empty);
            foreach (string arg in CommandLineHandler.CommandLineArgs)
            {
                if (!string.IsNullOrEmpty(arg))
                    app.AddCommandlineParameter(arg);
            }

            // Any exception in these five steps shows the corrupt-settings message, and return
            // leaves the constructor with no window shown.
            try
            {
                app.InitOverlay(overlay);
                app.InitClassModel();
                app.LoadAppSettings();
                app.CheckConfigDirectories();
                app.FinalizeInitialization();
            }
            catch (Exception)
            {
                CustomMessageBox.ShowMessageBox("'hyperDENT' Global settings are corrupt, missing or inaccessible. CyreLio will close.", "CyreLio",
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
                Shutdown(ExitCode.EXC_GSETTINGS());
                return;
            }

            try
            {
                if (app.AppSettings.OverlayId() != null)
                    LocString.SetOverlayId(app.AppSettings.OverlayId());
                // Location is the executable's file path, so the first ".." drops the file name:
                // C:\app\bin\x.exe resolves to C:\app\config\Language\.
                MultiLanguageUtil.SetLanguage(Path.Combine(Assembly.GetExecutingAssembly().Location, @"..\..\config\Language\"),
                    "language.loc", app.AppSettings.GetValue("language").ToString());
            }
            catch (Exception ex)
            {
                // Startup continues with whatever language state was reached.
                CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            try
            {
                MachineConnectWindow window = new MachineConnectWindow();
                MainWindow = window;
                // Blocks until the window closes.
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            finally
            {
                // Runs after a normal close or a window failure alike.
                MachineProcessHandler.Instance.Dispose();
                try
                {
                    // Has its own try so that a failed save is shown and Exit and Shutdown still
                    // run.
                    app.SaveAppSettings();
                }
                catch (Exception ex)
                {
                    CustomMessageBox.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
                }
            }

            app.Exit();
            Shutdown(ExitCode.EXC_OK());
        }
    }
}
