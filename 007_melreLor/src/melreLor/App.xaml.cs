/*
 * Runs the startup, update and rollback logic of a desktop program that installs database
 * components, downloads software updates and updates itself. OnStartup waits for a relaunching
 * parent process and sets up logging, command-line options and app settings. It then either shows
 * the main window modally or, in the non-regular UI modes, starts a chain of view models whose
 * XmlDownloadDone events pass control from software update to components to news inside
 * OnXmlDownloadDone. Component installs and uninstalls first copy the DbConfig, Fixtures, ImplInts
 * and machine-tool folders into backups, and LaunchExe hands the kept backup paths to a relaunched
 * instance, which restores them at startup. Software updates and self updates download files,
 * start the melreLorHelper executable and end this process. mCommandLineOptions and
 * mAfterLoadAppSettings are the shared state that decide which of these paths a run takes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using CodeMeterTools;
using draviLio;
using draviLio.Logging;
using draviLio.Serialization;
using melreLor.AppLogic;
using melreLor.Controls;
using melreLor.DataHandling;
using landaRex;
using zalviNor.Image;
using zalviNor.Process;
using zalviNor.Settings;
using zalviNor.Utilities;
using Sylenix.AppBase;
using Sylenix.DentalDB;
using Sylenix.Utils;
using InfoBox;
using MoreLinq;

// ReSharper disable PossibleNullReferenceException
namespace melreLor
{
  public sealed partial class App : System.Windows.Application
  {
    private const string AppName = "DorriVex";
    /// <summary>
    /// Minimum gap between two pushed news runs, checked in HandleUpdateCycle against the
    /// LastNewsPush recording: a non-regular run inside the current update cycle shows news only if
    /// the last push is more than four hours old.
    /// </summary>
    private const int NewsPushCycleInHours = 4;
    /// <summary>
    /// Upper bound for -RetryCnt on restore relaunches: OnStartup gives up once the passed count is
    /// above 3, so a count of 4 or more ends startup with the version exit code.
    /// </summary>
    private const int NumMaxRetries = 3;
    /// <summary>
    /// A download that raises no progress event for this many milliseconds is cancelled through the
    /// CancellationTokenSource, because each progress event pushes the deadline back by the same
    /// amount.
    /// </summary>
    private const int NumDownloadTimeoutMilliseconds = 30000;
    /// <summary>
    /// Downloads are written under this suffix and renamed to their final name only after
    /// completing; DeleteHelper removes any such leftovers from the software_update folder at the
    /// next startup.
    /// </summary>
    private const string ExtensionDownload = ".ucdownload";
    /// <summary>
    /// Written into each per-machine backup folder and holding the folder's source path; Restore
    /// reads it to find where to copy back, and leaves it out when copying.
    /// </summary>
    private const string FilenameOrigin = "ucOrigin.txt";
    private const string FilenameUpdateInfoXml = "update_info.xml";
    private const string FilenameUtils = "fmUtils-vc17-md-u-x64.dll";
    private const string FilenameUtilsNet = "fmUtils.net-vc17-md-u-x64.dll";
    /// <summary>
    /// Name of the backup folder; it is excluded when copying into and deleting from data folders,
    /// so backups are never copied into themselves or wiped by a restore.
    /// </summary>
    private const string FoldernameBackup = "ucBackup";
    private const string FoldernameConfig = "config";
    /// <summary>
    /// These relative paths are resolved by GetAbsolutePath against the folder that holds the
    /// executable, so "..\download" is a sibling of that folder.
    /// </summary>
    private const string PathDownload = @"..\download";
    private const string PathSoftwareUpdate = @"..\software_update";
    private const string SuffixLastDownloadPath = "LastDownloadPath";
    /// <summary>
    /// Key names for UserActionRecordings; VisitedUrl is used with a numeric suffix, one key per
    /// stored URL.
    /// </summary>
    private const string SuffixLastNewsPush = "LastNewsPush";
    private const string SuffixLastUpdate = "LastUpdate";
    private const string SuffixVisitedUrl = "VisitedUrl";

    private static string PathUpdate = @"..\update";

    /// <summary>
    /// Set by HandleLanguage and passed on to the helper executable in InstallSoftwareUpdates, so
    /// it shows the same language.
    /// </summary>
    private string mLanguageFilePath;
    private string mLanguageFileName;
    private string mLanguageId;
    /// <summary>
    /// Decides what happens after the settings are loaded; the default value is Continue, and only
    /// HandleUpdateCycle and PerformAutoUpdateCheckAndInstallation change it.
    /// </summary>
    private AfterLoadAppSettings mAfterLoadAppSettings;
    private UpdateCenterApp mUpdateCenterApp;
    private Uri mUpdateLocation;
    /// <summary>
    /// Licenses read from the dongles; null until the first GetMaintenanceDateForProduct call,
    /// which fills it once per process.
    /// </summary>
    private List<UserLicenseInfoEx> mMainProductLicenses;
    /// <summary>
    /// The modal runner calls InstallComponentsDoWork with only the cancel and progress delegates,
    /// so the component list, the update flag and the current component name travel through these
    /// fields.
    /// </summary>
    private IEnumerable<ComponentTreeItem> mComponentsToInstall;
    private string mCurrentComponentName;
    /// <summary>
    /// True from the first database change until the final SaveAll; the catch blocks use it to
    /// choose a rollback relaunch instead of a plain error message.
    /// </summary>
    private bool mIsHotPhase;
    private bool mIsUpdate;
    /// <summary>
    /// Backup paths from the latest CreateDatabaseBackup; LaunchExe forwards each non-empty one as
    /// a -Restore argument, so any relaunch after a backup restores from it.
    /// </summary>
    private string mCurrentDbConfigBackupPath;
    private string mCurrentFixturesBackupPath;
    private string mCurrentImplIntsBackupPath;
    private string mCurrentMdfBackupPath;
    private string mCurrentOmaBackupPath;
    private LoggingHelper mLoggingHelper;
    /// <summary>
    /// Download state shared between the download loop in DownloadSoftwareUpdates and
    /// OnDownloadProgressChanged, which runs on WebClient callbacks.
    /// </summary>
    private IsCancelledFunc mIsCancelledFunc;
    private ReportProgressAction mReportProgressAction;
    private CancellationTokenSource mCancellationTokenSource;
    private int mPreviousPercentage;
    private int mStartPercentage;
    private int mPercentageSpan;
    private long mFileSizeInBytes;
    /// <summary>
    /// The LastUpdate recording as it was before this session overwrote it; MinValue means not read
    /// yet.
    /// </summary>
    private DateTime mLastUpdate;
    /// <summary>
    /// The first backup in a session goes into a timestamped folder that is kept; later ones reuse
    /// a hidden "temp" folder.
    /// </summary>
    private bool mIsFirstBackupInThisSession = true;

    /// <summary>
    /// Used by IsAlreadyRunning to bring the window of an already running instance to the front.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SwitchToThisWindow")]
    private static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

    /// <summary>
    /// Startup commandline options.
    /// </summary>
    private CommandLineOptions mCommandLineOptions = new CommandLineOptions();

    /// <summary>
    /// Startup order matters: the parent wait precedes the single-instance check, the log folder is
    /// rescued before the logger exists, and machine backups are restored before settings load
    /// while database backups are restored during it.
    /// </summary>
    private void OnStartup(object sender, StartupEventArgs e)
    {
      // A relaunched instance has the same process name as the parent that started it, so it must
      // wait for the parent to exit before IsAlreadyRunning runs; mLoggingHelper is still null
      // here, so its logging calls do nothing.
      WaitForParentProcessToFinish();

      if (IsAlreadyRunning())
      {
        Shutdown(Sylenix.Utils.ExitCode.EXC_INSTRUN());
        return;
      }

      // Runs on a pool thread so that its five-second delay does not hold up startup.
      Task.Run(DeleteHelper);
      SetRegistryValues();
      InitializeComponent();
      System.Windows.Forms.Application.EnableVisualStyles();
      System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
      // Tooltips also appear on disabled controls and, with int.MaxValue milliseconds, stay open
      // for as long as the pointer rests on them.
      System.Windows.Controls.ToolTipService.ShowOnDisabledProperty.OverrideMetadata(typeof(System.Windows.Controls.Control), new FrameworkPropertyMetadata(true));
      System.Windows.Controls.ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject), new FrameworkPropertyMetadata(int.MaxValue));
      // Lets the shared Globals singleton be created from this application's own Globals type the
      // first time it is requested.
      zalviNor.Globals.CreateGlobalsInstance += OnCreateGlobalsInstance;

      try
      {
        TranslationHelperInfoBox.TranslationInfoBoxEvent += OnTranslationInfoBox;
        // Any failure while loading the icon or hooking the translation event ends the process
        // with the OK exit code after showing the message.
        InformationBoxForm.DefaultIcon = new System.Drawing.Icon(GetResourceStream(new Uri($"pack://application:,,,/{ResourceAssembly.FullName};component/Resources/appIcon.ico", UriKind.Absolute)).Stream);
      }
      catch (Exception ex)
      {
        ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
        Shutdown(Sylenix.Utils.ExitCode.EXC_OK());
        return;
      }

      // Moves the log folder named by -Log aside before the logger is created; RestoreLogFolder
      // moves it back into the new log location afterwards.
      RescueLogFolder();

      try
      {
        new Logger(typeof(App).FullName);

        // Without a local logging configuration, logging is switched on at Info level so that a
        // log is always written.
        if (!LogSettings.LocCfgExists())
        {
          LogSettings.SetLoggingEnabled(true);
          LogSettings.SetRootLogLevel(LogLevel.Info);
          LogSettings.CheckActivation();
        }
      }
      catch (Exception ex)
      {
        ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
        Shutdown(Sylenix.Utils.ExitCode.EXC_SOFTWARE());
        return;
      }

      mLoggingHelper = new LoggingHelper(typeof(App).FullName);
      RestoreLogFolder();
      mLoggingHelper?.Log_Debug($"command line: {Environment.CommandLine}");
      // Sparse mode is reported as Silent until settings are loaded (switched back below), so
      // during loading ShowCustomMessageBox only logs instead of showing boxes.
      var isSparse = AppUiMode == Shared.UiMode.Sparse;

      if (isSparse)
      {
        mCommandLineOptions.UiMode = Shared.UiMode.Silent;
      }

      // A news push run always opens on the news page, whatever page the command line asked for.
      if (IsPushNews && mCommandLineOptions != null)
      {
        mCommandLineOptions.Page = Page.News;
      }

      // An optional -Wait delay in milliseconds before the rest of startup.
      var wait = mCommandLineOptions?.Wait ?? 0;

      if (wait > 0)
      {
        mLoggingHelper?.Log_Debug($"waiting for {wait} milliseconds");
        Thread.Sleep(wait);
        mLoggingHelper?.Log_Debug("waiting done");
      }

      // The application id is required; without it the process exits with the command-line error
      // code.
      var applicationId = ApplicationId;

      if (string.IsNullOrEmpty(applicationId))
      {
        ShowCustomMessageBox("AppID is missing. DorriVex will close.", InformationBoxButtons.OK, InformationBoxIcon.Error);
        Shutdown(Sylenix.Utils.ExitCode.EXC_CMDLINE());
        return;
      }

      // Machine-tool backups are restored before any settings or database are loaded; the
      // DbConfig, Fixtures and ImplInts backups follow in OnFinalizeLoadAppSettings.
      RestoreMachinesBackup();
      mUpdateCenterApp = new UpdateCenterApp(applicationId);
      mUpdateCenterApp.FinalizeLoadAppSettings += OnFinalizeLoadAppSettings;
      var commandLineArgs = CommandLineArgs;

      if (commandLineArgs != null)
      {
        // Every non-empty command-line argument, without the executable path, is handed to the
        // UpdateCenterApp.
        MoreEnumerable.ForEach(commandLineArgs, a => mUpdateCenterApp.AddCommandlineParameter(a));
      }

      try
      {
        // Language is set up before the settings are loaded, so messages shown during loading are
        // already translated.
        HandleLanguage(CommandLineArgs);
        mUpdateCenterApp.InitOverlay(Overlay);
        mUpdateCenterApp.InitClassModel();
        mUpdateCenterApp.LoadAppSettings();

        // mAfterLoadAppSettings may have been set to Shutdown during loading, for example when a
        // self update was started or declined or when the update cycle says nothing is due.
        if (mAfterLoadAppSettings == AfterLoadAppSettings.Shutdown)
        {
          Shutdown(Sylenix.Utils.ExitCode.EXC_OK());
          return;
        }

        // Restore arguments are present only on a rollback relaunch; in that case the retry count
        // guards against endless restore-and-retry loops.
        if (!string.IsNullOrEmpty(mCommandLineOptions?.RestoreDbConfig) ||
            !string.IsNullOrEmpty(mCommandLineOptions?.RestoreFixtures) ||
            !string.IsNullOrEmpty(mCommandLineOptions?.RestoreImplInts) ||
            !string.IsNullOrEmpty(mCommandLineOptions?.RestoreMdf) ||
            !string.IsNullOrEmpty(mCommandLineOptions?.RestoreOma))
        {
          if (mCommandLineOptions?.RetryCnt > NumMaxRetries)
          {
            mLoggingHelper?.Log_Debug($"giving up component update in silent mode after {NumMaxRetries} futile attempts");
            Shutdown(Sylenix.Utils.ExitCode.EXC_VERSION());
            return;
          }
        }

        mUpdateCenterApp.FinalizeInitialization();
        ImageHandler.SetOverlayIDs(mUpdateCenterApp.AppSettings.OverlayId(), mUpdateCenterApp.AppSettings.InternalOverlayId());
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"Exception in init settings: {ex.Message}");

        // A true result from CheckConfigDirs selects the configuration-path message and exit code;
        // any other failure in this block is reported as corrupt global settings.
        if (AppChecks.CheckConfigDirs())
        {
          ShowCustomMessageBox("Configuration paths are missing - Please check base application. DorriVex will close.", AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
          Shutdown(Sylenix.Utils.ExitCode.EXC_CONFIGDIR());
          return;
        }

        ShowCustomMessageBox("Global settings are corrupt, missing or inaccessible. DorriVex will close.", AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        Shutdown(Sylenix.Utils.ExitCode.EXC_GSETTINGS());
        return;
      }

      if (isSparse)
      {
        // Ends the temporary Silent treatment of Sparse mode set at the start of startup.
        mCommandLineOptions.UiMode = Shared.UiMode.Sparse;
      }

      // Database preloading runs in the background while the UI or the view-model chain starts.
      Task.Run(() => mUpdateCenterApp.PreloadDatabase());

      try
      {
        // In Regular mode ShowDialog blocks until the window closes and UnInitApp runs below; in
        // the other modes the view-model chain ends the process itself from OnXmlDownloadDone.
        if (AppUiMode == Shared.UiMode.Regular)
        {
          if (IsPushNews)
          {
            // Records when news was last pushed; HandleUpdateCycle compares this time against
            // NewsPushCycleInHours.
            UserActionRecordings.SetFromDateTime(SuffixLastNewsPush, DateTime.Now);
          }

          // A self-launched window asks to be brought to the front when it loads.
          new UpdateCenterWindow {BringToFrontOnLoad = mCommandLineOptions?.SelfCall ?? false}.ShowDialog();
        }
        else if (mAfterLoadAppSettings == AfterLoadAppSettings.Continue)
        {
          // Continue starts the full chain: software update, then components, then news, each step
          // started from OnXmlDownloadDone.
          var softwareUpdateViewModel = new ContentPageSoftwareUpdateViewModel();
          softwareUpdateViewModel.XmlDownloadDone += OnXmlDownloadDone;
          softwareUpdateViewModel.OnLoaded();
        }
        else if (mAfterLoadAppSettings == AfterLoadAppSettings.NewsOnly)
        {
          // NewsOnly skips the software and component steps and starts at the news step.
          var newsViewModel = new ContentPageNewsViewModel();
          newsViewModel.XmlDownloadDone += OnXmlDownloadDone;
          newsViewModel.OnLoaded();
        }
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"General unhandled exception: {ex.Message}");
        ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
      }

      if (AppUiMode == Shared.UiMode.Regular)
      {
        UnInitApp();
      }
    }

    /// <summary>
    /// Removes helper files left over from an earlier update: helper copies beside and above the
    /// app folder, the copies placed in the temp path by InstallSoftwareUpdates, and incomplete
    /// downloads.
    /// </summary>
    private void DeleteHelper()
    {
      void deleteFile(string filename)
      {
        if (File.Exists(filename))
        {
          mLoggingHelper?.Log_Debug($"deleting file {filename.EnsureQuotesForWhitspaces()}");
          File.Delete(filename);
        }
      }

      // Waits five seconds before deleting anything; this runs on a pool thread started from
      // OnStartup.
      Thread.Sleep(5000);
      deleteFile(GetAbsolutePath(@"..\melreLorHelper.exe"));
      deleteFile(GetAbsolutePath(@"..\..\melreLorHelper.exe"));
      deleteFile(GetAbsolutePath(@"..\landaRex.dll"));
      deleteFile(Path.Combine(Shared.TempPath, "melreLorHelper.exe"));
      deleteFile(Path.Combine(Shared.TempPath, "zalviNor.dll"));
      deleteFile(Path.Combine(Shared.TempPath, FilenameUtils));
      deleteFile(Path.Combine(Shared.TempPath, FilenameUtilsNet));
      // Only files with the download suffix are deleted; completed downloads in the folder stay as
      // a cache for InstallSoftwareUpdates.
      var softwareUpdatePath = GetAbsolutePath(PathSoftwareUpdate);

      if (Directory.Exists(softwareUpdatePath))
      {
        foreach (var filename in Directory.EnumerateFiles(softwareUpdatePath, "*" + ExtensionDownload))
        {
          deleteFile(filename);
        }
      }
    }

    /// <summary>
    /// Configures the translation files and the start language; a -Language option becomes the
    /// StartLanguage of Globals.
    /// </summary>
    private void HandleLanguage(IEnumerable<string> commandLineArgs)
    {
      mLoggingHelper?.Log_Debug("entered");
      var language = mCommandLineOptions?.Language;

      if (!string.IsNullOrEmpty(language))
      {
        Globals.GetInstance().StartLanguage = language;
        mLoggingHelper?.Log_Debug($"StartLanguage in Globals set to {language}");
      }
      else
      {
        var version = 20;

        for (var found = false; !found && version > 0; version--)
        {
          language = Sylenix.Utils.Registry.RegGetValue($@"HKEY_LOCAL_MACHINE\SOFTWARE\SYLENIX\hyperDENT\{version}\Installation\Language");

          if (!string.IsNullOrEmpty(language))
          {
            found = true;
          }
        }
      }

      // The language id is the lowercased English name of the current Globals language, or
      // "english" when none is set.
      var currentLanguage = Globals.GetInstance().Language;
      // The path is built from the executable path, so with an executable at
      // C:\App\bin\melreLor.exe it resolves to C:\App\config\Language\.
      mLanguageFilePath = new FileInfo(Path.Combine(Globals.GetInstance().ExecutingAssemblyLocation, @"..\..\config\Language\")).FullName;
      mLanguageFileName = "language.loc";
      mLanguageId = currentLanguage != null ? currentLanguage.EnglishName.ToLower() : "english";
      mLoggingHelper?.Log_Debug($"setting languageFilename={mLanguageFileName.EnsureQuotesForWhitspaces()} and languageId={mLanguageId}");
      MultiLanguageUtil.SetLanguage(mLanguageFilePath, mLanguageFileName, mLanguageId);
      mLoggingHelper?.Log_Debug("passed");
    }

    /// <summary>
    /// Treats any other process with the same name as an already running instance; only in Regular
    /// mode is its main window brought to the front, in every other mode the caller simply exits.
    /// </summary>
    private bool IsAlreadyRunning()
    {
      var currentProcess = Process.GetCurrentProcess();
      var runningProcess = Process.GetProcessesByName(currentProcess.ProcessName).FirstOrDefault(p => p.Id != currentProcess.Id);

      if (runningProcess == null)
      {
        return false;
      }

      if (AppUiMode == Shared.UiMode.Regular)
      {
        SwitchToThisWindow(runningProcess.MainWindowHandle, true);
      }

      return true;
    }

    /// <summary>
    /// Writes the per-user browser emulation value for melreLor.exe, and writes it only when the
    /// stored value, compared as a string, differs from 11000.
    /// </summary>
    private void SetRegistryValues()
    {
      var key = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION\melreLor.exe";

      if (Sylenix.Utils.Registry.RegGetValue(key) != "11000")
      {
        Sylenix.Utils.Registry.RegSetValue(key, 11000u);
      }
    }

    /// <summary>
    /// Blocks until the process given by -Pid exits, but only for a -SelfCall launch with a
    /// non-zero pid; a pid whose process is already gone makes GetProcessById throw, which is
    /// caught.
    /// </summary>
    private void WaitForParentProcessToFinish()
    {
      if (mCommandLineOptions?.SelfCall != true)
      {
        return;
      }

      var pid = mCommandLineOptions?.Pid ?? 0;

      if (pid == 0)
      {
        return;
      }

      try
      {
        Process.GetProcessById(pid).WaitForExit();
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"Exception in GetProcessById({pid}): {ex.Message}");
      }
    }

    /// <summary>
    /// Shuts the application down in a fixed order: caches, settings save, DeInitialize, event
    /// unhook, Exit, then Shutdown. A failure in one step is logged and does not stop the later
    /// ones.
    /// </summary>
    private void UnInitApp()
    {
      ObjectCache.Cache?.Dispose();
      ImageCache.Cache?.Dispose();
      mLoggingHelper?.Log_Debug("SaveAppSettings()");

      try
      {
        mUpdateCenterApp.SaveAppSettings();
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"Exception in SaveAppSettings(): {ex.Message}");
        ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
      }

      mLoggingHelper?.Log_Debug("DeInitialize()");

      try
      {
        mUpdateCenterApp.DeInitialize();
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"Exception in DeInitialize(): {ex.Message}");
        ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
      }

      mLoggingHelper?.Log_Debug("TranslationInfoBoxEvent.remove()");
      TranslationHelperInfoBox.TranslationInfoBoxEvent -= OnTranslationInfoBox;
      mLoggingHelper?.Log_Debug("Exit()");

      try
      {
        mUpdateCenterApp.Exit();
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"Exception in Exit(): {ex.Message}");
      }

      mLoggingHelper?.Log_Debug("Shutdown()");
      // Shutdown goes through Dispatch because UnInitApp is also called from the view-model chain,
      // which may run off the UI thread.
      Dispatch(() => Shutdown(Sylenix.Utils.ExitCode.EXC_OK()));
    }

    /// <summary>
    /// The handler unsubscribes itself, so it answers only the first request for a Globals
    /// instance.
    /// </summary>
    private zalviNor.Globals OnCreateGlobalsInstance()
    {
      zalviNor.Globals.CreateGlobalsInstance -= OnCreateGlobalsInstance;
      return Globals.Create();
    }

    /// <summary>
    /// Runs when UpdateCenterApp finishes loading settings; if HandleUpdateCycle decides on news
    /// only or shutdown, the config check, database restore and self-update check are all skipped.
    /// </summary>
    private void OnFinalizeLoadAppSettings(object sender)
    {
      HandleUpdateCycle();

      if (mAfterLoadAppSettings != AfterLoadAppSettings.Continue)
      {
        return;
      }

      // The config directories are checked before RestoreDatabaseBackup copies backups into them.
      mUpdateCenterApp.CheckConfigDirectories();
      RestoreDatabaseBackup();

      if (AppUiMode == Shared.UiMode.Regular)
      {
        // Self updates are checked here only in Regular mode; the headless modes run the check
        // later from OnXmlDownloadDone.
        PerformAutoUpdateCheckAndInstallation();
      }
    }

    /// <summary>
    /// Decides for scheduled, non-regular, non-self-launched runs whether anything is due in this
    /// cycle. The last update check inside the current cycle means no update work, and then news is
    /// pushed only if the last push is over four hours old.
    /// </summary>
    private void HandleUpdateCycle()
    {
      // With no options at all, the ?? true counts the run as a self call, so the cycle check is
      // skipped.
      if ((mCommandLineOptions?.SelfCall ?? true) || AppUiMode == Shared.UiMode.Regular)
      {
        return;
      }

      // Example with a daily cycle starting at 06:00: at 10:00 the cycle began today at 06:00, so
      // a last update at 07:00 lies inside it and leads to NewsOnly or Shutdown; a last update at
      // 05:00 leaves Continue.
      if (UserActionRecordings.GetAsDateTime(SuffixLastUpdate, DateTime.MinValue) > GetCurrentCycleStarted())
      {
        if (DateTime.Now - UserActionRecordings.GetAsDateTime(SuffixLastNewsPush, DateTime.MinValue) > TimeSpan.FromHours(NewsPushCycleInHours))
        {
          mAfterLoadAppSettings = AfterLoadAppSettings.NewsOnly;
          return;
        }

        mAfterLoadAppSettings = AfterLoadAppSettings.Shutdown;
      }
    }

    /// <summary>
    /// Returns when the current update cycle began, based on the configured cycle and start day or
    /// time; Never yields MinValue, so any recorded update lies inside the cycle, and an
    /// unrecognised cycle yields MaxValue, so none does.
    /// </summary>
    private DateTime GetCurrentCycleStarted()
    {
      DateTime cycleStarted;
      var now = DateTime.Now;

      switch (UpdateCycle)
      {
        case UpdateCycleEnum.Day:
          var startCycleDay = StartCycleDay;
          // Example: start time 06:00 and now 04:00, so today at 06:00 is still ahead and the
          // cycle began yesterday at 06:00.
          cycleStarted = now.Date + startCycleDay;

          if (now.TimeOfDay < startCycleDay)
          {
            cycleStarted = cycleStarted.AddDays(-1);
          }

          break;
        case UpdateCycleEnum.Week:
          // DayOfWeek counts from Sunday as 0. Start Monday (1), today Wednesday (3): difference
          // -2, so the cycle began two days ago. Today Sunday (0): difference 1 becomes -6, the
          // Monday before. Today Monday: difference 0, so today.
          var dayDifference = (int)StartCycleWeek - (int)now.DayOfWeek;
          cycleStarted = now.Date.AddDays(dayDifference > 0 ? dayDifference - 7 : dayDifference);
          break;
        case UpdateCycleEnum.Month:
          var startCycleMonth = StartCycleMonth;

          // A start day of -1 means the last day of the month: on that day the cycle starts today,
          // otherwise it started on the last day of the previous month.
          if (startCycleMonth == -1)
          {
            if (DateTime.DaysInMonth(now.Year, now.Month) == now.Day)
            {
              cycleStarted = now.Date;
            }
            else
            {
              cycleStarted = new DateTime(now.Year, now.Month, 1).AddDays(-1);
            }
          }
          else
          {
            // StartCycleMonth keeps the day between 1 and 28, so this date exists in every month.
            // Example: start day 15 and today the 10th, so the cycle began on the 15th of the
            // previous month.
            cycleStarted = new DateTime(now.Year, now.Month, startCycleMonth);

            if (now < cycleStarted)
            {
              cycleStarted = cycleStarted.AddMonths(-1);
            }
          }

          break;
        case UpdateCycleEnum.Never:
          cycleStarted = DateTime.MinValue;
          break;
        default:
          cycleStarted = DateTime.MaxValue;
          break;
      }

      return cycleStarted;
    }

    /// <summary>
    /// Checks for a newer version of this program and, when one exists, installs it: silently in
    /// Silent mode, otherwise after a yes/no prompt. Either way mAfterLoadAppSettings stays
    /// Shutdown, so the current run ends.
    /// </summary>
    private void PerformAutoUpdateCheckAndInstallation()
    {
      try
      {
        var updateInfo = CheckForAutoUpdate(UpdateInfoXmlUrl, out var currentVersion);
        // A result with a download location means a newer version exists and this run has to end;
        // otherwise the run continues.
        mAfterLoadAppSettings = updateInfo?.DownloadLocation != null ? AfterLoadAppSettings.Shutdown : AfterLoadAppSettings.Continue;

        if (mAfterLoadAppSettings == AfterLoadAppSettings.Shutdown)
        {
          // Without a readable local update_info.xml, the installed version is shown as the
          // translated word for unknown in parentheses.
          var installedVersion = currentVersion != null ? currentVersion.ToString() : $"({MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_Unknown", "unkown")})";
          bool install;

          if (AppUiMode == Shared.UiMode.Silent)
          {
            install = true;
          }
          else
          {
            var locString = new LocString("UpdateCenter_Message_AutoUpdate", "There is an update available for DorriVex.\n\nInstalled version: [installed]\nAvailable version: [available]\nThe update is required for DorriVex to execute.\n\nInstall update and launch DorriVex?");
            locString.InsertParameter("installed", installedVersion);
            locString.InsertParameter("available", updateInfo.Version.ToString());
            install = ShowCustomMessageBox(locString.GetString(), InformationBoxButtons.YesNo, InformationBoxIcon.Question, InformationBoxResult.Yes) == InformationBoxResult.Yes;
          }

          if (install)
          {
            InstallAutoUpdate(updateInfo.DownloadLocation);
          }
          else
          {
            // Declining deletes the update folder prepared by CheckForAutoUpdate;
            // mAfterLoadAppSettings remains Shutdown, so the program still closes, since the
            // prompt states the update is required.
            FileSystemUtil.DeleteDirectorySync(GetAbsolutePath(PathUpdate), 5000);
          }
        }
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug(ex.Message);
        ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
      }
    }

    /// <summary>
    /// Compares the update_info.xml downloaded from the server with the local copy in the config
    /// folder. It returns the server info when the server version is greater or no local info can
    /// be read, and null otherwise, and sets AppVersion from the local copy.
    /// </summary>
    private UpdateInfo CheckForAutoUpdate(Uri updateInfoUrl, out Version currentVersion)
    {
      mLoggingHelper?.Log_Debug($"entered updateInfoUrl:{updateInfoUrl}");
      UpdateInfo result = null;
      currentVersion = null;
      mLoggingHelper?.Log_Debug("deleting update dir");
      var updatePath = GetAbsolutePath(PathUpdate);
      // The update folder is emptied and recreated, so each check starts from a clean download
      // location.
      FileSystemUtil.DeleteDirectorySync(updatePath, 5000);
      mLoggingHelper?.Log_Debug("creating update dir");
      Directory.CreateDirectory(updatePath);
      var webClient = new WebClient();
      var updateInfoPath = Path.Combine(updatePath, FilenameUpdateInfoXml);
      var updateInfoPathForDisplay = updateInfoPath.EnsureQuotesForWhitspaces();
      mLoggingHelper?.Log_Debug($"downloading {updateInfoUrl} to {updateInfoPathForDisplay}");

      try
      {
        // The LastUpdate timestamp is saved only after a successful download; a failed download is
        // only logged, and the load below then finds no server file.
        webClient.DownloadFile(updateInfoUrl, updateInfoPath);
        SaveLastUpdateTimestamp();
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"Exception in DownloadFile({updateInfoUrl}) or {nameof(SaveLastUpdateTimestamp)}(): {ex.Message}");
      }

      mLoggingHelper?.Log_Debug($"loading update info from {updateInfoPathForDisplay}");
      var serverUpdateInfo = UpdateInfo.TryLoadFromFile(updateInfoPath);

      if (serverUpdateInfo == null)
      {
        mLoggingHelper?.Log_Debug("failed");
      }
      else
      {
        mLoggingHelper?.Log_Debug($"success serverUpdateInfo.Version:{serverUpdateInfo.Version}");
      }

      // The installed version comes from update_info.xml in the config folder that sits beside the
      // executable's folder.
      updateInfoPath = Path.Combine(GetAbsolutePath(@"..\" + FoldernameConfig), FilenameUpdateInfoXml);
      mLoggingHelper?.Log_Debug($"loading update info from {updateInfoPath.EnsureQuotesForWhitspaces()}");
      var localUpdateInfo = UpdateInfo.TryLoadFromFile(updateInfoPath);

      if (localUpdateInfo == null)
      {
        mLoggingHelper?.Log_Debug("failed");
      }
      else
      {
        mLoggingHelper?.Log_Debug($"success localUpdateInfo.Version:{localUpdateInfo.Version}");
        AppVersion = localUpdateInfo.Version;
      }

      if (serverUpdateInfo != null)
      {
        // Example: server version greater than local, so the server info is returned together with
        // the local version; equal versions give null and the update folder is deleted again.
        if (localUpdateInfo == null || serverUpdateInfo.Version.IsGreaterThan(localUpdateInfo.Version))
        {
          currentVersion = localUpdateInfo?.Version;
          result = serverUpdateInfo;
        }
      }

      if (result == null)
      {
        mLoggingHelper?.Log_Debug("deleting update dir");
        Directory.Delete(updatePath, true);
      }

      mLoggingHelper?.Log_Debug($"passed currentVersion:{currentVersion}");
      return result;
    }

    /// <summary>
    /// Runs the self-update steps directly in Silent mode, and otherwise inside a progress dialog
    /// without a cancel button.
    /// </summary>
    private void InstallAutoUpdate(Uri updateLocation)
    {
      mLoggingHelper?.Log_Debug("entered");
      mUpdateLocation = updateLocation;

      if (AppUiMode == Shared.UiMode.Silent)
      {
        InstallAutoUpdateDoWork(null, null);
      }
      else
      {
        new WaitForProcessModal(InstallAutoUpdateDoWork, zalviNor.Globals.GetInstance().TranslatedAppName, zalviNor.Globals.GetInstance().AppIcon)
        {
          CaptionText = new LocString("UpdateCenter_Caption_UpdatingApp", "Updating DorriVex"), IsCancelButtonDisplayed = false, IsElapsedTimeDisplayed = false,
          PreparingStatusMessage = new LocString("UpdateCenter_Status_Preparing", "Preparing...")
        }.Run();
      }

      mLoggingHelper?.Log_Debug("passed");
    }

    /// <summary>
    /// Downloads the update archive into the update folder, extracts it there and launches
    /// melreLorHelper from the parent folder in AutoUpdate mode; the progress values 12 to 84 are
    /// fixed steps rather than measured progress.
    /// </summary>
    private void InstallAutoUpdateDoWork(IsCancelledFunc isCancelled, ReportProgressAction reportProgress)
    {
      var locString = new LocString("UpdateCenter_Status_CreatingUpdateDirectory", "Creating update directory...");
      reportProgress?.Invoke(12, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());
      var updatePath = GetAbsolutePath(PathUpdate);
      Directory.CreateDirectory(updatePath);

      locString = new LocString("UpdateCenter_Status_TerminatingOrphanProcesses", "Terminating orphan [processname] processes...");
      locString.InsertParameter("processname", "melreLorHelper".EnsureQuotesForWhitspaces());
      reportProgress?.Invoke(24, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());
      // Running helper processes are killed first, because the helper executable is replaced a few
      // steps later.
      KillHelperProcesses();

      locString = new LocString("UpdateCenter_Status_Downloading", "Downloading [url]...");
      locString.InsertParameter("url", mUpdateLocation.ToString());
      reportProgress?.Invoke(36, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());
      // The archive keeps the file name of the URL's last path segment inside the update folder.
      var filename = Path.GetFileName(mUpdateLocation.LocalPath);
      var pathToZipFile = Path.Combine(updatePath, filename);
      filename = filename.EnsureQuotesForWhitspaces();
      new WebClient().DownloadFile(mUpdateLocation, pathToZipFile);

      locString = new LocString("UpdateCenter_Status_Extracting", "Extracting [filename]...");
      locString.InsertParameter("filename", filename);
      reportProgress?.Invoke(48, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());
      ZipFile.ExtractToDirectory(pathToZipFile, updatePath);

      locString = new LocString("UpdateCenter_Status_DeletingFile", "Deleting file [filename]...");
      locString.InsertParameter("filename", filename);
      reportProgress?.Invoke(60, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());
      File.Delete(pathToZipFile);

      locString = new LocString("UpdateCenter_Status_MovingUpOneDir", "Moving [name] up one dir...");
      locString.InsertParameter("name", "melreLorHelper".EnsureQuotesForWhitspaces());
      reportProgress?.Invoke(72, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());
      // update_info.xml moves into the update folder's config subfolder, and the helper moves from
      // the win subfolder to the folder above the executable's folder.
      MoveFile(FilenameUpdateInfoXml, updatePath, updatePath + @"\" + FoldernameConfig);
      var appParentPath = GetAbsolutePath("..");
      MoveFile("melreLorHelper.exe", updatePath + @"\win", appParentPath);

      locString = new LocString("UpdateCenter_Status_Launching", "Launching [filename]...");
      locString.InsertParameter("filename", "melreLorHelper".EnsureQuotesForWhitspaces());
      reportProgress?.Invoke(84, locString);
      // The helper is started with this process's pid, so it can wait for this process to exit.
      LaunchExe(GetAbsolutePath(@"..\melreLorHelper.exe"), Shared.HelperMode.AutoUpdate);
    }

    /// <summary>
    /// Moves a file only when it exists in the source folder; the destination is deleted first
    /// because File.Move does not overwrite an existing file.
    /// </summary>
    private void MoveFile(string filename, string fromFolder, string toFolder)
    {
      var sourcePath = Path.Combine(fromFolder, filename);

      if (File.Exists(sourcePath))
      {
        var destinationPath = Path.Combine(toFolder, filename);
        File.Delete(destinationPath);
        File.Move(sourcePath, destinationPath);
      }
    }

    /// <summary>
    /// Drives the headless chain: each finished XML download decides whether to install, open the
    /// full UI, or move on to the next view model, and the last step always ends in UnInitApp.
    /// </summary>
    private void OnXmlDownloadDone(object sender, EventArgs e)
    {
      // Runs through Dispatch so the message boxes and view-model calls happen on the dispatcher
      // thread.
      Dispatch(() =>
      {
        if (sender is ContentPageSoftwareUpdateViewModel softwareUpdateViewModel)
        {
          var continueWithComponents = true;
          var latestUpdate = softwareUpdateViewModel.GetLatestAvailableUpdateFor(ApplicationId, Overlay);

          // When a software update can be installed, the user is always asked: CustomMessageBox is
          // called directly here, so the prompt appears even in Silent mode.
          if (softwareUpdateViewModel.CanExecute_InstallCommand())
          {
            var softwareMessage = new StringBuilder();
            softwareMessage.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_SoftwareUpdate", "The following software update is available for installation:"));
            softwareMessage.AppendLine("• " + latestUpdate.Title);
            softwareMessage.AppendLine();
            softwareMessage.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DoYouWishToProceed", "Do you wish to proceed?"));
            var softwareResult = CustomMessageBox.ShowMessageBoxInTaskbar(softwareMessage.ToString(), InformationBoxIcon.Question, InformationBoxButtons.OKCancelUser1, new[] {MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_Details", "Details...")});

            if (softwareResult == InformationBoxResult.OK)
            {
              continueWithComponents = false;
              // The user is first warned about the process from -Pid if it still runs; after the
              // install command, the LastUpdate value from before this session is written back.
              TellUserToCloseHyperDent();
              softwareUpdateViewModel.Execute_InstallCommand();
              RestoreLastUpdateTimestamp();
            }
            else if (softwareResult == InformationBoxResult.User1)
            {
              continueWithComponents = false;
              // Details relaunches the program with the UI mode argument removed and the software
              // page selected, and this instance then shuts down.
              LaunchExe(Globals.GetInstance().ExecutingAssemblyLocation, Shared.HelperMode.None, true, true, new List<string> {$"-Page:{Page.Software}"});
            }
          }

          if (!continueWithComponents)
          {
            UnInitApp();
            return;
          }

          // Only after the software step is skipped does the self-update check run; if it starts
          // or declines an update, the chain stops here.
          PerformAutoUpdateCheckAndInstallation();

          if (mAfterLoadAppSettings == AfterLoadAppSettings.Shutdown)
          {
            UnInitApp();
            return;
          }

          var nextSelectComponentsViewModel = new ContentPageSelectComponentsViewModel();
          nextSelectComponentsViewModel.XmlDownloadDone += OnXmlDownloadDone;
          nextSelectComponentsViewModel.OnLoaded();
          return;
        }

        if (sender is ContentPageSelectComponentsViewModel selectComponentsViewModel)
        {
          var continueWithNews = true;

          // Components are checked only when an update-all is possible; otherwise the chain goes
          // straight on to news.
          if (selectComponentsViewModel.CanExecute_UpdateAllCommand())
          {
            bool update;

            if (AppUiMode == Shared.UiMode.Silent)
            {
              update = true;
            }
            else
            {
              var treeItems = selectComponentsViewModel.TreeItemsForUpdateAll;
              var componentsMessage = new StringBuilder();

              // Skip(1).Any() is true only for two or more items, choosing the plural text without
              // counting the whole sequence.
              if (treeItems.Skip(1).Any())
              {
                componentsMessage.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_ComponentUpdates", "There are updates available for the following components:"));
              }
              else
              {
                componentsMessage.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_ComponentUpdate", "There is an update available for the following component:"));
              }

              foreach (var treeItem in treeItems)
              {
                // Each line shows the component title with its local and remote versions, for
                // example "• Name (1.0 → 1.1)".
                componentsMessage.AppendLine($"• {treeItem.Title.EnsureQuotesForWhitspaces()} ({treeItem.LocalVersion} → {treeItem.RemoteVersion})");
              }

              componentsMessage.AppendLine();
              componentsMessage.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DoYouWishToProceed", "Do you wish to proceed?"));
              var componentsResult = ShowCustomMessageBox(componentsMessage.ToString(), InformationBoxIcon.Question, InformationBoxButtons.OKCancelUser1, new[] {MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_Details", "Details...")});
              update = componentsResult == InformationBoxResult.OK;

              if (componentsResult == InformationBoxResult.User1)
              {
                continueWithNews = false;
                // Details relaunches on the components page and ends this run without updating or
                // showing news.
                LaunchExe(Globals.GetInstance().ExecutingAssemblyLocation, Shared.HelperMode.None, true, true, new List<string> {$"-Page:{Page.Components}"});
              }
            }

            // In Silent mode update is always true; a successful update-all ends the chain without
            // the news step.
            if (update)
            {
              continueWithNews = false;
              selectComponentsViewModel.Execute_UpdateAllCommand();
            }
          }

          if (!continueWithNews)
          {
            UnInitApp();
            return;
          }

          var nextNewsViewModel = new ContentPageNewsViewModel();
          nextNewsViewModel.XmlDownloadDone += OnXmlDownloadDone;
          nextNewsViewModel.OnLoaded();
          return;
        }

        if (sender is ContentPageNewsViewModel newsViewModel)
        {
          if (newsViewModel.CurrentNewsItem != null)
          {
            // When there is news to show, a new Regular-mode instance is started with -PushNews;
            // this instance always shuts down.
            var args = new List<string> {$"-UiMode:{Shared.UiMode.Regular}", "-PushNews"};
            LaunchExe(Globals.GetInstance().ExecutingAssemblyLocation, Shared.HelperMode.None, true, false, args);
          }

          UnInitApp();
        }
      });
    }

    /// <summary>
    /// Warns the user when the process given by -Pid still runs, naming its window title or, when
    /// it has none, its process name; a zero pid or a process that no longer exists shows nothing.
    /// </summary>
    private void TellUserToCloseHyperDent()
    {
      var pid = mCommandLineOptions?.Pid ?? 0;

      if (pid == 0)
      {
        return;
      }

      Process process;

      try
      {
        process = Process.GetProcessById(pid);

        if (process == null)
        {
          return;
        }
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"Exception in GetProcessById({pid}): {ex.Message}");
        return;
      }

      var locString = new LocString("UpdateCenter_Message_HyperDentRunningClose", "The product you are trying to update is currently running.\n\nBefore clicking Ok, please close the application:\n\"[apptitle]\"");
      var mainWindowTitle = process.MainWindowTitle;
      locString.InsertParameter("apptitle", string.IsNullOrEmpty(mainWindowTitle) ? process.ProcessName : mainWindowTitle);
      CustomMessageBox.ShowMessageBoxInTaskbar(locString.GetString(), InformationBoxIcon.Warning);
    }

    /// <summary>
    /// Gets the installed application version from internal update xml file.
    /// </summary>
    /// <returns></returns>
    public Version AppVersion { get;
      // Set by CheckForAutoUpdate from the local update_info.xml; null until then or when that
      // file cannot be read.
      private set; }

    /// <summary>
    /// Gets the application ID provided by command line.
    /// </summary>
    /// <value>The app identifier.</value>
    private string ApplicationId => mApplicationId ??= mCommandLineOptions?.AppId;
    /// <summary>
    /// Caches the -AppId option on first use.
    /// </summary>
    private string mApplicationId;

    /// <summary>
    /// Gets the application ID provided by command line (lowercase).
    /// </summary>
    /// <value>The app identifier.</value>
    public string ApplicationIdLower => mApplicationIdLower ??= ApplicationId?.ToLower();
    private string mApplicationIdLower;

    /// <summary>
    /// Gets the app start page.
    /// </summary>
    /// <value>The app start page.</value>
    public Page AppStartPage => (mCommandLineOptions?.Page == Page.Software && !HasInstallLocation) ? Page.News : mCommandLineOptions.Page;

    /// <summary>
    /// Gets the application ui mode.
    /// </summary>
    /// <value>The application ui mode.</value>
    public Shared.UiMode AppUiMode => mCommandLineOptions?.UiMode ?? Shared.UiMode.Regular;

    /// <summary>
    /// Gets the sanitized commmand line args.
    /// </summary>
    /// <value>The sanitized commmand line args.</value>
    private IEnumerable<string> CommandLineArgs
    {
      // Skips element 0, the executable path, and drops empty arguments.
      get
      {
        var ls = Environment.GetCommandLineArgs().ToList();
        ls.RemoveAt(0);
        return ls.Where(a => !string.IsNullOrEmpty(a));
      }
    }

    /// <summary>
    /// Gets a value indicating whether this has install location command line option.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance has install location; otherwise, <c>false</c>.
    /// </value>
    public bool HasInstallLocation => mHasInstallLocation ??= !string.IsNullOrEmpty(mCommandLineOptions?.InstallLocation);
    /// <summary>
    /// Null means not evaluated yet; the first access caches whether -InstallLocation is non-empty.
    /// </summary>
    private bool? mHasInstallLocation;

    /// <summary>
    /// Gets a value indicating whether this is push news.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is push news; otherwise, <c>false</c>.
    /// </value>
    public bool IsPushNews => mIsPushNews ??= mCommandLineOptions?.PushNews == true;
    /// <summary>
    /// Caches whether -PushNews was given.
    /// </summary>
    private bool? mIsPushNews;

    /// <summary>
    /// Gets the overlay provided by command line.
    /// </summary>
    /// <value>The overlay.</value>
    private string Overlay => mOverlay ??= mCommandLineOptions?.Overlay;
    private string mOverlay;

    /// <summary>
    /// Gets the overlay provided by command line (lowercase).
    /// </summary>
    /// <value>The overlay.</value>
    public string OverlayLower => mOverlayLower ??= Overlay?.ToLower();
    private string mOverlayLower;

    /// <summary>
    /// Gets the version.
    /// </summary>
    /// <value>The version.</value>
    public Version Version => mVersion ??= mCommandLineOptions?.Version;
    private Version mVersion;

    /// <summary>
    /// Gets the visited urls.
    /// </summary>
    /// <value>The visited urls.</value>
    public List<string> VisitedURLs
    {
      // Loads the visited URLs once, from keys VisitedUrl0, VisitedUrl1 and so on, stopping at the
      // first missing key, so the stored keys must stay consecutive.
      get
      {
        if (mVisitedURLs == null)
        {
          mVisitedURLs = new List<string>();
          var num = 0;

          while (true)
          {
            var str = UserActionRecordings.GetAsString($"{SuffixVisitedUrl}{num}", null, false);

            if (str == null)
            {
              break;
            }

            mVisitedURLs.Add(str);
            num++;
          }
        }

        return mVisitedURLs;
      }
    }
    private List<string> mVisitedURLs;

    /// <summary>
    /// Adds the visited URL.
    /// </summary>
    /// <param name="defaultUrl"></param>
    /// <returns></returns>
    public void AddVisitedUrl(string defaultUrl)
    {
      // Appends a URL not already known under the next free index key, keeping the keys
      // consecutive.
      Dispatch(() =>
      {
        if (!VisitedURLs.Contains(defaultUrl))
        {
          UserActionRecordings.SetFromString($"{SuffixVisitedUrl}{VisitedURLs.Count}", defaultUrl);
          VisitedURLs.Add(defaultUrl);
        }
      });
    }

    /// <summary>
    /// Removes the visited URL.
    /// </summary>
    /// <param name="defaultUrl"></param>
    public void RemoveVisitedUrl(string defaultUrl)
    {
      // Removes a URL and renumbers the keys after it. Example with [a, b, c, d] and b removed:
      // keys 3, 2 and 1 are deleted, the list becomes [a, c, d], and keys 1 and 2 are rewritten
      // with c and d.
      Dispatch(() =>
      {
        var num1 = VisitedURLs.IndexOf(defaultUrl);

        if (num1 == -1)
        {
          return;
        }

        var count1 = VisitedURLs.Count;

        for (var index = count1 - 1; index >= num1; --index)
        {
          UserActionRecordings.RemoveStringKey($"{SuffixVisitedUrl}{index}");
        }

        VisitedURLs.RemoveAt(num1);
        var num2 = count1 - 1;

        for (var index = num1; index < num2; ++index)
        {
          UserActionRecordings.SetFromString($"{SuffixVisitedUrl}{index}", VisitedURLs[index]);
        }
      });
    }

    /// <summary>
    /// Determines whether this instance [the content of the <paramref name="softwareUpdate"/> justifies installing it].
    /// </summary>
    /// <param name="softwareUpdate"></param>
    /// <param name="error"></param>
    /// <returns></returns>
    public bool AreAllConditionsValid(SoftwareUpdate softwareUpdate, out LocString error)
    {
      // Checks the conditions of a software update; only MinMaintenanceDate conditions are
      // evaluated, and error explains the first one that fails.
      error = null;
      mLoggingHelper?.Log_Debug($"entered Title={softwareUpdate.Title}");

      // An update without conditions is always valid.
      if (softwareUpdate.Conditions.IsNullOrEmpty())
      {
        mLoggingHelper?.Log_Debug("return true;");
        return true;
      }

      foreach (var condition in softwareUpdate.Conditions)
      {
        mLoggingHelper?.Log_Debug($"condition.Type={condition.Type},condition.Value={condition.Value}");

        if (condition.Type != "MinMaintenanceDate")
        {
          continue;
        }

        // A value that fails to parse leaves minMaintenanceDate at DateTime.MinValue, which every
        // maintenance date satisfies, so such a condition passes.
        DateTime.TryParse(condition.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var minMaintenanceDate);
        mLoggingHelper?.Log_Debug($"minMaintenanceDate={minMaintenanceDate}");
        var maintenanceDate = GetMaintenanceDateForProduct(softwareUpdate.AppId);
        mLoggingHelper?.Log_Debug($"maintenanceDate={maintenanceDate}");

        // Example: maintenance end 2 and required minimum 1 passes; with the dates swapped the
        // translated error is filled in with both dates and false is returned.
        if (maintenanceDate >= minMaintenanceDate)
        {
          continue;
        }

        mLoggingHelper?.Log_Debug("return false;");
        error = new LocString("UpdateCenter_SoftwareUpdate_ToolTip", "Your current maintenance period end date is [actualDate]. For this update to install, a maintenance period at least until [minDate] is required.");
        error.InsertParameter("minDate", minMaintenanceDate.ToShortDateString());
        error.InsertParameter("actualDate", maintenanceDate.ToShortDateString());
        return false;
      }

      mLoggingHelper?.Log_Debug("return true;");
      return true;
    }

    /// <summary>
    /// Returns the latest maintenance end date among the dongle licenses matching the app id, or
    /// DateTime.MaxValue when there is none, so that missing licenses never fail a condition.
    /// </summary>
    private DateTime GetMaintenanceDateForProduct(string appId)
    {
      mLoggingHelper?.Log_Debug($"entered appId={appId}");
      appId = appId.ToLower();

      // The dongles are read only once per process; later calls only filter the cached list.
      if (mMainProductLicenses == null)
      {
        mMainProductLicenses = new List<UserLicenseInfoEx>();
        mLoggingHelper?.Log_Debug("ReadSerialsFromConnectedCmBoxes");
        // Reads serials from local dongles and from dongles on the network, then reads the license
        // infos of each serial.
        CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(true, string.Empty, out var serialsLocal, out var serialsLan);
        mLoggingHelper?.Log_Debug("ReadSerialsFromConnectedCmBoxes done");

        if (serialsLocal?.Length > 0)
        {
          mLoggingHelper?.Log_Debug($"serialsLocal={{{string.Join(";", serialsLocal)}}}");

          foreach (var serial in serialsLocal)
          {
            mLoggingHelper?.Log_Debug($"ReadLicenseInfosFromDongle[local]({serial})");
            CMTools_ExternAPI.ReadLicenseInfosFromDongle(serial, CodeMeterTools.Globals.FM_FirmCode, out var l);
            AddMainProductToList(l);
          }
        }
        else
        {
          mLoggingHelper?.Log_Debug("no local serials");
        }

        if (serialsLan?.Length > 0)
        {
          mLoggingHelper?.Log_Debug($"serialsLan={{{string.Join(";", serialsLan)}}}");

          foreach (var serial in serialsLan)
          {
            mLoggingHelper?.Log_Debug($"ReadLicenseInfosFromDongle[lan]({serial})");
            CMTools_ExternAPI.ReadLicenseInfosFromDongle(serial, CodeMeterTools.Globals.FM_FirmCode, true, string.Empty, out var l);
            AddMainProductToList(l);
          }
        }
        else
        {
          mLoggingHelper?.Log_Debug("no lan serials");
        }

        mLoggingHelper?.Log_Debug($"mMainProductLicenses:{string.Join(";", mMainProductLicenses.Select(l => $"MainProductCode={l.MainProductCode},ProductName={l.UserLicenseInformation.ProductName},MaintenancePeriodEnd={l.UserLicenseInformation.MaintenancePeriodEnd}"))}");

        void AddMainProductToList(List<UserLicenseInformation> licenses)
        {
          if (licenses == null)
          {
            mLoggingHelper?.Log_Debug("licenses == null");
            return;
          }

          // Each license with a MinValue maintenance end gets MaxValue instead, so it compares
          // later than any required date. Only licenses with feature bit 31 set and main product
          // code 1, 2 or 3 are kept.
          mMainProductLicenses.AddRange(licenses.Select(l =>
            {
              if (l.MaintenancePeriodEnd == DateTime.MinValue)
              {
                l.MaintenancePeriodEnd = DateTime.MaxValue;
              }
              return new UserLicenseInfoEx(l, GetMainProductCode(l.ProductCode));
            })
            .Where(l => l.UserLicenseInformation.FeatureMap_IsBitSet(31) && (l.MainProductCode == 1 || l.MainProductCode == 2 || l.MainProductCode == 3)));
        }
      }

      if (mMainProductLicenses.Count == 0)
      {
        return DateTime.MaxValue;
      }

      // Two of the app ids select main product codes 1 and 3, the third selects code 2; an unknown
      // app id matches nothing and yields MaxValue below.
      var value = mMainProductLicenses.Where(l => (appId == "hyperdent" || appId == "hyperdentcp") && (l.MainProductCode == 1 || l.MainProductCode == 3) || (appId == "hyperdentpl" && l.MainProductCode == 2));

      if (!value.Any())
      {
        return DateTime.MaxValue;
      }

      // With several matching licenses the latest end date wins.
      var maintenancePeriodEnd = value.Max(l => l.UserLicenseInformation.MaintenancePeriodEnd);
      return maintenancePeriodEnd;
    }

    /// <summary>
    /// Uses the upper 16 bits of the product code, for example 0x00030005 &gt;&gt; 16 = 3, and
    /// returns the first element of the digit array MathUtil builds from it, or 0 when the array is
    /// empty.
    /// </summary>
    private int GetMainProductCode(uint productCode)
    {
      var digitsFromInteger = MathUtil.GetDigitsFromInteger((ushort) (productCode >> 16));

      if (digitsFromInteger == null || digitsFromInteger.Length == 0)
      {
        return 0;
      }

      var num = digitsFromInteger[0];
      return num;
    }

    /// <summary>
    /// On a background thread with a dispatcher, runs the action synchronously on the dispatcher;
    /// on any other thread it runs directly. Callers can use it from either side.
    /// </summary>
    public void Dispatch(Action stuffToDo)
    {
      if (Thread.CurrentThread.IsBackground)
      {
        var dispatcher = Dispatcher;

        if (dispatcher != null)
        {
          dispatcher.Invoke(stuffToDo);
          return;
        }
      }

      stuffToDo.Invoke();
    }

    /// <summary>
    /// Determines whether the downloaded file exists.
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool DownloadedFileExists(SoftwareUpdateListItem item) => File.Exists(Path.Combine(GetAbsolutePath(PathSoftwareUpdate), item.LocalFilename));

    /// <summary>
    /// Returns the page as UTF-8 text, or null after logging any failure.
    /// </summary>
    public string DownloadString(Uri url)
    {
      mLoggingHelper?.Log_Debug($"downloading {url}");

      try
      {
        var str = new WebClient {Encoding = Encoding.UTF8}.DownloadString(url);
        mLoggingHelper?.Log_Debug("success");
        return str;
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"failed: {ex.Message}");
        return null;
      }
    }

    /// <summary>
    /// Size of a cached download in the software_update folder; FileInfo.Length throws when the
    /// file does not exist.
    /// </summary>
    public long GetLocalFileSize(string filename) => new FileInfo(Path.Combine(GetAbsolutePath(PathSoftwareUpdate), filename)).Length;

    /// <summary>
    /// Gets a remote file's size without downloading it; results are 0 for other schemes and for a
    /// missing or unparsable Content-Length.
    /// </summary>
    public long GetRemoteFileSize(Uri url)
    {
      mLoggingHelper?.Log_Debug($"entered url:{url}");
      long result = 0;
      var urlWr = url.AbsoluteUri.ToLower();

      // The "http" prefix also covers https; the stream is opened and closed at once, only to get
      // the response headers.
      if (urlWr.StartsWith("http"))
      {
        // ReSharper disable once UseObjectOrCollectionInitializer
        var wc = new WebClient();
        // open connection
        wc.OpenRead(url).Close();
        // read response headers
        long.TryParse(wc.ResponseHeaders[HttpResponseHeader.ContentLength], out result);
      }
      else if (urlWr.StartsWith("ftp"))
      {
        // For FTP the server reports the size through the GetFileSize method.
        var wr = WebRequest.Create(url);
        wr.Method = WebRequestMethods.Ftp.GetFileSize;
        result = wr.GetResponse().ContentLength;
      }

      mLoggingHelper?.Log_Debug($"passed result:{result}");
      return result;
    }

    /// <summary>
    /// Matches the installed version against the update's AvailableFor list; an entry ending in "*"
    /// is a prefix, so "12.1*" matches "12.1.3" but not "12.2.0".
    /// </summary>
    public bool IsAvailableForCurrentlyInstalledVersion(SoftwareUpdate softwareUpdate)
    {
      mLoggingHelper?.Log_Debug($"entered Title={softwareUpdate.Title}");
      var currentVersion = GetCurrentlyInstalledVersion();
      mLoggingHelper?.Log_Debug($"currentVersion={currentVersion}");

      foreach (var availableFor in softwareUpdate.AvailableFor)
      {
        mLoggingHelper?.Log_Debug($"version={availableFor}");

        if (availableFor.EndsWith("*"))
        {
          if (currentVersion.StartsWith(availableFor.Remove(availableFor.Length - 1)))
          {
            mLoggingHelper?.Log_Debug("return true;");
            return true;
          }
        }
        else if (availableFor == currentVersion)
        {
          mLoggingHelper?.Log_Debug("return true;");
          return true;
        }
      }

      mLoggingHelper?.Log_Debug("return false;");
      return false;
    }

    /// <summary>
    /// Read once from the Installation\Version value under the -RegPath registry key.
    /// </summary>
    private string GetCurrentlyInstalledVersion() => mCurrentlyInstalledVersion ??= Sylenix.Utils.Registry.RegGetValue($@"{mCommandLineOptions?.RegPath}\Installation\Version");
    private string mCurrentlyInstalledVersion;

    public bool IsInstallLocationSpecified(string appId, string overlay)
    {
      mLoggingHelper?.Log_Debug($"entered appId={appId},overlay={overlay}");
      // Both the app id and the overlay must match, ignoring case; two nulls count as equal.
      var appIdOrOverlayAreEqual = ApplicationIdLower == appId?.ToLower() && OverlayLower == overlay?.ToLower();

      if (!appIdOrOverlayAreEqual)
      {
        mLoggingHelper?.Log_Debug("return false;");
        return false;
      }

      var installLocation = mCommandLineOptions?.InstallLocation;
      // The -InstallLocation option must equal, ignoring case, the install location stored under
      // the -RegPath registry key.
      var isSpecified = !string.IsNullOrEmpty(installLocation) && installLocation.ToLower() == GetCurrentInstallLocation()?.ToLower();
      mLoggingHelper?.Log_Debug($"return {isSpecified.ToString().ToLower()};");
      return isSpecified;
    }

    private string GetCurrentInstallLocation()
    {
      if (mCurrentlyInstalledInstallLocation == null)
      {
        mCurrentlyInstalledInstallLocation = Sylenix.Utils.Registry.RegGetValue(Path.Combine(mCommandLineOptions?.RegPath, @"Installation\InstallLocation"));
      }

      return mCurrentlyInstalledInstallLocation;
    }

    private string mCurrentlyInstalledInstallLocation;

    public string LoadLastDownloadPath() => UserActionRecordings.GetAsString(SuffixLastDownloadPath, string.Empty, true);

    public void LoadWindowPlacement(string settingsSuffix, Window wnd) => UserActionRecordings.InitWindowPlacement(settingsSuffix, wnd);

    public void SaveLastDownloadPath(string downloadPath) => UserActionRecordings.SetFromString(SuffixLastDownloadPath, downloadPath);

    public void SaveLastUpdateTimestamp()
    {
      MakeSureLastUpdateReadFromSettingsXml();
      UserActionRecordings.SetFromDateTime(SuffixLastUpdate, DateTime.Now);
    }

    public void SaveWindowPlacement(string settingsSuffix, Window wnd) => UserActionRecordings.ReleaseWindowPlacement(settingsSuffix, wnd);

    /// <summary>
    /// Removes components from the database inside a progress dialog, after a backup; a failure
    /// after the first database change triggers a rollback relaunch, and an earlier failure only
    /// shows the error.
    /// </summary>
    public void UninstallComponents(IEnumerable<ComponentTreeItem> componentsToUninstall)
    {
      mLoggingHelper?.Log_Debug();
      mIsHotPhase = false;
      string currentComponentName = null;

      try
      {
        LocString captionText;

        if (componentsToUninstall.Skip(1).Any())
        {
          captionText = new LocString("UpdateCenter_Caption_Uninstalling", "Uninstalling components");
        }
        else
        {
          captionText = new LocString("UpdateCenter_Caption_Uninstalling1", "Uninstalling component");
        }

        new WaitForProcessModal((isCancelled, reportProgress) =>
        {
          var locString = new LocString("UpdateCenter_Status_CreatingDatabaseBackup", "Creating database backup...");
          reportProgress?.Invoke(0, locString);
          mLoggingHelper?.Log_Debug(locString.GetString());
          // The backup comes before mIsHotPhase is set, so a failed backup is only reported and
          // nothing gets rolled back.
          CreateDatabaseBackup(componentsToUninstall);
          var databaseComponentSet = new DatabaseComponentSet();
          mIsHotPhase = true;
          var count = componentsToUninstall.Count();

          for (var i = 0; i < count; i++)
          {
            var destTreeItem = componentsToUninstall.ElementAt(i);
            currentComponentName = destTreeItem.Title;
            locString = new LocString("UpdateCenter_Status_UninstallingComponent", "Uninstalling component [componentname]...");
            locString.InsertParameter("componentname", currentComponentName.EnsureQuotesForWhitspaces());
            // Progress runs from 10 to below 100; with 4 components the steps are 10, 32, 55 and
            // 77.
            reportProgress?.Invoke(10 + 90 * i / count, locString);

            if (destTreeItem.DatabaseComponent != null)
            {
              // The tree item loses its database component, so the UI no longer treats it as
              // installed.
              databaseComponentSet.Remove(destTreeItem.DatabaseComponent, true);
              destTreeItem.DatabaseComponent = null;
            }
          }

          databaseComponentSet.SaveAll();
          mIsHotPhase = false;
        }, MainWindow)
        {
          CaptionText = captionText, IsCancelButtonDisplayed = false, IsElapsedTimeDisplayed = false,
          PreparingStatusMessage = new LocString("UpdateCenter_Status_Preparing", "Preparing...")
        }.Run();
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug(ex.Message);

        // During the hot phase the database may be half changed, so the app relaunches with
        // restore arguments instead of continuing.
        if (mIsHotPhase)
        {
          InitiateDatabaseRollback(currentComponentName, false);
        }
        else
        {
          ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
        }

        return;
      }

      mLoggingHelper?.Log_Debug("passed");
    }

    /// <summary>
    /// Cached on first access from the "applicationname" setting.
    /// </summary>
    public string ApplicationName
    {
      get
      {
        if (mApplicationName == null)
        {
          mApplicationName = (string)((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).GetValue("applicationname");
        }

        return mApplicationName;
      }
    }
    private string mApplicationName;

    /// <summary>
    /// The three folder paths are read once from settings with any trailing separator removed;
    /// CreateDatabaseBackup and RestoreDatabaseBackup use them as backup sources and restore
    /// targets.
    /// </summary>
    public string DbConfigPath
    {
      get
      {
        if (mDbConfigPath == null)
        {
          mDbConfigPath = ((string)((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).GetValue("configdbpath")).TrimEnd(Path.DirectorySeparatorChar);
        }

        return mDbConfigPath;
      }
    }
    private string mDbConfigPath;

    public string FixturesPath
    {
      get
      {
        if (mFixturesPath == null)
        {
          mFixturesPath = ((string)((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).GetValue("fixturespath")).TrimEnd(Path.DirectorySeparatorChar);
        }

        return mFixturesPath;
      }
    }
    private string mFixturesPath;

    public string ImplIntsPath
    {
      get
      {
        if (mImplIntsPath == null)
        {
          mImplIntsPath = ((string)((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).GetValue("implantinterfacespath")).TrimEnd(Path.DirectorySeparatorChar);
        }

        return mImplIntsPath;
      }
    }
    private string mImplIntsPath;

    /// <summary>
    /// The URL settings are cached only once a non-empty string is found; until then each access
    /// reads the setting again and may return null.
    /// </summary>
    public Uri IndexXmlUrl
    {
      get
      {
        if (mIndexXmlUrl == null)
        {
          if (mUpdateCenterApp?.AppSettings?.GetValue("updatecenterindexxmlurl") is string s && !string.IsNullOrEmpty(s))
          {
            mIndexXmlUrl = new Uri(s);
          }
        }

        return mIndexXmlUrl;
      }
    }
    private Uri mIndexXmlUrl;

    /// <summary>
    /// Reads the "isfirststart" setting once, treating a missing or non-bool value as false; the
    /// setter updates the cache and the setting together.
    /// </summary>
    public bool IsFirstStart
    {
      get
      {
        if (mIsFirstStart == null)
        {
          mIsFirstStart = ((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).GetValue("isfirststart") is bool b
            ? b
            : false;
        }

        // ReSharper disable once PossibleInvalidOperationException
        return (bool)mIsFirstStart;
      }
      set
      {
        mIsFirstStart = value;
        ((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).SetValue("isfirststart", mIsFirstStart);
      }
    }
    private bool? mIsFirstStart;

    public string Language
    {
      get
      {
        if (mLanguage == null)
        {
          if (mUpdateCenterApp?.AppSettings?.GetValue("language") is string s && !string.IsNullOrEmpty(s))
          {
            mLanguage = s;
          }
        }

        return mLanguage;
      }
    }
    private string mLanguage;

    /// <summary>
    /// Zero means not read yet; when the setting cannot be read as an int, 3 backups are kept.
    /// </summary>
    private int MaxBackups
    {
      get
      {
        if (mMaxBackups == 0)
        {
          try
          {
            mMaxBackups = (int)((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).GetValue("updatecentermaxbackups");
          }
          catch
          {
            mMaxBackups = 3;
          }
        }

        return mMaxBackups;
      }
    }
    private int mMaxBackups;

    /// <summary>
    /// From AppSettings (Properties.Settings)
    /// </summary>
    public Uri NewsUrlFromAppSettings
    {
      get
      {
        if (mNewsUrl == null)
        {
          if (mUpdateCenterApp?.AppSettings?.GetValue("updatecenternewsurl") is string s && !string.IsNullOrEmpty(s))
          {
            mNewsUrl = new Uri(s);
          }
        }

        return mNewsUrl;
      }
    }
    private Uri mNewsUrl;

    /// <summary>
    /// Hard-coded uri
    /// </summary>
    public Uri NewsUrlHardCoded => new Uri("https://news.example/News/hardwired/hardwiredNews.xml");

    public Uri RootComponentUrl
    {
      get
      {
        if (mRootComponentUrl == null)
        {
          if (mUpdateCenterApp?.AppSettings?.GetValue("updatecenterrootcomponenturl") is string s && !string.IsNullOrEmpty(s))
          {
            mRootComponentUrl = new Uri(s);
          }
        }

        return mRootComponentUrl;
      }
    }
    private Uri mRootComponentUrl;

    public Uri SoftwareUpdateUrl
    {
      get
      {
        if (mSoftwareUpdateUrl == null)
        {
          if (mUpdateCenterApp?.AppSettings?.GetValue("updatecentersoftwareupdateurl") is string s && !string.IsNullOrEmpty(s))
          {
            mSoftwareUpdateUrl = new Uri(s);
          }
        }

        return mSoftwareUpdateUrl;
      }
    }
    private Uri mSoftwareUpdateUrl;

    /// <summary>
    /// Only the time-of-day part of the "updatecenterstartcycleday" setting is used; a missing or
    /// non-DateTime value gives midnight.
    /// </summary>
    private TimeSpan StartCycleDay
    {
      get
      {
        if (mStartCycleDay == null)
        {
          if (mUpdateCenterApp?.AppSettings != null)
          {
            var startCycleDay = ((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).GetValue("updatecenterstartcycleday") is DateTime dt ? dt : DateTime.MinValue;
            mStartCycleDay = startCycleDay.TimeOfDay;
          }
        }

        // ReSharper disable once PossibleInvalidOperationException
        return (TimeSpan)mStartCycleDay;
      }
    }
    private TimeSpan? mStartCycleDay;

    /// <summary>
    /// Accepts -1, meaning the last day of the month, or 1 to 28; any other value, or a setting
    /// that cannot be read, becomes 1.
    /// </summary>
    private int StartCycleMonth
    {
      get
      {
        if (mStartCycleMonth == 0)
        {
          try
          {
            mStartCycleMonth = (int)((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).GetValue("updatecenterstartcyclemonth");
          }
          catch
          {
          }

          if (mStartCycleMonth == 0 || mStartCycleMonth < -1 || mStartCycleMonth > 28)
          {
            mStartCycleMonth = 1;
          }
        }

        return mStartCycleMonth;
      }
    }
    private int mStartCycleMonth;

    /// <summary>
    /// Values 0 to 6 map to DayOfWeek with 0 as Sunday; anything else, including a missing setting,
    /// becomes Monday.
    /// </summary>
    private DayOfWeek StartCycleWeek
    {
      get
      {
        if (mStartCycleWeek == null)
        {
          if (mUpdateCenterApp?.AppSettings?.GetValue("updatecenterstartcycleweek") is int w &&
              (w >= 0 && w <= 6))
          {
            mStartCycleWeek = (DayOfWeek)w;
          }
          else
          {
            mStartCycleWeek = DayOfWeek.Monday;
          }
        }

        // ReSharper disable once PossibleInvalidOperationException
        return (DayOfWeek)mStartCycleWeek;
      }
    }
    private DayOfWeek? mStartCycleWeek;

    /// <summary>
    /// Undefined means not read yet. A non-empty string that is no valid cycle name becomes Day; a
    /// missing setting keeps Undefined, and GetCurrentCycleStarted then returns MaxValue.
    /// </summary>
    private UpdateCycleEnum UpdateCycle
    {
      get
      {
        if (mUpdateCycle == UpdateCycleEnum.Undefined)
        {
          if (mUpdateCenterApp?.AppSettings != null)
          {
            if (((Sylenix.Dental.Properties)mUpdateCenterApp.AppSettings).GetValue("updatecenterupdatecycle") is string s &&
                !string.IsNullOrEmpty(s) &&
                !Enum.TryParse(s, true, out mUpdateCycle))
            {
              mUpdateCycle = UpdateCycleEnum.Day;
            }
          }
        }

        return mUpdateCycle;
      }
    }
    private UpdateCycleEnum mUpdateCycle;

    /// <summary>
    /// URL of the server's update_info.xml used by the self-update check.
    /// </summary>
    private Uri UpdateInfoXmlUrl
    {
      get
      {
        if (mUpdateInfoXmlUrl == null)
        {
          if (mUpdateCenterApp?.AppSettings?.GetValue("updatecenterupdateurl") is string s && !string.IsNullOrEmpty(s))
          {
            mUpdateInfoXmlUrl = new Uri(s);
          }
        }

        return mUpdateInfoXmlUrl;
      }
    }
    private Uri mUpdateInfoXmlUrl;

    /// <summary>
    /// Installs the components.
    /// </summary>
    /// <param name="componentsToInstall">The components to install.</param>
    /// <param name="isUpdate"></param>
    public bool InstallComponents(IEnumerable<ComponentTreeItem> componentsToInstall, bool isUpdate)
    {
      // Returns false when installation throws; the error then becomes either a rollback relaunch
      // or a message, depending on mIsHotPhase.
      mLoggingHelper?.Log_Debug($"entered isUpdate:{isUpdate}");
      mComponentsToInstall = componentsToInstall;
      mIsUpdate = isUpdate;
      mIsHotPhase = false;
      mCurrentComponentName = null;

      try
      {
        // Silent mode runs the work on the calling thread with no dialog and no progress.
        if (AppUiMode == Shared.UiMode.Silent)
        {
          InstallComponentsDoWork(null, null);
        }
        else
        {
          LocString captionText;

          if (componentsToInstall.Skip(1).Any())
          {
            captionText = isUpdate ? new LocString("UpdateCenter_Caption_Updating", "Updating components") : new LocString("UpdateCenter_Caption_Installing", "Installing components");
          }
          else
          {
            captionText = isUpdate ? new LocString("UpdateCenter_Caption_Updating1", "Updating component") : new LocString("UpdateCenter_Caption_Installing1", "Installing component");
          }

          WaitForProcessModal wfpm;

          // Sparse mode has no main window, so the dialog gets the app name and icon instead of an
          // owner window.
          if (AppUiMode == Shared.UiMode.Sparse)
          {
            wfpm = new WaitForProcessModal(InstallComponentsDoWork, zalviNor.Globals.GetInstance().TranslatedAppName, zalviNor.Globals.GetInstance().AppIcon);
          }
          else
          {
            wfpm = new WaitForProcessModal(InstallComponentsDoWork, MainWindow);
          }

          wfpm.CaptionText = captionText;
          wfpm.IsCancelButtonDisplayed = false;
          wfpm.IsElapsedTimeDisplayed = false;
          wfpm.PreparingStatusMessage = new LocString("UpdateCenter_Status_Preparing", "Preparing...");
          wfpm.Run();
        }
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug(ex.Message);

        // A failure after the first database change relaunches with restore arguments for the
        // component being processed.
        if (mIsHotPhase)
        {
          InitiateDatabaseRollback(mCurrentComponentName, true);
        }
        else
        {
          ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
        }

        return false;
      }

      mLoggingHelper?.Log_Debug("passed");
      return true;
    }

    /// <summary>
    /// Installs in stages: backup at 0%, fresh download folder at 1%, downloads 1–17%, extract and
    /// delete archives at 17%, import 18–98%, cleanup 99–100%. Only the import stage changes the
    /// database.
    /// </summary>
    private void InstallComponentsDoWork(IsCancelledFunc isCancelled, ReportProgressAction reportProgress)
    {
      var locString = new LocString("UpdateCenter_Status_CreatingDatabaseBackup", "Creating database backup...");
      reportProgress?.Invoke(0, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());
      // The backup must exist before the hot phase, because a rollback relaunch restores from it.
      CreateDatabaseBackup(mComponentsToInstall);

      locString = new LocString("UpdateCenter_Status_DeletingDownloadDirectory", "Deleting download directory...");
      // ReSharper disable once RedundantArgumentDefaultValue
      reportProgress?.Invoke(1, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());
      var downloadPath = GetAbsolutePath(PathDownload);
      // The download folder is recreated empty so that extraction never meets files from an
      // earlier run.
      FileSystemUtil.DeleteDirectorySync(downloadPath, 5000);
      locString = new LocString("UpdateCenter_Status_CreatingDownloadDirectory", "Creating download directory...");
      // ReSharper disable once RedundantArgumentDefaultValue
      reportProgress?.Invoke(1, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());
      Directory.CreateDirectory(downloadPath);

      // download files

      var componentInfos = new List<ComponentInfo>();

      foreach (var treeItem in mComponentsToInstall)
      {
        // Example: a package at .../pkg/abc.zip is saved as download\abc.zip and extracted into
        // download\abc.
        var pathToZipFile = Path.Combine(downloadPath, Path.GetFileName(treeItem.PackageDownloadLocation.LocalPath));

        componentInfos.Add(new ComponentInfo
        {
          TreeItem = treeItem,
          DownloadLocation = treeItem.PackageDownloadLocation,
          PathToZipFile = pathToZipFile,
          PathToUnzippedFolder = Path.Combine(Path.GetDirectoryName(pathToZipFile), Path.GetFileNameWithoutExtension(pathToZipFile))
        });
      }

      var numComponents = componentInfos.Count;
      var componentIndex = 0;
      var webClient = new WebClient();

      foreach (var componentInfo in componentInfos)
      {
        // With 2 components, the two downloads report 1 + 16*0/2 = 1% and 1 + 16*1/2 = 9%.
        locString = new LocString("UpdateCenter_Status_Downloading", "Downloading [url]...");
        locString.InsertParameter("url", componentInfo.DownloadLocation.ToString());
        // ReSharper disable once PossibleNullReferenceException
        // ReSharper disable once RedundantCast
        reportProgress?.Invoke(1 + 16 * componentIndex++ / numComponents, locString);
        mLoggingHelper?.Log_Debug(locString.GetString());
        webClient.DownloadFile(componentInfo.DownloadLocation, componentInfo.PathToZipFile);
      }

      // extract files

      foreach (var componentInfo in componentInfos)
      {
        locString = new LocString("UpdateCenter_Status_Extracting", "Extracting [filename]...");
        locString.InsertParameter("filename", Path.GetFileName(componentInfo.DownloadLocation.LocalPath).EnsureQuotesForWhitspaces());
        // ReSharper disable once RedundantArgumentDefaultValue
        reportProgress?.Invoke(17, locString);
        mLoggingHelper?.Log_Debug(locString.GetString());
        ZipFile.ExtractToDirectory(componentInfo.PathToZipFile, componentInfo.PathToUnzippedFolder);
      }

      foreach (var componentInfo in componentInfos)
      {
        locString = new LocString("UpdateCenter_Status_DeletingFile", "Deleting file [filename]...");
        locString.InsertParameter("filename", Path.GetFileName(componentInfo.DownloadLocation.LocalPath).EnsureQuotesForWhitspaces());
        // ReSharper disable once RedundantArgumentDefaultValue
        reportProgress?.Invoke(17, locString);
        mLoggingHelper?.Log_Debug(locString.GetString());
        File.Delete(componentInfo.PathToZipFile);
      }

      var databaseComponentSet = new DatabaseComponentSet();
      numComponents = componentInfos.Count;
      componentIndex = 0;
      // From here on a failure leaves the database partly changed and leads to a rollback.
      mIsHotPhase = true;

      // import components

      foreach (var componentInfo in componentInfos)
      {
        mCurrentComponentName = componentInfo.TreeItem.Title;

        // An update first removes the installed version and saves, then imports the new one.
        if (mIsUpdate)
        {
          locString = new LocString("UpdateCenter_Status_UninstallingComponent", "Uninstalling component [componentname]...");
          locString.InsertParameter("componentname", componentInfo.TreeItem.Title.EnsureQuotesForWhitspaces());
          reportProgress?.Invoke(18 + 80 * componentIndex / numComponents, locString);
          mLoggingHelper?.Log_Debug(locString.GetString());
          databaseComponentSet.Remove(componentInfo.TreeItem.DatabaseComponent, true);
          databaseComponentSet.SaveAll();
        }

        locString = new LocString("UpdateCenter_Status_ImportingComponent", "Importing component [componentname]...");
        locString.InsertParameter("componentname", componentInfo.TreeItem.Title.EnsureQuotesForWhitspaces());
        // The index is incremented at import, so with 2 components the steps report 18% and 58%,
        // and an update's uninstall step shows the same value as its import.
        reportProgress?.Invoke(18 + 80 * componentIndex++ / numComponents, locString);
        mLoggingHelper?.Log_Debug(locString.GetString());

        // Every .hddbcomp file in the extracted folder is imported and then deleted.
        var filenames = new DirectoryInfo(componentInfo.PathToUnzippedFolder).EnumerateFiles("*.hddbcomp").Select(f => f.FullName);

        foreach (var filename in filenames)
        {
          mLoggingHelper?.Log_Debug($"Importing {filename}...");
          var importer = new HDDBImport(filename);
          importer.ImportObjects(true, false);
          File.Delete(filename);

          // Only the first imported DatabaseComponent is linked to the tree item and gets the
          // component XML URL.
          for (uint j = 0, count = importer.NrOfImportedObjects(); j < count; j++)
          {
            if (importer.ImportedObjectAt(j) is DatabaseComponent databaseComponent)
            {
              databaseComponent.ComponentXmlURL = componentInfo.TreeItem.XmlDownloadLocation.ToString();
              componentInfo.TreeItem.DatabaseComponent = databaseComponent;
              break;
            }
          }
        }
      }

      // A single SaveAll commits all imports; the hot phase ends only after it succeeds.
      databaseComponentSet.SaveAll();
      mIsHotPhase = false;

      // delete directories

      foreach (var componentInfo in componentInfos)
      {
        locString = new LocString("UpdateCenter_Status_DeletingDirectory", "Deleting directory \"[dirname]\"...");
        locString.InsertParameter("dirname", Path.GetFileName(Path.GetFileName(componentInfo.PathToUnzippedFolder.TrimEnd(Path.DirectorySeparatorChar))));
        reportProgress?.Invoke(99, locString);
        mLoggingHelper?.Log_Debug(locString.GetString());

        // Cleanup failures are ignored; the database work is already saved at this point.
        try
        {
          Directory.Delete(componentInfo.PathToUnzippedFolder, true);
        }
        catch
        {
        }
      }

      locString = new LocString("UpdateCenter_Status_DeletingDownloadDirectory", "Deleting download directory...");
      // ReSharper disable once PossibleNullReferenceException
      // ReSharper disable once RedundantCast
      reportProgress?.Invoke(100, locString);
      mLoggingHelper?.Log_Debug(locString.GetString());

      try
      {
        Directory.Delete(downloadPath, true);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Copies the DbConfig, Fixtures, ImplInts and machine-tool folders, plus the folder of every
    /// machine tool touched by the affected components, and stores the backup paths in fields for
    /// LaunchExe. The folder name is a timestamp on the first backup of the session and "temp"
    /// afterwards.
    /// </summary>
    private void CreateDatabaseBackup(IEnumerable<ComponentTreeItem> affectedComponents)
    {
      string currentSubfolderName;

      // Without a subfolder name the backup goes into the data folder's own ucBackup folder; with
      // one it goes under ucBackup beside the executable's folder, in a subfolder named after it.
      string backup(string path, string subfolderName)
      {
        // backup is performed in two ways
        // 1. first backup per session is performed by using date as directory name
        // 2. all following backups are performed by using temp as directory name, which is deleted on every backup

        string backupPath;
        string baseDirPath;

        if (subfolderName != null)
        {
          baseDirPath = GetAbsolutePath(@"..\" + FoldernameBackup);
          backupPath = Path.Combine(baseDirPath, currentSubfolderName, subfolderName);
        }
        else
        {
          baseDirPath = Path.Combine(path, FoldernameBackup);
          backupPath = Path.Combine(baseDirPath, currentSubfolderName);
        }

        // A "temp" backup is deleted and recreated hidden, so it always holds only the latest
        // state; a timestamped first backup is never deleted here.
        if (!mIsFirstBackupInThisSession)
        {
          FileSystemUtil.DeleteDirectorySync(backupPath, 5000);
        }

        var directoryInfo = Directory.CreateDirectory(backupPath);

        if (!mIsFirstBackupInThisSession)
        {
          directoryInfo.Attributes |= FileAttributes.Hidden;
        }

        // The ucBackup folder itself is excluded, otherwise the backup would copy earlier backups
        // into itself.
        FileSystemUtil.CopyDirectoryContent(path, backupPath, new[] {FoldernameBackup});

        if (subfolderName != null)
        {
          // Per-machine backups record their source folder, because Restore has no other way to
          // learn where each one belongs.
          File.WriteAllText(Path.Combine(backupPath, FilenameOrigin), path);
        }

        // Timestamp names sort newest first when sorted by descending text, so everything after
        // the MaxBackups newest is deleted; "temp" has no 14-digit name and is never pruned here.
        foreach (var directoryName in Directory.EnumerateDirectories(baseDirPath).Where(s => Regex.IsMatch(s, "[0-9]{14}")).OrderByDescending(s => s.ToLower()).Skip(MaxBackups))
        {
          try
          {
            FileSystemUtil.DeleteDirectoryContent(directoryName, null);
            Directory.Delete(directoryName, true);
          }
          catch
          {
          }
        }

        return backupPath;
      }

      if (mIsFirstBackupInThisSession)
      {
        var now = DateTime.Now;
        // The session's folder name has the form yyyyMMddHHmmss, for example 20240102030405.
        currentSubfolderName = $"{now.Year:D4}{now.Month:D2}{now.Day:D2}{now.Hour:D2}{now.Minute:D2}{now.Second:D2}";
      }
      else
      {
        currentSubfolderName = "temp";
      }

      mCurrentDbConfigBackupPath = backup(DbConfigPath, null);
      mCurrentFixturesBackupPath = backup(FixturesPath, null);
      mCurrentImplIntsBackupPath = backup(ImplIntsPath, null);
      mCurrentMdfBackupPath = backup(MachinetoolSet.MachineToolsPath, null);
      mCurrentOmaBackupPath = null;

      // Each machine tool's folder is backed up into its own subfolder named by its ID under the
      // shared timestamp folder.
      foreach (var machinetool in GetMachinetoolsToBackup(affectedComponents))
      {
        mCurrentOmaBackupPath = backup(machinetool.OmaPath, machinetool.ID);
      }

      if (mCurrentOmaBackupPath != null)
      {
        // The stored path is the parent timestamp folder, so Restore with no destination walks all
        // machine subfolders.
        mCurrentOmaBackupPath = new DirectoryInfo(mCurrentOmaBackupPath).Parent.FullName;
      }

      mIsFirstBackupInThisSession = false;
    }

    /// <summary>
    /// Gets the machinetools to backup.
    /// </summary>
    /// <param name="affectedComponents">The components to install.</param>
    /// <returns></returns>
    private HashSet<Machinetool> GetMachinetoolsToBackup(IEnumerable<ComponentTreeItem> affectedComponents)
    {
      // Collects the machine tools referenced by the affected components' installed database
      // content; the HashSet keeps each machine tool once even when several components share it.
      var machinetools = new HashSet<Machinetool>();
      var machinetoolClassName = Machinetool.ClassName;

      foreach (var treeItem in affectedComponents)
      {
        var affectedComponentId = treeItem.Id.ToLower();
        // A component not in the database yet, such as a first install, contributes no machine
        // tools.
        var databaseComponent = new DatabaseComponentSet().GetAll().FirstOrDefault(d => d.ID.ToLower() == affectedComponentId);

        if (databaseComponent != null)
        {
          foreach (var componentContentRef in databaseComponent.GetContent().Where(c => c.ContentClassName.ToLower() == machinetoolClassName && c.CanBindContent))
          {
            var machinetool = componentContentRef.BindContent() as Machinetool;

            if (machinetool != null)
            {
              machinetools.Add(machinetool);
            }
          }
        }
      }

      return machinetools;
    }

    /// <summary>
    /// Initiates the application restart (in case of failed installation or uninstallation) for database rollback
    /// </summary>
    private void InitiateDatabaseRollback(string componentName, bool isInstall)
    {
      // A message is shown only for UI modes below Silent in enum order and only when a component
      // name is known; the relaunch happens in any case.
      if (AppUiMode < Shared.UiMode.Silent && componentName != null)
      {
        LocString locString;

        if (isInstall)
        {
          locString = new LocString("UpdateCenter_Error_InstallationFailed", "The installation of component [componentname] failed.\nClick OK to rollback the database to its last good state.");
        }
        else
        {
          locString = new LocString("UpdateCenter_Error_UninstallationFailed", "The uninstallation of component [componentname] failed.\nClick OK to rollback the database to its last good state.");
        }

        locString.InsertParameter("componentname", componentName.EnsureQuotesForWhitspaces());
        ShowCustomMessageBox(locString.GetString(), InformationBoxIcon.Error);
      }

      // The relaunch opens the components page; LaunchExe adds the restore arguments from the last
      // backup, and the new instance copies those backups back at startup.
      LaunchExe(Globals.GetInstance().ExecutingAssemblyLocation, Shared.HelperMode.None, false, true, new List<string> {$"-Page:{Page.Components}"});
      Shutdown(Sylenix.Utils.ExitCode.EXC_MANIPULATION());
    }

    /// <summary>
    /// With a destination, empties it, keeping its ucBackup folder, and copies the backup in
    /// without the origin file. Without one, restores each subfolder to the path in its origin
    /// file; failures per subfolder are skipped. A missing or empty source does nothing.
    /// </summary>
    private void Restore(string src, string dst = null)
    {
      if (string.IsNullOrEmpty(src) || !Directory.Exists(src))
      {
        return;
      }

      if (dst == null)
      {
        foreach (var currentSrc in Directory.EnumerateDirectories(src))
        {
          try
          {
            dst = File.ReadAllText(Path.Combine(currentSrc, FilenameOrigin));
            Directory.CreateDirectory(dst);
            Restore(currentSrc, dst);
          }
          catch
          {
          }
        }
      }
      else
      {
        FileSystemUtil.DeleteDirectoryContent(dst, new[] {FoldernameBackup});
        FileSystemUtil.CopyDirectoryContent(src, dst, new[] {FilenameOrigin});
      }
    }

    /// <summary>
    /// Called once settings are loaded, since the three target paths come from app settings.
    /// </summary>
    private void RestoreDatabaseBackup()
    {
      Restore(mCommandLineOptions?.RestoreDbConfig, DbConfigPath);
      Restore(mCommandLineOptions?.RestoreFixtures, FixturesPath);
      Restore(mCommandLineOptions?.RestoreImplInts, ImplIntsPath);
    }

    /// <summary>
    /// Called before settings load; machine-tool folders come from MachinetoolSet, and per-machine
    /// folders carry their own origin files.
    /// </summary>
    private void RestoreMachinesBackup()
    {
      Restore(mCommandLineOptions?.RestoreMdf, MachinetoolSet.MachineToolsPath);
      Restore(mCommandLineOptions?.RestoreOma);
    }

    /// <summary>
    /// Moves the folder passed with -Log into the log folder beside the executable's folder before
    /// the logger is created.
    /// </summary>
    private void RescueLogFolder()
    {
      var log = mCommandLineOptions?.Log;

      if (string.IsNullOrEmpty(log))
      {
        return;
      }

      var backupPath = GetAbsolutePath(@"..\log\");
      Directory.CreateDirectory(backupPath);
      backupPath = Path.Combine(backupPath, new DirectoryInfo(log).Name);
      FileSystemUtil.MoveDirectory(log, backupPath);
    }

    /// <summary>
    /// Moves the rescued log folder into the new logging directory, then tries to remove the now
    /// empty rescue folder; a non-recursive delete fails on a non-empty folder, and that failure is
    /// ignored.
    /// </summary>
    private void RestoreLogFolder()
    {
      mLoggingHelper?.Log_Debug();
      var log = mCommandLineOptions?.Log;

      if (string.IsNullOrEmpty(log))
      {
        mLoggingHelper?.Log_Debug("nothing to restore");
        return;
      }

      var backupDirPath = @"..\log";
      backupDirPath = GetAbsolutePath(@"..\log");

      if (!Directory.Exists(backupDirPath))
      {
        mLoggingHelper?.Log_Debug($"rescued log folder {backupDirPath.EnsureQuotesForWhitspaces()} doesn't exist");
        return;
      }

      var backupDirName = new DirectoryInfo(log).Name;
      var rescuedDirPath = Path.Combine(backupDirPath, backupDirName);
      var success = false;

      if (Directory.Exists(rescuedDirPath))
      {
        success = FileSystemUtil.MoveDirectory(rescuedDirPath, Path.Combine(LogSettings.GetLogAppDirPath(), backupDirName));
      }

      if (success)
      {
        mLoggingHelper?.Log_Debug($"successfully restored previous log folder {backupDirName.EnsureQuotesForWhitspaces()}");
      }
      else
      {
        mLoggingHelper?.Log_Debug($"failed to restore previous log folder {backupDirName.EnsureQuotesForWhitspaces()}");
      }

      try
      {
        Directory.Delete(backupDirPath);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Downloads the software updates.
    /// </summary>
    /// <param name="itemsToDownload"></param>
    /// <param name="downloadPath"></param>
    /// <returns></returns>
    public bool DownloadSoftwareUpdates(IEnumerable<SoftwareUpdateListItem> itemsToDownload, string downloadPath = null)
    {
      mLoggingHelper?.Log_Debug($"entered downloadPath:{downloadPath}");

      // An empty selection counts as a successful download.
      if (!itemsToDownload.Any())
      {
        mLoggingHelper?.Log_Debug("nothing to donwload");
        return true; // nothing to do
      }

      var softwareUpdatePath = GetAbsolutePath(PathSoftwareUpdate);
      bool isNotInstall;

      // Without a download path the files go into the software_update cache for installation; with
      // one they are saved to a folder chosen by the user and copied into the cache as well.
      if (string.IsNullOrEmpty(downloadPath))
      {
        downloadPath = softwareUpdatePath;
        isNotInstall = false;
      }
      else
      {
        isNotInstall = true;
      }

      var softwareUpdateInfos = new List<SoftwareUpdateInfo>();

      foreach (var item in itemsToDownload)
      {
        var filename = item.LocalFilename;
        var savePath = Path.Combine(downloadPath, filename);
        filename = filename.EnsureQuotesForWhitspaces();

        // Items that share a local file name are downloaded only once; the first item wins.
        if (!softwareUpdateInfos.Any(s => s.FilenameForDisplay == filename))
        {
          softwareUpdateInfos.Add(new SoftwareUpdateInfo
          {
            FilenameForDisplay = filename,
            TempSavePath = savePath + ExtensionDownload,
            FinalSavePath = savePath,
            FileSizeForProgress = item.FileSize,
            Item = item
          });
        }
      }

      if (isNotInstall)
      {
        var filesExist = softwareUpdateInfos.Where(s => File.Exists(s.FinalSavePath)).ToList();

        if (filesExist.Any())
        {
          LocString locString;

          if (filesExist.Count() == 1)
          {
            locString = new LocString("UpdateCenter_Message_FileAlreadyExists", "The following file already exists. Do you want to overwrite it?\n\n[filename]");
            locString.InsertParameter("filename", filesExist.First().FinalSavePath);
          }
          else
          {
            locString = new LocString("UpdateCenter_Message_FilesAlreadyExist", "The following files already exist. Do you want to overwrite them?\n\n[filenames]");
            locString.InsertParameter("filenames", string.Join("\n", filesExist.Select(a => "• " + a.FinalSavePath)));
          }

          // In Silent mode ShowCustomMessageBox returns None, so existing files are not
          // overwritten and the method returns false.
          if (ShowCustomMessageBox(locString.GetString(), InformationBoxButtons.OKCancel, InformationBoxIcon.Question) != InformationBoxResult.OK)
          {
            mLoggingHelper?.Log_Debug("user did not agree to overwrite");
            return false;
          }
        }
      }

      var numFiles = softwareUpdateInfos.Count();
      LocString captionText;

      if (numFiles == 1)
      {
        captionText = new LocString("UpdateCenter_Message_DownloadingFile", "Downloading file");
      }
      else
      {
        captionText = new LocString("UpdateCenter_Message_DownloadingFiles", "Downloading files");
      }

      try
      {
        var failedDownloads = new List<string>();

        if (!new WaitForProcessModal((isCancelled, reportProgress) =>
          {
            Directory.CreateDirectory(downloadPath);

            // True only when both zero and non-zero sizes occur. Example: sizes 100, 300 and 0
            // give an average of 200 for the unknown file, 600 in total.
            if (softwareUpdateInfos.Select(i => i.FileSizeForProgress == 0).Distinct().Take(2).Count() == 2)
            {
              // determine average file size

              var fileSizeAvg = (long)softwareUpdateInfos.Where(i => i.FileSizeForProgress > 0).Select(i => i.FileSizeForProgress).Average();

              foreach (var softwareUpdateInfo in softwareUpdateInfos.Where(i => i.FileSizeForProgress == 0))
              {
                softwareUpdateInfo.FileSizeForProgress = fileSizeAvg;
              }
            }

            var numFilesDownloaded = 0;
            long bytesDownloaded = 0;
            // With the sizes above, file 1 spans 0–16%, file 2 16–66% and file 3 66–100%, in
            // integer percentages.
            var bytesTotal = (long)softwareUpdateInfos.Sum(i => i.FileSizeForProgress);
            var webClient = new WebClient();
            webClient.DownloadProgressChanged += OnDownloadProgressChanged;
            mIsCancelledFunc = isCancelled;
            mReportProgressAction = reportProgress;
            mCancellationTokenSource = new CancellationTokenSource();
            // Cancelling the token cancels the WebClient, which makes the awaited download task
            // fail.
            mCancellationTokenSource.Token.Register(webClient.CancelAsync);
            mCancellationTokenSource.CancelAfter(NumDownloadTimeoutMilliseconds);

            foreach (var softwareUpdateInfo in softwareUpdateInfos)
            {
              if (isCancelled())
              {
                break;
              }

              // A source that has already fired cannot be reused, so a fresh one is created for
              // the next file.
              if (mCancellationTokenSource.IsCancellationRequested)
              {
                mCancellationTokenSource = new CancellationTokenSource();
                mCancellationTokenSource.Token.Register(webClient.CancelAsync);
              }
              mCancellationTokenSource.CancelAfter(NumDownloadTimeoutMilliseconds);

              // Without any size data each file gets an equal share: with 3 files the starts are
              // 0, 33 and 66%, and the last span is 34.
              if (bytesTotal == 0)
              {
                mStartPercentage = numFilesDownloaded * 100 / numFiles;
                mPercentageSpan = (numFilesDownloaded + 1) * 100 / numFiles - mStartPercentage;
              }
              else
              {
                mStartPercentage = (int)(bytesDownloaded * 100 / bytesTotal);
                mPercentageSpan = (int)((bytesDownloaded + softwareUpdateInfo.FileSizeForProgress) * 100 / bytesTotal) - mStartPercentage;
              }

              var locString = new LocString("UpdateCenter_Message_FileIOfN", "[filename] ( file [i] of [n] )");
              locString.InsertParameter("filename", softwareUpdateInfo.FilenameForDisplay);
              locString.InsertParameter("i", numFilesDownloaded + 1);
              locString.InsertParameter("n", numFiles);
              reportProgress(mStartPercentage, locString);

              try
              {
                // ReSharper disable once PossibleNullReferenceException
                if (isNotInstall && !softwareUpdateInfo.Item.HasToBeDownloaded)
                {
                  // A file that needs no download is copied from the cache to the chosen folder.
                  File.Copy(Path.Combine(softwareUpdatePath, softwareUpdateInfo.Item.LocalFilename), softwareUpdateInfo.FinalSavePath, true);
                  reportProgress(mStartPercentage + mPercentageSpan, null);
                }
                else
                {
                  mLoggingHelper?.Log_Debug($"downloading {softwareUpdateInfo.Item.Url}");
                  mFileSizeInBytes = softwareUpdateInfo.FileSizeForProgress;
                  // The asynchronous download is awaited with Wait so that progress events still
                  // arrive for OnDownloadProgressChanged.
                  var task = webClient.DownloadFileTaskAsync(softwareUpdateInfo.Item.Url, softwareUpdateInfo.TempSavePath);
                  // ReSharper disable once PossibleNullReferenceException
                  softwareUpdateInfo.Item.IsDownloading = true;
                  task.Wait();
                  mLoggingHelper?.Log_Debug($"downloaded {softwareUpdateInfo.Item.Url}");
                  // The final file is replaced only after the temporary download is complete.
                  File.Delete(softwareUpdateInfo.FinalSavePath);
                  File.Move(softwareUpdateInfo.TempSavePath, softwareUpdateInfo.FinalSavePath);

                  // For a user-chosen folder, the cache copy happens in the background and clears
                  // IsDownloading afterwards.
                  if (isNotInstall)
                  {
                    Task.Run(() =>
                    {
                      Directory.CreateDirectory(softwareUpdatePath);
                      File.Copy(softwareUpdateInfo.FinalSavePath, Path.Combine(softwareUpdatePath, softwareUpdateInfo.Item.LocalFilename), true);
                      softwareUpdateInfo.Item.IsDownloading = false;
                    });
                  }
                  else
                  {
                    softwareUpdateInfo.Item.IsDownloading = false;
                  }
                }
              }
              catch (Exception)
              {
                // A failed or timed-out file is collected and reported later; the loop continues
                // with the next file.
                softwareUpdateInfo.Item.IsDownloading = false;
                File.Delete(softwareUpdateInfo.TempSavePath);
                failedDownloads.Add($"{softwareUpdateInfo.Item.Title} ({softwareUpdateInfo.Item.Url})");
              }

              numFilesDownloaded++;
              bytesDownloaded += softwareUpdateInfo.FileSizeForProgress;
            }

            // OnDownloadProgressChanged reports nothing once this is cleared.
            mReportProgressAction = null;
          }, MainWindow)
        {
          CaptionText = captionText, IsElapsedTimeDisplayed = false, PreparingStatusMessage = new LocString("UpdateCenter_Status_Preparing", "Preparing..."),
          RemainingTimeEstimationDelay = TimeSpan.FromSeconds(3)
        }.Run())
        {
          // A false result from Run is treated as cancelled, and the method returns false.
          mLoggingHelper?.Log_Debug("user cancelled the download or wifi switched off during download");
          ShowCustomMessageBox(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DownloadAborted", "Download aborted."), InformationBoxIcon.Information);
          return false;
        }

        mLoggingHelper?.Log_Debug("success");

        if (isNotInstall)
        {
          var resultMessage = MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DownloadFinished", "Download finished.");

          if (failedDownloads.Any())
          {
            LocString locString;

            if (failedDownloads.Count == 1)
            {
              locString = new LocString("UpdateCenter_Message_DownloadFailed", "The following download failed:\n[files]");
            }
            else
            {
              locString = new LocString("UpdateCenter_Message_DownloadsFailed", "The following downloads failed:\n[files]");
            }

            locString.InsertParameter("files", string.Join("\n", failedDownloads.Select(m => "• " + m)));
            resultMessage += "\n\n" + locString.GetString();
          }

          ShowCustomMessageBox(resultMessage, InformationBoxIcon.Information);
        }

        return true;
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"Exception during download (this should never happen): {ex.Message}");
        ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
        return false;
      }
    }

    /// <summary>
    /// Pairs a dongle license with the main product code derived from its product code.
    /// </summary>
    [DebuggerDisplay("{UserLicenseInformation.ProductName}")]
    private sealed class UserLicenseInfoEx
    {
      public UserLicenseInfoEx(UserLicenseInformation userLicenseInformation, int productCode)
      {
        UserLicenseInformation = userLicenseInformation;
        MainProductCode = productCode;
      }

      public UserLicenseInformation UserLicenseInformation { get; set; }
      public int MainProductCode { get; set; }
    }

    /// <summary>
    /// Per-component paths for InstallComponentsDoWork: the package URL, the archive path and the
    /// extraction folder.
    /// </summary>
    private sealed class ComponentInfo
    {
      public ComponentTreeItem TreeItem { get; set; }
      public Uri DownloadLocation { get; set; }
      public string PathToZipFile { get; set; }
      public string PathToUnzippedFolder { get; set; }
    }

    /// <summary>
    /// Per-file download plan: display name, temporary and final paths, and the size used to weight
    /// progress.
    /// </summary>
    [DebuggerDisplay("{Item != null ? Item.Url.ToString() : FilenameForDisplay}")]
    private sealed class SoftwareUpdateInfo
    {
      public string FilenameForDisplay { get; set; }
      public string TempSavePath { get; set; }
      public string FinalSavePath { get; set; }
      public long FileSizeForProgress { get; set; }
      public SoftwareUpdateListItem Item { get; set; }
    }

    /// <summary>
    /// Maps bytes received into the current file's percentage span, reports only changed
    /// percentages, and either cancels on user request or pushes the timeout back by 30 seconds.
    /// </summary>
    private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
      if (mCancellationTokenSource.IsCancellationRequested)
      {
        return;
      }

      // Example: file span 16 to 66 with 300 bytes expected and 150 received gives 16 + 150*50/300
      // = 41%.
      var percent = mFileSizeInBytes > 0 ? mStartPercentage + (int)(e.BytesReceived * mPercentageSpan / mFileSizeInBytes) : mStartPercentage;

      if (mPreviousPercentage != percent)
      {
        mReportProgressAction?.Invoke(percent, null);
        mPreviousPercentage = percent;
      }

      if (mIsCancelledFunc())
      {
        mCancellationTokenSource.Cancel();
      }
      else
      {
        mCancellationTokenSource.CancelAfter(NumDownloadTimeoutMilliseconds);
      }
    }

    /// <summary>
    /// Installs the software updates.
    /// </summary>
    /// <param name="itemsToInstall">The items to install.</param>
    public void InstallSoftwareUpdates(IEnumerable<SoftwareUpdateListItem> itemsToInstall)
    {
      // Only items missing from the software_update cache are downloaded, compared by file name
      // ignoring case; a failed or declined download ends the install.
      if (!DownloadSoftwareUpdates(itemsToInstall.Where(i => !FilesInSoftwareUpdateDirectory.Select(f => Path.GetFileName(f).ToLower()).Contains(i.LocalFilename.ToLower())))) // only download missing
      {
        return;
      }

      // Helpers are killed before the helper executable is overwritten in the temp folder.
      KillHelperProcesses();
      var appPath = GetAbsolutePath(".");
      const string filenameOfUpdateCenterHelper = "melreLorHelper.exe";
      // The helper and the DLLs it loads are copied to the temp path and run from there;
      // DeleteHelper removes the copies at a later startup.
      var updateCenterHelperPathInUpdateDir = Path.Combine(Shared.TempPath, filenameOfUpdateCenterHelper);
      File.Copy(Path.Combine(appPath, filenameOfUpdateCenterHelper), updateCenterHelperPathInUpdateDir, true);

      File.Copy(Path.Combine(appPath, "zalviNor.dll"), Path.Combine(Shared.TempPath, "zalviNor.dll"), true);
      File.Copy(Path.Combine(appPath, FilenameUtils), Path.Combine(Shared.TempPath, FilenameUtils), true);
      File.Copy(Path.Combine(appPath, FilenameUtilsNet), Path.Combine(Shared.TempPath, FilenameUtilsNet), true);

      var args = new List<string>();
      var missingFiles = new List<string>();

      // Each file present in the cache adds an -Execute and a -Params argument for the helper.
      foreach (var item in itemsToInstall)
      {
        var filePath = Path.Combine(GetAbsolutePath(PathSoftwareUpdate), item.LocalFilename);

        if (!File.Exists(filePath))
        {
          missingFiles.Add(filePath);
        }
        else
        {
          args.Add($"-Execute:{filePath}");
          args.Add($"-Params:{item.Parameters}");
        }
      }

      // If every file is missing, nothing is installed; if only some are, the user decides whether
      // to continue.
      if (missingFiles.Count > 0)
      {

        if (args.Count == 0)
        {
          ShowCustomMessageBox(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_AllDownloadedFilesMissing", "All downloaded files are missing.\nThere is nothing to install."), InformationBoxIcon.Error);
          return;
        }

        LocString locString;

        if (missingFiles.Count == 1)
        {
          locString = new LocString("UpdateCenter_Message_DownloadedFileMissing", "The following downloaded file is missing:\n[files]\n\nContinue anyway?");
        }
        else
        {
          locString = new LocString("UpdateCenter_Message_DownloadedFilesMissing", "The following downloaded files are missing:\n[files]\n\nContinue anyway?");
        }

        locString.InsertParameter("files", string.Join("\n", missingFiles.Select(m => "• " + m)));

        if (ShowCustomMessageBox(locString.GetString(), InformationBoxIcon.Question, InformationBoxButtons.OKCancel) != InformationBoxResult.OK)
        {
          return;
        }
      }

      // The helper receives the software page and the language settings of this run.
      args.Add($"-Page:{Page.Software}");
      args.Add($"-LanguageFilePath:{mLanguageFilePath}");
      args.Add($"-LanguageFileName:{mLanguageFileName}");
      args.Add($"-LanguageId:{mLanguageId}");

      try
      {
        // The helper starts elevated, and this process exits with the version exit code.
        LaunchExe(updateCenterHelperPathInUpdateDir, Shared.HelperMode.SoftwareUpdate, false, true, args, true);
        Shutdown(Sylenix.Utils.ExitCode.EXC_VERSION());
      }
      catch (Exception ex)
      {
        mLoggingHelper?.Log_Debug($"Exception in LaunchExe({updateCenterHelperPathInUpdateDir}): {ex.Message}");
        ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
      }
    }

    /// <summary>
    /// An empty sequence when the software_update folder does not exist.
    /// </summary>
    private IEnumerable<string> FilesInSoftwareUpdateDirectory
    {
      get
      {
        var softwareUpdatePath = GetAbsolutePath(PathSoftwareUpdate);

        if (!Directory.Exists(softwareUpdatePath))
        {
          return Enumerable.Empty<string>();
        }

        var filesInSoftwareUpdateDirectory = Directory.EnumerateFiles(softwareUpdatePath);
        return filesInSoftwareUpdateDirectory;
      }
    }

    /// <summary>
    /// Gets the absolute path from the given relative path (relative to the current folder)
    /// </summary>
    /// <param name="relativePath"></param>
    /// <returns></returns>
    private string GetAbsolutePath(string relativePath) => new DirectoryInfo(Globals.GetInstance().ExecutingAssemblyLocation + @"\..\" + relativePath).FullName;

    /// <summary>
    /// Kills each melreLorHelper process and waits for it to exit before going on.
    /// </summary>
    private void KillHelperProcesses()
    {
      foreach (var process in Process.GetProcessesByName("melreLorHelper"))
      {
        process.Kill();
        process.WaitForExit();
      }
    }

    /// <summary>
    /// Launches the exe displayed in the path.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <param name="mode">The mode.</param>
    /// <param name="removeUiModeParam">if set to <c>true</c> [remove ui mode parameter].</param>
    /// <param name="removePageParam">if set to <c>true</c> [remove page parameter].</param>
    /// <param name="additionalCommandLineArgs">The additional command line arguments.</param>
    /// <param name="runAsAdmin">if set to <c>true</c> [run as administrator].</param>
    private void LaunchExe(string filename, Shared.HelperMode mode = Shared.HelperMode.None, bool removeUiModeParam = false, bool removePageParam = false, List<string> additionalCommandLineArgs = null, bool runAsAdmin = false)
    {
      // Starts an executable with this run's arguments minus the per-run ones, which are re-added
      // from current state: -Pid of this process, -SelfCall, the helper mode, the log folder and
      // the restore paths of the latest backup.
      var newCLArgs = CommandLineArgs.Where(a =>
                          // ReSharper disable StringLiteralTypo
                          !a.StartsWithNonCaseSensitive("-Pid:") &&
                          !a.StartsWithNonCaseSensitive("-Log:") &&
                          !a.StartsWithNonCaseSensitive("-RestoreDbConfig:") &&
                          !a.StartsWithNonCaseSensitive("-RestoreFixtures:") &&
                          !a.StartsWithNonCaseSensitive("-RestoreImplInts:") &&
                          !a.StartsWithNonCaseSensitive("-RestoreMdf:") &&
                          !a.StartsWithNonCaseSensitive("-RestoreOma:") &&
                          !a.StartsWithNonCaseSensitive("-RetryCnt:") &&
                          // ReSharper restore StringLiteralTypo
                          (!removePageParam || !a.StartsWithNonCaseSensitive("-Page:")) &&
                          !a.EqualsNonCaseSensitive("-SelfCall") &&
                          (!removeUiModeParam || !a.StartsWithNonCaseSensitive("-UiMode:"))).ToList();

      // The child uses -Pid and -SelfCall to wait until this process has exited.
      newCLArgs.Add($"-Pid:{Process.GetCurrentProcess().Id}");
      newCLArgs.Add("-SelfCall");

      if (mode != Shared.HelperMode.None)
      {
        newCLArgs.Add($"-HelperMode:{mode}");
      }

      // Passing the log folder lets the child rescue and take over this run's logs.
      newCLArgs.Add($"-Log:{LogSettings.GetLogAppModuleDirPath()}");
      var restore = false;

      if (!string.IsNullOrEmpty(mCurrentDbConfigBackupPath))
      {
        restore = true;
        newCLArgs.Add($"-RestoreDbConfig:{mCurrentDbConfigBackupPath}");
      }

      if (!string.IsNullOrEmpty(mCurrentFixturesBackupPath))
      {
        restore = true;
        newCLArgs.Add($"-RestoreFixtures:{mCurrentFixturesBackupPath}");
      }

      if (!string.IsNullOrEmpty(mCurrentImplIntsBackupPath))
      {
        restore = true;
        newCLArgs.Add($"-RestoreImplInts:{mCurrentImplIntsBackupPath}");
      }

      if (!string.IsNullOrEmpty(mCurrentMdfBackupPath))
      {
        restore = true;
        newCLArgs.Add($"-RestoreMdf:{mCurrentMdfBackupPath}");
      }

      if (!string.IsNullOrEmpty(mCurrentOmaBackupPath))
      {
        restore = true;
        newCLArgs.Add($"-RestoreOma:{mCurrentOmaBackupPath}");
      }

      // Only silent restore relaunches count retries, which OnStartup limits with NumMaxRetries.
      if (restore && AppUiMode == Shared.UiMode.Silent)
      {
        newCLArgs.Add($"-RetryCnt:{mCommandLineOptions?.RetryCnt + 1}");
      }

      if (additionalCommandLineArgs?.Count > 0)
      {
        newCLArgs.AddRange(additionalCommandLineArgs);
      }

      // Arguments are escaped into one command line so that paths with spaces survive.
      var cmdLine = CommandLineUtil.EscapeArguments(newCLArgs.ToArray());
      var filenameForDisplay = filename.EnsureQuotesForWhitspaces();
      var msg = $"launching {filenameForDisplay}";
      var processStartInfo = new ProcessStartInfo(filename, cmdLine) {UseShellExecute = false, WorkingDirectory = GetAbsolutePath(".")};

      // Elevation needs shell execution with the "runas" verb; otherwise the process starts
      // directly.
      if (runAsAdmin)
      {
        msg += " as admin";
        processStartInfo.UseShellExecute = true;
        processStartInfo.Verb = "runas";
      }

      mLoggingHelper?.Log_Debug(msg);
      Process.Start(processStartInfo);
      mLoggingHelper?.Log_Debug($"launch {filenameForDisplay} done");
    }

    /// <summary>
    /// Writes back the LastUpdate value from before this session, so the update cycle does not
    /// count this run as a completed check.
    /// </summary>
    private void RestoreLastUpdateTimestamp()
    {
      MakeSureLastUpdateReadFromSettingsXml();
      UserActionRecordings.SetFromDateTime(SuffixLastUpdate, mLastUpdate);
    }

    /// <summary>
    /// Reads the stored value only while the cache still holds MinValue, so the first value read in
    /// the session is kept.
    /// </summary>
    private void MakeSureLastUpdateReadFromSettingsXml()
    {
      if (mLastUpdate == DateTime.MinValue)
      {
        mLastUpdate = UserActionRecordings.GetAsDateTime(SuffixLastUpdate, DateTime.MinValue);
      }
    }

    /// <summary>
    /// In Silent mode the message is logged on one line and None is returned, so callers comparing
    /// with OK or Yes take the negative branch.
    /// </summary>
    private InformationBoxResult ShowCustomMessageBox(string message, params object[] parameters)
    {
      if (AppUiMode == Shared.UiMode.Silent)
      {
        mLoggingHelper?.Log_Debug($"ShowCustomMessageBox(\"{message.Replace('\n', ' ')}\")");
        return InformationBoxResult.None;
      }

      return CustomMessageBox.ShowMessageBox(message, parameters);
    }

    /// <summary>
    /// Outcome of loading settings: continue the normal flow, show news only, or shut down.
    /// </summary>
    private enum AfterLoadAppSettings
    {
      Continue = 0,
      NewsOnly = 1,
      Shutdown = 2
    }

    /// <summary>
    /// Start page of the main window, passed between instances as -Page arguments.
    /// </summary>
    public enum Page
    {
      News = 0,
      Components = 1,
      Software = 2
    }

    /// <summary>
    /// Undefined, with value 0, marks a cycle not yet read from settings.
    /// </summary>
    private enum UpdateCycleEnum
    {
      Undefined = 0,
      Day = 1,
      Week = 2,
      Month = 3,
      Never = 4
    }
  }
}
