/*
 * Runs an update tool as a WPF application. It checks for a newer version of itself, installs and
 * uninstalls database components, downloads and installs software updates, and shows news. This
 * happens either in a window or, in silent and sparse modes, as a headless chain of view models.
 * OnStartup restores backups named on the command line, initialises UpdateCenterApp and lets
 * mAfterLoadAppSettings decide whether to continue, show news only or quit. Every change is
 * preceded by a backup, and a failure mid-change relaunches the process through LaunchExe with
 * -Restore* arguments so the next start rolls back. Download progress and timeout state live in
 * shared fields, and settings values are cached lazily.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using melreLor.AppLogic;
using melreLor.Controls;
using melreLor.DataHandling;
using Sylenix.AppBase;
using Sylenix.DentalDB;
using Sylenix.Utils;
using draviLio.Serialization;
using landaRex;
using zalviNor.Image;
using zalviNor.Process;
using zalviNor.Settings;
using zalviNor.Utilities;
using InfoBox;
using MoreLinq;
using CodeMeterTools;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Text;

namespace melreLor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public sealed partial class App : System.Windows.Application
    {
        #region Inner Classes

        /// <summary>
        /// Outcome of the settings stage that OnStartup and OnXmlDownloadDone branch on. Continue
        /// has value 0, so mAfterLoadAppSettings starts as Continue until HandleUpdateCycle or
        /// PerformAutoUpdateCheckAndInstallation changes it.
        /// </summary>
        private enum AfterLoadAppSettings
        {
            Continue,
            NewsOnly,
            Shutdown
        }

        /// <summary>
        /// Start page requested with -Page; AppStartPage turns Software into News when no install
        /// location was passed.
        /// </summary>
        public enum Page
        {
            News,
            Components,
            Software
        }

        /// <summary>
        /// Schedule read from the "updatecenterupdatecycle" setting. Undefined doubles as the
        /// not-yet-read marker in UpdateCycle and, if it survives the read, makes
        /// GetCurrentCycleStarted return DateTime.MaxValue.
        /// </summary>
        private enum UpdateCycleEnum
        {
            Undefined,
            Day,
            Week,
            Month,
            Never
        }

        /// <summary>
        /// Pairs a dongle license with the main product code that GetMainProductCode derives from
        /// its ProductCode, so GetMaintenanceDateForProduct can filter and select licenses without
        /// recomputing it.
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
        /// Per-package bookkeeping for InstallComponentsDoWork: where the zip is fetched from,
        /// where it is saved in the download folder, and the folder of the same name without
        /// extension that it is extracted into.
        /// </summary>
        private sealed class ComponentInfo
        {
            public ComponentTreeItem TreeItem { get; set; }
            public Uri DownloadLocation { get; set; }
            public string PathToZipFile { get; set; }
            public string PathToUnzippedFolder { get; set; }
        }

        /// <summary>
        /// One entry per distinct target file in DownloadSoftwareUpdates. The transfer goes to
        /// TempSavePath (final path plus .ucdownload) and is moved to FinalSavePath after it
        /// completes; FileSizeForProgress may be replaced by an average when it is zero.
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

        #endregion

        #region P/Invoke

        /// <summary>
        /// Used by IsAlreadyRunning to bring the window of the instance that is already running to
        /// the front.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        #endregion

        #region Constants

        private const string AppName                         = "DorriVex";
        /// <summary>
        /// Minimum number of hours between two pushed news runs; HandleUpdateCycle compares it with
        /// the time recorded under the LastNewsPush key.
        /// </summary>
        private const int    NewsPushCycleInHours            = 4;
        /// <summary>
        /// Highest RetryCnt for which a relaunch carrying restore arguments still runs. LaunchExe
        /// raises the count by one per silent relaunch, so values 1 to 3 proceed and 4 ends the
        /// loop.
        /// </summary>
        private const int    NumMaxRetries                   = 3;
        /// <summary>
        /// Download inactivity limit. Each new file and each progress event push the cancellation
        /// deadline back by this amount, so only 30 s without progress aborts the current transfer.
        /// </summary>
        private const int    NumDownloadTimeoutMilliseconds = 30000;
        /// <summary>
        /// Suffix of partial downloads; DeleteHelper removes any leftovers with it from the
        /// software update folder on the next start.
        /// </summary>
        private const string ExtensionDownload               = ".ucdownload";
        /// <summary>
        /// Name of the file written into each per-folder extra backup, holding the source path;
        /// Restore reads it to find the destination and leaves it out when copying back.
        /// </summary>
        private const string FilenameOrigin                  = "ucOrigin.txt";
        private const string FilenameUpdateInfoXml           = "update_info.xml";
        private const string FilenameUtils                   = "fmUtils-vc19-md-u-x64.dll";
        private const string FilenameUtilsNet                = "fmUtils.net-vc19-md-u-x64.dll";
        private const string FoldernameUcBackup              = "ucBackup";
        private const string FoldernameDbBackup              = "dbBackup";
        private const string FoldernameConfig                = "config";
        /// <summary>
        /// Relative paths resolved by GetAbsolutePath against the executable's location, not
        /// against the current directory.
        /// </summary>
        private const string PathDownload                    = @"..\download";
        private const string PathSoftwareUpdate              = @"..\software_update";
        private static readonly string PathUpdate            = @"..\update";
        /// <summary>
        /// Key suffixes for UserActionRecordings. VisitedUrl gets a running index appended;
        /// LastUpdate and LastNewsPush hold the timestamps checked by HandleUpdateCycle.
        /// </summary>
        private const string SuffixLastDownloadPath          = "LastDownloadPath";
        private const string SuffixLastNewsPush              = "LastNewsPush";
        private const string SuffixLastUpdate                = "LastUpdate";
        private const string SuffixVisitedUrl                = "VisitedUrl";

        #endregion

        #region Variables

        private string                      mLanguageFilePath;
        private string                      mLanguageFileName;
        private string                      mLanguageId;
        /// <summary>
        /// Set by HandleUpdateCycle and PerformAutoUpdateCheckAndInstallation; read by OnStartup
        /// right after LoadAppSettings and by OnXmlDownloadDone.
        /// </summary>
        private AfterLoadAppSettings        mAfterLoadAppSettings;
        private UpdateCenterApp             mUpdateCenterApp;
        /// <summary>
        /// Carries the package URL from InstallAutoUpdate into InstallAutoUpdateDoWork, whose
        /// delegate signature only receives the cancel and progress callbacks.
        /// </summary>
        private Uri                         mUpdateLocation;
        private string                      mApplicationId;
        private string                      mApplicationIdLower;
        /// <summary>
        /// Read-once caches for HasInstallLocation and IsPushNews; null means the command line has
        /// not been consulted yet.
        /// </summary>
        private bool?                       mHasInstallLocation;
        private bool?                       mIsPushNews;
        private string                      mOverlay;
        private string                      mOverlayLower;
        private Version                     mVersion;
        private List<string>                mVisitedURLs;
        /// <summary>
        /// Built once per process by GetMaintenanceDateForProduct from all connected dongles. If it
        /// stays empty after that first read, every product is treated as unrestricted
        /// (DateTime.MaxValue).
        /// </summary>
        private List<UserLicenseInfoEx>     mMainProductLicenses;
        private string                      mCurrentlyInstalledVersion;
        private string                      mCurrentlyInstalledInstallLocation;
        private string                      mApplicationName;
        private Version                     mApplicationVersion;
        private string                      mDbConfigPath;
        private string                      mFixturesPath;
        private string                      mImplIntsPath;
        private Uri                         mIndexXmlUrl;
        private bool?                       mIsFirstStart;
        private string                      mLanguage;
        /// <summary>
        /// Zero means MaxBackups has not read the setting yet.
        /// </summary>
        private int                         mMaxBackups;
        private Uri                         mNewsUrl;
        private Uri                         mRootComponentUrl;
        private Uri                         mSoftwareUpdateUrl;
        /// <summary>
        /// Nullable so StartCycleDay and StartCycleWeek can tell "not read" from a real value.
        /// mStartCycleMonth uses 0 for the same purpose, because StartCycleMonth never keeps 0 as a
        /// result.
        /// </summary>
        private TimeSpan?                   mStartCycleDay;
        private int                         mStartCycleMonth;
        private DayOfWeek?                  mStartCycleWeek;
        private UpdateCycleEnum             mUpdateCycle;
        private Uri                         mUpdateInfoXmlUrl;
        /// <summary>
        /// Inputs for InstallComponentsDoWork, which runs as a callback and so reads its component
        /// list and update flag from these fields.
        /// </summary>
        private IEnumerable<ComponentTreeItem> mComponentsToInstall;
        private string                      mCurrentComponentName;
        /// <summary>
        /// True while database components are being removed or imported. The catch in
        /// UninstallComponents checks it to choose between a rollback relaunch and a plain error
        /// message.
        /// </summary>
        private bool                        mIsHotPhase;
        private bool                        mIsUpdate;
        /// <summary>
        /// Backup folders from the latest CreateDatabaseBackup. LaunchExe passes each non-empty one
        /// as a -Restore* argument so the next process can roll back.
        /// </summary>
        private string                      mCurrentDbConfigBackupPath;
        private string                      mCurrentFixturesBackupPath;
        private string                      mCurrentImplIntsBackupPath;
        private string                      mCurrentMdfBackupPath;
        private string                      mCurrentOmaBackupPath;
        /// <summary>
        /// Cleared after the first backup of a process, so later backups in the same session go to
        /// a hidden "temp" folder that is rewritten each time.
        /// </summary>
        private bool                        mIsFirstBackupInThisSession = true;
        /// <summary>
        /// Download state shared by the DownloadSoftwareUpdates worker and
        /// OnDownloadProgressChanged: the cancel check, the progress sink, the timeout source, and
        /// the slice of the overall percentage that the current file covers.
        /// </summary>
        private IsCancelledFunc             mIsCancelledFunc;
        private ReportProgressAction        mReportProgressAction;
        private CancellationTokenSource     mCancellationTokenSource;
        private int                         mPreviousPercentage;
        private int                         mStartPercentage;
        private int                         mPercentageSpan;
        private long                        mFileSizeInBytes;
        /// <summary>
        /// LastUpdate timestamp as stored before this process wrote a new one.
        /// MakeSureLastUpdateReadFromSettingsXml fills it once, and RestoreLastUpdateTimestamp
        /// writes it back.
        /// </summary>
        private DateTime                    mLastUpdate;

        /// <summary>
        /// Constructed together with the App object, so its values are already available to
        /// WaitForParentProcessToFinish, the first call in OnStartup.
        /// </summary>
        private readonly CommandLineOptions mCommandLineOptions = new CommandLineOptions();

        #endregion

        #region Events

        /// <summary>
        /// Runs the whole start sequence and, in Regular mode, also the shutdown; each early
        /// failure shows a message and ends with its own ExitCode. Order matters: the parent wait
        /// precedes the single-instance check, backup restores precede UpdateCenterApp creation,
        /// and values from AppSettings are used only after FinalizeInitialization.
        /// </summary>
        private void OnStartup(object sender, StartupEventArgs e)
        {
            // Must come before IsAlreadyRunning; otherwise a process relaunched through LaunchExe
            // would find its still-exiting parent and quit as a duplicate.
            WaitForParentProcessToFinish();

            // A second instance exits with the already-running code; in Regular mode
            // IsAlreadyRunning has already switched to the first instance's window.
            if (IsAlreadyRunning()) {
                Shutdown(ExitCode.EXC_INSTRUN());
                return;
            }

            // Fixes the culture of the UI thread, so formatting and parsing there do not depend on
            // the user's regional settings.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

            // not that interesting for the user: Delete files that were in use after last update.
            // I truly hope there are no errors because they are silently ignored
            BackgroundThreads.AddAndStart(new Task(DeleteHelper));

            // Registry entry for this executable, written before InitializeComponent creates any
            // UI.
            SetRegistryValues();
            InitializeComponent();
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            ToolTipService.ShowOnDisabledProperty.OverrideMetadata(typeof(Control), new FrameworkPropertyMetadata(true));
            // This is needed because otherwise tooltips always show for 5 s... Don't ask me why... Thanks M$...
            ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject), new FrameworkPropertyMetadata(int.MaxValue));
            // Gives zalviNor.Globals a factory for its singleton; the handler removes itself after
            // its first call.
            zalviNor.Globals.CreateGlobalsInstance += OnCreateGlobalsInstance;

            try
            {
                // The embedded icon becomes the default for InformationBox dialogs; if it cannot
                // be loaded, the app shows the error and quits.
                var iconStream = GetResourceStream(new Uri("pack://application:,,,/" + ResourceAssembly.FullName + ";component/Resources/appIcon.ico", UriKind.Absolute)).Stream;
                InformationBoxForm.DefaultIcon = new System.Drawing.Icon(iconStream);
            }
            catch (Exception exception)
            {
                ShowCustomMessageBox(exception.Message, InformationBoxIcon.Error);
                Shutdown(ExitCode.EXC_OK());
                return;
            }

            // Moves the previous process's log folder (named by -Log) aside before the first
            // Logger is created; RestoreLogFolder moves it back into the current log directory
            // afterwards.
            RescueLogFolder();
            Logger logger;
            try
            {
                logger = new Logger(GetType(), "OnStartup");
                if (!LogSettings.LocCfgExists())
                {
                    // Create log settings only when there is no config folder yet, usually this is
                    // only the case when there is some setup problem or a customer messed up with his
                    // configuration. Otherwise it might happen that settings are reverted after the
                    // user has adjusted (but not saved) them.
                    LogSettings.SetLoggingEnabled(true);
                    LogSettings.SetRootLogLevel(LogLevel.Debug);
                    LogSettings.CheckActivation();
                }
            }
            catch (Exception exception)
            {
                ShowCustomMessageBox(exception.Message, InformationBoxIcon.Error);
                Shutdown(ExitCode.EXC_SOFTWARE());
                return;
            }

            // A fresh Logger, created after any log settings activation in the block above.
            logger = new Logger(GetType(), "OnStartup");
            RestoreLogFolder();
            logger.Log_Debug("command line: " + Environment.CommandLine);

            var isSparse = AppUiMode == Shared.UiMode.Sparse;
            if (isSparse)
            {
                mCommandLineOptions.UiMode = Shared.UiMode.Silent; // to avoid errors in message boxes
            }

            // A pushed news run starts on the News page, whatever -Page said.
            if (IsPushNews)
            {
                mCommandLineOptions.Page = Page.News;
            }

            // This avoids MAJOR issues caused by the antivirus software not deleting the old
            // process fast enough...
            var millisecondsToWait = mCommandLineOptions.Wait;
            // -Wait delays startup by the given milliseconds; zero or negative values skip the
            // delay.
            if (millisecondsToWait > 0)
            {
                logger.Log_Debug($"waiting for {millisecondsToWait} milliseconds");
                System.Threading.Thread.Sleep(millisecondsToWait);
                logger.Log_Debug($"waiting done");
            }
            
            // ApplicationId comes from -AppId; without it UpdateCenterApp cannot be created, so
            // the app quits with the command-line exit code.
            var appId = ApplicationId;
            if (string.IsNullOrEmpty(appId))
            {
                ShowCustomMessageBox("AppID is missing. DorriVex will close.", InformationBoxButtons.OK, InformationBoxIcon.Error);
                Shutdown(ExitCode.EXC_CMDLINE());
                return;
            }

            // Has to be done here while Machinetools are still unmutilated.
            RestoreMachinesBackup();

            // UpdateCenterApp setup runs in a fixed order: the FinalizeLoadAppSettings handler is
            // attached first, then the command-line arguments are passed, then language, overlay,
            // class model and settings are loaded.
            mUpdateCenterApp = new UpdateCenterApp(appId);
            mUpdateCenterApp.FinalizeLoadAppSettings += OnFinalizeLoadAppSettings;
            var commandLineArgs = CommandLineArgs;
            // Every non-empty argument, apart from the executable path, is also handed to
            // UpdateCenterApp.
            commandLineArgs?.ForEach(a => mUpdateCenterApp.AddCommandlineParameter(a));
            try
            {
                HandleLanguage(commandLineArgs);
                mUpdateCenterApp.InitOverlay(Overlay);
                mUpdateCenterApp.InitClassModel();
                mUpdateCenterApp.LoadAppSettings();
                // If there are settings errors, this is not reached
                
                // We need this if settings are e.g. missing
                if (mAfterLoadAppSettings == AfterLoadAppSettings.Shutdown)
                {
                    Shutdown(ExitCode.EXC_OK());
                    return;
                }

                // Restore arguments are present only when a previous process asked for a rollback
                // through LaunchExe. RetryCnt counts these relaunches, and past NumMaxRetries the
                // process quits instead of trying again.
                if (!string.IsNullOrEmpty(mCommandLineOptions.RestoreDbConfig) ||
                    !string.IsNullOrEmpty(mCommandLineOptions.RestoreFixtures) ||
                    !string.IsNullOrEmpty(mCommandLineOptions.RestoreImplInts) ||
                    !string.IsNullOrEmpty(mCommandLineOptions.RestoreMdf) ||
                    !string.IsNullOrEmpty(mCommandLineOptions.RestoreOma))
                {
                    // Check if the maximum number of consecutive retries has been exceeded, leave
                    // endless loop if so.
                    if (mCommandLineOptions.RetryCnt > NumMaxRetries)
                    {
                        logger.Log_Debug($"giving up component update in silent mode after {NumMaxRetries} futile attempts");
                        Shutdown(ExitCode.EXC_VERSION());
                        return;
                    }
                }

                mUpdateCenterApp.FinalizeInitialization();
                // This has to be done AFTER FinalizeInitialization() because it needs up to date
                // AppSettings
                ImageHandler.SetOverlayIDs(mUpdateCenterApp.AppSettings.OverlayId(), mUpdateCenterApp.AppSettings.InternalOverlayId());
            }
            catch (Exception exception)
            {
                logger.Log_Debug("Exception in init settings: " + exception.Message);
                // Separates missing configuration folders from unreadable settings, so each case
                // gets its own message and exit code.
                if (AppChecks.CheckConfigDirs())
                {
                    ShowCustomMessageBox("Configuration paths are missing - Please check base application. DorriVex will close.", AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    Shutdown(ExitCode.EXC_CONFIGDIR());
                }
                else
                {
                    ShowCustomMessageBox("Global settings are corrupt, missing or inaccessible. DorriVex will close.", AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    Shutdown(ExitCode.EXC_GSETTINGS());
                }
                return;
            }

            // Sparse was switched to Silent above only to suppress messages during initialisation;
            // it is restored here.
            if (isSparse)
            {
                mCommandLineOptions.UiMode = Shared.UiMode.Sparse;
            }

            // This needs to be done after FinalizeInitialization()
            BackgroundThreads.AddAndStart(new Task(mUpdateCenterApp.PreloadDatabase));
            try
            {
                // Regular mode shows the window modally and cleans up when it closes. The other
                // modes start a chain of headless view models whose completion handler,
                // OnXmlDownloadDone, does the cleanup instead.
                if (AppUiMode == Shared.UiMode.Regular)
                {
                    if (IsPushNews)
                    {
                        // Records when news was last pushed, so HandleUpdateCycle waits
                        // NewsPushCycleInHours before the next push.
                        UserActionRecordings.SetFromDateTime(SuffixLastNewsPush, DateTime.Now);
                    }
                    new UpdateCenterWindow { BringToFrontOnLoad = mCommandLineOptions.SelfCall }.ShowDialog();
                }
                else if (mAfterLoadAppSettings == AfterLoadAppSettings.Continue)
                {
                    // Continue starts with the software update check; OnXmlDownloadDone then moves
                    // on to components and news.
                    var instance = new ContentPageSoftwareUpdateViewModel();
                    instance.XmlDownloadDone += OnXmlDownloadDone;
                    instance.OnLoaded();
                }
                else if (mAfterLoadAppSettings == AfterLoadAppSettings.NewsOnly)
                {
                    var instance = new ContentPageNewsViewModel();
                    instance.XmlDownloadDone += OnXmlDownloadDone;
                    instance.OnLoaded();
                }
            }
            catch (Exception exception)
            {
                logger.Log_Debug("General unhandled exception: " + exception.Message);
                ShowCustomMessageBox(exception.Message, InformationBoxIcon.Error);
            }

            // Only Regular mode reaches cleanup here, after ShowDialog returns; headless modes
            // call UnInitApp from OnXmlDownloadDone.
            if (AppUiMode == Shared.UiMode.Regular)
            {
                UnInitApp();
            }
        }

        /// <summary>
        /// Background task started by OnStartup. After a short pause it removes files a previous
        /// run left behind, such as the helper and library copies that InstallSoftwareUpdates puts
        /// into Shared.TempPath, and any partial .ucdownload files.
        /// </summary>
        private void DeleteHelper()
        {
            // Deletes one file if it exists, logging the path first.
            void deleteFile(string filename)
            {
                var logger = new Logger(GetType(), "DeleteHelper");
                if (File.Exists(filename))
                {
                    logger.Log_Debug($"deleting file {PathUtil.EnsureQuotesForWhitspaces(filename)}");
                    File.Delete(filename);
                }
            }

            // no rush
            Thread.Sleep(5000);
            deleteFile(GetAbsolutePath(@"..\melreLorHelper.exe"));    // may still be used in old paths
            deleteFile(GetAbsolutePath(@"..\..\melreLorHelper.exe")); // may still be used in old paths
            deleteFile(GetAbsolutePath(@"..\landaRex.dll"));             // may still be used in old paths
            deleteFile(Path.Combine(Shared.TempPath, "melreLorHelper.exe"));           // may still be used in old dir
            deleteFile(Path.Combine(Shared.TempPath, "zalviNor.dll"));                      // may still be used
            deleteFile(Path.Combine(Shared.TempPath, FilenameUtils));   // may still be used
            deleteFile(Path.Combine(Shared.TempPath, FilenameUtilsNet)); // may still be used
            // Downloads keep the .ucdownload suffix until DownloadSoftwareUpdates renames them, so
            // any file still carrying it is incomplete.
            var downloadPath = GetAbsolutePath(PathSoftwareUpdate);
            if (Directory.Exists(downloadPath))
            {
                // who knows... there might be one
                foreach (var file in Directory.EnumerateFiles(downloadPath, "*" + ExtensionDownload))
                {
                    deleteFile(file);
                }
            }
        }

        /// <summary>
        /// Chooses the start language and loads the translation file through MultiLanguageUtil; the
        /// path, file name and id are kept in fields so InstallSoftwareUpdates can pass them to the
        /// helper.
        /// </summary>
        private void HandleLanguage(IEnumerable<string> commandLineArgs)
        {
            var logger = new Logger(GetType(), "HandleLanguage");
            logger.Log_Debug("entered");
            var language = mCommandLineOptions.Language;
            // An explicit -Language overrides the language the Globals instance would otherwise
            // pick.
            if (!string.IsNullOrEmpty(language))
            {
                Globals.GetInstance().StartLanguage = language;
                logger.Log_Debug("StartLanguage in Globals set to " + language);
            }
            else
            {
                var maxVersion = 20;
                var found = false;
                for (; ! found && maxVersion > 0; maxVersion--)
                {
                    language = Registry.RegGetValue($@"HKEY_LOCAL_MACHINE\SOFTWARE\SYLENIX\hyperDENT\{maxVersion}\Installation\Language");
                    if (!string.IsNullOrEmpty(language))
                    {
                        found = true;
                    }
                }
            }

            var lang = Globals.GetInstance().Language;
            // We store the full path of the settings xml file in mLanguageFilePath so we can
            // pass it to the helper. The helper might reside unter different directories over
            // time so using a relative path is somewhat dangerous.
            mLanguageFilePath = new FileInfo(Path.Combine(Globals.GetInstance().ExecutingAssemblyLocation, @"..\..\config\Language\")).FullName;
            mLanguageFileName = "language.loc";
            // The id is the lowercase English name of the Globals language, or "english" when no
            // language is set.
            mLanguageId = lang != null ? lang.EnglishName.ToLower() : "english";

            logger.Log_Debug("setting languageFilename=" + PathUtil.EnsureQuotesForWhitspaces(mLanguageFileName) + " and languageId=" + mLanguageId);
            MultiLanguageUtil.SetLanguage(mLanguageFilePath, mLanguageFileName, mLanguageId);
            logger.Log_Debug("passed");
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Looks for another process with the same process name but a different id; only the first
        /// match is used.
        /// </summary>
        private bool IsAlreadyRunning()
        {
            var currentProcess = Process.GetCurrentProcess();
            var otherProcess = Process.GetProcessesByName(currentProcess.ProcessName).FirstOrDefault(p => p.Id != currentProcess.Id);
            if (otherProcess == null)
            {
                return false;
            }

            if (AppUiMode == Shared.UiMode.Regular)
            {
                SwitchToThisWindow(otherProcess.MainWindowHandle, true);
            }
            return true;
        }

        /// <summary>
        /// Writes a browser emulation value for this executable under HKEY_CURRENT_USER, and only
        /// when the stored text differs from the constant formatted as a decimal string, so an
        /// unchanged value is not rewritten on every start.
        /// </summary>
        private void SetRegistryValues()
        {
            // Note: Do not localize path! This refers to the EXE file melreLor.exe!
            var path = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION\melreLor.exe";
            if (Registry.RegGetValue(path) != 0x2AF8.ToString())
            {
                // https://msdn.microsoft.com/en-us/library/ee330730.aspx#browser_emulation
                Registry.RegSetValue(path, 0x2AF8u);
            }
        }

        /// <summary>
        /// Counterpart of LaunchExe, which passes -SelfCall and its own -Pid: the new process
        /// blocks until the old one has exited. Without -SelfCall, or with a Pid of 0, nothing is
        /// waited for.
        /// </summary>
        private void WaitForParentProcessToFinish()
        {
            if (!mCommandLineOptions.SelfCall)
            {
                return;
            }

            var pid = mCommandLineOptions.Pid;
            if (pid == 0)
            {
                return;
            }

            var logger = new Logger(GetType(), "WaitForParentProcessToFinish");
            try
            {
                // GetProcessById throws when the process is already gone; that case is logged and
                // treated as finished.
                Process.GetProcessById(pid).WaitForExit();
            }
            catch (Exception ex)
            {
                logger.Log_Debug($"Exception in GetProcessById({pid}): {ex.Message}");
            }
        }

        /// <summary>
        /// Cleanup and shutdown, shared by Regular mode and the headless chain. It releases the
        /// caches, stops the database preload and waits for background tasks, then saves settings,
        /// deinitialises and exits UpdateCenterApp. Each failure is logged, and shown in Regular
        /// mode, without stopping the sequence.
        /// </summary>
        private void UnInitApp()
        {
            if (ObjectCache.Cache != null)
            {
                ObjectCache.Cache.Dispose();
            }

            if (ImageCache.Cache != null)
            {
                ImageCache.Cache.Dispose();
            }

            // The cancel flag lets PreloadDatabase end early, so WaitAll does not have to wait for
            // its full run.
            mUpdateCenterApp.SetPreloadDatabaseCancelFlag();
            BackgroundThreads.WaitAll();

            var logger = new Logger(GetType(), "UnInitApp");
            logger.Log_Debug("SaveAppSettings()");
            try
            {
                mUpdateCenterApp.SaveAppSettings();
            }
            catch (Exception exception)
            {
                logger.Log_Debug("Exception in SaveAppSettings(): " + exception.Message);
                if (AppUiMode == Shared.UiMode.Regular)
                {
                    ShowCustomMessageBox(exception.Message, InformationBoxIcon.Error);
                }
            }

            logger.Log_Debug("DeInitialize()");
            try
            {
                mUpdateCenterApp.DeInitialize();
            }
            catch (Exception exception)
            {
                logger.Log_Debug("Exception in DeInitialize(): " + exception.Message);
                if (AppUiMode == Shared.UiMode.Regular)
                {
                    ShowCustomMessageBox(exception.Message, InformationBoxIcon.Error);
                }
            }

            logger.Log_Debug("Exit()");
            try
            {
                mUpdateCenterApp.Exit();
            }
            catch (Exception exception)
            {
                logger.Log_Debug("Exception in Exit(): " + exception.Message);
            }

            logger.Log_Debug("Shutdown()");
            // UnInitApp may be reached from a background thread; in that case Dispatch runs
            // Shutdown on the Dispatcher's thread.
            Dispatch(() => Shutdown(ExitCode.EXC_OK()));
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Factory for zalviNor.Globals' singleton. Unsubscribing first makes it a one-shot
        /// handler; the instance comes from Globals.Create.
        /// </summary>
        private zalviNor.Globals OnCreateGlobalsInstance()
        {
            zalviNor.Globals.CreateGlobalsInstance -= OnCreateGlobalsInstance;
            return Globals.Create();
        }

        /// <summary>
        /// Handler for UpdateCenterApp's FinalizeLoadAppSettings event. If HandleUpdateCycle
        /// switches mAfterLoadAppSettings to NewsOnly or Shutdown, the config check, database
        /// restore and auto-update check are skipped. The auto-update check runs here only in
        /// Regular mode; in headless modes OnXmlDownloadDone runs it.
        /// </summary>
        private void OnFinalizeLoadAppSettings(object sender)
        {
            HandleUpdateCycle();
            if (mAfterLoadAppSettings != AfterLoadAppSettings.Continue)
            {
                return;
            }

            mUpdateCenterApp.CheckConfigDirectories();
            RestoreDatabaseBackup();
            if (AppUiMode == Shared.UiMode.Regular)
            {
                PerformAutoUpdateCheckAndInstallation();
            }
        }

        /// <summary>
        /// Only headless runs started from outside (no -SelfCall, not Regular) follow the schedule.
        /// If the last update check lies after the start of the current cycle, the run shows news
        /// when more than NewsPushCycleInHours passed since the last push, and otherwise does
        /// nothing. If not, mAfterLoadAppSettings keeps its value.
        /// </summary>
        private void HandleUpdateCycle()
        {
            if (mCommandLineOptions.SelfCall || AppUiMode == Shared.UiMode.Regular)
            {
                return;
            }

            // Missing timestamps read as DateTime.MinValue. A missing LastUpdate is therefore
            // never newer than the cycle start, and a missing LastNewsPush always counts as long
            // ago.
            if (UserActionRecordings.GetAsDateTime(SuffixLastUpdate, DateTime.MinValue) > GetCurrentCycleStarted())
            {
                // Up to date
                if (DateTime.Now - UserActionRecordings.GetAsDateTime(SuffixLastNewsPush, DateTime.MinValue) > TimeSpan.FromHours(NewsPushCycleInHours))
                {
                    // Show News
                    mAfterLoadAppSettings = AfterLoadAppSettings.NewsOnly;
                }
                else
                {
                    // Nothing to do
                    mAfterLoadAppSettings = AfterLoadAppSettings.Shutdown;
                }
            }
        }

        /// <summary>
        /// Returns the start of the update cycle that contains now, which HandleUpdateCycle
        /// compares with the last update time. Never yields DateTime.MinValue, so any recorded
        /// update counts; Undefined yields DateTime.MaxValue, so none does.
        /// </summary>
        private DateTime GetCurrentCycleStarted()
        {
            DateTime now = DateTime.Now;
            DateTime result;
            switch (UpdateCycle)
            {
            // Day: today's date plus the configured time, moved back one day if that time is still
            // ahead. With a start of 06:00 and now 03:00, the cycle began yesterday at 06:00.
            case UpdateCycleEnum.Day:
                TimeSpan startTime = StartCycleDay;
                result = now.Date + startTime;
                if (now.TimeOfDay < startTime)
                {
                    result = result.AddDays(-1);
                }
                break;
            case UpdateCycleEnum.Week:
                // Week: offset from today to the configured weekday; a positive offset means that
                // weekday is still ahead, so 7 days are taken off. With start Monday (1): on
                // Wednesday (3) the offset is -2, giving this Monday; on Sunday (0) it is 1, and 1
                // - 7 = -6 gives the Monday before. On the weekday itself the cycle starts at
                // midnight today.
                int offSet = (int)StartCycleWeek - (int)now.DayOfWeek;
                result = now.Date.AddDays(offSet > 0 ? offSet - 7 : offSet);
                break;
            case UpdateCycleEnum.Month:
                int startDay = StartCycleMonth;
                // -1 means the last day of the month. On that day the cycle starts today;
                // otherwise it started on the last day of the previous month (the 1st minus one
                // day).
                if (startDay == -1)
                {
                    if (DateTime.DaysInMonth(now.Year, now.Month) == now.Day)
                    {
                        result = now.Date;
                    }
                    else
                    {
                        result = new DateTime(now.Year, now.Month, 1)
                            .AddDays(-1);
                    }
                }
                else
                {
                    // A fixed day from 1 to 28 exists in every month, so this constructor cannot
                    // fail. With start 15 and now the 10th, the 15th lies ahead, so the result
                    // moves to the 15th of the previous month.
                    result = new DateTime(now.Year, now.Month, startDay);
                    if (now < result)
                    {
                        result = result.AddMonths(-1);
                    }
                }
                break;
            case UpdateCycleEnum.Never:
                result = DateTime.MinValue;
                break;
            default:
                result = DateTime.MaxValue;
                break;
            }
            return result;
        }

        /// <summary>
        /// Checks for a newer version of this application. If one with a download location exists,
        /// this run is set to end (Shutdown) and the update is either installed through the helper
        /// or, when declined, its folder is removed. Errors are logged and shown, leaving
        /// mAfterLoadAppSettings as last set.
        /// </summary>
        private void PerformAutoUpdateCheckAndInstallation()
        {
            var logger = new Logger(GetType(), "PerformAutoUpdateCheckAndInstallation");
            try
            {
                var updateInfo = CheckForAutoUpdate(UpdateInfoXmlUrl, out var currentVersion);
                mAfterLoadAppSettings = updateInfo?.DownloadLocation != null ? AfterLoadAppSettings.Shutdown : AfterLoadAppSettings.Continue;
                if (mAfterLoadAppSettings == AfterLoadAppSettings.Shutdown)
                {
                    // In silent mode we need no user interaction
                    var currentVersionStr = (currentVersion != null) ? currentVersion.ToString() : $"({MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_Unknown", "unkown")})";
                    bool performInstall;
                    // Silent runs install without asking; the dialog otherwise shows the installed
                    // and available versions, with a translated "unknown" when no local version
                    // was found.
                    if (AppUiMode == Shared.UiMode.Silent)
                    {
                        performInstall = true;
                    }
                    else
                    {
                        var message = new LocString("UpdateCenter_Message_AutoUpdate", "There is an update available for DorriVex.\n\nInstalled version: [installed]\nAvailable version: [available]\nThe update is required for DorriVex to execute.\n\nInstall update and launch DorriVex?");
                        message.InsertParameter("installed", currentVersionStr);
                        message.InsertParameter("available", updateInfo.Version.ToString());
                        performInstall = ShowCustomMessageBox(message.GetString(), InformationBoxButtons.YesNo, InformationBoxIcon.Question, InformationBoxResult.Yes) == InformationBoxResult.Yes;
                    }

                    if (performInstall)
                    {
                        InstallAutoUpdate(updateInfo.DownloadLocation);
                    }
                    else
                    {
                        FileSystemUtil.DeleteDirectorySync(GetAbsolutePath(PathUpdate));
                    }
                }
            }
            catch (Exception exception)
            {
                logger.Log_Debug(exception.Message);
                ShowCustomMessageBox(exception.Message, InformationBoxIcon.Error);
            }
        }

        /// <summary>
        /// Compares the server's update_info.xml with the local copy in the config folder. It
        /// returns the server info only when that is newer or no local info exists; currentVersion
        /// then holds the local version or null. It also sets AppVersion from the local file, and
        /// removes the update folder again when nothing newer was found.
        /// </summary>
        private UpdateInfo CheckForAutoUpdate(Uri updateInfoUrl, out Version currentVersion)
        {
            var logger = new Logger(GetType(), "CheckForAutoUpdate");
            logger.Log_Debug($"entered updateInfoUrl:{updateInfoUrl}");
            UpdateInfo result = null;
            currentVersion = null;

            // always delete and re-create update directory
            logger.Log_Debug("deleting update dir");
            var updatePath = GetAbsolutePath(PathUpdate);
            // The update folder is emptied first, so files from an earlier attempt cannot mix with
            // this one.
            FileSystemUtil.DeleteDirectorySync(updatePath);
            logger.Log_Debug("creating update dir");
            Directory.CreateDirectory(updatePath);

            // Always replace update information xml because it's small and we probably need it
            // later, too
            var webClient = new System.Net.WebClient();
            var serverUpdateXmlPath = Path.Combine(updatePath, FilenameUpdateInfoXml);
            var quotedServerUpdateXmlPath = PathUtil.EnsureQuotesForWhitspaces(serverUpdateXmlPath);
            logger.Log_Debug($"downloading {updateInfoUrl} to {quotedServerUpdateXmlPath}");
            try
            {
                // A failed download is only logged and the method goes on with whatever file, if
                // any, is at that path; the LastUpdate timestamp is written only after a
                // successful download.
                webClient.DownloadFile(updateInfoUrl, serverUpdateXmlPath);
                SaveLastUpdateTimestamp();
            }
            catch (Exception exception)
            {
                logger.Log_Debug($"Exception in DownloadFile({updateInfoUrl}) or {nameof(SaveLastUpdateTimestamp)}(): {exception.Message}");
            }

            logger.Log_Debug("loading update info from " + quotedServerUpdateXmlPath);
            var serverUpdateInfo = UpdateInfo.TryLoadFromFile(serverUpdateXmlPath, Version);
            if (serverUpdateInfo == null)
            {
                logger.Log_Debug("failed");
            }
            else
            {
                logger.Log_Debug($"success serverUpdateInfo.Version:{serverUpdateInfo.Version}");
            }

            var localUpdateXmlPath = Path.Combine(GetAbsolutePath(@"..\config"), FilenameUpdateInfoXml);
            logger.Log_Debug("loading update info from " + PathUtil.EnsureQuotesForWhitspaces(localUpdateXmlPath));
            var localUpdateInfo = UpdateInfo.TryLoadFromFile(localUpdateXmlPath, Version);
            if (localUpdateInfo == null)
            {
                logger.Log_Debug("failed");
            }
            else
            {
                logger.Log_Debug($"success localUpdateInfo.Version:{localUpdateInfo.Version}");
                AppVersion = localUpdateInfo.Version;
            }

            if (serverUpdateInfo != null)
            {
                // IsGreaterThan decides; an equal or older server version leaves result null.
                if (localUpdateInfo == null || serverUpdateInfo.Version.IsGreaterThan(localUpdateInfo.Version))
                {
                    currentVersion = localUpdateInfo?.Version;
                    result = serverUpdateInfo;
                }
            }

            if (result == null)
            {
                logger.Log_Debug("deleting update dir");
                Directory.Delete(updatePath, true);
            }

            logger.Log_Debug($"passed currentVersion:{currentVersion}");
            return result;
        }

        /// <summary>
        /// Stores the URL for InstallAutoUpdateDoWork, then runs it directly in Silent mode or
        /// inside a WaitForProcessModal that shows its progress without a cancel button.
        /// </summary>
        private void InstallAutoUpdate(Uri updateLocation)
        {
            var logger = new Logger(GetType(), "InstallAutoUpdate");
            logger.Log_Debug("entered");
            mUpdateLocation = updateLocation;
            if (AppUiMode == Shared.UiMode.Silent)
            {
                InstallAutoUpdateDoWork(null, null);
            }
            else
            {
                new WaitForProcessModal(InstallAutoUpdateDoWork, zalviNor.Globals.GetInstance().TranslatedAppName, zalviNor.Globals.GetInstance().AppIcon)
                {
                    CaptionText = new LocString("UpdateCenter_Caption_UpdatingApp", "Updating FM DorriVex"),
                    IsCancelButtonDisplayed = false,
                    IsElapsedTimeDisplayed = false,
                    PreparingStatusMessage = new LocString("UpdateCenter_Status_Preparing", "Preparing...")
                }.Run();
            }
            logger.Log_Debug("passed");
        }

        /// <summary>
        /// Fetches the update package into the update folder, unpacks it, moves melreLorHelper.exe
        /// from its win subfolder one level up, and starts it in AutoUpdate mode. Progress rises in
        /// steps of 12, from 12 to 84. reportProgress is null in Silent mode, hence the
        /// null-conditional calls.
        /// </summary>
        private void InstallAutoUpdateDoWork(IsCancelledFunc isCancelled, ReportProgressAction reportProgress)
        {
            var logger = new Logger(GetType(), "InstallAutoUpdateDoWork");

            var locString = new LocString("UpdateCenter_Status_CreatingUpdateDirectory", "Creating update directory...");
            reportProgress?.Invoke(12, locString);
            logger.Log_Debug(locString.GetString());
            var updatePath = GetAbsolutePath(PathUpdate);
            Directory.CreateDirectory(updatePath);

            locString = new LocString("UpdateCenter_Status_TerminatingOrphanProcesses", "Terminating orphan [processname] processes...");
            locString.InsertParameter("processname", PathUtil.EnsureQuotesForWhitspaces("melreLorHelper"));
            reportProgress?.Invoke(24, locString);
            logger.Log_Debug(locString.GetString());
            // Running helper processes are ended before the helper file is replaced and launched
            // again.
            KillHelperProcesses();

            locString = new LocString("UpdateCenter_Status_Downloading", "Downloading [url]...");
            locString.InsertParameter("url", mUpdateLocation.ToString());
            reportProgress?.Invoke(36, locString);
            logger.Log_Debug(locString.GetString());
            // The local file name comes from the URL's path; a URL ending in /pkg/app.zip is saved
            // as app.zip in the update folder.
            var fileName = Path.GetFileName(mUpdateLocation.LocalPath);
            var savePath = Path.Combine(updatePath, fileName);
            fileName = PathUtil.EnsureQuotesForWhitspaces(fileName);
            new System.Net.WebClient().DownloadFile(mUpdateLocation, savePath);

            locString = new LocString("UpdateCenter_Status_Extracting", "Extracting [filename]...");
            locString.InsertParameter("filename", fileName);
            reportProgress?.Invoke(48, locString);
            logger.Log_Debug(locString.GetString());
            System.IO.Compression.ZipFile.ExtractToDirectory(savePath, updatePath);

            locString = new LocString("UpdateCenter_Status_DeletingFile", "Deleting file [filename]...");
            locString.InsertParameter("filename", fileName);
            reportProgress?.Invoke(60, locString);
            logger.Log_Debug(locString.GetString());
            File.Delete(savePath);

            locString = new LocString("UpdateCenter_Status_MovingUpOneDir", "Moving [name] up one dir...");
            locString.InsertParameter("name", PathUtil.EnsureQuotesForWhitspaces("melreLorHelper"));
            reportProgress?.Invoke(72, locString);
            logger.Log_Debug(locString.GetString());
            // Removes the update_info.xml that CheckForAutoUpdate downloaded into the same folder.
            File.Delete(Path.Combine(updatePath, FilenameUpdateInfoXml));

            // Move HELPER to 1 dir up
            var dirUp = GetAbsolutePath("..");
            MoveFile("melreLorHelper.exe", updatePath + @"\win", dirUp);

            locString = new LocString("UpdateCenter_Status_Launching", "Launching [filename]...");
            locString.InsertParameter("filename", PathUtil.EnsureQuotesForWhitspaces("melreLorHelper"));
            reportProgress?.Invoke(84, locString);
            LaunchExe(GetAbsolutePath(@"..\melreLorHelper.exe"), Shared.HelperMode.AutoUpdate);
        }

        /// <summary>
        /// Moves a file between folders, replacing an existing target; does nothing when the source
        /// file is absent.
        /// </summary>
        private void MoveFile(string filename, string fromFolder, string toFolder)
        {
            var pathFrom = Path.Combine(fromFolder, filename);
            if (File.Exists(pathFrom))
            {
                var pathTo = Path.Combine(toFolder, filename);
                File.Delete(pathTo);
                File.Move(pathFrom, pathTo);
            }
        }

        /// <summary>
        /// Completion handler of the headless page chain: software update page, then component
        /// page, then news page. Each step either ends the run via UnInitApp or creates and loads
        /// the next view model, which calls back here. A run ends after starting an install, after
        /// relaunching with a visible page, or when nothing is left to do. Dispatch moves the work
        /// onto the UI thread when needed.
        /// </summary>
        private void OnXmlDownloadDone(object sender, EventArgs e)
        {
            Dispatch(() =>
            {
                if (sender is ContentPageSoftwareUpdateViewModel softwareUpdatePage)
                {
                    var doContinue = true;
                    // The newest software update for this application id and overlay; its title
                    // goes into the prompt.
                    var listItem = softwareUpdatePage.GetLatestAvailableUpdateFor(ApplicationId, Overlay);
                    if (softwareUpdatePage.CanExecute_InstallCommand())
                    {
                        // Make sure user knows there is a software update available
                        var sb = new StringBuilder();
                        sb.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_SoftwareUpdate", "The following software update is available for installation:"));
                        sb.AppendLine("• " + listItem.Title);
                        sb.AppendLine();
                        sb.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DoYouWishToProceed", "Do you wish to proceed?"));
                        // Shown through CustomMessageBox.ShowMessageBoxInTaskbar rather than
                        // ShowCustomMessageBox, so the Silent-mode check there does not apply.
                        var result = CustomMessageBox.ShowMessageBoxInTaskbar(sb.ToString(), InformationBoxIcon.Question, InformationBoxButtons.OKCancelUser1, new[] { MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_Details", "Details...") });
                        // OK asks the user to close the running product, installs and ends the
                        // run. User1 (the Details button) relaunches this executable on the
                        // Software page, with the inherited UI mode and page arguments removed.
                        // Any other answer falls through to the auto-update check.
                        switch (result)
                        {
                        case InformationBoxResult.OK:
                            doContinue = false;
                            TellUserToCloseHyperDent();
                            softwareUpdatePage.Execute_InstallCommand();
                            // Writes back the LastUpdate value as read before any
                            // SaveLastUpdateTimestamp in this process, so a timestamp saved during
                            // this run does not mark the cycle as done.
                            RestoreLastUpdateTimestamp();
                            break;
                        case InformationBoxResult.User1:
                            doContinue = false;
                            LaunchExe(Globals.GetInstance().ExecutingAssemblyLocation, Shared.HelperMode.None, true, true, new List<string> { "-Page:Software" });
                            break;
                        }
                    }

                    if (!doContinue)
                    {
                        UnInitApp();
                        return;
                    }

                    // Checks for a newer version of this application before the component page; if
                    // one is being installed, the run ends here.
                    PerformAutoUpdateCheckAndInstallation();
                    if (mAfterLoadAppSettings == AfterLoadAppSettings.Shutdown)
                    {
                        UnInitApp();
                        return;
                    }

                    var page = new ContentPageSelectComponentsViewModel();
                    page.XmlDownloadDone += OnXmlDownloadDone;
                    page.OnLoaded();
                }
                else if (sender is ContentPageSelectComponentsViewModel componentsPage)
                {
                    var doContinue = true;
                    if (componentsPage.CanExecute_UpdateAllCommand())
                    {
                        // Make sure user knows components have been updated
                        bool proceed;
                        if (AppUiMode == Shared.UiMode.Silent)
                        {
                            proceed = true;
                        }
                        else
                        {
                            var treeItemsToUpdateAll = componentsPage.TreeItemsForUpdateAll;
                            var sb = new StringBuilder();
                            if (treeItemsToUpdateAll.Skip(1).Any()) // skip 1 for root
                            {
                                sb.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_ComponentUpdates", "There are updates available for the following components:"));
                            }
                            else
                            {
                                sb.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_ComponentUpdate", "There is an update available for the following component:"));
                            }

                            foreach (var treeItem in treeItemsToUpdateAll)
                            {
                                sb.AppendLine($"• {PathUtil.EnsureQuotesForWhitspaces(treeItem.Title)} ({treeItem.LocalVersion} → " +
                                              $"{treeItem.RemoteVersion})");
                            }

                            sb.AppendLine();
                            sb.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DoYouWishToProceed", "Do you wish to proceed?"));
                            var result = ShowCustomMessageBox(sb.ToString(), InformationBoxIcon.Question, InformationBoxButtons.OKCancelUser1, new[] { MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_Details", "Details...") });
                            // proceed is true only for OK. User1 relaunches on the Components page
                            // instead; Cancel continues with the news step.
                            proceed = (result == InformationBoxResult.OK);
                            switch (result)
                            {
                            case InformationBoxResult.User1:
                                doContinue = false;
                                LaunchExe(Globals.GetInstance().ExecutingAssemblyLocation, Shared.HelperMode.None, true, true, new List<string> { "-Page:Components" });
                                break;
                            }
                        }

                        if (proceed)
                        {
                            doContinue = false;
                            componentsPage.Execute_UpdateAllCommand();
                        }
                    }

                    if (!doContinue)
                    {
                        UnInitApp();
                        return;
                    }

                    var page = new ContentPageNewsViewModel();
                    page.XmlDownloadDone += OnXmlDownloadDone;
                    page.OnLoaded();
                }
                else if (sender is ContentPageNewsViewModel newsPage)
                {
                    // A news item to show starts a new Regular-mode instance with -PushNews,
                    // keeping the inherited page argument; this headless instance then shuts down.
                    if (newsPage.CurrentNewsItem != null)
                    {
                        var args = new List<string>
                        {
                            $"-{nameof(Shared.UiMode)}:{Shared.UiMode.Regular}",
                            "-PushNews"
                        };
                        LaunchExe(Globals.GetInstance().ExecutingAssemblyLocation, Shared.HelperMode.None, true, false, args);
                    }
                    UnInitApp();
                }
            });
        }

        /// <summary>
        /// Warns the user to close the process whose id came with -Pid. Does nothing when no id was
        /// passed or the lookup throws. The warning names the process's main window title, or its
        /// process name when it has no title.
        /// </summary>
        private void TellUserToCloseHyperDent()
        {
            var pid = mCommandLineOptions.Pid;
            if (pid == 0)
            {
                return;
            }

            var logger = new Logger(GetType(), "TellUserToCloseHyperDent");
            Process hyperDent;
            try
            {
                hyperDent = Process.GetProcessById(pid);
                if (hyperDent == null)
                {
                    return;
                }
            }
            catch(Exception ex)
            {
                logger.Log_Debug($"Exception in GetProcessById({pid}): {ex.Message}");
                return;
            }

            var locString = new LocString("UpdateCenter_Message_HyperDentRunningClose", "The product you are trying to update is currently running.\n\nBefore clicking Ok, please close the application:\n\"[apptitle]\"");
            var windowTitle = hyperDent.MainWindowTitle;
            locString.InsertParameter("apptitle", string.IsNullOrEmpty(windowTitle) ? hyperDent.ProcessName : windowTitle);
            CustomMessageBox.ShowMessageBoxInTaskbar(locString.GetString(), InformationBoxIcon.Warning);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read-once views of command-line options; a null option does not fill the cache and is
        /// looked up again on the next access.
        /// </summary>
        private string ApplicationId => mApplicationId ?? (mApplicationId = mCommandLineOptions.AppId);
        public string ApplicationIdLower => mApplicationIdLower ?? (mApplicationIdLower = ApplicationId?.ToLower());
        /// <summary>
        /// Software needs an install location; without -InstallLocation the start page falls back
        /// to News.
        /// </summary>
        public Page AppStartPage => (mCommandLineOptions.Page == Page.Software) && !HasInstallLocation
            ? Page.News
            : mCommandLineOptions.Page;
        public Shared.UiMode AppUiMode => mCommandLineOptions.UiMode;
        public Version AppVersion { get; private set; }
        /// <summary>
        /// Command-line arguments without element 0 (the executable path) and without empty
        /// entries, built afresh on each access; LaunchExe filters and forwards them.
        /// </summary>
        private IEnumerable<string> CommandLineArgs
        {
            get
            {
                var commandLineArgs = Environment.GetCommandLineArgs().ToList();
                commandLineArgs.RemoveAt(0);
                return commandLineArgs.Where(a => !string.IsNullOrEmpty(a));
            }
        }

        /// <summary>
        /// Because == binds tighter than ??, the first access stores whether -InstallLocation is
        /// non-empty and returns that; later accesses return the stored value.
        /// </summary>
        public bool HasInstallLocation => mHasInstallLocation ?? (mHasInstallLocation = ! string.IsNullOrEmpty(mCommandLineOptions.InstallLocation)) == true;
        public bool IsPushNews => mIsPushNews ?? (mIsPushNews = mCommandLineOptions.PushNews) == true;
        private string Overlay => mOverlay ?? (mOverlay = mCommandLineOptions.Overlay);
        public string OverlayLower => mOverlayLower ?? (mOverlayLower = Overlay?.ToLower());
        /// <summary>
        /// The -Version option wins; otherwise ApplicationVersion from the app settings is used,
        /// which is 0.0 when that setting is missing or unparsable. CheckForAutoUpdate passes it to
        /// UpdateInfo.TryLoadFromFile.
        /// </summary>
        public Version Version => (mVersion ?? (mVersion = mCommandLineOptions.Version) ?? (mVersion = ApplicationVersion));
        /// <summary>
        /// Loaded once from the keys VisitedUrl0, VisitedUrl1 and so on, up to the first missing
        /// index, so the stored keys must stay contiguous; AddVisitedUrl and RemoveVisitedUrl keep
        /// them so.
        /// </summary>
        public List<string> VisitedURLs
        {
            get
            {
                if (mVisitedURLs == null)
                {
                    mVisitedURLs = new List<string>();
                    for (var idx = 0; ; idx++)
                    {
                        var url = UserActionRecordings.GetAsString($@"{SuffixVisitedUrl}{idx}", null, false);
                        if (url == null)
                        {
                            break;
                        }

                        mVisitedURLs.Add(url);
                    }
                }

                return mVisitedURLs;
            }
        }

        /// <summary>
        /// Appends under the next index, so with three stored URLs the new one goes to VisitedUrl3;
        /// a URL already in the list is ignored. Dispatch keeps list and store changes on the UI
        /// thread.
        /// </summary>
        public void AddVisitedUrl(string defaultUrl)
        {
            Dispatch(() =>
            {
                if (!VisitedURLs.Contains(defaultUrl))
                {
                    UserActionRecordings.SetFromString($@"{SuffixVisitedUrl}{VisitedURLs.Count}", defaultUrl);
                    VisitedURLs.Add(defaultUrl);
                }
            });
        }

        /// <summary>
        /// Deletes every key from the last one down to the removed index, removes the entry from
        /// the list, then rewrites the following entries one index lower. Removing b from [a, b, c,
        /// d] deletes keys 3, 2 and 1, then writes c to VisitedUrl1 and d to VisitedUrl2.
        /// </summary>
        public void RemoveVisitedUrl(string defaultUrl)
        {
            Dispatch(() =>
            {
                var index = VisitedURLs.IndexOf(defaultUrl);
                if (index == -1)
                {
                    return;
                }

                var count = VisitedURLs.Count;
                for (var i = count - 1; i >= index; i--)
                {
                    UserActionRecordings.RemoveStringKey($@"{SuffixVisitedUrl}{i}");
                }
                VisitedURLs.RemoveAt(index);
                count--;
                for (var i = index; i < count; i++)
                {
                    UserActionRecordings.SetFromString($@"{SuffixVisitedUrl}{i}", VisitedURLs[i]);
                }
            });
        }

        #endregion

        #region Methods

        /// <summary>
        /// True when the update has no conditions or every MinMaintenanceDate condition is met;
        /// other condition types are not checked. On failure, error holds a message naming both
        /// dates.
        /// </summary>
        public bool AreAllConditionsValid(SoftwareUpdate softwareUpdate, out LocString error)
        {
            error = null;
            var logger = new Logger(GetType(), "AreAllConditionsValid");
            logger.Log_Debug("entered Title=" + softwareUpdate.Title);
            if (softwareUpdate.Conditions.IsNullOrEmpty())
            {
                logger.Log_Debug("return true;");
                return true;
            }

            foreach (var condition in softwareUpdate.Conditions)
            {
                logger.Log_Debug("condition.Type=" + condition.Type + ",condition.Value=" + condition.Value);
                if (condition.Type == "MinMaintenanceDate")
                {
                    // Note: We display these in our local language but interpret them in
                    // the invariant culture...
                    DateTime.TryParse(condition.Value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out var minMaintenanceDate);
                    logger.Log_Debug($"minMaintenanceDate={minMaintenanceDate}");
                    // If the parse above failed, the minimum is DateTime.MinValue, which every
                    // maintenance date satisfies.
                    var maintenanceDate = GetMaintenanceDateForProduct(softwareUpdate.AppId);
                    logger.Log_Debug($"maintenanceDate={maintenanceDate}");
                    // A product without matching licenses reports DateTime.MaxValue and therefore
                    // passes.
                    if (maintenanceDate < minMaintenanceDate)
                    {
                        logger.Log_Debug("return false;");
                        error = new LocString("UpdateCenter_SoftwareUpdate_ToolTip", "Your current maintenance period end date is [actualDate]. For this update to install, a maintenance period at least until [minDate] is required.");
                        error.InsertParameter("minDate", minMaintenanceDate.ToShortDateString());
                        error.InsertParameter("actualDate", maintenanceDate.ToShortDateString());
                        return false;
                    }
                }
            }

            logger.Log_Debug("return true;");
            return true;
        }

        /// <summary>
        /// Returns the latest maintenance end date among the main-product licenses matching the app
        /// id, or DateTime.MaxValue when there are none. The license list is read once per process
        /// from all local and network dongle serials and reused for later app ids.
        /// </summary>
        private DateTime GetMaintenanceDateForProduct(string appId)
        {
            var logger = new Logger(GetType(), "GetMaintenanceDateForProduct");
            logger.Log_Debug($"entered appId={appId}");

            // The app id is compared in lowercase below.
            appId = appId.ToLower();

            if (mMainProductLicenses == null)
            {
                mMainProductLicenses = new List<UserLicenseInfoEx>();
                logger.Log_Debug("ReadSerialsFromConnectedCmBoxes");
                CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(true, string.Empty, out var serialsLocal, out var serialsLan);
                logger.Log_Debug("ReadSerialsFromConnectedCmBoxes done");
                if (serialsLocal != null && serialsLocal.Length > 0)
                {
                    logger.Log_Debug($"serialsLocal={{{string.Join(";", serialsLocal)}}}");
                    foreach (var serial in serialsLocal)
                    {
                        logger.Log_Debug($"ReadLicenseInfosFromDongle[local]({serial})");
                        CMTools_ExternAPI.ReadLicenseInfosFromDongle(serial, CodeMeterTools.Globals.FM_FirmCode,
                            out var licenses);
                        ProcessLicenseList(licenses);
                    }
                }
                else
                {
                    logger.Log_Debug("no local serials");
                }

                if (serialsLan != null && serialsLan.Length > 0)
                {
                    logger.Log_Debug($"serialsLan={{{string.Join(";", serialsLan)}}}");
                    foreach (var serial in serialsLan)
                    {
                        logger.Log_Debug($"ReadLicenseInfosFromDongle[lan]({serial})");
                        CMTools_ExternAPI.ReadLicenseInfosFromDongle(serial, CodeMeterTools.Globals.FM_FirmCode, true, string.Empty,
                            out var licenses);
                        ProcessLicenseList(licenses);
                    }
                }
                else
                {
                    logger.Log_Debug("no lan serials");
                }
                logger.Log_Debug($"mMainProductLicenses:" + string.Join(";", mMainProductLicenses.Select(l => $"MainProductCode={l.MainProductCode},ProductName={l.UserLicenseInformation.ProductName},MaintenancePeriodEnd={l.UserLicenseInformation.MaintenancePeriodEnd}")));
            }

            // No license read at all means no restriction.
            if (mMainProductLicenses.Count == 0)
            {
                return DateTime.MaxValue;
            }

            // Adds main-product licenses whose main product code is 1, 2 or 3. An end date of
            // DateTime.MinValue counts as open-ended and is replaced by DateTime.MaxValue on the
            // license object itself.
            void ProcessLicenseList(List<UserLicenseInformation> licenses)
            {
                if (licenses == null)
                {
                    logger.Log_Debug("licenses == null");
                    return;
                }

                mMainProductLicenses.AddRange(licenses.Select(l =>
                    {
                        if (l.MaintenancePeriodEnd == DateTime.MinValue)
                        {
                            l.MaintenancePeriodEnd = DateTime.MaxValue;
                        }
                        return new UserLicenseInfoEx(l, GetMainProductCode(l.ProductCode));
                    })
                    .Where(l => LicensingUtil.GetIsMainProduct(l.UserLicenseInformation.FeatureMap)
                                && (l.MainProductCode == 1
                                    || l.MainProductCode == 2
                                    || l.MainProductCode == 3)));
            }

            // Two app ids accept main product codes 1 and 3, and a third accepts code 2; any other
            // app id matches nothing and gets DateTime.MaxValue.
            var hyperDentProducts = mMainProductLicenses
                .Where(l => ((appId == "hyperdent" || appId == "hyperdentcp") && (l.MainProductCode == 1 || l.MainProductCode == 3))
                            || (appId == "hyperdentpl") && (l.MainProductCode == 2)
                );
            if (hyperDentProducts.Any())
            {
                return hyperDentProducts.Max(l => l.UserLicenseInformation.MaintenancePeriodEnd);
            }

            return DateTime.MaxValue;
        }

        /// <summary>
        /// Shifts out the lower 16 bits of the product code and returns the first element of the
        /// digit array MathUtil builds from the rest, or 0 when that array is null or empty.
        /// </summary>
        private int GetMainProductCode(uint productCode)
        {
            // Note: This only works for cMarketing... codes. The rest cannot be read anyway due to
            // how codes are defined. Since cMarketing codes are different from Company_Product codes
            // we need this workaround.
            var digits = MathUtil.GetDigitsFromInteger((int)(productCode >> 16));
            if (digits != null && digits.Length > 0)
            {
                return digits[0];
            }
            return 0;
        }

        /// <summary>
        /// Called from a background thread, it runs the action synchronously on the Dispatcher's
        /// thread; otherwise it runs the action inline, which includes foreground threads other
        /// than the UI thread.
        /// </summary>
        public void Dispatch(Action stuffToDo)
        {
            if (Thread.CurrentThread.IsBackground && Dispatcher != null)
            {
                Dispatcher.Invoke(stuffToDo);
            }
            else
            {
                stuffToDo();
            }
        }

        /// <summary>
        /// Looks for the item's local file name in the software update folder, where
        /// DownloadSoftwareUpdates keeps its cache.
        /// </summary>
        public bool DownloadedFileExists(SoftwareUpdateListItem item)
        {
            return File.Exists(Path.Combine(GetAbsolutePath(PathSoftwareUpdate), item.LocalFilename));
        }

        /// <summary>
        /// Returns the response body decoded as UTF-8, or null after logging any failure.
        /// </summary>
        public string DownloadString(Uri url)
        {
            var logger = new Logger(GetType(), "DownloadString");
            logger.Log_Debug($"downloading {url}");
            try
            {
                var result = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(url);
                logger.Log_Debug("success");
                return result;
            }
            catch (Exception exception)
            {
                logger.Log_Debug("failed: " + exception.Message);
                return null;
            }
        }

        /// <summary>
        /// FileInfo.Length throws when the file does not exist; DownloadedFileExists checks the
        /// same path.
        /// </summary>
        public long GetLocalFileSize(string filename)
        {
            return new FileInfo(Path.Combine(GetAbsolutePath(PathSoftwareUpdate), filename)).Length;
        }

        /// <summary>
        /// URLs starting with "http" (which covers https) are opened and closed once just to read
        /// the Content-Length header; a missing or unparsable header yields 0. FTP URLs use the
        /// SIZE command, and any other scheme returns 0.
        /// </summary>
        public long GetRemoteFileSize(Uri url)
        {
            var logger = new Logger(GetType(), "GetRemoteFileSize");
            logger.Log_Debug($"entered url:{url}");
            var result = 0L;
            var lowerUrl = url.AbsoluteUri.ToLower();
            if (lowerUrl.StartsWith("http"))
            {
                var request = new System.Net.WebClient();
                request.OpenRead(url).Close();
                long.TryParse(request.ResponseHeaders[System.Net.HttpResponseHeader.ContentLength], out result);
            }
            else if (lowerUrl.StartsWith("ftp"))
            {
                var request = System.Net.WebRequest.Create(url);
                request.Method = "SIZE";
                result = request.GetResponse().ContentLength;
            }

            logger.Log_Debug($"passed result:{result}");
            return result;
        }

        /// <summary>
        /// Each AvailableFor entry is either an exact version or a prefix ending in "*": "5.1.*"
        /// matches "5.1.0" and "5.1.12" but not "5.10". The first match returns true.
        /// </summary>
        public bool IsAvailableForCurrentlyInstalledVersion(SoftwareUpdate softwareUpdate)
        {
            var logger = new Logger(GetType(), "IsAvailableForCurrentlyInstalledVersion");
            logger.Log_Debug("entered Title=" + softwareUpdate.Title);

            var currentVersion = GetCurrentlyInstalledVersion();
            logger.Log_Debug("currentVersion=" + currentVersion);
            foreach (var version in softwareUpdate.AvailableFor)
            {
                logger.Log_Debug("version=" + version);
                if (version.EndsWith("*"))
                {
                    if (currentVersion.StartsWith(version.Remove(version.Length - 1)))
                    {
                        logger.Log_Debug("return true;");
                        return true;
                    }
                }
                else if (version == currentVersion)
                {
                    logger.Log_Debug("return true;");
                    return true;
                }
            }

            logger.Log_Debug("return false;");
            return false;
        }

        /// <summary>
        /// Version string under the registry path passed with -RegPath; a null result is not cached
        /// and is read again on the next call.
        /// </summary>
        private string GetCurrentlyInstalledVersion()
        {
            // For all components that are installed via SetupManager.exe (like HyperDent if
            // installed via installer)
            return mCurrentlyInstalledVersion ?? (mCurrentlyInstalledVersion = Registry.RegGetValue($@"{mCommandLineOptions.RegPath}\Installation\Version"));
        }

        /// <summary>
        /// True only when the app id and overlay match this run, ignoring case, and
        /// -InstallLocation equals the install location stored in the registry, also ignoring case.
        /// </summary>
        public bool IsInstallLocationSpecified(string appId, string overlay)
        {
            var logger = new Logger(GetType(), "IsInstallLocationSpecified");
            logger.Log_Debug("entered appId=" + appId + ",overlay=" + overlay);
            var isCorrectProductAndOverlay = ApplicationIdLower == appId?.ToLower() && OverlayLower == overlay?.ToLower();
            if (!isCorrectProductAndOverlay)
            {
                logger.Log_Debug("return false;");
                return false;
            }

            var ucInstallLocation = mCommandLineOptions.InstallLocation;
            isCorrectProductAndOverlay = ! string.IsNullOrEmpty(ucInstallLocation) && ucInstallLocation.ToLower() == GetCurrentInstallLocation()?.ToLower();
            logger.Log_Debug("return " + isCorrectProductAndOverlay.ToString().ToLower() + ";");
            return isCorrectProductAndOverlay;
        }

        private string GetCurrentInstallLocation()
        {
            // For all components that are installed via SetupManager.exe (like HyperDent if
            // installed via installer)
            return mCurrentlyInstalledInstallLocation ?? (mCurrentlyInstalledInstallLocation = Registry.RegGetValue($@"{Path.Combine(mCommandLineOptions.RegPath, @"Installation\InstallLocation")}"));
        }

        public string LoadLastDownloadPath()
        {
            return UserActionRecordings.GetAsString(SuffixLastDownloadPath, string.Empty, true);
        }

        public void LoadWindowPlacement(string settingsSuffix, Window wnd)
        {
            UserActionRecordings.InitWindowPlacement(settingsSuffix, wnd);
        }

        public void SaveLastDownloadPath(string downloadPath)
        {
            UserActionRecordings.SetFromString(SuffixLastDownloadPath, downloadPath);
        }

        public void SaveLastUpdateTimestamp()
        {
            MakeSureLastUpdateReadFromSettingsXml();
            UserActionRecordings.SetFromDateTime(SuffixLastUpdate, DateTime.Now);
        }

        public void SaveWindowPlacement(string settingsSuffix, Window wnd)
        {
            UserActionRecordings.ReleaseWindowPlacement(settingsSuffix, wnd);
        }

        /// <summary>
        /// Backs up the configuration and affected machine tool data, then removes each component's
        /// database entry inside a progress dialog without a cancel button. Backup fills 0–30 % and
        /// removal 30–100 %; with four components the removal steps start at 30, 47, 65 and 82. A
        /// failure after removal began triggers a rollback relaunch; an earlier failure only shows
        /// the error.
        /// </summary>
        public void UninstallComponents(IEnumerable<ComponentTreeItem> componentsToUninstall)
        {
            var logger = new Logger(GetType(), "UninstallComponents");
            logger.Log_Debug("entered");
            mIsHotPhase = false;
            string currentComponentName = null;
            try
            {
                // More than one item selects the plural caption.
                var captionText = componentsToUninstall.Skip(1).Any() ? new LocString("UpdateCenter_Caption_Uninstalling", "Uninstalling components") : new LocString("UpdateCenter_Caption_Uninstalling1", "Uninstalling component");
                new WaitForProcessModal((isCancelled, reportProgress) =>
                {
                    var locString = new LocString("UpdateCenter_Status_CreatingDatabaseBackup", "Creating database backup...");
                    reportProgress?.Invoke(0, locString);
                    logger.Log_Debug(locString.GetString());
                    CreateDatabaseBackup(componentsToUninstall, (p, s) =>
                    {
                        // The backup reports 20, 40, 60 and 80; this scales them into 0–30, so 60
                        // becomes 18.
                        reportProgress((p * 30) / 100, null);
                    });

                    var databaseComponentSet = new DatabaseComponentSet();
                    // From here on a failure may leave the database partly changed, so the catch
                    // below rolls back instead of only reporting.
                    mIsHotPhase = true;
                    var count = componentsToUninstall.Count();
                    for (var i = 0; i < count; i++)
                    {
                        var item = componentsToUninstall.ElementAt(i);
                        currentComponentName = item.Title;
                        locString = new LocString("UpdateCenter_Status_UninstallingComponent", "Uninstalling component [componentname]...");
                        locString.InsertParameter("componentname", PathUtil.EnsureQuotesForWhitspaces(currentComponentName));
                        reportProgress?.Invoke(30 + (70 * i) / count, locString);
                        if (item.DatabaseComponent != null)
                        {
                            databaseComponentSet.Remove(item.DatabaseComponent, true);
                            item.DatabaseComponent = null;
                        }
                    }

                    // All removals are saved together at the end.
                    databaseComponentSet.SaveAll();
                    mIsHotPhase = false;
                }, MainWindow)
                {
                    CaptionText = captionText,
                    IsCancelButtonDisplayed = false,
                    IsElapsedTimeDisplayed = false,
                    PreparingStatusMessage = new LocString("UpdateCenter_Status_Preparing", "Preparing...")
                }.Run();
            }
            catch (Exception exception)
            {
                logger.Log_Debug(exception.Message);
                // currentComponentName holds the title of the last component reached before the
                // failure.
                if (mIsHotPhase)
                {
                    InitiateDatabaseRollback(currentComponentName, false);
                }
                else
                {
                    ShowCustomMessageBox(exception.Message, InformationBoxIcon.Error);
                }
                return;
            }

            logger.Log_Debug("passed");
        }

        #endregion
        #region Properties

        /// <summary>
        /// Read from UpdateCenterApp.AppSettings on first access and cached; mUpdateCenterApp must
        /// exist by then.
        /// </summary>
        public string ApplicationName => mApplicationName ?? (mApplicationName = (string)mUpdateCenterApp.AppSettings.GetValue("applicationname"));
        /// <summary>
        /// Falls back to 0.0 when the setting is missing or not a version string, and that fallback
        /// is cached too.
        /// </summary>
        public Version ApplicationVersion
        {
            get
            {
                if (mApplicationVersion == null)
                {
                    Version.TryParse((string)mUpdateCenterApp.AppSettings.GetValue("applicationversion"), out mApplicationVersion);
                    if (mApplicationVersion == null)
                    {
                        mApplicationVersion = new Version(0, 0);
                    }
                }

                return mApplicationVersion;
            }
        }

        /// <summary>
        /// Trailing separators are trimmed, so "D:\db\" becomes "D:\db". These folders are the
        /// sources for CreateDatabaseBackup and the targets for RestoreDatabaseBackup.
        /// </summary>
        public string DbConfigPath => mDbConfigPath ?? (mDbConfigPath = ((string)mUpdateCenterApp.AppSettings.GetValue("configdbpath")).TrimEnd(Path.DirectorySeparatorChar));
        public string FixturesPath => mFixturesPath ?? (mFixturesPath = ((string)mUpdateCenterApp.AppSettings.GetValue("fixturespath")).TrimEnd(Path.DirectorySeparatorChar));
        public string ImplIntsPath => mImplIntsPath ?? (mImplIntsPath = ((string)mUpdateCenterApp.AppSettings.GetValue("implantinterfacespath")).TrimEnd(Path.DirectorySeparatorChar));
        /// <summary>
        /// URL settings become null when missing or empty; a null is not cached, so the setting is
        /// consulted again on each access.
        /// </summary>
        public Uri IndexXmlUrl => mIndexXmlUrl ?? (mIndexXmlUrl = mUpdateCenterApp?.AppSettings?.GetValue("updatecenterindexxmlurl") is string s && !string.IsNullOrEmpty(s) ? new Uri(s) : null);
        /// <summary>
        /// The getter treats a setting that is not a bool as false; the setter writes the setting
        /// and the cache together.
        /// </summary>
        public bool IsFirstStart
        {
            get => (mIsFirstStart ?? (mIsFirstStart = (mUpdateCenterApp.AppSettings.GetValue("isfirststart") is bool b) && b)) == true;
            set => mUpdateCenterApp.AppSettings.SetValue("isfirststart", (mIsFirstStart = value).Value);
        }

        public string Language => mLanguage ?? (mLanguage = mUpdateCenterApp?.AppSettings?.GetValue("language") is string s && !string.IsNullOrEmpty(s) ? s : null);
        /// <summary>
        /// CreateDatabaseBackup keeps this many timestamped backup folders. The setting is cast to
        /// int, and any failure of that cast falls back to 3.
        /// </summary>
        private int MaxBackups
        {
            get
            {
                if (mMaxBackups == 0)
                {
                    try
                    {
                        mMaxBackups = (int)mUpdateCenterApp.AppSettings.GetValue("updatecentermaxbackups");
                    }
                    catch
                    {
                        mMaxBackups = 3;
                    }
                }

                return mMaxBackups;
            }
        }

        public Uri NewsUrlFromAppSettings => mNewsUrl ?? (mNewsUrl = mUpdateCenterApp?.AppSettings?.GetValue("updatecenternewsurl") is string s && !string.IsNullOrEmpty(s) ? new Uri(s) : null);
        /// <summary>
        /// Fixed news address, independent of the settings.
        /// </summary>
        public Uri NewsUrlHardCoded => new Uri("https://www.updates.example/News/hardwired/hardwiredNews.xml");
        public Uri RootComponentUrl => mRootComponentUrl ?? (mRootComponentUrl = mUpdateCenterApp?.AppSettings?.GetValue("updatecenterrootcomponenturl") is string s && !string.IsNullOrEmpty(s) ? new Uri(s) : null);
        public Uri SoftwareUpdateUrl => mSoftwareUpdateUrl ?? (mSoftwareUpdateUrl = mUpdateCenterApp?.AppSettings?.GetValue("updatecentersoftwareupdateurl") is string s && !string.IsNullOrEmpty(s) ? new Uri(s) : null);
        /// <summary>
        /// Time of day taken from a DateTime setting; any other value gives midnight. Used by the
        /// Day cycle.
        /// </summary>
        private TimeSpan StartCycleDay => mStartCycleDay ?? ((mUpdateCenterApp?.AppSettings != null) ? (mStartCycleDay = (mUpdateCenterApp.AppSettings.GetValue("updatecenterstartcycleday") is DateTime dt ? dt : DateTime.MinValue).TimeOfDay) : null).Value;
        /// <summary>
        /// Day on which the Month cycle starts: -1 means the last day of the month and 1 to 28 a
        /// fixed day; anything else, including a failed read, becomes 1. 28 is the highest day
        /// every month has, so GetCurrentCycleStarted can build that date in any month.
        /// </summary>
        private int StartCycleMonth
        {
            get
            {
                if (mStartCycleMonth == 0)
                {
                    try
                    {
                        mStartCycleMonth = (int)mUpdateCenterApp.AppSettings.GetValue("updatecenterstartcyclemonth");
                    }
                    catch
                    {
                        // ignored
                    }

                    if (mStartCycleMonth == 0 ||
                        mStartCycleMonth < -1 ||
                        mStartCycleMonth > 28)
                    {
                        mStartCycleMonth = 1;
                    }
                }

                return mStartCycleMonth;
            }
        }

        /// <summary>
        /// Weekday number from 0 (Sunday) to 6 (Saturday) taken from the settings; a missing or
        /// out-of-range value gives Monday.
        /// </summary>
        private DayOfWeek StartCycleWeek
        {
            get
            {
                if (!mStartCycleWeek.HasValue)
                {
                    var day = mUpdateCenterApp?.AppSettings?.GetValue("updatecenterstartcycleweek") as int?;
                    mStartCycleWeek = (DayOfWeek)(day.HasValue && day >= (int)DayOfWeek.Sunday && day <= (int)DayOfWeek.Saturday ? day.Value : 1);
                }

                return mStartCycleWeek.Value;
            }
        }

        /// <summary>
        /// Read once AppSettings exists. A non-empty string is parsed case-insensitively as
        /// UpdateCycleEnum, and an unparsable string becomes Day; a missing or non-string setting
        /// leaves Undefined, which GetCurrentCycleStarted turns into DateTime.MaxValue.
        /// </summary>
        private UpdateCycleEnum UpdateCycle => mUpdateCycle != UpdateCycleEnum.Undefined ? mUpdateCycle : (((mUpdateCenterApp?.AppSettings) != null) ? (mUpdateCycle = mUpdateCenterApp.AppSettings.GetValue("updatecenterupdatecycle") is string s && !string.IsNullOrEmpty(s) && !Enum.TryParse(s, true, out mUpdateCycle) ? UpdateCycleEnum.Day : mUpdateCycle) : mUpdateCycle);
        /// <summary>
        /// Address of update_info.xml, used by PerformAutoUpdateCheckAndInstallation.
        /// </summary>
        private Uri UpdateInfoXmlUrl => mUpdateInfoXmlUrl ?? (mUpdateInfoXmlUrl = mUpdateCenterApp?.AppSettings?.GetValue("updatecenterupdateurl") is string s && !string.IsNullOrEmpty(s) ? new Uri(s) : null);

        #endregion

        #region Methods

        /// <summary>
        /// Worker for a component install or update, driven by mComponentsToInstall and mIsUpdate.
        /// It backs up, downloads all packages, unpacks them and deletes the zips, removes old
        /// database entries when updating, imports every .hddbcomp file in one HDDBImport, links
        /// the results to their tree items and saves. mIsHotPhase is true from the first database
        /// change until the final save.
        /// </summary>
        private void InstallComponentsDoWork(IsCancelledFunc isCancelled, ReportProgressAction reportProgress)
        {
            var logger = new Logger(GetType(), "InstallComponentsDoWork");
            var locString = new LocString("UpdateCenter_Status_CreatingDatabaseBackup", "Creating database backup...");
            reportProgress?.Invoke(0, locString);
            logger.Log_Debug(locString.GetString());
            // The backup's 20–80 progress reports map into 0–10 %.
            CreateDatabaseBackup(mComponentsToInstall, (p, s) =>
                {
                    reportProgress((p * 10) / 100, null);
                }
            );

            locString = new LocString("UpdateCenter_Status_DeletingDownloadDirectory", "Deleting download directory...");
            reportProgress?.Invoke(10, locString);
            logger.Log_Debug(locString.GetString());
            var downloadPath = GetAbsolutePath(PathDownload);
            // The download folder is emptied and recreated, so leftovers from an earlier run
            // cannot be imported.
            FileSystemUtil.DeleteDirectorySync(downloadPath);

            locString = new LocString("UpdateCenter_Status_CreatingDownloadDirectory", "Creating download directory...");
            reportProgress?.Invoke(11, locString);
            logger.Log_Debug(locString.GetString());
            Directory.CreateDirectory(downloadPath);

            var downloadInfos = new List<ComponentInfo>();
            foreach (var item in mComponentsToInstall)
            {
                // The zip name comes from the package URL's path, and the extraction folder is
                // that path without extension, so download\pkg.zip unpacks to download\pkg.
                var pathToZipFile = Path.Combine(downloadPath, Path.GetFileName(item.PackageDownloadLocation.LocalPath));
                downloadInfos.Add(new ComponentInfo
                {
                    TreeItem = item,
                    DownloadLocation = item.PackageDownloadLocation,
                    PathToZipFile = pathToZipFile,
                    PathToUnzippedFolder = Path.Combine(Path.GetDirectoryName(pathToZipFile), Path.GetFileNameWithoutExtension(pathToZipFile)),
                });
            }
            
            var numFiles = downloadInfos.Count;
            var f = 0;
            var webClient = new System.Net.WebClient();
            foreach (var downloadInfo in downloadInfos)
            {
                locString = new LocString("UpdateCenter_Status_Downloading", "Downloading [url]...");
                locString.InsertParameter("url", downloadInfo.DownloadLocation.ToString());
                // Downloads spread over 12–18 % and extraction over 18–22 %. With three packages
                // the downloads report 12, 14 and 16, and the extractions 18, 19 and 20.
                reportProgress?.Invoke(12 + (6 * f++) / numFiles, locString);
                logger.Log_Debug(locString.GetString());
                webClient.DownloadFile(downloadInfo.DownloadLocation, downloadInfo.PathToZipFile);
            }

            f = 0;
            foreach (var downloadInfo in downloadInfos)
            {
                locString = new LocString("UpdateCenter_Status_Extracting", "Extracting [filename]...");
                locString.InsertParameter("filename", PathUtil.EnsureQuotesForWhitspaces(Path.GetFileName(downloadInfo.DownloadLocation.LocalPath)));
                reportProgress?.Invoke(18 + (4 * f++) / numFiles, locString);
                logger.Log_Debug(locString.GetString());
                System.IO.Compression.ZipFile.ExtractToDirectory(downloadInfo.PathToZipFile, downloadInfo.PathToUnzippedFolder);
            }

            foreach (var downloadInfo in downloadInfos)
            {
                locString = new LocString("UpdateCenter_Status_DeletingFile", "Deleting file [filename]...");
                locString.InsertParameter("filename", PathUtil.EnsureQuotesForWhitspaces(Path.GetFileName(downloadInfo.DownloadLocation.LocalPath)));
                reportProgress?.Invoke(22, locString);
                logger.Log_Debug(locString.GetString());
                File.Delete(downloadInfo.PathToZipFile);
            }

            var databaseComponentSet = new DatabaseComponentSet();
            f = 0;
            // Database changes start here; a failure from now on can leave the database partly
            // changed.
            mIsHotPhase = true;
            var tmpFilesForImport = new List<string>();
            foreach (var downloadInfo in downloadInfos)
            {
                mCurrentComponentName = downloadInfo.TreeItem.Title;
                // For an update, each component's current database entry is removed and saved
                // before anything is imported.
                if (mIsUpdate)
                {
                    locString = new LocString("UpdateCenter_Status_UninstallingComponent", "Uninstalling component [componentname]...");
                    locString.InsertParameter("componentname", PathUtil.EnsureQuotesForWhitspaces(downloadInfo.TreeItem.Title));
                    reportProgress?.Invoke(23, locString);
                    logger.Log_Debug(locString.GetString());
                    databaseComponentSet.Remove(downloadInfo.TreeItem.DatabaseComponent, true);
                    databaseComponentSet.SaveAll();
                }

                tmpFilesForImport.AddRange(new DirectoryInfo(downloadInfo.PathToUnzippedFolder).EnumerateFiles("*.hddbcomp")
                    .Select(file => file.FullName)
                    .ToList());
            }

            logger.Log_Debug("Importing " + string.Join(", ", tmpFilesForImport) + "...");
            // With exactly one file, the message names mCurrentComponentName, which holds the
            // title of the last package handled in the loop above.
            if (tmpFilesForImport.Count == 1)
            {
                locString = new LocString("UpdateCenter_Status_ImportingComponent", "Importing component [componentname]...");
                locString.InsertParameter("componentname", PathUtil.EnsureQuotesForWhitspaces(mCurrentComponentName));
            }
            else
            {
                locString = new LocString("UpdateCenter_Status_ImportingComponents", "Importing components...");
            }
            reportProgress?.Invoke(24, locString);
            logger.Log_Debug(locString.GetString());
            // Import progress from 0 to 100 maps into 24–99 %, so 50 becomes 24 + 37 = 61.
            var import = new HDDBImport(tmpFilesForImport, (p) =>
            {
                reportProgress(24 + (p * 75) / 100, null);
            });
            import.ImportObjects(true);
            // Links each tree item to the imported DatabaseComponent with the same ID (exact
            // string match) and records the component's XML URL on it.
            foreach (var downloadInfo in downloadInfos)
            {
                for (uint m = 0, mMax = import.NrOfImportedObjects(); m < mMax; m++)
                {
                    if (import.ImportedObjectAt(m) is DatabaseComponent databaseComponent && databaseComponent.ID == downloadInfo.TreeItem.Id)
                    {
                        databaseComponent.ComponentXmlURL = downloadInfo.TreeItem.XmlDownloadLocation.ToString();
                        downloadInfo.TreeItem.DatabaseComponent = databaseComponent;
                        break;
                    }
                }
            }
            databaseComponentSet.SaveAll();
            mIsHotPhase = false;

            // Failures while removing the extracted folders and the download folder are ignored;
            // the database was already saved above.
            foreach (var downloadInfo in downloadInfos)
            {
                locString = new LocString("UpdateCenter_Status_DeletingDirectory", "Deleting directory \"[dirname]\"...");
                locString.InsertParameter("dirname", Path.GetFileName(Path.GetFileName(downloadInfo.PathToUnzippedFolder.TrimEnd(Path.DirectorySeparatorChar))));
                reportProgress?.Invoke(99, locString);
                logger.Log_Debug(locString.GetString());
                try
                {
                    Directory.Delete(downloadInfo.PathToUnzippedFolder, true);
                }
                catch
                {

                }
            }

            locString = new LocString("UpdateCenter_Status_DeletingDownloadDirectory", "Deleting download directory...");
            reportProgress?.Invoke(100, locString);
            logger.Log_Debug(locString.GetString());
            try
            {
                Directory.Delete(downloadPath, true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies the DbConfig, fixtures, ImplInts and machine tool folders, plus the OMA folders
        /// of machine tools that the affected components use, into backup folders. Their paths are
        /// kept for LaunchExe's -Restore* arguments. Progress reports 20, 40, 60 and 80 after the
        /// four main folders.
        /// </summary>
        private void CreateDatabaseBackup(IEnumerable<ComponentTreeItem> affectedComponents, ReportProgressAction reportProgress)
        {
            // We do not need to make separate backups at different stages in case of multiple
            // updates, so we create here... Otherwise we'd e.g. might end with lots of dbPath folders
            // only different in mdf backup. Or continue on already done updates without noticing.
            //
            // Even more: To make sure separate backups for different runs of different components
            // (like dental c2 and dental c3 content) are possible, e.g. if the component updates
            // must not be combined...

            var currentSubfolderName = "";
            // The first backup of a process goes into a folder named by the current time as 14
            // digits (year, month, day, hour, minute, second); later backups reuse "temp".
            if (mIsFirstBackupInThisSession)
            {
                var n = DateTime.Now;
                currentSubfolderName = $"{n.Year:D4}{n.Month:D2}{n.Day:D2}{n.Hour:D2}{n.Minute:D2}{n.Second:D2}";
            }
            else
            {
                currentSubfolderName = "temp";
            }

            string backup(string path, string subfolderName)
            {
                string backupPath, backupPathAll;
                var isExtraBackup = subfolderName != null;
                if (isExtraBackup)
                {
                    backupPathAll = GetAbsolutePath($@"..\{FoldernameUcBackup}");
                    backupPath = Path.Combine(backupPathAll, currentSubfolderName, subfolderName);
                }
                else
                {
                    backupPathAll = Path.Combine(path, FoldernameUcBackup);
                    backupPath = Path.Combine(backupPathAll, currentSubfolderName);
                }

                // A reused "temp" folder is cleared first and hidden afterwards; timestamped
                // folders are neither.
                if (!mIsFirstBackupInThisSession)
                {
                    FileSystemUtil.DeleteDirectorySync(backupPath);
                }

                var info = Directory.CreateDirectory(backupPath);
                if (!mIsFirstBackupInThisSession)
                {
                    info.Attributes |= FileAttributes.Hidden;
                }

                // Do not copy!
                FileSystemUtil.CopyDirectoryContent(path, backupPath, new[] {FoldernameUcBackup, FoldernameDbBackup});
                // Only the per-machine-tool backups record their source, because Restore finds
                // their destination from this file.
                if (isExtraBackup)
                {
                    File.WriteAllText(Path.Combine(backupPath, FilenameOrigin), path);
                }

                // Check and maybe remove oldest folders
                // only folders named YYYYMMDDHHMMSS are sorted and deleted
                foreach (var dir in Directory.EnumerateDirectories(backupPathAll)
                    .Where(s => Regex.IsMatch(s, "[0-9]{14}"))
                    .OrderByDescending(s => s.ToLower()).Skip(MaxBackups))
                {
                    // Only folder paths containing 14 consecutive digits take part. They are
                    // sorted newest first, since the timestamp text sorts chronologically, and
                    // every folder after the first MaxBackups is deleted; deletion errors are
                    // ignored. With MaxBackups 3 and five stamped folders, the two oldest are
                    // removed, and "temp" is never pruned.
                    try
                    {
                        FileSystemUtil.DeleteDirectoryContent(dir);
                        Directory.Delete(dir, true);
                    }
                    catch
                    {

                    }
                }

                return backupPath;
            }

            mCurrentDbConfigBackupPath = backup(DbConfigPath, null);
            reportProgress?.Invoke(20, null);
            mCurrentFixturesBackupPath = backup(FixturesPath, null);
            reportProgress?.Invoke(40, null);
            mCurrentImplIntsBackupPath = backup(ImplIntsPath, null);
            reportProgress?.Invoke(60, null);
            // MachinetoolSet.MachineToolsPath is also the target of -RestoreMdf, which
            // RestoreMachinesBackup applies.
            mCurrentMdfBackupPath = backup(MachinetoolSet.MachineToolsPath, null);
            reportProgress?.Invoke(80, null);

            // Note: We cannot check for mIsUpdate here because CreateDatabaseBackup is also used by
            // UninstallComponents.
            // This is necessary because OMA files of machine tools are normally not backed up!
            mCurrentOmaBackupPath = null;
            // Each machine tool gets its own subfolder, named by its ID, under the same stamp. The
            // parent of the last one is stored, which is the folder Restore walks when no
            // destination is given.
            foreach (var machinetool in GetMachinetoolsToBackup(affectedComponents))
            {
                mCurrentOmaBackupPath = backup(machinetool.OmaPath, machinetool.ID);
            }

            if (mCurrentOmaBackupPath != null)
            {
                mCurrentOmaBackupPath = new DirectoryInfo(mCurrentOmaBackupPath).Parent.FullName;
            }

            // Any later backup in this process uses the "temp" folder.
            mIsFirstBackupInThisSession = false;
        }

        /// <summary>
        /// Collects the machine tools referenced by the database entries of the affected
        /// components, matching component IDs without regard to case; components with no database
        /// entry are skipped. The HashSet keeps a tool referenced from two components only once, as
        /// far as Machinetool's equality allows.
        /// </summary>
        private HashSet<Machinetool> GetMachinetoolsToBackup(IEnumerable<ComponentTreeItem> affectedComponents)
        {
            var result = new HashSet<Machinetool>();
            var machinetoolClassName = Machinetool.ClassName;
            foreach (var affectedComponent in affectedComponents)
            {
                var affectedComponentId = affectedComponent.Id.ToLower();
                var databaseComponent = new DatabaseComponentSet().GetAll().FirstOrDefault(d => d.ID.ToLower() == affectedComponentId);
                if (databaseComponent == null)
                {
                    continue;
                }

                foreach (var contentRef in databaseComponent.GetContent().Where(c => c.ContentClassName.ToLower() == machinetoolClassName && c.CanBindContent))
                {
                    // Let mT bind object again even if backup was made already due to possible
                    // duplicates, e.g. mT for content A and content B in different components that
                    // are updated in the same run.
                    if (contentRef.BindContent() is Machinetool machinetool)
                    {
                        result.Add(machinetool);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Starts a new instance of this executable on the Components page and ends this one with
        /// the manipulation exit code. LaunchExe adds the current backup paths as -Restore*
        /// arguments, which the new process applies while starting. The message appears only in UI
        /// modes ordered before Silent and only when a component name is known.
        /// </summary>
        private void InitiateDatabaseRollback(string componentName, bool isInstall)
        {
            if (AppUiMode < Shared.UiMode.Silent && componentName != null)
            {
                var locString = isInstall
                    ? new LocString("UpdateCenter_Error_InstallationFailed", "The installation of component [componentname] failed.\nClick OK to rollback the database to its last good state.")
                    : new LocString("UpdateCenter_Error_UninstallationFailed", "The uninstallation of component [componentname] failed.\nClick OK to rollback the database to its last good state.");
                locString.InsertParameter("componentname", PathUtil.EnsureQuotesForWhitspaces(componentName));
                ShowCustomMessageBox(locString.GetString(), InformationBoxIcon.Error);
            }

            LaunchExe(Globals.GetInstance().ExecutingAssemblyLocation, Shared.HelperMode.None, false, true, new List<string> { "-Page:Components" });
            Shutdown(ExitCode.EXC_MANIPULATION());
        }

        /// <summary>
        /// Copies a backup back over its source. With dst given, the target's contents other than
        /// the backup folders are deleted and replaced by the backup, minus ucOrigin.txt. Without
        /// dst, each subfolder is restored to the path in its ucOrigin.txt, creating that path if
        /// needed, and a failing subfolder is skipped. A missing or empty src does nothing.
        /// </summary>
        private void Restore(string src, string dst = null)
        {
            if (string.IsNullOrEmpty(src) || !Directory.Exists(src))
            {
                return;
            }

            if (dst == null)
            {
                // Restore all
                foreach (var directory in Directory.EnumerateDirectories(src))
                {
                    try
                    {
                        dst = File.ReadAllText(Path.Combine(directory, FilenameOrigin));
                        Directory.CreateDirectory(dst);
                        Restore(directory, dst);
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
            else
            {
                // Note: By not moving the backup we avoid an extra backup of the current changes
                // during rollback and the need to differentiate backup/rollback in the backup code. At
                // least as long as we do not have multiple levels of rollback...
                FileSystemUtil.DeleteDirectoryContent(dst, new[] {FoldernameUcBackup, FoldernameDbBackup});
                FileSystemUtil.CopyDirectoryContent(src, dst, new[] {FilenameOrigin});
            }
        }

        /// <summary>
        /// Applies the -RestoreDbConfig, -RestoreFixtures and -RestoreImplInts backups. It runs
        /// from OnFinalizeLoadAppSettings when the run continues, because the target paths come
        /// from AppSettings.
        /// </summary>
        private void RestoreDatabaseBackup()
        {
            Restore(mCommandLineOptions.RestoreDbConfig, DbConfigPath);
            Restore(mCommandLineOptions.RestoreFixtures, FixturesPath);
            Restore(mCommandLineOptions.RestoreImplInts, ImplIntsPath);
        }

        /// <summary>
        /// Applies the machine tool backups; OnStartup calls it before UpdateCenterApp exists.
        /// -RestoreOma names the stamp folder whose subfolders carry ucOrigin.txt, so no
        /// destination is passed.
        /// </summary>
        private void RestoreMachinesBackup()
        {
            Restore(mCommandLineOptions.RestoreMdf, MachinetoolSet.MachineToolsPath);
            Restore(mCommandLineOptions.RestoreOma);
        }

        /// <summary>
        /// -Log names the log folder of the process that launched this one, as passed by LaunchExe.
        /// The folder is moved into ..\log under its own name before this process starts logging.
        /// </summary>
        private void RescueLogFolder()
        {
            var pathToRestoreLogsFrom = mCommandLineOptions.Log;
            if (string.IsNullOrEmpty(pathToRestoreLogsFrom))
            {
                // Happens when UC is started by installer only
                return;
            }

            var tempPath = GetAbsolutePath(@"..\log\");
            Directory.CreateDirectory(tempPath);
            tempPath = Path.Combine(tempPath, new DirectoryInfo(pathToRestoreLogsFrom).Name);
            FileSystemUtil.MoveDirectory(pathToRestoreLogsFrom, tempPath);
        }

        /// <summary>
        /// Moves the folder parked by RescueLogFolder into the current log directory, then tries to
        /// remove ..\log, which succeeds only when that folder is empty.
        /// </summary>
        private void RestoreLogFolder()
        {
            var logger = new Logger(GetType(), "RestoreLogFolder");
            logger.Log_Debug("entered");
            var pathToRestoreLogsFrom = mCommandLineOptions.Log;
            if (string.IsNullOrEmpty(pathToRestoreLogsFrom))
            {
                logger.Log_Debug("nothing to restore");
                // Happens when UC is started by installer only
                return;
            }

            var tempPath = GetAbsolutePath(@"..\log");
            if (!Directory.Exists(tempPath))
            {
                logger.Log_Debug($"rescued log folder {PathUtil.EnsureQuotesForWhitspaces(tempPath)} doesn't exist");
                return;
            }

            var subFolderName = new DirectoryInfo(pathToRestoreLogsFrom).Name;
            var pathToTempRestoredLogFolder = Path.Combine(tempPath, subFolderName);
            var success = false;
            if (Directory.Exists(pathToTempRestoredLogFolder))
            {
                success = (FileSystemUtil.MoveDirectory(pathToTempRestoredLogFolder, Path.Combine(LogSettings.GetLogAppDirPath(), subFolderName)));
            }
            
            if (success)
            {
                logger.Log_Debug("successfully restored previous log folder " + PathUtil.EnsureQuotesForWhitspaces(subFolderName));
            }
            else
            {
                logger.Log_Debug("failed to restore previous log folder " + PathUtil.EnsureQuotesForWhitspaces(subFolderName));
            }
            
            try
            {
                Directory.Delete(tempPath);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Downloads software update files inside a cancellable progress dialog. Without
        /// downloadPath the files go to the software update folder for installing. With one, they
        /// are exported there: existing files need confirmation, cached files are copied instead of
        /// downloaded, and fresh downloads are also copied into the cache. Returns false when the
        /// user declines, the dialog reports cancellation, or an exception escapes; individual
        /// failed files are reported in export mode.
        /// </summary>
        public bool DownloadSoftwareUpdates(IEnumerable<SoftwareUpdateListItem> itemsToDownload, string downloadPath = null)
        {
            var logger = new Logger(GetType(), "DownloadSoftwareUpdates");
            logger.Log_Debug("entered downloadPath:" + downloadPath);
            if (!itemsToDownload.Any())
            {
                logger.Log_Debug("nothing to donwload");
                return true;
            }

            var softwareUpdatePath = GetAbsolutePath(PathSoftwareUpdate);
            bool isNotInstall;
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
                var f = item.LocalFilename;
                var fpath = Path.Combine(downloadPath, f);
                f = PathUtil.EnsureQuotesForWhitspaces(f);

                // Items that share a local file name are downloaded once.
                if (!softwareUpdateInfos.Any(s => s.FilenameForDisplay == f))
                {
                    softwareUpdateInfos.Add(new SoftwareUpdateInfo
                    {
                        FilenameForDisplay = f,
                        TempSavePath = fpath + ExtensionDownload,
                        FinalSavePath = fpath,
                        FileSizeForProgress = item.FileSize,
                        Item = item
                    });
                }
            }

            // Only exports ask about existing targets; the install folder is overwritten without
            // asking.
            if (isNotInstall)
            {
                var filesExisting = softwareUpdateInfos.Where(s => File.Exists(s.FinalSavePath));
                if (filesExisting.Any())
                {
                    LocString locString;
                    if (filesExisting.Count() == 1)
                    {
                        locString = new LocString("UpdateCenter_Message_FileAlreadyExists", "The following file already exists. Do you want to overwrite it?\n\n[filename]");
                        locString.InsertParameter("filename", filesExisting.First().FinalSavePath);
                    }
                    else
                    {
                        locString = new LocString("UpdateCenter_Message_FilesAlreadyExist", "The following files already exist. Do you want to overwrite them?\n\n[filenames]");
                        locString.InsertParameter("filenames", string.Join("\n", filesExisting.Select(a => $"• {a.FinalSavePath}")));
                    }
                    if (ShowCustomMessageBox(locString.GetString(), InformationBoxButtons.OKCancel, InformationBoxIcon.Question) != InformationBoxResult.OK)
                    {
                        logger.Log_Debug("user did not agree to overwrite");
                        return false;
                    }
                }
            }

            var numFiles = softwareUpdateInfos.Count();
            var downloadProgressMessage = numFiles == 1 ? new LocString("UpdateCenter_Message_DownloadingFile", "Downloading file") : new LocString("UpdateCenter_Message_DownloadingFiles", "Downloading files");
            try
            {
                var failedDownloads = new List<string>();
                if (!new WaitForProcessModal((isCancelled, reportProgress) =>
                    {
                        Directory.CreateDirectory(downloadPath);

                        // Deal with video files which have a FileSizeForProgress of zero, otherwise the
                        // total progress bar would not work properly if the zero files were transferred
                        // at the very end!
                        if (softwareUpdateInfos.Select(i => i.FileSizeForProgress == 0).Distinct().Take(2).Count() == 2)
                        {
                            // At least one file has size zero and the other is not (e.g. HD video Ep 1 has filesize != 0 and HD video Ep 2 has fileSize == 0 )
                            var valueForZeroFilesInBytes = (long)softwareUpdateInfos.Where(i => i.FileSizeForProgress > 0).Average(i => i.FileSizeForProgress);
                            // Zero-sized entries get the average of the non-zero sizes computed
                            // above. The Distinct check over the "is zero" flags yields two values
                            // only when both kinds are present. Sizes 100, 300 and 0 become 100,
                            // 300 and 200, so the zero-sized file still gets a share of the bar.
                            foreach (var softwareUpdateInfo in softwareUpdateInfos.Where(i => i.FileSizeForProgress == 0))
                            {
                                softwareUpdateInfo.FileSizeForProgress = valueForZeroFilesInBytes;
                            }
                        }

                        var numFilesDone               = 0;
                        var totalSizeOfPreviousFilesInBytes = 0L;
                        var totalSizeOfAllFilesInBytes = softwareUpdateInfos.Sum(i => i.FileSizeForProgress);
                        var webClient = new System.Net.WebClient();
                        webClient.DownloadProgressChanged += OnDownloadProgressChanged;
                        mIsCancelledFunc = isCancelled;
                        mReportProgressAction = reportProgress;
                        mCancellationTokenSource = new CancellationTokenSource();
                        // Cancelling the token calls webClient.CancelAsync, so the 30 s deadline
                        // aborts a stalled transfer.
                        mCancellationTokenSource.Token.Register(webClient.CancelAsync);
                        mCancellationTokenSource.CancelAfter(NumDownloadTimeoutMilliseconds);

                        foreach (var softwareUpdateInfo in softwareUpdateInfos)
                        {
                            if (isCancelled())
                            {
                                break;
                            }

                            // A source that has already fired cannot be reset, so a fresh one
                            // wired to the same client replaces it.
                            if (mCancellationTokenSource.IsCancellationRequested)
                            {
                                mCancellationTokenSource = new CancellationTokenSource();
                                mCancellationTokenSource.Token.Register(webClient.CancelAsync);
                            }
                            mCancellationTokenSource.CancelAfter(NumDownloadTimeoutMilliseconds);

                            // Update progress bounds
                            if (totalSizeOfAllFilesInBytes == 0)
                            {
                                // In case we have video files with total file size = 0
                                mStartPercentage = (numFilesDone * 100) / numFiles;
                                mPercentageSpan = (((numFilesDone + 1) * 100) / numFiles) - mStartPercentage;
                            }
                            else
                            {
                                // Each file covers the share of the bar that its size has in the
                                // total. With sizes 100, 300 and 200 (total 600), the third file
                                // starts at 400 * 100 / 600 = 66 and spans 100 - 66 = 34 points.
                                // When all sizes are zero, each file gets an equal slice instead,
                                // such as 0, 25, 50 and 75 with span 25 for four files.
                                mStartPercentage = (int)((totalSizeOfPreviousFilesInBytes * 100) / totalSizeOfAllFilesInBytes);
                                mPercentageSpan = (int)(((totalSizeOfPreviousFilesInBytes + softwareUpdateInfo.FileSizeForProgress) * 100) / totalSizeOfAllFilesInBytes) - mStartPercentage;
                            }

                            var locString = new LocString("UpdateCenter_Message_FileIOfN", "[filename] ( file [i] of [n] )");
                            locString.InsertParameter("filename", softwareUpdateInfo.FilenameForDisplay);
                            locString.InsertParameter("i", numFilesDone + 1);
                            locString.InsertParameter("n", numFiles);
                            reportProgress(mStartPercentage, locString);
                            try
                            {
                                // In export mode a file that is already cached is copied rather
                                // than downloaded.
                                if (isNotInstall && !softwareUpdateInfo.Item.HasToBeDownloaded)
                                {
                                    File.Copy(Path.Combine(softwareUpdatePath, softwareUpdateInfo.Item.LocalFilename), softwareUpdateInfo.FinalSavePath, true);
                                    reportProgress(mStartPercentage + mPercentageSpan, null);
                                }
                                else
                                {
                                    logger.Log_Debug($"downloading {softwareUpdateInfo.Item.Url}");
                                    mFileSizeInBytes = softwareUpdateInfo.FileSizeForProgress;
                                    // The transfer writes to the temporary .ucdownload path and is
                                    // moved to the final name only after it finished, so the final
                                    // name is used only for completed transfers.
                                    var task = webClient.DownloadFileTaskAsync(softwareUpdateInfo.Item.Url, softwareUpdateInfo.TempSavePath);
                                    softwareUpdateInfo.Item.IsDownloading = true;
                                    // Wait throws when the transfer fails or is cancelled by the
                                    // timeout, which lands in the catch below.
                                    task.Wait();
                                    logger.Log_Debug($"downloaded {softwareUpdateInfo.Item.Url}");
                                    File.Delete(softwareUpdateInfo.FinalSavePath);
                                    File.Move(softwareUpdateInfo.TempSavePath, softwareUpdateInfo.FinalSavePath);
                                    if (isNotInstall)
                                    {
                                        // The copy into the cache runs in the background, and
                                        // IsDownloading is cleared when that copy is done.
                                        BackgroundThreads.AddAndStart(new Task(() =>
                                        {
                                            Directory.CreateDirectory(softwareUpdatePath);
                                            File.Copy(softwareUpdateInfo.FinalSavePath, Path.Combine(softwareUpdatePath, softwareUpdateInfo.Item.LocalFilename), true);
                                            softwareUpdateInfo.Item.IsDownloading = false;
                                        }));
                                    }
                                    else
                                    {
                                        softwareUpdateInfo.Item.IsDownloading = false;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Probably internet connection lost
                                softwareUpdateInfo.Item.IsDownloading = false;
                                File.Delete(softwareUpdateInfo.TempSavePath);
                                failedDownloads.Add($"{softwareUpdateInfo.Item.Title} ({softwareUpdateInfo.Item.Url})");
                            }

                            numFilesDone++;
                            totalSizeOfPreviousFilesInBytes += softwareUpdateInfo.FileSizeForProgress;
                        }

                        // Later progress events from the client no longer reach the dialog.
                        mReportProgressAction = null;
                    }, MainWindow)
                    {
                        CaptionText = downloadProgressMessage,
                        IsElapsedTimeDisplayed = false,
                        PreparingStatusMessage = new LocString("UpdateCenter_Status_Preparing", "Preparing..."),
                        RemainingTimeEstimationDelay = TimeSpan.FromSeconds(3)
                    }.Run())
                {
                    // A false result from Run is treated as cancellation.
                    logger.Log_Debug("user cancelled the download or wifi switched off during download");
                    ShowCustomMessageBox(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DownloadAborted", "Download aborted."), InformationBoxIcon.Information);
                    return false;
                }

                logger.Log_Debug("success");
                if (isNotInstall)
                {
                    var message = MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DownloadFinished", "Download finished.");
                    if (failedDownloads.Any())
                    {
                        var locString = failedDownloads.Count == 1 ? new LocString("UpdateCenter_Message_DownloadFailed", "The following download failed:\n[files]") : new LocString("UpdateCenter_Message_DownloadsFailed", "The following downloads failed:\n[files]");
                        locString.InsertParameter("files", string.Join("\n", failedDownloads.Select(m => $"• {m}")));
                        message += "\n\n" + locString.GetString();
                    }
                    ShowCustomMessageBox(message, InformationBoxIcon.Information);
                }
                return true;
            }
            catch (Exception exception)
            {
                logger.Log_Debug("Exception during download (this should never happen): " + exception.Message);
                ShowCustomMessageBox(exception.Message, InformationBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Maps the bytes of the current file into its slice of the overall bar and reports only
        /// changed percentages. It then either cancels, when the user asked to, or pushes the
        /// inactivity deadline back another 30 s. With start 66, span 34 and a 200-byte file, 100
        /// bytes received report 66 + 100 * 34 / 200 = 83.
        /// </summary>
        private void OnDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            // Events arriving after cancellation are ignored.
            if (mCancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            var percent = mFileSizeInBytes > 0
                ? mStartPercentage + (int)(e.BytesReceived * mPercentageSpan / mFileSizeInBytes)
                : mStartPercentage;
            if (mPreviousPercentage != percent)
            {
                mReportProgressAction?.Invoke(percent, null);
                mPreviousPercentage = percent;
            }

            if (mIsCancelledFunc())
            {
                mCancellationTokenSource.Cancel();
                return;
            }
            mCancellationTokenSource.CancelAfter(NumDownloadTimeoutMilliseconds);
        }

        /// <summary>
        /// Downloads whatever is not yet in the software update folder, copies the helper and its
        /// libraries to Shared.TempPath, and starts that copy elevated with an -Execute/-Params
        /// pair per file; this process then exits. DeleteHelper removes the temporary copies on a
        /// later start.
        /// </summary>
        public void InstallSoftwareUpdates(IEnumerable<SoftwareUpdateListItem> itemsToInstall)
        {
            var logger = new Logger(GetType(), "InstallSoftwareUpdates");
            // Files are matched by name, ignoring case; only items missing from the folder are
            // downloaded.
            if (!DownloadSoftwareUpdates(itemsToInstall.Where(i => ! FilesInSoftwareUpdateDirectory.Select(f => Path.GetFileName(f).ToLower()).Contains(i.LocalFilename.ToLower()))))
            {
                return;
            }

            // Running helpers are ended before their files in Shared.TempPath are overwritten.
            KillHelperProcesses();
            var absolutePath = GetAbsolutePath(".");
            var fileName = @"melreLorHelper.exe";
            var helperPath = Path.Combine(Shared.TempPath, fileName);
            File.Copy(Path.Combine(absolutePath, fileName), helperPath, true);
            File.Copy(Path.Combine(absolutePath, "zalviNor.dll"), Path.Combine(Shared.TempPath, "zalviNor.dll"), true);
            File.Copy(Path.Combine(absolutePath, FilenameUtils), Path.Combine(Shared.TempPath, FilenameUtils), true);
            File.Copy(Path.Combine(absolutePath, FilenameUtilsNet), Path.Combine(Shared.TempPath, FilenameUtilsNet), true);

            var args = new List<string>();
            var missingFiles = new List<string>();
            foreach (var item in itemsToInstall)
            {
                var path = Path.Combine(GetAbsolutePath(PathSoftwareUpdate), item.LocalFilename);
                if (!File.Exists(path))
                {
                    missingFiles.Add(path);
                    continue;
                }

                args.Add("-Execute:" + path);
                args.Add("-Params:" + item.Parameters);
            }

            // Missing files are skipped. If none remain, the install stops; otherwise the user
            // decides whether to go on with the rest.
            if (missingFiles.Count > 0)
            {
                if (args.Count == 0)
                {
                    ShowCustomMessageBox(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_AllDownloadedFilesMissing", "All downloaded files are missing.\nThere is nothing to install."), InformationBoxIcon.Error);
                    return;
                }

                var locString = missingFiles.Count == 1 ? new LocString("UpdateCenter_Message_DownloadedFileMissing", "The following downloaded file is missing:\n[files]\n\nContinue anyway?") : new LocString("UpdateCenter_Message_DownloadedFilesMissing", "The following downloaded files are missing:\n[files]\n\nContinue anyway?");
                locString.InsertParameter("files", string.Join("\n", missingFiles.Select(m => $"• {m}")));
                if (ShowCustomMessageBox(locString.GetString(), InformationBoxIcon.Question, InformationBoxButtons.OKCancel) != InformationBoxResult.OK)
                {
                    return;
                }
            }

            args.Add("-Page:Software");
            // The helper receives the full language file path set up by HandleLanguage.
            args.Add("-LanguageFilePath:" + mLanguageFilePath);
            args.Add("-LanguageFileName:" + mLanguageFileName);
            args.Add("-LanguageId:" + mLanguageId);
            try
            {
                // Runs elevated through LaunchExe; the version exit code then ends this instance.
                LaunchExe(helperPath, Shared.HelperMode.SoftwareUpdate, false, true, args, true);
                Shutdown(ExitCode.EXC_VERSION());
            }
            catch(Exception ex)
            {
                logger.Log_Debug("Exception in LaunchExe(" + helperPath + "): " + ex.Message);
                ShowCustomMessageBox(ex.Message, InformationBoxIcon.Error);
            }
        }

        /// <summary>
        /// Full paths of the files in the software update folder; empty when the folder does not
        /// exist.
        /// </summary>
        private IEnumerable<string> FilesInSoftwareUpdateDirectory
        {
            get
            {
                var downloadPath = GetAbsolutePath(PathSoftwareUpdate);
                if (Directory.Exists(downloadPath))
                {
                    return Directory.EnumerateFiles(downloadPath);
                }

                return Enumerable.Empty<string>();
            }
        }

        private string GetAbsolutePath(string relativePath)
        {
            return new DirectoryInfo(Globals.GetInstance().ExecutingAssemblyLocation + $@"\..\{relativePath}").FullName;
        }

        /// <summary>
        /// Ends every melreLorHelper process and waits for each one to exit.
        /// </summary>
        private void KillHelperProcesses()
        {
            // Can happen if UC terminates, helper not, starts a new UC which finds and uses the
            // helper, while this one terminates again.
            foreach (var helper in Process.GetProcessesByName("melreLorHelper"))
            {
                helper.Kill();
                helper.WaitForExit();
            }
        }

        /// <summary>
        /// Starts an executable with this process's arguments, minus those it regenerates, and
        /// optionally minus -Page and -UiMode. The regenerated ones are -Pid (now this process),
        /// -SelfCall, -Log (the current log module folder), the -Restore* paths from the last
        /// backup, and -RetryCnt. Extra arguments go last. With runAsAdmin, the start uses
        /// ShellExecute and the runas verb, because Verb only applies when UseShellExecute is true.
        /// </summary>
        private void LaunchExe(string filename, Shared.HelperMode mode = Shared.HelperMode.None, bool removeUiModeParam = false, bool removePageParam = false, List<string> additionalCommandLineArgs = null, bool runAsAdmin = false)
        {
            var logger = new Logger(GetType(), "LaunchExe");
            var args = CommandLineArgs.Where(a =>
            {
                if (StringUtil.StartsWithNonCaseSensitive(a, "-Pid:") ||
                    StringUtil.StartsWithNonCaseSensitive(a, "-Log:") ||
                    StringUtil.StartsWithNonCaseSensitive(a, "-RestoreDbConfig:") ||
                    StringUtil.StartsWithNonCaseSensitive(a, "-RestoreFixtures:") ||
                    StringUtil.StartsWithNonCaseSensitive(a, "-RestoreImplInts:") ||
                    StringUtil.StartsWithNonCaseSensitive(a, "-RestoreMdf:") ||
                    StringUtil.StartsWithNonCaseSensitive(a, "-RestoreOma:") ||
                    StringUtil.StartsWithNonCaseSensitive(a, "-RetryCnt:") ||
                    (removePageParam && StringUtil.StartsWithNonCaseSensitive(a, "-Page:")) ||
                    StringUtil.EqualsNonCaseSensitive(a, "-SelfCall") ||
                    (removeUiModeParam && StringUtil.StartsWithNonCaseSensitive(a, $"-{nameof(Shared.UiMode)}:"))
                    )
                {
                    return false;
                }
                return true;
            }).ToList();
            args.Add($"-Pid:{Process.GetCurrentProcess().Id}");
            args.Add("-SelfCall");
            if (mode != Shared.HelperMode.None)
            {
                args.Add($"-{nameof(Shared.HelperMode)}:{mode}");
            }
            
            args.Add("-Log:" + LogSettings.GetLogAppModuleDirPath());

            var hasBackupInfo = false;
            if (!string.IsNullOrEmpty(mCurrentDbConfigBackupPath))
            {
                hasBackupInfo = true;
                args.Add("-RestoreDbConfig:" + mCurrentDbConfigBackupPath);
            }

            if (!string.IsNullOrEmpty(mCurrentFixturesBackupPath))
            {
                hasBackupInfo = true;
                args.Add("-RestoreFixtures:" + mCurrentFixturesBackupPath);
            }

            if (!string.IsNullOrEmpty(mCurrentImplIntsBackupPath))
            {
                hasBackupInfo = true;
                args.Add("-RestoreImplInts:" + mCurrentImplIntsBackupPath);
            }

            if (!string.IsNullOrEmpty(mCurrentMdfBackupPath))
            {
                hasBackupInfo = true;
                args.Add("-RestoreMdf:" + mCurrentMdfBackupPath);
            }

            if (!string.IsNullOrEmpty(mCurrentOmaBackupPath))
            {
                hasBackupInfo = true;
                args.Add("-RestoreOma:" + mCurrentOmaBackupPath);
            }
            
            // Only silent relaunches that carry backup paths count towards NumMaxRetries; an
            // incoming RetryCnt of 2 is passed on as 3.
            if (hasBackupInfo && AppUiMode == Shared.UiMode.Silent)
            {
                args.Add($"-RetryCnt:{mCommandLineOptions.RetryCnt + 1}");
            }

            if (additionalCommandLineArgs?.Count > 0)
            {
                args.AddRange(additionalCommandLineArgs);
            }

            var argsJoined = CommandLineUtil.EscapeArguments(args.ToArray());
            var quotedFilename = PathUtil.EnsureQuotesForWhitspaces(filename);
            var msg = "launching " + quotedFilename;
            // The working directory is the executable's folder.
            var processStartInfo = new ProcessStartInfo(filename, argsJoined)
            {
                UseShellExecute = false, WorkingDirectory = GetAbsolutePath(".")
            };
            if (runAsAdmin)
            {
                msg += " as admin";
                processStartInfo.UseShellExecute = true;
                processStartInfo.Verb = "runas";
            }
            logger.Log_Debug(msg);
            Process.Start(processStartInfo);
            logger.Log_Debug("launch " + quotedFilename + " done");
        }

        /// <summary>
        /// Writes back the LastUpdate value captured before this process first saved one.
        /// </summary>
        private void RestoreLastUpdateTimestamp()
        {
            MakeSureLastUpdateReadFromSettingsXml();
            UserActionRecordings.SetFromDateTime(SuffixLastUpdate, mLastUpdate);
        }

        /// <summary>
        /// Reads the stored LastUpdate once; DateTime.MinValue marks "not read", so a missing value
        /// is read again on each call.
        /// </summary>
        private void MakeSureLastUpdateReadFromSettingsXml()
        {
            if (mLastUpdate == DateTime.MinValue)
            {
                mLastUpdate = UserActionRecordings.GetAsDateTime(SuffixLastUpdate, DateTime.MinValue);
            }
        }

        /// <summary>
        /// In Silent mode the message is only logged, with newlines replaced by spaces, and
        /// InformationBoxResult.None is returned, so checks for OK or Yes treat it as declined.
        /// Other modes show the box.
        /// </summary>
        private InformationBoxResult ShowCustomMessageBox(string message, params object[] parameters)
        {
            var logger = new Logger(GetType(), "ShowCustomMessageBox");
            if (AppUiMode == Shared.UiMode.Silent)
            {
                logger.Log_Debug("ShowCustomMessageBox(\"" + message.Replace('\n', ' ') + "\")");
                return InformationBoxResult.None;
            }
            return CustomMessageBox.ShowMessageBox(message, parameters);
        }

        #endregion
    }
}
