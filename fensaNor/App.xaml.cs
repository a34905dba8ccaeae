/*
 * The App constructor runs the whole wizard before the WPF application loop starts. It refuses a
 * second instance by bringing an existing same-named process's window forward, sets up default
 * logging, requires an AppId on the command line, applies the language, logs the arguments and
 * then shows the wizard window modally. Each failure shows a message box and shuts down with its
 * own exit code, and the success path ends with the OK code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using fensaNor.CommandLine;
using fensaNor.Controls;
using Sylenix.Utils;
using zalviNor;
using InfoBox;

namespace fensaNor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
	public partial class App : Application
	{
		[DllImport("user32.dll")]
		public static extern void SwitchToThisWindow(IntPtr hWnd, Boolean fAltTab);

		public App()
		{
			InitializeComponent();

			// The application then ends only through the Shutdown calls below, each of which
			// carries an exit code.
			Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;

			Process currentProcess = Process.GetCurrentProcess();
			if(currentProcess != null)
			{
				Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);
				if (processes != null)
				{
					foreach(Process p in processes)
					{
						// The first other process with the same name counts as a running instance:
						// its main window is brought forward and this process exits with the
						// instance-running code.
						if (p.Id != currentProcess.Id)
						{
							SwitchToThisWindow(p.MainWindowHandle, true);
							this.Shutdown(ExitCode.EXC_INSTRUN());
							return;
						}
					}
				}
			}

			// Registered before anything calls Globals.GetInstance, including the error message
			// boxes, so that the first call can build the instance.
			Globals.CreateGlobalsInstance += OnCreateGlobalsInstance;

			try
			{
				new Logger(GetType());	// Initialize logger library

				// Defaults of logging on at INFO are applied only when no local configuration
				// exists.
				if (!LogSettings.LocCfgExists())
				{
                    LogSettings.SetLoggingEnabled(true);
					LogSettings.SetRootLogLevel(LogLevel.INFO);
					LogSettings.CheckActivation();
				}
			}
			catch (Exception e)
			{
				CustomMessageBox.ShowMessageBox(e.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.Ok, InformationBoxIcon.Error);
				this.Shutdown(ExitCode.EXC_SOFTWARE());
				return;
			}

			Logger logger = new Logger(GetType());

			// fensaNor.exe has to be started with command line parameter -AppId:
			if (String.IsNullOrEmpty(CommandLineHandler.GetInstance().AppId))
			{
				CustomMessageBox.ShowMessageBox("Installation Wizard has to be started with the -AppId: command line parameter.\n\nThe application will now close.",
					Globals.GetInstance().TranslatedAppName,
					InformationBoxButtons.Ok, InformationBoxIcon.Error);
				this.Shutdown(ExitCode.EXC_CMDLINE());
				return;
			}

			CommandLineHandler.GetInstance().HandleLanguage();

			try
			{
				// Log command line
				List<string> commandlineArgs = Environment.GetCommandLineArgs().ToList();
				// The first element is the executable path; for ["app.exe", "a", "b"] the log line
				// reads "Command line: a b".
				commandlineArgs.RemoveAt(0);
				StringBuilder sb = new StringBuilder();
				foreach (string arg in commandlineArgs)
				{
					if (sb.Length > 0)
					{
						sb.Append(" ");
					}
					sb.Append(arg);
				}
				logger.Log_Info("Command line: " + sb.ToString());
			}
			catch (Exception e)
			{
				CustomMessageBox.ShowMessageBox(e.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.Ok, InformationBoxIcon.Error);
				this.Shutdown(ExitCode.EXC_SOFTWARE());
				return;
			}

			try
			{
				logger.Log_Debug("Create InstallWizardWindow");
				InstallWizardWindow installWizardWindow = new InstallWizardWindow();

				logger.Log_Debug("Show InstallWizardWindow");
				installWizardWindow.ShowDialog();

				logger.Log_Debug("Closed InstallWizardWindow");
			}
			catch (Exception e)
			{
				// The error is shown but not rethrown; the finally still frees the caches and the
				// wizard ends with the error code, as the other failures do.
				CustomMessageBox.ShowMessageBox(e.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.Ok, InformationBoxIcon.Error);
				this.Shutdown(ExitCode.EXC_SOFTWARE());
				return;
			}
			finally
			{
				// Runs after both a normal close and an exception, and the null checks cover
				// caches that were never created.
				landaRex.ObjectCache.Cache?.Dispose();
				zalviNor.Image.ImageCache.Cache?.Dispose();
			}

			logger.Log_Debug("Shutdown - OK");
			this.Shutdown(ExitCode.EXC_OK());
		}

		private Globals OnCreateGlobalsInstance()
		{
			// The handler removes itself, so Globals.Create runs through it only once.
			Globals.CreateGlobalsInstance -= OnCreateGlobalsInstance;
			return Globals.Create();
		}
	}
}
