/*
 * Runs the whole application lifecycle inside the constructor. It sets process-wide UI defaults,
 * builds the application object, checks licensing, loads settings and applies the overlay and
 * language, then shows the main window modally and shuts down. Problems found before the language
 * is set are collected as InitMessage entries and shown together once localization is ready; an
 * error message ends startup after it is shown. Each failure path calls Shutdown with a specific
 * ExitCode value and returns, which works because the shutdown mode is explicit. The message-box
 * and unhandled-exception handlers are registered early and removed just before the final
 * shutdown.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows;
using System.Windows.Threading;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Windows.Markup;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Forms;

using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Utils;
using zalviNor;
using zalviNor.Image;
using fmHyperDentWPF;
using fmHyperDentWPF.AppLogic;
using alroTia;
using alroTia.AppLogic;
using fmHyperDentCompact.AppLogic;
using fmHyperDent.AppLogic;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;

namespace fmHyperDentCompact
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : System.Windows.Application
  {
    public App()
    {
      // The OpenMP runtime reads OMP_WAIT_POLICY when it starts; passive makes idle worker threads
      // sleep instead of spin, so the variable has to be set before that runtime is loaded in the
      // process.
      Environment.SetEnvironmentVariable("OMP_WAIT_POLICY", "passive");

      this.InitializeComponent();
      // With OnExplicitShutdown, closing the splash, a message box or even the main window does
      // not end the application; every exit goes through one of the Shutdown calls below.
      System.Windows.Application.Current.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;

      // Makes WPF elements format dates and numbers with the current culture instead of the
      // default en-US language.
      System.Windows.FrameworkElement.LanguageProperty.OverrideMetadata(
              typeof(System.Windows.FrameworkElement),
              new FrameworkPropertyMetadata( System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

      // Tooltips also appear on disabled controls and stay visible for Int32.MaxValue
      // milliseconds, in effect until the mouse leaves.
      ToolTipService.ShowOnDisabledProperty.OverrideMetadata(
        typeof(System.Windows.Controls.Control), new FrameworkPropertyMetadata(true));
      ToolTipService.ShowDurationProperty.OverrideMetadata(
        typeof(DependencyObject), new FrameworkPropertyMetadata(Int32.MaxValue));

      // Both Windows Forms settings must be made before any Windows Forms window is created in the
      // process.
      System.Windows.Forms.Application.EnableVisualStyles();
      System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

      System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

      Logger appLog = new Logger("fmHyperDentCompact.App");

      // The handler supplies the zalviNor globals object when it is first requested; see
      // Globals_CreateGlobalsInstance.
      zalviNor.Globals.CreateGlobalsInstance += new zalviNor.Globals.CreateGlobalsInstanceHandler(Globals_CreateGlobalsInstance);

      //---------------------------------------------
      // create application
      hyperDENTApp app = new hyperDENTApp("hyperDENTCP");

      //---------------------------------------------
      // check command line arguments
      if (CommandLineHandler.CommandLineArgs != null)
      {
        // Every non-empty argument is logged and handed to the application object before licensing
        // or settings are read.
        foreach (string clArg in CommandLineHandler.CommandLineArgs)
        {
          if (!String.IsNullOrEmpty(clArg))
          {
            appLog.Log_Debug($"App(...) - Arg: {clArg}", "App.xaml.cs", 30, "fmHyperDentCompact.App()");
            app.AddCommandlineParameter(clArg);
          }
        }
      }


      // Routes message-box requests raised through CustomMessageBox events to this application's
      // InfoBox dialogs.
      CustomMessageBox.ExternalInformationBox += new ExternalInformationBoxHandler(ExternalInformationBox);
      CustomMessageBox.ExternalInformationBoxCheckState += new ExternalInformationBoxCheckStateHandler(ExternalInformationBoxCheckState);

      //---------------------------------------------
      // start license checkup
      appLog.Log_Debug("App(...) - starting GetLicenseOptions(...)", "App.xaml.cs", 33, "fmHyperDentCompact.App()");

      // Messages are only collected here and shown later, after the language has been set.
      List<InitMessage> initializationMessageResult = new List<InitMessage>();
      int productContextLength = 0;
      int licenseType = 0;
      bool connectedToFmLms = false;
      string errorKey = string.Empty;
      try
      {
        // The out values keep their defaults of 0, false and empty if the call throws, so a failed
        // check is later treated as no license found as well.
        LicenseCheckup.GetLicenseOptionsFromMultipleProductClasses(new List<int> { 3, 1 }, out productContextLength, out licenseType, out connectedToFmLms, out errorKey, ref initializationMessageResult);

        appLog.Log_Debug("App(...) - GetLicenseOptions(...) ended", "App.xaml.cs", 53, "fmHyperDentCompact.App");
      }
      catch (Exception ex)
      {
        appLog.Log_Debug("App(...) - GetLicenseOptions(...) ended with error " + ex.Message, "App.xaml.cs", 53, "fmHyperDentCompact.App()");
        LocString locCaptionError = new LocString("Msg_Title_Error", "Error");
        initializationMessageResult.Add(new InitMessage(locCaptionError, new LocString("...", ex.Message), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));
      }

      //---------------------------------------------
      // handle license results
      if (productContextLength == 0)
      {
        // Exactly one product context is required: 0 means no license and more than 1 means an
        // ambiguous product. Both cases queue an error and later end with distinct exit codes.
        appLog.Log_Debug("App(...) - GetLicenseOptions(...) ended with error: No license found", "App.xaml.cs", 60, "fmHyperDentCompact.App()");
        LocString locCaptionError = new LocString("Msg_Title_Error", "Error");
        initializationMessageResult.Add(new InitMessage(locCaptionError, new LocString("Msg_NoLicE", "No license found"), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));
      }
      else if (productContextLength > 1)
      {
        appLog.Log_Debug("App(...) - GetLicenseOptions(...) ended with error: Please select a product to launch in FM SelneFen.", "Program.cs", 66, "fmHyperDentCompact.App()");
        LocString locCaptionError = new LocString("Msg_Title_Error", "Error");
        initializationMessageResult.Add(new InitMessage(locCaptionError, new LocString("Msg_LicProdE", "Please select a product to launch in FM SelneFen."), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));
      }

      //---------------------------------------------
      // Start new commandHandler instance
      CommandHandler.GetInstance().CmdExeModule = "hyperDENT_CP";

      //---------------------------------------------
      //  check command line arguments
      try
      {
        appLog.Log_Debug("App(...) - checking overlay(...)", "App.xaml.cs", 85, "fmHyperDentCompact.App()");

        string overlayId = null;
        string overlayValue = null;
        // overlayId stays null when -overlay: is not given, and InitOverlay receives that null.
        if (CommandLineHandler.GetCommandLineValue<string>("-overlay:", ref overlayValue))
        {
          overlayId = overlayValue;
        }

        appLog.Log_Debug("App(...) - overlay found: " + overlayId, "App.xaml.cs", 98, "fmHyperDentCompact.App()");

        // Licensing, overlay and class model are initialized in this order inside one try, so a
        // failure skips the remaining calls.
        app.InitLicensing(licenseType, connectedToFmLms, errorKey);
        app.InitOverlay(overlayId);
        app.InitClassModel();
      }
      catch (Exception handleOverlayException)
      {
        appLog.Log_Debug("App(...) - checking overlay(...) ended with error " + handleOverlayException.Message, "App.xaml.cs", 94, "fmHyperDentCompact.App()");

        // A global-settings failure ends the app at once instead of queueing a message. The text
        // is fixed English because no language is loaded yet.
        if (ExitCode.LastErrorCode == ExitCode.EXC_GSETTINGS())
        {
          InfoBox.CustomMessageBox.ShowMessageBox("Global settings are corrupt, missing or inaccessible. hyperDENT will close.", "hyperDENT", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
          this.Shutdown(ExitCode.EXC_GSETTINGS());
          return;
        }

        // error
        LocString locCaptionError = new LocString("Msg_Title_Error", "Error");
        initializationMessageResult.Add(new InitMessage(locCaptionError, new LocString("...", handleOverlayException.Message), MessageBoxButtons.OK, MessageBoxIcon.Error));
      }

      try
      {
        appLog.Log_Debug("App(...) - reading globals(...)", "App.xaml.cs", 147, "fmHyperDentCompact.App()");

        app.LoadAppSettings();

        // redo the evaluation of the commandline parameters, since we now the application settings
        CommandLineHandler.EvaluateCommandLineParameters(app.AppSettings);

        app.CheckConfigDirectories();

        int licenseExpiryWarningPeriod;
        try
        {
          // The cast throws when the key is missing or not a boxed int, and the catch then uses 14
          // days.
          licenseExpiryWarningPeriod = (int)AppGlobals.Instance().GetValue("licenseExpirationWarningDays");
        }
        catch
        {
          licenseExpiryWarningPeriod = 14;
        }
        app.SetLicenseExpirationWarningPeriod((uint)licenseExpiryWarningPeriod);

        try
        {
          // The same variable is reused for the maintenance warning period, which also defaults to
          // 14 days.
          licenseExpiryWarningPeriod = (int)AppGlobals.Instance().GetValue("maintenanceExpirationWarningDays");
        }
        catch
        {
          licenseExpiryWarningPeriod = 14;
        }
        app.SetMaintenanceExpirationWarningPeriod((uint)licenseExpiryWarningPeriod);

        appLog.Log_Debug("App(...) - reading globals(...) ended", "App.xaml.cs", 149, "fmHyperDentCompact.App()");
      }
      catch (Exception)
      {
        // Any exception in this block is ignored unless the configuration directories fail their
        // check; in that case the app closes with the global-settings exit code.
        if (AppChecks.CheckConfigDirs() == false)
        {
          InfoBox.CustomMessageBox.ShowMessageBox("Global settings are corrupt, missing or inaccessible. hyperDENT will close.", "hyperDENT", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
          this.Shutdown(ExitCode.EXC_GSETTINGS());
          return;
        }
      }
      finally
      {
        // The finally block also runs after the return in the catch above. When settings came from
        // the backup file, a warning is queued only if showBackupSettingsMessage is true; a
        // missing key means no warning.
        if (app.AppSettingsLoadedFromBackup)
        {
          bool showMessage = false;
          var value = app.AppSettings.GetValue("showBackupSettingsMessage");
          if (value != null)
          {
            showMessage = (bool)value;
          }

          if (showMessage)
          {
            LocString locCaptionWarning = new LocString("Msg_Title_Warning", "Warning");
            LocString locMessage = new LocString("Msg_BackupSettingsUsed", "Backup settings file is used. Be aware, that these settings may be outdated.");

            initializationMessageResult.Add(new InitMessage(locCaptionWarning, locMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning));
          }
        }
      }


      //---------------------------------------------
      // handle overlay
      try
      {
        appLog.Log_Debug("App(...) - Handle overlay(...)", "App.xaml.cs", 168, "fmHyperDentCompact.App()");

        // assure that the overlay id is set
        string overlayId = app.AppSettings.OverlayId();
        string internalOverlayId = app.AppSettings.InternalOverlayId();

        // The image, theme and UI overlays all take their IDs from the loaded settings.
        ImageHandler.SetOverlayIDs(overlayId, internalOverlayId);
        ThemeHandler.InitAppThemeStyles(overlayId);
        UIOverlayHandler.Instance.InitUIOverlay(overlayId);

        appLog.Log_Debug("Main(...) - Handle overlay(...) ended", "App.xaml.cs", 173, "fmHyperDentCompact.App()");
      }
      catch (Exception handleOverlayException)
      {
        // Overlay errors are shown immediately instead of being queued, and startup continues.
        appLog.Log_Debug("App(...) - Handle overlay(...) ended with error" + handleOverlayException.Message, "App.xaml.cs", 180, "fmHyperDentCompact.App()");

        InfoBox.CustomMessageBox.ShowMessageBox(handleOverlayException.Message, "hyperDENT", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }

      //---------------------------------------------
      // initialize localization
      try
      {
        appLog.Log_Debug("App(...) - initializing localization(...)", "App.xaml.cs", 146, "fmHyperDentCompact.App()");

        if (app.AppSettings != null && app.AppSettings.OverlayId() != null)
          LocString.SetOverlayId(app.AppSettings.OverlayId());

        // Assembly.Location is a file path, so the first ".." removes the file name. For example,
        // C:\A\bin\app.exe resolves to C:\A\config\Language\.
        string path = Path.Combine(Assembly.GetExecutingAssembly().Location, "..\\..\\config\\Language\\");
        string language = ((app.AppSettings.GetValue("language"))).ToString();
        zalviNor.Utilities.MultiLanguageUtil.SetLanguage(path, "language.loc", language);
        // Both localization utilities load the same language file with the same language.
        fmInterfaceBase.AppLogic.MultiLanguageUtil.SetLanguage(path, "language.loc", language);

        appLog.Log_Debug("Main(...) - initializing localization(...) ended", "App.xaml.cs", 174, "fmHyperDentCompact.App()");
      }
      catch (Exception initLocalizationException)
      {
        appLog.Log_Debug("App(...) - initializing localization(...) ended with error" + initLocalizationException.Message, "App.xaml.cs", 178, "fmHyperDentCompact.App()");

        InfoBox.CustomMessageBox.ShowMessageBox(initLocalizationException.Message, "hyperDENT", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }

      //---------------------------------------------
      // start mandantory/optinal messages
      try
      {
        appLog.Log_Debug("App(...) - displaying any kind of messages(...)", "App.xaml.cs", 188, "fmHyperDentCompact.App()");
        if ((initializationMessageResult != null) && (initializationMessageResult.Count > 0))
        {
          foreach (InitMessage message in initializationMessageResult)
          {
            if (message != null)
            {
              // Caption and text are rebuilt from their string IDs now that the language is set,
              // and parameters are inserted into the new text.
              LocString caption = new LocString(message.Caption.GetStringId(), message.Caption.GetString());
              LocString text = new LocString(message.Message.GetStringId(), message.Message.GetString());
              if ((message.MessageParameters != null) && (message.MessageParameters.Count > 0))
              {
                foreach (string paramKey in message.MessageParameters.Keys)
                {
                  if (!String.IsNullOrEmpty(paramKey))
                  {
                    string paramValue;
                    if (message.MessageParameters.TryGetValue(paramKey, out paramValue))
                    {
                      // Each non-empty key whose value is found is substituted into the message
                      // text.
                      text.InsertParameter(paramKey, paramValue);
                    }
                  }
                }
              }

              InfoBox.CustomMessageBox.ShowMessageBox(text.GetString() + message.MessageSuffix, caption.GetString(), message.Buttons, message.Icon);
              // In Windows Forms, MessageBoxIcon.Error and Hand share one value. Every message
              // queued with the Error icon therefore ends the application here, after it is shown,
              // with the software exit code, and remaining messages are skipped. Warnings let the
              // loop continue.
              if ((message.Icon == System.Windows.Forms.MessageBoxIcon.Hand) || (message.Icon == System.Windows.Forms.MessageBoxIcon.Hand))
              {
                this.Shutdown(ExitCode.EXC_SOFTWARE());
                return;
              }
            }
          }
        }

        appLog.Log_Debug("Main(...) - displaying any kind of messages(...) ended", "App.xaml.cs", 215, "fmHyperDentCompact.App()");
      }
      catch (Exception messageBoxException)
      {
        // A failure while showing messages is reported, and startup goes on to the license checks
        // below.
        appLog.Log_Debug("Main(...) - displaying any kind of messages(...) ended with error " + messageBoxException.Message, "App.xaml.cs", 219, "fmHyperDentCompact.App()");
        LocString locCaptionError = new LocString("Msg_Title_Error", "Error");
        InfoBox.CustomMessageBox.ShowMessageBox(messageBoxException.Message, locCaptionError.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      // The license outcome decides the exit code: 0 contexts gives EXC_LICENSE, and more than one
      // gives EXC_PCONTEXT.
      if (productContextLength == 0)
      {
        appLog.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.EXC_LICENSE().ToString(), "App.xaml.cs", 228, "fmHyperDentCompact.App()");

        this.Shutdown(ExitCode.EXC_LICENSE());
        return;
      }
      else if (productContextLength > 1)
      {
        appLog.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.EXC_PCONTEXT().ToString(), "App.xaml.cs", 233, "fmHyperDentCompact.App()");

        this.Shutdown(ExitCode.EXC_PCONTEXT());
        return;
      }

      //---------------------------------------------
      // check existing component versions
      appLog.Log_Debug("App(...) - CheckCorrectVersion(...)", "App.xaml.cs", 252, "fmHyperDentCompact.App()");
      // The version check runs after localization, so its error texts come from TranslateStringID
      // in the chosen language.
      if (app.CheckInstalledVersion() == false)
      {
        appLog.Log_Debug("App(...) - CheckCorrectVersion(...) ended with error", "App.xaml.cs", 255, "fmHyperDentCompact.App()");
        InfoBox.CustomMessageBox.ShowMessageBox(fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_InvalidProdVersion", "There seems to be an installation error with your version. Please contact your support team."),
                                                fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);

        appLog.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.EXC_VERSION().ToString(), "App.xaml.cs", 229, "fmHyperDentCompact.App()");
        this.Shutdown(ExitCode.EXC_VERSION());
        return;
      }

      try
      {
        fmHyperDentCompactWindow appWindow = null;
        // -h or -minimized starts the window minimized. -hidden starts it hidden and also turns
        // off the splash. -ns or -nosplash only turns off the splash. Hidden takes precedence when
        // both -hidden and -h are given.
        bool hidden = CommandLineHandler.IsCommandLineParamExisting(new List<string> { "-h", "-minimized" });
        bool waitForOpening = CommandLineHandler.IsCommandLineParamExisting(new List<string> { "-hidden" });
        bool noSplash = CommandLineHandler.IsCommandLineParamExisting(new List<string> { "-ns", "-nosplash" });


        if (waitForOpening)
        {
          noSplash = true;
        }

        if (!noSplash)
        {
          Splasher.GetInstance().StartSplash(Globals.GetInstance().imageSplash, 15);
        }

        appLog.Log_Debug("App(...) - starting main window(...)", "App.cs", 310, "fmHyperDentCompact.App()");
        appWindow = new fmHyperDentCompactWindow();

        this.MainWindow = appWindow;

        if (waitForOpening)
        {
          appWindow.StartupBehavior = alroTia.fmAppWindow.StartupMode.Hidden;
        }
        else if (hidden)
        {
          appWindow.StartupBehavior = alroTia.fmAppWindow.StartupMode.Minimized;
        }

        if (!noSplash)
        {
          // The handler removes itself on the first ContentRendered, so the splash is cleaned up
          // exactly once, as soon as the main window has drawn its content.
          EventHandler onContentRendered = null;
          onContentRendered = (sender, cre) =>
          {
            appWindow.ContentRendered -= onContentRendered;
            Splasher.GetInstance().CleanUpSplash(appWindow);
          };
          appWindow.ContentRendered -= onContentRendered;
          appWindow.ContentRendered += onContentRendered;
        }

        // ShowDialog blocks the constructor until the main window closes; only then is the window
        // destroyed and shutdown continues.
        appWindow.ShowDialog();
        appWindow.Destroy();
      }
      catch (Exception finalAppException)
      {
        // The splash is closed only on ContentRendered, so it may still be open when the window
        // fails early; it is disposed first.
        Splasher.GetInstance()?.Dispose();

        appLog.Log_Debug("App(...) - starting main window(...) ended with error: " + finalAppException.Message, "App.cs", 337, "fmHyperDentCompact.App()");
        InfoBox.CustomMessageBox.ShowMessageBox(finalAppException.Message, Globals.GetInstance().TranslatedAppName, InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);

        // With no recorded error code (0), the exception is only shown, and the normal exit below
        // runs with EXC_OK.
        if (ExitCode.LastErrorCode != 0)
        {
          appLog.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.LastErrorCode.ToString(), "App.cs", 348, "fmHyperDentCompact.App()");
          this.Shutdown(ExitCode.LastErrorCode);
          return;
        }
      }
      finally
      {
        // Runs in every case, including after the early return above.
        AppCleaner.CleanUp();
      }

      //---------------------------------------------------------
      // release login, end visualization
      app.Exit();

      // All handlers registered at startup are removed before the final shutdown with EXC_OK.
      CustomMessageBox.ExternalInformationBox -= new ExternalInformationBoxHandler(ExternalInformationBox);
      CustomMessageBox.ExternalInformationBoxCheckState -= new ExternalInformationBoxCheckStateHandler(ExternalInformationBoxCheckState);
      AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
      this.Shutdown(ExitCode.EXC_OK());
    }

    void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      // Only shows the exception text, or the event arguments when no exception object is given;
      // it does not stop the runtime from terminating the process.
      InfoBox.CustomMessageBox.ShowMessageBox(e.ExceptionObject != null ? e.ExceptionObject.ToString() : e.ToString());
    }

    /// <summary>
    /// Helper if an initial wfb related object is required, which needs a translucent window
    /// </summary>
    /// <returns></returns>
    private zalviNor.Globals Globals_CreateGlobalsInstance()
    {
      // Unsubscribes itself before creating the object, so this handler supplies the globals
      // object at most once.
      zalviNor.Globals.CreateGlobalsInstance -= Globals_CreateGlobalsInstance;
      return Globals.Create();
    }

    /// <summary>
    /// External call of information box
    /// </summary>
    /// <param name="message"></param>
    /// <param name="parameters"></param>
    /// <returns></returns>
    private InfoBox.InformationBoxResult ExternalInformationBox(string message, params object[] parameters)
    {
      // Forwards the message and parameters unchanged to InfoBox and returns its result.
      return InfoBox.CustomMessageBox.ShowMessageBox(message, parameters);
    }

    /// <summary>
    /// External call of information box (with checkstate)
    /// </summary>
    /// <param name="message"></param>
    /// <param name="parameters"></param>
    /// <returns></returns>
    private InfoBox.InformationBoxResult ExternalInformationBoxCheckState(out System.Windows.Forms.CheckState checkBoxState, string message, params object[] parameters)
    {
      // Same forwarding, which also passes back the check box state chosen in the dialog.
      return InfoBox.CustomMessageBox.ShowMessageBox(out checkBoxState, message, parameters);
    }
  }
}
