/*
 * Runs an update centre that checks server update info for a newer version of itself, installs and
 * uninstalls database components, and downloads software updates and hands them to a helper
 * process. OnStartup waits for a parent process, refuses a second instance, sets up logging and
 * language, restores backups named on the command line, then either shows the main window or,
 * outside Regular mode, chains view models through OnXmlDownloadDone: software update, then
 * components, then news. Most settings are read lazily from the command line options or the loaded
 * app settings and cached in fields. LaunchExe relaunches with this process id, the log folder and
 * the current backup paths, so a new instance can restore a database after a failed change marked
 * by the hot-phase flag.
 */
using CodeMeterTools;
using Sylenix.DentalDB;
using Sylenix.Utils;
using draviLio.Serialization;
using melreLor.AppLogic;
using melreLor.Controls;
using melreLor.DataHandling;
using landaRex;
using zalviNor.Image;
using zalviNor.Process;
using zalviNor.Settings;
using zalviNor.Utilities;
using InfoBox;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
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
using System.Windows.Controls;
using WinForms = System.Windows.Forms;
using static Sylenix.Utils.ExitCode;
using static zalviNor.Utilities.MultiLanguageUtil;
using static melreLor.Shared;

namespace melreLor
{
	public sealed partial class App : Application
	{
		#region enums

		/// <summary>
		/// What startup does once app settings are loaded. HandleUpdateCycle and
		/// PerformAutoUpdateCheckAndInstallation set it, and OnStartup, OnFinalizeLoadAppSettings
		/// and OnXmlDownloadDone read it to go on, run only the news page, or shut down.
		/// </summary>
		private enum AfterLoadAppSettings
		{
			Continue,
			NewsOnly,
			Shutdown
		}

		/// <summary>
		/// Start page. Relaunches pass it as an argument built from nameof(Page) and the member
		/// name, such as -Page:Software.
		/// </summary>
		public enum Page
		{
			News,
			Components,
			Software
		}

		/// <summary>
		/// Parsed case-insensitively from the updatecenterupdatecycle setting. Undefined also marks
		/// the field as not yet read in UpdateCycle, and GetCurrentCycleStarted maps it to
		/// DateTime.MaxValue.
		/// </summary>
		private enum UpdateCycleEnum
		{
			Undefined,
			Day,
			Week,
			Month,
			Never
		}

		#endregion

		#region nested types

		/// <summary>
		/// Pairs a licence read from a dongle with the main product code that GetMainProductCode
		/// derives from it. GetMaintenanceDateForProduct filters on that code.
		/// </summary>
		[DebuggerDisplay ( "{UserLicenseInformation.ProductName}" )]
		private sealed class UserLicenseInfoEx
		{
			public UserLicenseInfoEx ( UserLicenseInformation userLicenseInformation, int productCode )
			{
				UserLicenseInformation = userLicenseInformation;
				MainProductCode        = productCode;
			}

			public UserLicenseInformation UserLicenseInformation { get; set; }
			public int                    MainProductCode        { get; set; }
		}

		/// <summary>
		/// Paths of one component during InstallComponentsDoWork. The zip is saved in the download
		/// folder under the URL's file name and extracted to a sibling folder with the same name
		/// minus its extension.
		/// </summary>
		private sealed class ComponentInfo
		{
			public ComponentTreeItem TreeItem             { get; set; }
			public Uri               DownloadLocation     { get; set; }
			public string            PathToZipFile        { get; set; }
			public string            PathToUnzippedFolder { get; set; }
		}

		/// <summary>
		/// One file in DownloadSoftwareUpdates. It is downloaded to TempSavePath, which is
		/// FinalSavePath plus the download extension, and renamed only after it completes.
		/// FileSizeForProgress weights the file's share of the progress bar.
		/// </summary>
		[DebuggerDisplay ( "{Item != null ? Item.Url.ToString() : FilenameForDisplay}" )]
		private sealed class SoftwareUpdateInfo
		{
			public string                 FilenameForDisplay  { get; set; }
			public string                 TempSavePath        { get; set; }
			public string                 FinalSavePath       { get; set; }
			public long                   FileSizeForProgress { get; set; }
			public SoftwareUpdateListItem Item                { get; set; }
		}

		#endregion

		#region consts

		private const string AppName = "DorriVex";
		/// <summary>
		/// Relative paths such as this one are resolved by GetAbsolutePath.
		/// </summary>
		private static readonly string PathUpdate = "..\\update";

		/// <summary>
		/// HandleUpdateCycle lets a run that is not due show news only when the last news push is
		/// more than this many hours old.
		/// </summary>
		private const int NewsPushCycleInHours = 4;
		/// <summary>
		/// OnStartup gives up with EXC_VERSION when a relaunch carrying restore arguments has a
		/// -RetryCnt above this. LaunchExe raises the count by one on each silent relaunch that
		/// carries backups.
		/// </summary>
		private const int NumMaxRetries = 3;
		/// <summary>
		/// Acts as an inactivity timeout for software update downloads. The cancellation source is
		/// re-armed before each file and on every progress event, so only a stall this long cancels
		/// the WebClient.
		/// </summary>
		private const int NumDownloadTimeoutMilliseconds = 30_000;

		/// <summary>
		/// Suffix of partial software update downloads. DeleteHelper removes files with it from the
		/// software update folder at startup.
		/// </summary>
		private const string ExtensionDownload = ".ucdownload";
		private const string FilenameLicenseCenter = "renveDor.exe";
		/// <summary>
		/// Written into each per-machine-tool backup and holds the folder the backup was copied
		/// from. Restore without a destination reads it back to find where each backup goes.
		/// </summary>
		private const string FilenameOrigin = "ucOrigin.txt";
		private const string FilenameUpdateInfoXml = "update_info.xml";
		private const string FilenameUtils = "fmUtils-vc19-md-u-x64.dll";
		private const string FilenameUtilsNet = "fmUtils.net-vc19-md-u-x64.dll";
		/// <summary>
		/// Both backup folder names are excluded when backing up or clearing a data folder, so a
		/// backup never copies or wipes earlier backups.
		/// </summary>
		private const string FoldernameUcBackup = "ucBackup";
		private const string FoldernameDbBackup = "dbBackup";
		private const string FoldernameConfig = "config";
		private const string PathDownload = "..\\download";
		private const string PathSoftwareUpdate = "..\\software_update";
		/// <summary>
		/// Keys in UserActionRecordings. Visited URLs are stored under this suffix plus a running
		/// index: VisitedUrl0, VisitedUrl1, and so on.
		/// </summary>
		private const string SuffixLastDownloadPath = "LastDownloadPath";
		private const string SuffixLastNewsPush = "LastNewsPush";
		private const string SuffixLastUpdate = "LastUpdate";
		private const string SuffixVisitedUrl = "VisitedUrl";

		#endregion

		#region fields

		/// <summary>
		/// Set in HandleLanguage and passed to the helper as -LanguageFilePath, -LanguageFileName
		/// and -LanguageId by InstallSoftwareUpdates.
		/// </summary>
		private string mLanguageFilePath;                // for communication with child processes
		private string mLanguageFileName;                // for communication with child processes
		private string mLanguageId;                      // for communication with child processes

		/// <summary>
		/// OnStartup temporarily changes UiMode and Page on these options, so later reads of
		/// AppUiMode and AppStartPage see the changed values.
		/// </summary>
		private readonly CommandLineOptions mCommandLineOptions = new CommandLineOptions();

		private AfterLoadAppSettings   mAfterLoadAppSettings = AfterLoadAppSettings.Continue;
		private UpdateCenterApp        mUpdateCenterApp;

		/// <summary>
		/// True until CreateDatabaseBackup has run once. The first backup of a session gets a
		/// visible timestamped folder, and later ones replace a hidden folder named temp.
		/// </summary>
		private bool        mIsFirstBackupInThisSession = true;
		private Uri         mUpdateLocation;

		/// <summary>
		/// Null or nullable fields in this block are caches, filled on the first read of the
		/// matching property.
		/// </summary>
		private string                                mApplicationId;
		private string                                mApplicationIdLower;
		private bool?                                 mHasInstallLocation;
		private bool?                                 mIsPushNews;
		private string                                mOverlay;
		private string                                mOverlayLower;
		private string                                mTicketId;
		private Version                               mVersion;
		private List<string>                          mVisitedURLs;
		private List<UserLicenseInfoEx>               mMainProductLicenses;

		/// <summary>
		/// Read from the registry under the RegPath option on first use and kept for the session.
		/// </summary>
		private string       mCurrentlyInstalledVersion;
		private string       mCurrentlyInstalledInstallLocation;

		private string       mApplicationName;
		private Version      mApplicationVersion;
		private string       mDbConfigPath;
		private string       mFixturesPath;
		private string       mImplIntsPath;
		private Uri          mIndexXmlUrl;
		private bool?        mIsFirstStart;
		private string       mLanguage;
		private int          mMaxBackups;
		private Uri          mNewsUrl;
		private Uri          mRootComponentUrl;
		private Uri          mSoftwareUpdateUrl;
		private TimeSpan?    mStartCycleDay;
		private int          mStartCycleMonth;
		private DayOfWeek?   mStartCycleWeek;
		private UpdateCycleEnum mUpdateCycle;
		private Uri          mUpdateInfoXmlUrl;

		/// <summary>
		/// Shared between InstallComponents, UninstallComponents and the work they run in the wait
		/// dialog. mIsHotPhase is true only while the database is being changed.
		/// mCurrentComponentName names the component in the rollback message.
		/// </summary>
		private IEnumerable<ComponentTreeItem> mComponentsToInstall;
		private string                         mCurrentComponentName;
		private bool                           mIsHotPhase;

		/// <summary>
		/// Set by CreateDatabaseBackup. LaunchExe passes every non-empty path as a -Restore
		/// argument, so the next instance can restore it.
		/// </summary>
		private string       mCurrentDbConfigBackupPath;
		private string       mCurrentFixturesBackupPath;
		private string       mCurrentImplIntsBackupPath;
		private string       mCurrentMdfBackupPath;
		private string       mCurrentOmaBackupPath;

		private bool        mIsUpdate;
		/// <summary>
		/// DateTime.MinValue means not read yet. MakeSureLastUpdateReadFromSettingsXml fills it
		/// from the stored timestamp.
		/// </summary>
		private DateTime    mLastUpdate;

		/// <summary>
		/// State shared between the download work in DownloadSoftwareUpdates and
		/// OnDownloadProgressChanged. The current file's slice of the bar starts at
		/// mStartPercentage and spans mPercentageSpan points, and received bytes are scaled by
		/// mFileSizeInBytes.
		/// </summary>
		private IsCancelledFunc mIsCancelledFunc;
		private ReportProgressAction mReportProgressAction;
		private CancellationTokenSource mCancellationTokenSource;
		private int mPreviousPercentage;
		private int mStartPercentage;
		private int mPercentageSpan;
		private long mFileSizeInBytes;

		#endregion

		#region native methods

		/// <summary>
		/// IsAlreadyRunning uses this to bring the running instance's main window to the front.
		/// </summary>
		[DllImport ( "user32.dll", EntryPoint = "SwitchToThisWindow" )]
		private static extern void SwitchToThisWindow ( IntPtr hWnd, bool fAltTab );

		#endregion

		#region constructors

		public App ( )
		{
		}

		#endregion

		#region properties

		public static App Instance
		{
			get { return (App)Current; }
		}

		/// <summary>
		/// Caches the AppId option. A null option is read again on each access because null is also
		/// the not-cached marker.
		/// </summary>
		private String ApplicationId
		{
			get
			{
				return mApplicationId == null
					? (mApplicationId = mCommandLineOptions.AppId)
					: mApplicationId;
			}
		}

		public string ApplicationIdLower
		{
			get { return mApplicationIdLower ?? (mApplicationIdLower = ApplicationId?.ToLower()); }
		}

		/// <summary>
		/// The software page needs an install location, so without one the news page is shown
		/// instead.
		/// </summary>
		public Page AppStartPage
		{
			get
			{
				return mCommandLineOptions.Page == Page.Software && !HasInstallLocation
					? Page.News
					: mCommandLineOptions.Page;
			}
		}

		public UiMode AppUiMode
		{
			get
			{
				return mCommandLineOptions.UiMode;
			}
		}

		public Version AppVersion { get; private set; }

		/// <summary>
		/// Environment.GetCommandLineArgs puts the program path first, so that entry is dropped and
		/// empty arguments are filtered out. Each access builds a new list.
		/// </summary>
		private IEnumerable<string> CommandLineArgs
		{
			get
			{
				var commandLineArgs =  Environment.GetCommandLineArgs ( ).ToList ( );
				commandLineArgs.RemoveAt ( 0 );
				return commandLineArgs.Where ( a => !string.IsNullOrEmpty(a) );
			}
		}

		public bool HasInstallLocation
		{
			get
			{
				if ( !mHasInstallLocation.HasValue )
				{
					mHasInstallLocation = !string.IsNullOrEmpty ( mCommandLineOptions.InstallLocation );
				}

				return mHasInstallLocation == true;
			}
		}

		/// <summary>
		/// Caches the PushNews option. While the option is null the cache stays null, the option is
		/// read again each time, and the result is false.
		/// </summary>
		public bool IsPushNews
		{
			get { return mIsPushNews == null ? (mIsPushNews = mCommandLineOptions.PushNews) == true : mIsPushNews == true; }
		}

		private string Overlay
		{
			get { return mOverlay ?? (mOverlay = mCommandLineOptions.Overlay); }
		}

		public string OverlayLower
		{
			get { return mOverlayLower ?? (mOverlayLower = this.Overlay?.ToLower()); }
		}

		/// <summary>
		/// Uses the TicketId option unless it is null or empty, otherwise DetermineTicketId. The
		/// result is cached once it is non-null.
		/// </summary>
		public string TicketId
		{
			get
			{
				if ( mTicketId == null )
				{
					if ( string.IsNullOrEmpty ( mCommandLineOptions.TicketId ) )
					{
						mTicketId = DetermineTicketId ( );
					}
					else
					{
						mTicketId = mCommandLineOptions.TicketId;
					}
				}

				return mTicketId;
			}
		}

		private string DetermineTicketId ( ) => string.Empty;

		/// <summary>
		/// The Version option if given, otherwise ApplicationVersion from the app settings.
		/// CheckForAutoUpdate passes it when loading update info files.
		/// </summary>
		public Version Version
		{
			get
			{
				if ( mVersion == null )
				{
					if ( (mVersion = mCommandLineOptions.Version) == null )
					{
						mVersion = ApplicationVersion;
					}
				}

				return mVersion;
			}
		}

		/// <summary>
		/// Loads stored URLs by index until the first missing key, so the stored indices must have
		/// no gaps. AddVisitedUrl and RemoveVisitedUrl keep them that way.
		/// </summary>
		public List<string> VisitedURLs
		{
			get
			{
				if ( mVisitedURLs == null )
				{
					mVisitedURLs = new List<string> ( );
					for ( var i = 0; ; i++ )
					{
						var visitedUrl = UserActionRecordings.GetAsString ( $"{SuffixVisitedUrl}{i}", null, false );
						if ( visitedUrl == null )
						{
							break;
						}
						mVisitedURLs.Add ( visitedUrl );
					}
				}

				return mVisitedURLs;
			}
		}

		/// <summary>
		/// Runs through Dispatch, so a call from a background thread changes the list and the
		/// stored keys on the UI thread. The new URL goes under the next index, which equals the
		/// current count.
		/// </summary>
		public void AddVisitedUrl ( string defaultUrl )
		{
			Dispatch (
				( ) =>
				{
					if ( !VisitedURLs.Contains ( defaultUrl ) )
					{
						UserActionRecordings.SetFromString ( $"{SuffixVisitedUrl}{VisitedURLs.Count}", defaultUrl );
						VisitedURLs.Add ( defaultUrl );
					}
				} );
		}

		/// <summary>
		/// Rewrites the stored keys from the removed index on, so they stay gap-free. Example: [a,
		/// b, c, d] without b deletes keys 3, 2 and 1, leaves [a, c, d], and writes key 1 = c and
		/// key 2 = d, while key 0 stays a.
		/// </summary>
		public void RemoveVisitedUrl ( string defaultUrl )
		{
			Dispatch (
				( ) =>
				{
					var index = VisitedURLs.IndexOf ( defaultUrl );
					if ( index == -1 )
					{
						return;
					}

					var count = VisitedURLs.Count;
					// Keys are deleted from the old last index down to the removed one. The loop
					// after RemoveAt writes the shifted URLs back under their new indices.
					for ( var i = count - 1; i >= index; i-- )
					{
						UserActionRecordings.RemoveStringKey ( $"{SuffixVisitedUrl}{i}" );
					}

					VisitedURLs.RemoveAt ( index );
					count--;

					for ( var i = index; i < count; i++ )
					{
						UserActionRecordings.SetFromString ( $"{SuffixVisitedUrl}{i}", VisitedURLs[i] );
					}
				} );
		}

		#endregion

		#region methods


		/// <summary>
		/// Each failure path calls Shutdown with its own exit code and returns. Logging must exist
		/// before RestoreLogFolder, and app settings must be loaded before the window or view
		/// models run.
		/// </summary>
		private void OnStartup ( object sender, StartupEventArgs e )
		{
			// A relaunched instance first waits for the process that started it to exit, so a
			// parent with the same process name is gone before IsAlreadyRunning checks.
			WaitForParentProcessToFinish ( );
			StartLicenseCenter ( );

			if ( IsAlreadyRunning ( ) )
			{
				Shutdown ( EXC_INSTRUN ( ) );
				return;
			}

			// Fixes en-US as the culture for formatting and parsing on this thread. Translated
			// texts come from the language file that HandleLanguage sets.
			Thread.CurrentThread.CurrentCulture   = new CultureInfo ( "en-US" );
			Thread.CurrentThread.CurrentUICulture = new CultureInfo ( "en-US" );

			// DeleteHelper polls until Globals exists, so it can start here, before Globals is
			// first requested further down.
			BackgroundThreads.AddAndStart ( new Task ( DeleteHelper ) );

			SetRegistryValues ( );

			InitializeComponent ( );

			WinForms.Application.EnableVisualStyles ( );
			WinForms.Application.SetCompatibleTextRenderingDefault ( false );

			// enable tool tips for disabled controls and show them infinitely (until mouse moves away)

			ToolTipService.ShowOnDisabledProperty.OverrideMetadata ( typeof(Control), new FrameworkPropertyMetadata ( true ) );
			ToolTipService.ShowDurationProperty.OverrideMetadata ( typeof(DependencyObject), new FrameworkPropertyMetadata ( Int32.MaxValue ) );

			// prepare things for startup

			Globals.CreateGlobalsInstance += OnCreateGlobalsInstance;

			try
			{
				// The icon is loaded from the assembly's resources as the default for message
				// boxes. A failure here shows the error and ends with EXC_OK.
				var iconStream = GetResourceStream ( new Uri ( "pack://application:,,,/" + ResourceAssembly.FullName + ";component/Resources/appIcon.ico", UriKind.Absolute ) ).Stream;
				InformationBoxForm.DefaultIcon = new Icon ( iconStream );
            }
			catch ( Exception ex )
			{
				ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
				Shutdown ( EXC_OK ( ) );
				return;
			}

			// The previous instance's log folder, named by -Log, is moved aside before the logger
			// starts. RestoreLogFolder moves it into this instance's log directory afterwards.
			RescueLogFolder ( );

			// init logger and log settings

			try
			{
				// Creating a Logger inside this try means any exception from the logging setup
				// ends startup with EXC_SOFTWARE. A first run without a local logging
				// configuration gets logging enabled at Info level.
				var _ = new Logger ( GetType ( ) );

				if ( !LogSettings.LocCfgExists ( ) )
				{
					LogSettings.SetLoggingEnabled ( true );
					LogSettings.SetRootLogLevel ( LogLevel.Info );
					LogSettings.CheckActivation ( );
				}
			}
			catch ( Exception ex )
			{
				ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
				Shutdown ( EXC_SOFTWARE ( ) );
				return;
			}

			var       logger    = new Logger ( GetType ( ) );
			RestoreLogFolder ( );

			logger.Log_Debug ( $"command line: {Environment.CommandLine}" );

			// handle commandline parameters

			var isSparseMode = AppUiMode == UiMode.Sparse;
			// During initialization Sparse mode runs as Silent, so for example
			// ShowCustomMessageBox only logs. Sparse is set back after initialization, so later
			// prompts are shown again.
			if ( isSparseMode )
			{
				mCommandLineOptions.UiMode = UiMode.Silent;
			}

			// A news push always opens on the news page.
			if ( IsPushNews )
			{
				mCommandLineOptions.Page = Page.News;
			}

			// Optional start delay in milliseconds, from the Wait option.
			var waitTime = mCommandLineOptions.Wait;
			if ( waitTime > 0 )
			{
				logger.Log_Debug ( $"waiting for {waitTime} milliseconds" );
				Thread.Sleep ( waitTime );
				logger.Log_Debug ( "waiting done" );
			}

			// handle appid

			var applicationId = ApplicationId;
			// Without an application id nothing can be loaded, so startup ends with EXC_CMDLINE.
			if ( string.IsNullOrEmpty ( applicationId ) )
			{
				ShowCustomMessageBox ( "AppID is missing. DorriVex will close.", InformationBoxIcon.Error );
				Shutdown ( EXC_CMDLINE ( ) );
				return;
			}

			// Machine backups are restored before UpdateCenterApp loads its data. Database folders
			// are restored later in OnFinalizeLoadAppSettings, because their paths come from the
			// app settings.
			RestoreMachinesBackup ( );

			// handle language

			mUpdateCenterApp = new UpdateCenterApp ( applicationId );
			// Subscribed before LoadAppSettings. The handler sets mAfterLoadAppSettings, which is
			// checked right after that call.
			mUpdateCenterApp.FinalizeLoadAppSettings += OnFinalizeLoadAppSettings;
			var args = CommandLineArgs;
			args?.ForEach ( a => mUpdateCenterApp.AddCommandlineParameter ( a ) );

			// init app

			try
			{
				// Order matters here: language first, then the overlay, the class model and the
				// settings.
				HandleLanguage ( CommandLineArgs );
				mUpdateCenterApp.InitOverlay ( Overlay );
				mUpdateCenterApp.InitClassModel ( );
				mUpdateCenterApp.LoadAppSettings ( );
				// Shutdown comes from OnFinalizeLoadAppSettings. Either the update cycle says no
				// run is due and no news push is due, or a self-update was found and handled.
				if ( mAfterLoadAppSettings == AfterLoadAppSettings.Shutdown )
				{
					Shutdown ( EXC_OK ( ) );
					return;
				}

				// Only a relaunch carrying restore arguments counts attempts. Example: -RetryCnt:4
				// exceeds the limit of 3 and ends with EXC_VERSION.
				if ( !string.IsNullOrEmpty ( mCommandLineOptions.RestoreDbConfig ) || !string.IsNullOrEmpty ( mCommandLineOptions.RestoreFixtures ) || !string.IsNullOrEmpty ( mCommandLineOptions.RestoreImplInts ) || !string.IsNullOrEmpty ( mCommandLineOptions.RestoreMdf ) || !string.IsNullOrEmpty ( mCommandLineOptions.RestoreOma ) )
				{
					if ( mCommandLineOptions.RetryCnt > NumMaxRetries )
					{
						logger.Log_Debug ( $"giving up component update in silent mode after {NumMaxRetries} futile attempts" );
						Shutdown ( EXC_VERSION ( ) );
						return;
					}
				}

				if ( !mUpdateCenterApp.CheckDatabaseVersion ( ) )
				{
					logger.Log_Debug ( "App(...) - CheckDatabaseVersion(...) ended with error" );
					ShowCustomMessageBox ( TranslateStringID ( "Msg_InvalidDatabaseVersion", "The database seems to be newer than your hyperDENT version.\nPlease update hyperDENT to the latest version." ), TranslateStringID ( "Msg_Title_Error", "Error" ), WinForms.MessageBoxIcon.Hand );
					Shutdown ( EXC_VERSION ( ) );
					return;
				}

				mUpdateCenterApp.FinalizeInitialization ( );
				ImageHandler.SetOverlayIDs ( mUpdateCenterApp.AppSettings.OverlayId ( ), mUpdateCenterApp.AppSettings.InternalOverlayId ( ) );
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( "Exception in init settings: " + ex.Message );
				// If CheckConfigDirs returns true, the missing-configuration message and
				// EXC_CONFIGDIR are used. Otherwise the settings are reported as corrupt and
				// EXC_GSETTINGS is used.
				if ( AppChecks.CheckConfigDirs ( ) )
				{
					ShowCustomMessageBox ( "Configuration paths are missing - Please check base application. DorriVex will close.", AppName, WinForms.MessageBoxIcon.Hand );
					Shutdown ( EXC_CONFIGDIR ( ) );
					return;
				}

				ShowCustomMessageBox ( "Global settings are corrupt, missing or inaccessible. DorriVex will close.", AppName, WinForms.MessageBoxIcon.Hand );
				Shutdown ( EXC_GSETTINGS ( ) );
				return;
			}

			if ( isSparseMode )
			{
				mCommandLineOptions.UiMode = UiMode.Sparse;
			}

			// PreloadDatabase runs in the background. UnInitApp sets its cancel flag and waits for
			// all background threads before saving the settings.
			BackgroundThreads.AddAndStart ( new Task ( mUpdateCenterApp.PreloadDatabase ) );

			// show actual app window

			try
			{
				// Regular mode shows the window modally and uninitializes when it closes. Other
				// modes start the view-model chain, and the last step of OnXmlDownloadDone calls
				// UnInitApp.
				if ( AppUiMode == UiMode.Regular )
				{
					if ( IsPushNews )
					{
						// Recorded so that HandleUpdateCycle can keep news pushes
						// NewsPushCycleInHours apart.
						UserActionRecordings.SetFromDateTime ( SuffixLastNewsPush, DateTime.Now );
					}

					var window = new melreLor.Controls.UpdateCenterWindow
						{
							BringToFrontOnLoad = mCommandLineOptions.SelfCall
						};

					window.ShowDialog ( );
				}
				else
				{
					switch ( mAfterLoadAppSettings )
					{
						case AfterLoadAppSettings.Continue:
							{
								var viewModel = new ContentPageSoftwareUpdateViewModel ( );
								viewModel.XmlDownloadDone += OnXmlDownloadDone;
								viewModel.OnLoaded ( );
								break;
							}
						case AfterLoadAppSettings.NewsOnly:
							{
								var viewModel = new ContentPageNewsViewModel ( );
								viewModel.XmlDownloadDone += OnXmlDownloadDone;
								viewModel.OnLoaded ( );
								break;
							}
					}
				}
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( "General unhandled exception: " + ex.Message );
				ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
			}

			if ( AppUiMode == UiMode.Regular )
			{
				UnInitApp ( );
			}
		}

		/// <summary>
		/// Runs only on a first start that knows its parent process and has an existing install
		/// location. It starts the licence tool from the win subfolder there, with the arguments
		/// shown, and does not wait for it.
		/// </summary>
		private void StartLicenseCenter ( )
		{
			var installLocation = mCommandLineOptions.InstallLocation;
			if ( mCommandLineOptions.Pid == 0 || mCommandLineOptions.SelfCall || !Directory.Exists ( installLocation ) )
			{
				return;
			}

			var pathToLicenseCenter = Path.Combine ( installLocation, "win", FilenameLicenseCenter );
			if ( !File.Exists ( pathToLicenseCenter ) )
			{
				return;
			}

			Process.Start ( pathToLicenseCenter, "-EnforceSync -Hidden" );
		}

		/// <summary>
		/// Removes files left by earlier runs: helper and library copies in the folders above the
		/// application and in TempPath, plus partial downloads in the software update folder. It
		/// polls every 5 seconds until Globals exists, since GetAbsolutePath and the logger need
		/// it.
		/// </summary>
		private void DeleteHelper ( )
		{
			void deleteFile(string filename)
			{
				var logger = new Logger ( GetType ( ) );
				if ( File.Exists ( filename ) )
				{
					logger.Log_Debug ( "deleting file " + filename.EnsureQuotesForWhitspaces() );
					File.Delete ( filename );
				}
			}

			do
			{
				Thread.Sleep ( 5000 );
			}
			while ( Globals.GetInstance() == null );

			deleteFile ( GetAbsolutePath ( ".." + Path.DirectorySeparatorChar + "melreLorHelper.exe" ) );
			deleteFile ( GetAbsolutePath ( ".." + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar + "melreLorHelper.exe" ) );
			deleteFile ( GetAbsolutePath ( ".." + Path.DirectorySeparatorChar + "landaRex.dll" ) );

			deleteFile ( Path.Combine ( TempPath, "melreLorHelper.exe" ) );
			deleteFile ( Path.Combine ( TempPath, "zalviNor.dll" ) );
			deleteFile ( Path.Combine ( TempPath, FilenameUtils ) );
			deleteFile ( Path.Combine ( TempPath, FilenameUtilsNet ) );

			// Only files with the download extension are removed from this folder. Completed
			// downloads stay, so InstallSoftwareUpdates can reuse them.
			var softwareUpdatePath = GetAbsolutePath ( PathSoftwareUpdate );
			if ( Directory.Exists ( softwareUpdatePath ) )
			{
				foreach ( var filename in Directory.EnumerateFiles ( softwareUpdatePath, "*" + ExtensionDownload ) )
				{
					deleteFile ( filename );
				}
			}
		}

		private void HandleLanguage ( IEnumerable<string> commandLineArgs )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered" );

			// test for language cmd argument
			var language = mCommandLineOptions.Language;
			// A language given on the command line is stored in Globals.StartLanguage.
			if ( !string.IsNullOrEmpty ( language ) )
			{
				// store language in globals singleton for use in assigner method
				Globals.GetInstance ( ).StartLanguage = language;
				logger.Log_Debug ( "StartLanguage in Globals set to " + language );
			}
			else
			{
				// Tries registry keys numbered 20 down to 1 and stops at the first non-empty
				// value. idx only ends the loop.
				for ( int i = 20, idx = 0; idx < 1 && i > 0; i-- )
				{
					language = Sylenix.Utils.Registry.RegGetValue ( $"HKEY_LOCAL_MACHINE\\SOFTWARE\\SYLENIX\\hyperDENT\\{i.ToString()}\\Installation\\Language" );
					if ( !string.IsNullOrEmpty ( language ) )
					{
						idx = 1;
					}
				}
			}

			// set multilanguage
			var lang = Globals.GetInstance ( ).Language;

			// Example: a location of C:\a\b\app.exe gives C:\a\b\app.exe\..\..\config\Language\,
			// and FileInfo.FullName collapses it to C:\a\config\Language\.
			mLanguageFilePath = new FileInfo ( Path.Combine ( Globals.GetInstance ( ).ExecutingAssemblyLocation, ".." + Path.DirectorySeparatorChar, ".." + Path.DirectorySeparatorChar + FoldernameConfig + Path.DirectorySeparatorChar, "Language" + Path.DirectorySeparatorChar ) ).FullName;
			mLanguageFileName = "language.loc";
			// The lower-case English name of the Globals language, or "english" when there is
			// none. SetLanguage and the helper both receive it.
			mLanguageId       = lang?.EnglishName.ToLower ( ) ?? "english";
			logger.Log_Debug ( "setting languageFilename=" + mLanguageFileName.EnsureQuotesForWhitspaces() + " and languageId=" + mLanguageId );
			SetLanguage ( mLanguageFilePath, mLanguageFileName, mLanguageId );
			logger.Log_Debug ( "passed" );
		}

		/// <summary>
		/// Any other process with this process name counts as a running instance. In Regular mode
		/// its main window is brought forward, or, when it has none, the user is told it runs in
		/// the background. The caller shuts down in every case that returns true.
		/// </summary>
		private bool IsAlreadyRunning ( )
		{
			var current  = Process.GetCurrentProcess ( );
			var running  = Process.GetProcessesByName ( current.ProcessName ).FirstOrDefault ( p => p.Id != current.Id );

			if ( running == null )
			{
				return false;
			}

			if ( AppUiMode == UiMode.Regular )
			{
				var mainWndHandle = running.MainWindowHandle;
				if ( mainWndHandle == IntPtr.Zero )
				{
					ShowCustomMessageBox ( TranslateStringID ( "UpdateCenter_Error_ProcessAlreadyRunning", "An instance of DorriVex is already running in the background.\nOnly one instance of DorriVex can be started." ), InformationBoxIcon.Error );
					return true;
				}

				SwitchToThisWindow ( mainWndHandle, true );
			}

			return true;
		}

		/// <summary>
		/// Writes the per-user browser emulation value for the named executable, but only when the
		/// stored value differs.
		/// </summary>
		private void SetRegistryValues ( )
		{
			var browserEmulationPath = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION\melreLorOld.exe";
			if ( Sylenix.Utils.Registry.RegGetValue ( browserEmulationPath ) != "11000" )
			{
				Sylenix.Utils.Registry.RegSetValue ( browserEmulationPath, 11000u );
			}
		}

		/// <summary>
		/// Returns at once unless this is a self-call with a parent pid. A parent that has already
		/// exited makes GetProcessById throw, which is only logged.
		/// </summary>
		private void WaitForParentProcessToFinish ( )
		{
			if ( !mCommandLineOptions.SelfCall )
			{
				return;
			}

			var pid = mCommandLineOptions.Pid;
			if ( pid == 0 )
			{
				return;
			}

			var logger = new Logger ( GetType ( ) );
			try
			{
				var process = Process.GetProcessById ( pid );
				process.WaitForExit ( );
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( $"Exception in GetProcessById({pid}): {ex.Message}" );
			}
		}

		/// <summary>
		/// Caches are disposed and background work is cancelled and awaited first. Then settings
		/// are saved, the app is deinitialized and it exits, each step logged and allowed to fail
		/// without stopping the next. Shutdown goes through Dispatch so it reaches the UI thread.
		/// </summary>
		private void UnInitApp ( )
		{
			ObjectCache.Cache?.Dispose ( );
			ImageCache.Cache?.Dispose ( );

			mUpdateCenterApp.SetPreloadDatabaseCancelFlag ( );
			BackgroundThreads.WaitAll ( );

			var logger = new Logger ( GetType ( ) );

			logger.Log_Debug ( "SaveAppSettings()" );
			try
			{
				mUpdateCenterApp.SaveAppSettings ( );
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( "Exception in SaveAppSettings(): " + ex.Message );
				if ( AppUiMode == UiMode.Regular )
				{
					ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
				}
			}

			logger.Log_Debug ( "DeInitialize()" );
			try
			{
				mUpdateCenterApp.DeInitialize ( );
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( "Exception in DeInitialize(): " + ex.Message );
				if ( AppUiMode == UiMode.Regular )
				{
					ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
				}
			}

			logger.Log_Debug ( "Exit()" );
			try
			{
				mUpdateCenterApp.Exit ( );
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( "Exception in Exit(): " + ex.Message );
			}

			logger.Log_Debug ( "Shutdown()" );
			Dispatch ( ( ) => Shutdown ( EXC_OK ( ) ) );
		}

		private zalviNor.Globals OnCreateGlobalsInstance ( )
		{
			// Unsubscribes before creating the instance, so this handler supplies Globals only
			// once.
			Globals.CreateGlobalsInstance -= OnCreateGlobalsInstance;
			return Globals.Create ( );
		}

		/// <summary>
		/// Called while app settings load. The update cycle may stop the run. Otherwise config
		/// folders are checked, database backups named on the command line are restored, and in
		/// Regular mode the self-update check runs.
		/// </summary>
		private void OnFinalizeLoadAppSettings ( object sender )
		{
			HandleUpdateCycle ( );
			if ( mAfterLoadAppSettings != AfterLoadAppSettings.Continue )
			{
				return;
			}

			mUpdateCenterApp.CheckConfigDirectories ( );

			RestoreDatabaseBackup ( );

			if ( AppUiMode == UiMode.Regular )
			{
				PerformAutoUpdateCheckAndInstallation ( );
			}
		}

		/// <summary>
		/// Applies only to a first start outside Regular mode. If the last recorded update is newer
		/// than the start of the current cycle, no run is due. The news page still runs if the last
		/// news push is more than NewsPushCycleInHours old; otherwise the app shuts down.
		/// </summary>
		private void HandleUpdateCycle ( )
		{
			if ( mCommandLineOptions.SelfCall || AppUiMode == UiMode.Regular )
			{
				return;
			}

			// Example: cycle Day starting 06:00, last update today at 08:00, now 10:00, last news
			// push 5 hours ago. The update is newer than the cycle start and the push is over 4
			// hours old, so the result is NewsOnly.
			if ( UserActionRecordings.GetAsDateTime ( SuffixLastUpdate, DateTime.MinValue ) > GetCurrentCycleStarted ( ) )
			{
				mAfterLoadAppSettings = (DateTime.Now - UserActionRecordings.GetAsDateTime ( SuffixLastNewsPush, DateTime.MinValue ) > TimeSpan.FromHours ( NewsPushCycleInHours ))
					? AfterLoadAppSettings.NewsOnly
					: AfterLoadAppSettings.Shutdown;
			}
		}

		/// <summary>
		/// Returns the start of the current update cycle, which HandleUpdateCycle compares with the
		/// last recorded update.
		/// </summary>
		private DateTime GetCurrentCycleStarted ( )
		{
			var now = DateTime.Now;
			switch ( UpdateCycle )
			{
				case UpdateCycleEnum.Day:
					{
						var time = StartCycleDay;
						// Example: start 06:00 and now 04:00 gives yesterday 06:00; now 07:00
						// gives today 06:00.
						var result = now.Date + time;
						if ( now.TimeOfDay < time )
						{
							result = result.AddDays ( -1 );
						}
						return result;
					}

				case UpdateCycleEnum.Week:
					{
						// diff is the number of days from today to the configured weekday. A
						// positive diff lies ahead, so a week is subtracted. Example: start Monday
						// (1) and today Sunday (0) gives diff 1, which becomes -6, the previous
						// Monday.
						var diff = (int)StartCycleWeek - (int)now.DayOfWeek;
						return now.Date.AddDays ( diff > 0 ? diff - 7 : diff );
					}

				case UpdateCycleEnum.Month:
					{
						var day = StartCycleMonth;
						DateTime result;
						// -1 stands for the last day of the month: today if today is that day,
						// otherwise the last day of the previous month.
						if ( day == -1 )
						{
							if ( DateTime.DaysInMonth ( now.Year, now.Month ) == now.Day )
							{
								result = now.Date;
							}
							else
							{
								var firstOfMonth = new DateTime ( now.Year, now.Month, 1 );
								result = firstOfMonth.AddDays ( -1 );
							}
						}
						else 
						{
							// StartCycleMonth limits days to 1 to 28, which exist in every month.
							// Example: day 15 and today the 10th gives the 15th of the previous
							// month; on the 15th itself the result is today.
							result = new DateTime ( now.Year, now.Month, day );
							if ( now < result )
							{
								result = result.AddMonths ( -1 );
							}
						}
						return result;
					}

				case UpdateCycleEnum.Never:
					{
						// Any recorded update is newer than MinValue, so once an update is
						// recorded, HandleUpdateCycle never lets a Never run proceed.
						return DateTime.MinValue;
					}

				case UpdateCycleEnum.Undefined:
				default:
					{
						// No recorded update is newer than MaxValue, so the run always proceeds.
						return DateTime.MaxValue;
					}
			}
		}

		/// <summary>
		/// A found update sets Shutdown whether or not it is installed. Silent mode installs
		/// without asking, and a refused update has its update folder deleted. Errors are logged
		/// and shown, and mAfterLoadAppSettings keeps its last value.
		/// </summary>
		private void PerformAutoUpdateCheckAndInstallation ( )
		{
			var logger = new Logger ( GetType ( ) );
			try
			{
				// perform new check
				var updateInfo = CheckForAutoUpdate ( UpdateInfoXmlUrl, out Version currentVersion );
				mAfterLoadAppSettings = updateInfo?.DownloadLocation != null
					? AfterLoadAppSettings.Shutdown
					: AfterLoadAppSettings.Continue;

				// auto-update was found
				if ( mAfterLoadAppSettings == AfterLoadAppSettings.Shutdown )
				{
					// currentVersion is null when no local update info was readable. The message
					// then shows the translated word for unknown in brackets.
					var currentVersionString = currentVersion != null ? currentVersion.ToString ( ) : "(" + TranslateStringID ( "UpdateCenter_Label_Unknown", "unkown" ) + ")";
					bool doInstallAutoUpdate;
					if ( AppUiMode == UiMode.Silent )
					{
						doInstallAutoUpdate = true;
					}
					else
					{
						var locString = new LocString ( "UpdateCenter_Message_AutoUpdate", "There is an update available for DorriVex.\n\nInstalled version: [installed]\nAvailable version: [available]\nThe update is required for DorriVex to execute.\n\nInstall update and launch DorriVex?" );
						locString.InsertParameter ( "installed", currentVersionString );
						locString.InsertParameter ( "available", updateInfo.Version.ToString ( ) );
						doInstallAutoUpdate = ShowCustomMessageBox ( locString.GetString ( ), InformationBoxButtons.YesNo, InformationBoxIcon.Question, InformationBoxResult.Yes ) == InformationBoxResult.Yes;
					}

					if ( doInstallAutoUpdate )
					{
						InstallAutoUpdate ( updateInfo.DownloadLocation );
					}
					else
					{
						FileSystemUtil.DeleteDirectorySync ( GetAbsolutePath ( PathUpdate ), 5000 );
					}
				}
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( ex.Message );
				ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
			}
		}

		/// <summary>
		/// Downloads the server's update info into a freshly emptied update folder, then reads it
		/// and the local copy in the config folder. A failed download is only logged, so
		/// TryLoadFromFile finds no file. The update folder is kept only when an update is
		/// returned, because InstallAutoUpdateDoWork downloads the package into it.
		/// </summary>
		private UpdateInfo CheckForAutoUpdate ( Uri updateInfoUrl, out Version currentVersion )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( $"entered updateInfoUrl:{updateInfoUrl}" );
			UpdateInfo result = null;

			currentVersion = null;

			// delete (recreate) update dir
			logger.Log_Debug ( "deleting update dir" );
			var updatePath = GetAbsolutePath ( PathUpdate );
			FileSystemUtil.DeleteDirectorySync ( updatePath, 5000 );

			logger.Log_Debug ( "creating update dir" );
			Directory.CreateDirectory ( updatePath );

			// load server based update info
			var webClient = new WebClient ( );
			var updateInfoXmlPath = Path.Combine ( updatePath, FilenameUpdateInfoXml );
			var updateInfoXmlPathForDisplay = updateInfoXmlPath.EnsureQuotesForWhitspaces();
			logger.Log_Debug ( $"downloading {updateInfoUrl} to {updateInfoXmlPathForDisplay}" );
			try
			{
				webClient.DownloadFile ( updateInfoUrl, updateInfoXmlPath );
				// The last-update time is recorded only after a successful download.
				// HandleUpdateCycle compares that time with the cycle start.
				SaveLastUpdateTimestamp ( );
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( $"Exception in DownloadFile({updateInfoUrl}) or {nameof(SaveLastUpdateTimestamp)}(): {ex.Message}" );
			}
			logger.Log_Debug ( "loading update info from " + updateInfoXmlPathForDisplay );
			var serverUpdateInfo = UpdateInfo.TryLoadFromFile ( updateInfoXmlPath, Version );
			if ( serverUpdateInfo == null )
			{
				logger.Log_Debug ( "failed" );
			}
			else
			{
				logger.Log_Debug ( $"success serverUpdateInfo.Version:{serverUpdateInfo.Version}" );
			}

			// load local update info
			updateInfoXmlPath = Path.Combine ( GetAbsolutePath ( ".." + Path.DirectorySeparatorChar + FoldernameConfig ), FilenameUpdateInfoXml );
			logger.Log_Debug ( "loading update info from " + updateInfoXmlPath.EnsureQuotesForWhitspaces() );
			var localUpdateInfo = UpdateInfo.TryLoadFromFile ( updateInfoXmlPath, Version );
			if ( localUpdateInfo == null )
			{
				logger.Log_Debug ( "failed" );
			}
			else
			{
				logger.Log_Debug ( $"success localUpdateInfo.Version:{localUpdateInfo.Version}" );
				// The local update info's version becomes AppVersion.
				AppVersion = localUpdateInfo.Version;
			}

			// check: update available?
			if ( serverUpdateInfo != null )
			{
				if ( localUpdateInfo?.Version == null || serverUpdateInfo.Version.IsGreaterThan ( localUpdateInfo.Version ) )
				{
					currentVersion = localUpdateInfo?.Version;
					result = serverUpdateInfo;
				}
			}

			// delete update dir if no update is available
			if ( result == null )
			{
				logger.Log_Debug ( "deleting update dir" );
				Directory.Delete ( updatePath, true );
			}

			logger.Log_Debug ( $"passed currentVersion:{currentVersion}" );
			return result;
		}

		/// <summary>
		/// Silent mode runs the work directly with null callbacks. The work reports progress only
		/// through null-conditional invokes, so this is fine.
		/// </summary>
		private void InstallAutoUpdate ( Uri updateLocation )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered" );

			mUpdateLocation = updateLocation;
			if ( AppUiMode == UiMode.Silent )
			{
				InstallAutoUpdateDoWork ( null, null );
			}
			else
			{
				var waitDialog = new WaitForProcessModal ( InstallAutoUpdateDoWork, Globals.GetInstance ( ).TranslatedAppName, Globals.GetInstance ( ).AppIcon )
					{
						CaptionText = new LocString ( "UpdateCenter_Caption_UpdatingApp", "Updating FM DorriVex" ),
						IsCancelButtonDisplayed = false,
						IsElapsedTimeDisplayed = false,
						PreparingStatusMessage = new LocString ( "UpdateCenter_Status_Preparing", "Preparing..." )
					};
				waitDialog.Run ( );
			}

			logger.Log_Debug ( "passed" );
		}

		/// <summary>
		/// Creates the update folder and stops running helpers, so their executable can be
		/// replaced. It then downloads the package, extracts it in place and deletes the zip and
		/// the update info file. Finally it moves the helper from the extracted win folder up one
		/// level and launches it in AutoUpdate mode. Progress rises in steps of 12.
		/// </summary>
		private void InstallAutoUpdateDoWork ( IsCancelledFunc isCancelled, ReportProgressAction reportProgress )
		{
			var logger = new Logger ( GetType ( ) );
			var locString = new LocString ( "UpdateCenter_Status_CreatingUpdateDirectory", "Creating update directory..." );
			reportProgress?.Invoke ( 12, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			var updatePath = GetAbsolutePath ( PathUpdate );
			Directory.CreateDirectory ( updatePath );

			locString = new LocString ( "UpdateCenter_Status_TerminatingOrphanProcesses", "Terminating orphan [processname] processes..." );
			locString.InsertParameter ( "processname", "melreLorHelper".EnsureQuotesForWhitspaces() );
			reportProgress?.Invoke ( 24, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			KillHelperProcesses ( );

			locString = new LocString ( "UpdateCenter_Status_Downloading", "Downloading [url]..." );
			locString.InsertParameter ( "url", mUpdateLocation.ToString ( ) );
			reportProgress?.Invoke ( 36, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			// Example: a location ending in /pkg/Setup.zip is saved as Setup.zip in the update
			// folder. The name is quoted only after the download, for display.
			var fileName = Path.GetFileName ( mUpdateLocation.LocalPath );
			var outputFile = Path.Combine ( updatePath, fileName );
			fileName = fileName.EnsureQuotesForWhitspaces();
			new WebClient ( ).DownloadFile ( mUpdateLocation, outputFile );

			locString = new LocString ( "UpdateCenter_Status_Extracting", "Extracting [filename]..." );
			locString.InsertParameter ( "filename", fileName );
			reportProgress?.Invoke ( 48, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			ZipFile.ExtractToDirectory ( outputFile, updatePath );

			locString = new LocString ( "UpdateCenter_Status_DeletingFile", "Deleting file [filename]..." );
			locString.InsertParameter ( "filename", fileName );
			reportProgress?.Invoke ( 60, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			File.Delete ( outputFile );

			locString = new LocString ( "UpdateCenter_Status_MovingUpOneDir", "Moving [name] up one dir..." );
			locString.InsertParameter ( "name", "melreLorHelper".EnsureQuotesForWhitspaces() );
			reportProgress?.Invoke ( 72, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			File.Delete ( Path.Combine ( updatePath, FilenameUpdateInfoXml ) );
			var appDirPath = GetAbsolutePath ( ".." );
			MoveFile ( "melreLorHelper.exe", updatePath + "\\win", appDirPath );

			locString = new LocString ( "UpdateCenter_Status_Launching", "Launching [filename]..." );
			locString.InsertParameter ( "filename", "melreLorHelper".EnsureQuotesForWhitspaces() );
			reportProgress?.Invoke ( 84, locString );
			LaunchExe ( GetAbsolutePath ( ".." + Path.DirectorySeparatorChar + "melreLorHelper.exe" ), HelperMode.AutoUpdate );
		}

		/// <summary>
		/// Replaces toFolder's file of that name with the one in fromFolder. A missing source
		/// leaves both folders untouched.
		/// </summary>
		private void MoveFile ( string filename, string fromFolder, string toFolder )
		{
			var infile = Path.Combine ( fromFolder, filename );
			if ( File.Exists ( infile ) )
			{
				var outfile = Path.Combine ( toFolder, filename );
				File.Delete ( outfile );
				File.Move ( infile, outfile );
			}
		}

		/// <summary>
		/// Writes back the last-update time as first read this session. This reverts the timestamp
		/// that SaveLastUpdateTimestamp set during CheckForAutoUpdate. OnXmlDownloadDone calls it
		/// after starting a software install.
		/// </summary>
		private void RestoreLastUpdateTimestamp ( )
		{
			MakeSureLastUpdateReadFromSettingsXml ( );
			UserActionRecordings.SetFromDateTime ( SuffixLastUpdate, mLastUpdate );
		}

		private void MakeSureLastUpdateReadFromSettingsXml ( )
		{
			// A missing stored value leaves the field at MinValue, so the lookup repeats on later
			// calls.
			if ( mLastUpdate == DateTime.MinValue )                // was not set yet (ship of theseus paradoxon: This memory field is read only once.)
			{
				mLastUpdate = UserActionRecordings.GetAsDateTime ( SuffixLastUpdate, DateTime.MinValue );
			}
		}

		/// <summary>
		/// Reads the old value before overwriting it, so RestoreLastUpdateTimestamp can still put
		/// it back.
		/// </summary>
		public void SaveLastUpdateTimestamp ( )
		{
			MakeSureLastUpdateReadFromSettingsXml ( );
			UserActionRecordings.SetFromDateTime ( SuffixLastUpdate, DateTime.Now );
		}

		/// <summary>
		/// Silent mode shows nothing, logs the message on one line and returns None. Otherwise,
		/// unless a decision style array is passed, the first button set marks one button as the
		/// action: Yes for YesNo, OK for the two OK/Cancel sets.
		/// </summary>
		private InformationBoxResult ShowCustomMessageBox ( string message, params object[] parameters )
		{
			var logger = new Logger ( GetType ( ) );
			if ( AppUiMode == UiMode.Silent )
			{
				logger.Log_Debug ( "ShowCustomMessageBox(\"" + message.Replace ( '\n', ' ' ) + "\")" );
				return InformationBoxResult.None;
			}

			var parameterList = new List<object> ( parameters );
			if ( !parameterList.OfType<InformationBoxDecisionStyle[]> ( ).Any ( ) )
			{
				InformationBoxResult decision;
				switch ( parameterList.OfType<InformationBoxButtons> ( ).FirstOrDefault ( ) )
				{
					case InformationBoxButtons.YesNo:
						decision = InformationBoxResult.Yes;
						break;

					case InformationBoxButtons.OKCancel:
					case InformationBoxButtons.OKCancelUser1:
						decision = InformationBoxResult.OK;
						break;

					default:
						decision = InformationBoxResult.None;
						break;
				}

				if ( decision != InformationBoxResult.None )
				{
					parameterList.Add ( new[] { new InformationBoxDecisionStyle { Decision = decision, IsAction = true } } );
				}
			}

			return CustomMessageBox.ShowMessageBox ( message, parameterList.ToArray ( ) );
		}

		#endregion

		#region helper methods
		/// <summary>
		/// Drives the modes other than Regular. Each view model raises XmlDownloadDone after
		/// loading its data, and this handler acts on it and loads the next one: software update,
		/// then components, then news. Each path ends the chain with UnInitApp or moves to the next
		/// view model.
		/// </summary>
		private void OnXmlDownloadDone ( object sender, EventArgs e )
		{
			Dispatch (
				( ) =>
				{
					if ( sender is ContentPageSoftwareUpdateViewModel softwareUpdateViewModel )
					{
						var doProceed = true;

						// install update
						var item = softwareUpdateViewModel.GetLatestAvailableUpdateFor ( ApplicationId, Overlay );
						// OK installs the latest update for this application and overlay. Details
						// relaunches on the software page without the UI mode argument. Either
						// choice ends the chain; Cancel moves on.
						if ( softwareUpdateViewModel.CanExecute_InstallCommand ( ) )
						{
							var sb = new StringBuilder ( );
							sb.AppendLine ( TranslateStringID ( "UpdateCenter_Message_SoftwareUpdate", "The following software update is available for installation:" ) );
							sb.AppendLine ( "• " + item.Title );
							sb.AppendLine ( );
							sb.AppendLine ( TranslateStringID ( "UpdateCenter_Message_DoYouWishToProceed", "Do you wish to proceed?" ) );

							var result = CustomMessageBox.ShowMessageBoxInTaskbar ( sb.ToString ( ), InformationBoxIcon.Question, InformationBoxButtons.OKCancelUser1,
								new[] { TranslateStringID ( "UpdateCenter_Label_Details", "Details..." ) },
								new[] { new InformationBoxDecisionStyle { Decision = InformationBoxResult.OK, IsAction = true } } );

							if ( result == InformationBoxResult.OK )
							{
								doProceed = false;
								TellUserToCloseHyperDent ( );
								softwareUpdateViewModel.Execute_InstallCommand ( );
								RestoreLastUpdateTimestamp ( );
							}
							else if ( result == InformationBoxResult.User1 )
							{
								doProceed = false;
								LaunchExe ( Globals.GetInstance ( ).ExecutingAssemblyLocation, HelperMode.None, true, true, new List<string> { $"-{nameof(Page)}:{Page.Software}" } );
							}
						}

						// handle target
						if ( !doProceed )
						{
							UnInitApp ( );
							return;
						}

						// perform auto-update
						PerformAutoUpdateCheckAndInstallation ( );
						// A found self-update ends the chain. Otherwise the components page is
						// loaded next.
						if ( mAfterLoadAppSettings == AfterLoadAppSettings.Shutdown )
						{
							UnInitApp ( );
							return;
						}

						// goto next view
						var nextViewModel = new ContentPageSelectComponentsViewModel ( );
						nextViewModel.XmlDownloadDone += OnXmlDownloadDone;
						nextViewModel.OnLoaded ( );
					}
					else if ( sender is ContentPageSelectComponentsViewModel selectComponentsViewModel )
					{
						var doProceed = true;

						// Silent mode installs all component updates without asking. Otherwise OK
						// installs them and Details relaunches on the components page. Cancel
						// moves on to the news page.
						if ( selectComponentsViewModel.CanExecute_UpdateAllCommand ( ) )
						{
							bool doInstall;
							if ( AppUiMode == UiMode.Silent )
							{
								doInstall = true;
							}
							else
							{
								var components = selectComponentsViewModel.TreeItemsForUpdateAll;
								var sb = new StringBuilder ( );
								if ( components.Skip ( 1 ).Any ( ) )
								{
									sb.AppendLine ( TranslateStringID ( "UpdateCenter_Message_ComponentUpdates", "There are updates available for the following components:" ) );
								}
								else
								{
									sb.AppendLine ( TranslateStringID ( "UpdateCenter_Message_ComponentUpdate", "There is an update available for the following component:" ) );
								}

								foreach ( var component in components )
								{
									// Example: • "Base Set" (1.0 → 1.1). The title is quoted only
									// when it contains white space.
									sb.AppendLine ( $"• {component.Title.EnsureQuotesForWhitspaces()} ({component.LocalVersion} → " + $"{component.RemoteVersion})" );
								}

								sb.AppendLine ( );
								sb.AppendLine ( TranslateStringID ( "UpdateCenter_Message_DoYouWishToProceed", "Do you wish to proceed?" ) );

								var result = ShowCustomMessageBox ( sb.ToString ( ), InformationBoxIcon.Question, InformationBoxButtons.OKCancelUser1,
									new[] { TranslateStringID ( "UpdateCenter_Label_Details", "Details..." ) } );

								doInstall = result == InformationBoxResult.OK;
								if ( result == InformationBoxResult.User1 )
								{
									doProceed = false;
									LaunchExe ( Globals.GetInstance ( ).ExecutingAssemblyLocation, HelperMode.None, true, true, new List<string> { $"-{nameof(Page)}:{Page.Components}" } );
								}
							}

							if ( doInstall )
							{
								doProceed = false;
								selectComponentsViewModel.Execute_UpdateAllCommand();
							}
						}

						// handle target
						if ( !doProceed )
						{
							UnInitApp ( );
							return;
						}

						// goto next view
						var nextViewModel = new ContentPageNewsViewModel ( );
						nextViewModel.XmlDownloadDone += OnXmlDownloadDone;
						nextViewModel.OnLoaded ( );
					}
					else if ( sender is ContentPageNewsViewModel newsViewModel )
					{
						// A current news item relaunches the app in Regular mode with -PushNews,
						// which OnStartup turns into the news page. The old page argument is kept,
						// since only the UI mode argument is removed.
						if ( newsViewModel.CurrentNewsItem != null )
						{
							var args = new List<string> { $"-{nameof(UiMode)}:{UiMode.Regular}", "-PushNews" };
							LaunchExe ( Globals.GetInstance ( ).ExecutingAssemblyLocation, HelperMode.None, true, false, args ); // show as much as possible of DorriVex
						}

						UnInitApp ( );
					}
				} );
		}

		/// <summary>
		/// Shows the parent's window title, or its process name when the title is empty, and waits
		/// for the user to confirm. It returns silently when no parent pid is known or the process
		/// cannot be found.
		/// </summary>
		private void TellUserToCloseHyperDent ( )
		{
			var pid = mCommandLineOptions.Pid;
			if ( pid == 0 )
			{
				return;
			}

			var logger = new Logger ( GetType ( ) );
			Process process;
			string title;
			try
			{
				process = Process.GetProcessById ( pid );
				if ( process == null )
				{
					return;
				}
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( $"Exception in GetProcessById({pid}): {ex.Message}" );
				return;
			}

			var locString = new LocString ( "UpdateCenter_Message_HyperDentRunningClose", "The product you are trying to update is currently running.\n\nBefore clicking Ok, please close the application:\n\"[apptitle]\"" );
			title = process.MainWindowTitle;
			locString.InsertParameter ( "apptitle", string.IsNullOrEmpty ( title ) ? process.ProcessName : title );
			CustomMessageBox.ShowMessageBoxInTaskbar ( locString.GetString ( ), InformationBoxIcon.Warning );
		}

		/// <summary>
		/// Checks the conditions in order and stops at the first unmet one, returning its
		/// HideIfNotFulfilled flag. MinMaintenanceDate fails when the licensed maintenance end is
		/// earlier. MaxHdVersion fails when the installed version is greater, for example 7.2.0
		/// against 7.1. Unknown types and unparsable versions are skipped.
		/// </summary>
		public bool AreAllConditionsValid ( SoftwareUpdate softwareUpdate, out LocString error, out bool hideIfNotFulfilled )
		{
			error              = null;
			hideIfNotFulfilled = false;

			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered Title=" + softwareUpdate.Title );
			if ( softwareUpdate.Conditions.IsNullOrEmpty ( ) )
			{
				logger.Log_Debug ( "return true;" );
				return true;
			}

			foreach ( var condition in softwareUpdate.Conditions )
			{
				logger.Log_Debug ( "condition.Type=" + condition.Type + ",condition.Value=" + condition.Value );
				if ( condition.Type == "MinMaintenanceDate" )
				{
					// TryParse leaves MinValue on failure, and no date is earlier than that, so an
					// unparsable date is always met.
					DateTime.TryParse ( condition.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var minMaintenanceDate );
					logger.Log_Debug ( $"{nameof(minMaintenanceDate)}={minMaintenanceDate}" );
					var maintenanceDate = GetMaintenanceDateForProduct ( softwareUpdate.AppId );
					logger.Log_Debug ( $"{nameof(maintenanceDate)}={maintenanceDate}" );
					if ( maintenanceDate < minMaintenanceDate )
					{
						logger.Log_Debug ( "return false;" );
						error = new LocString ( "UpdateCenter_SoftwareUpdate_ToolTip", "Your current maintenance period end date is [actualDate]. For this update to install, a maintenance period at least until [minDate] is required." );
						error.InsertParameter ( "minDate", minMaintenanceDate.ToShortDateString ( ) );
						error.InsertParameter ( "actualDate", maintenanceDate.ToShortDateString ( ) );
						hideIfNotFulfilled = condition.HideIfNotFulfilled;
						return false;
					}
				}
				else if ( condition.Type == "MaxHdVersion" )
				{
					if ( !Version.TryParse ( condition.Value, out var maxVersion ) )
					{
						logger.Log_Debug ( "cannot parse " + condition.Type + " value: \"" + condition.Value + "\"" );
					}
					else
					{
						logger.Log_Debug ( $"{nameof(maxVersion)}={maxVersion}" );
						var currentVersionString = GetCurrentlyInstalledVersion ( );
						if ( !Version.TryParse ( currentVersionString, out var currentVersion ) )
						{
							logger.Log_Debug ( "cannot parse currentVersion: \"" + currentVersionString + "\"" );
						}
						else if ( currentVersion > maxVersion )
						{
							logger.Log_Debug ( "return false;" );
							hideIfNotFulfilled = condition.HideIfNotFulfilled;
							return false;
						}
					}
				}
			}

			logger.Log_Debug ( "return true;" );
			return true;
		}

		/// <summary>
		/// Reads all licences from local and network dongles once per session. It keeps only
		/// main-product licences with main product code 1, 2 or 3, and returns the latest
		/// maintenance end among those matching the app id. No licences or no match gives
		/// DateTime.MaxValue, which meets any minimum date.
		/// </summary>
		private DateTime GetMaintenanceDateForProduct ( string appId )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered appId=" + appId );
			appId = appId.ToLower ( );

			void addLicenses ( List<UserLicenseInformation> licenses )
			{
				if ( licenses == null )
				{
					logger.Log_Debug ( "licenses == null" );
					return;
				}

				mMainProductLicenses.AddRange ( licenses
					.Select ( l =>
						{
							// An end date at or before a fixed early cut-off is treated as
							// unlimited.
							if ( l.MaintenancePeriodEnd <= new DateTime ( 2000, 1, 1 ) )
							{
								l.MaintenancePeriodEnd = DateTime.MaxValue;
							}
							return new UserLicenseInfoEx ( l, GetMainProductCode ( l.ProductCode ) );
						} )
					.Where ( l => LicensingUtil.GetIsMainProduct ( l.UserLicenseInformation.FeatureMap ) && (l.MainProductCode == 1 || l.MainProductCode == 2 || l.MainProductCode == 3) ) );
			}

			// Dongles are read only on the first call. Later calls reuse the list, even when it is
			// empty.
			if ( mMainProductLicenses == null )
			{
				mMainProductLicenses = new List<UserLicenseInfoEx> ( );

				logger.Log_Debug ( "ReadSerialsFromConnectedCmBoxes" );
				CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes ( true, string.Empty, out var serialsLocal, out var serialsLan );
				logger.Log_Debug ( "ReadSerialsFromConnectedCmBoxes done" );

				if ( serialsLocal != null && serialsLocal.Length != 0 )
				{
					logger.Log_Debug ( "serialsLocal={" + string.Join ( ";", serialsLocal ) + "}" );
					foreach ( var serial in serialsLocal )
					{
						logger.Log_Debug ( "ReadLicenseInfosFromDongle[local](" + serial + ")" );
						CMTools_ExternAPI.ReadLicenseInfosFromDongle ( serial, CodeMeterTools.Globals.FM_FirmCode, out List<UserLicenseInformation> licenses );
						addLicenses ( licenses );
					}
				}
				else
				{
					logger.Log_Debug ( "no local serials" );
				}

				if ( serialsLan != null && serialsLan.Length != 0 )
				{
					logger.Log_Debug ( "serialsLan={" + string.Join ( ";", serialsLan ) + "}" );
					foreach ( var serial in serialsLan )
					{
						logger.Log_Debug ( "ReadLicenseInfosFromDongle[lan](" + serial + ")" );
						CMTools_ExternAPI.ReadLicenseInfosFromDongle ( serial, CodeMeterTools.Globals.FM_FirmCode, true, string.Empty, out List<UserLicenseInformation> licenses );
						addLicenses ( licenses );
					}
				}
				else
				{
					logger.Log_Debug ( "no lan serials" );
				}

				logger.Log_Debug ( "mMainProductLicenses:" + string.Join ( ";", mMainProductLicenses.Select ( l => $"MainProductCode={l.MainProductCode},ProductName={l.UserLicenseInformation.ProductName},MaintenancePeriodEnd={l.UserLicenseInformation.MaintenancePeriodEnd}" ) ) );
			}

			if ( mMainProductLicenses.Count == 0 )
			{
				return DateTime.MaxValue;
			}

			// && binds tighter than ||, so this reads as: (one of the first two ids and code 1 or
			// 3) or (the third id and code 2).
			var productLicenses = mMainProductLicenses.Where ( l => (appId == "hyperdent" || appId == "hyperdentcp") && (l.MainProductCode == 1 || l.MainProductCode == 3) || appId == "hyperdentpl" && l.MainProductCode == 2 );
			if ( productLicenses.Any ( ) )
			{
				return productLicenses.Max ( l => l.UserLicenseInformation.MaintenancePeriodEnd );
			}

			return DateTime.MaxValue;
		}

		/// <summary>
		/// Takes the upper 16 bits of the product code and returns their first decimal digit.
		/// Example: 0x09C40001 has the upper half 0x09C4 = 2500, whose digits 2, 5, 0, 0 give 2. An
		/// upper half of 0 gives 0.
		/// </summary>
		private int GetMainProductCode ( uint productCode )
		{
			var digits = MathUtil.GetDigitsFromInteger ( (ushort)(productCode >> 16) );
			if ( digits != null && digits.Length != 0 )
			{
				return digits[0];
			}

			return 0;
		}

		/// <summary>
		/// Marshals to the UI dispatcher only when called on a background thread, which includes
		/// thread-pool and task threads. Invoke blocks until the action is done. On a foreground
		/// thread, such as the UI thread, the action runs directly.
		/// </summary>
		public void Dispatch ( Action stuffToDo )
		{
			if ( Thread.CurrentThread.IsBackground )
			{
				var dispatcher = Dispatcher;
				if ( dispatcher != null )
				{
					dispatcher.Invoke ( stuffToDo );
					return;
				}
			}

			stuffToDo ( );
		}

		/// <summary>
		/// Looks in the software update folder, not in any folder the user chose for downloading.
		/// </summary>
		public bool DownloadedFileExists ( SoftwareUpdateListItem item )
		{
			return File.Exists ( Path.Combine ( GetAbsolutePath ( PathSoftwareUpdate ), item.LocalFilename ) );
		}

		/// <summary>
		/// Decodes the text as UTF-8 and returns null instead of throwing when the download fails.
		/// </summary>
		public string DownloadString ( Uri url )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( $"downloading {url}" );
			try
			{
				var webClient = new WebClient ( ) {
					Encoding = Encoding.UTF8,
                };

				var result    = webClient.DownloadString ( url );
				logger.Log_Debug ( "success" );
				return result;
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( "failed: " + ex.Message );
				return null;
			}
		}

		public long GetLocalFileSize ( string filename )
		{
			return new FileInfo ( Path.Combine ( GetAbsolutePath ( PathSoftwareUpdate ), filename ) ).Length;
		}

		/// <summary>
		/// For http and https it opens and closes the response only to read Content-Length, giving
		/// 0 when the header is missing or not a number. For ftp it sends SIZE. Other schemes give
		/// 0. Exceptions from either request reach the caller.
		/// </summary>
		public long GetRemoteFileSize ( Uri url )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( $"entered url:{url}" );

			var result = 0L;
			var uriStr = url.AbsoluteUri.ToLower ( );
			if ( uriStr.StartsWith ( "http" ) )
			{
				var webClient = new WebClient ( );
				webClient.OpenRead    ( url ).Close (           );
				long.TryParse ( webClient.ResponseHeaders[HttpResponseHeader.ContentLength], out result );
			}
			else if ( uriStr.StartsWith ( "ftp" ) )
			{
				var webRequest = WebRequest.Create ( url );
				webRequest.Method = "SIZE";
				result            = webRequest.GetResponse ( ).ContentLength;
			}

			logger.Log_Debug ( $"passed result:{result}" );
			return result;
		}

		/// <summary>
		/// Each AvailableFor entry either equals the installed version string or ends in * to match
		/// by prefix. Example: 7.0* matches an installed 7.0.1, while 7.0 matches only 7.0.
		/// </summary>
		public bool IsAvailableForCurrentlyInstalledVersion ( SoftwareUpdate softwareUpdate )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered Title=" + softwareUpdate.Title );
			var currentVersion = GetCurrentlyInstalledVersion ( );
			logger.Log_Debug ( "currentVersion=" + currentVersion );
			foreach ( var version in softwareUpdate.AvailableFor )
			{
				logger.Log_Debug ( "version=" + version );
				if ( version.EndsWith ( "*" ) )
				{
					if ( !currentVersion.StartsWith ( version.Remove ( version.Length - 1 ) ) )
					{
						continue;
					}
					logger.Log_Debug ( "return true;" );
					return true;
				}

				if ( version == currentVersion )
				{
					logger.Log_Debug ( "return true;" );
					return true;
				}
			}
			logger.Log_Debug ( "return false;" );
			return false;
		}

		private string GetCurrentlyInstalledVersion ( )
		{
			if ( mCurrentlyInstalledVersion == null )
			{
				mCurrentlyInstalledVersion = Sylenix.Utils.Registry.RegGetValue( mCommandLineOptions.RegPath + "\\Installation\\Version");
			}

			return mCurrentlyInstalledVersion;
		}

		/// <summary>
		/// True only for this app's id and overlay, compared ignoring case, and only when the
		/// InstallLocation option equals the registry's install location, also ignoring case.
		/// </summary>
		public bool IsInstallLocationSpecified ( string appId, string overlay )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered appId=" + appId + ",overlay=" + overlay );
			var result = ApplicationIdLower == appId?.ToLower ( ) && OverlayLower == overlay?.ToLower ( );
			if ( !result )
			{
				logger.Log_Debug ( "return false;" );
				return false;
			}

			var installLocation = mCommandLineOptions.InstallLocation;
			result = !string.IsNullOrEmpty ( installLocation ) && installLocation.ToLower ( ) == GetCurrentInstallLocation ( )?.ToLower ( );
			logger.Log_Debug ( "return " + result.ToString ( ).ToLower ( ) + ";" );
			return result;
		}

		private string GetCurrentInstallLocation ( )
		{
			if ( mCurrentlyInstalledInstallLocation == null )
			{
				mCurrentlyInstalledInstallLocation = Sylenix.Utils.Registry.RegGetValue(Path.Combine(mCommandLineOptions.RegPath, "Installation\\InstallLocation"));
			}

			return mCurrentlyInstalledInstallLocation;
		}

		public string LoadLastDownloadPath ( )
		{
			return UserActionRecordings.GetAsString ( SuffixLastDownloadPath, string.Empty, true );
		}

		public void LoadWindowPlacement ( string settingsSuffix, Window wnd )
		{
			UserActionRecordings.InitWindowPlacement ( settingsSuffix, wnd );
		}

		public void SaveLastDownloadPath ( string downloadPath )
		{
			UserActionRecordings.SetFromString ( SuffixLastDownloadPath, downloadPath );
		}
		public void SaveWindowPlacement ( string settingsSuffix, Window wnd )
		{
			UserActionRecordings.ReleaseWindowPlacement ( settingsSuffix, wnd );
		}

		#endregion

		#region other code

		#region ui related

		public string ApplicationName
		{
			get { return mApplicationName ?? (mApplicationName = (string)mUpdateCenterApp.AppSettings.GetValue ( "applicationname" )); }
		}

		/// <summary>
		/// A missing or unparsable setting gives 0.0, which is then cached.
		/// </summary>
		public Version ApplicationVersion
		{
			get
			{
				if ( mApplicationVersion == null )
				{
					Version.TryParse ( (string)mUpdateCenterApp.AppSettings.GetValue ( "applicationversion" ), out mApplicationVersion );
					if ( mApplicationVersion == null )
					{
						mApplicationVersion = new Version ( 0, 0 );
					}
				}
				return mApplicationVersion;
			}
		}

		/// <summary>
		/// Trailing separators are trimmed, so C:\db\ becomes C:\db before backup paths are
		/// combined from it.
		/// </summary>
		public string DbConfigPath
		{
			get
			{
				return mDbConfigPath
				    ?? (mDbConfigPath = ((string)mUpdateCenterApp.AppSettings.GetValue ( "configdbpath" )).TrimEnd ( Path.DirectorySeparatorChar ));
			}
		}

		public string FixturesPath
		{
			get
			{
				return mFixturesPath
				    ?? (mFixturesPath = ((string)mUpdateCenterApp.AppSettings.GetValue ( "fixturespath" )).TrimEnd ( Path.DirectorySeparatorChar ));
			}
		}

		public string ImplIntsPath
		{
			get
			{
				return mImplIntsPath ??
				       (mImplIntsPath = ((string)mUpdateCenterApp.AppSettings.GetValue ( "implantinterfacespath" )).TrimEnd ( Path.DirectorySeparatorChar ));
			}
		}

		/// <summary>
		/// The URL properties share one pattern. The setting is read until it is non-empty, then
		/// turned into a Uri and cached. A malformed URL throws from the Uri constructor.
		/// </summary>
		public Uri IndexXmlUrl
		{
			get
			{
				if ( mIndexXmlUrl == null )
				{
					var url = mUpdateCenterApp?.AppSettings?.GetValue ( "updatecenterindexxmlurl" ) as string;
					if ( !string.IsNullOrEmpty ( url ) )
					{
						mIndexXmlUrl = new Uri ( url );
					}
				}
				return mIndexXmlUrl;
			}
		}

		/// <summary>
		/// The setter writes through to the app settings, which UnInitApp saves.
		/// </summary>
		public bool IsFirstStart
		{
			get
			{
				if ( !mIsFirstStart.HasValue )
				{
					mIsFirstStart = mUpdateCenterApp.AppSettings.GetValue ( "isfirststart" ) is bool isFirstStart && isFirstStart;
				}
				return mIsFirstStart == true;
			}
			set
			{
				mIsFirstStart = value;
				mUpdateCenterApp.AppSettings.SetValue ( "isfirststart", mIsFirstStart );
			}
		}

		public string Language
		{
			get
			{
				if ( mLanguage == null )
				{
					var language = mUpdateCenterApp?.AppSettings?.GetValue ( "language" ) as string;
					if ( !string.IsNullOrEmpty ( language ) )
					{
						mLanguage = language;
					}
				}
				return mLanguage;
			}
		}

		/// <summary>
		/// Zero means not read. A missing or non-integer setting falls back to 3.
		/// CreateDatabaseBackup keeps this many timestamped backups per backup folder.
		/// </summary>
		private int MaxBackups
		{
			get
			{
				if ( mMaxBackups == 0 )
				{
					try             { mMaxBackups = (int)mUpdateCenterApp.AppSettings.GetValue ( "updatecentermaxbackups" ); }
					catch ( Exception ) { mMaxBackups = 3; }
				}

				return mMaxBackups;
			}
		}

		public Uri NewsUrlFromAppSettings
		{
			get
			{
				if ( mNewsUrl == null )
				{
					var url = mUpdateCenterApp?.AppSettings?.GetValue ( "updatecenternewsurl" ) as string;
					if ( !string.IsNullOrEmpty ( url ) )
					{
						mNewsUrl = new Uri ( url );
					}
				}
				return mNewsUrl;
			}
		}

		public Uri NewsUrlHardCoded => new Uri ( @"https://news.example/News/hardwired/hardwiredNews.xml" );

		public Uri RootComponentUrl
		{
			get
			{
				if ( mRootComponentUrl == null )
				{
					var url = mUpdateCenterApp?.AppSettings?.GetValue ( "updatecenterrootcomponenturl" ) as string;
					if ( !string.IsNullOrEmpty ( url ) )
					{
						mRootComponentUrl = new Uri ( url );
					}
				}
				return mRootComponentUrl;
			}
		}

		public Uri SoftwareUpdateUrl
		{
			get
			{
				if ( mSoftwareUpdateUrl == null )
				{
					var url = mUpdateCenterApp?.AppSettings?.GetValue ( "updatecentersoftwareupdateurl" ) as string;
					if ( !string.IsNullOrEmpty ( url ) )
					{
						mSoftwareUpdateUrl = new Uri ( url );
					}
				}
				return mSoftwareUpdateUrl;
			}
		}

		#endregion

		#region update timing

		/// <summary>
		/// Only the time of day of the setting is used. A value that is not a DateTime gives
		/// midnight.
		/// </summary>
		private TimeSpan StartCycleDay
		{
			get
			{
				if ( !mStartCycleDay.HasValue )
				{
					if ( mUpdateCenterApp?.AppSettings != null )
					{
						var value = mUpdateCenterApp.AppSettings.GetValue ( "updatecenterstartcycleday" );
						var startCycleDay = value is DateTime dateTime ? dateTime : DateTime.MinValue;
						mStartCycleDay = startCycleDay.TimeOfDay;
					}
				}
				return mStartCycleDay.Value;
			}
		}

		/// <summary>
		/// Accepts -1, meaning the last day of the month, or 1 to 28. Any other or unreadable value
		/// becomes 1; for example 31 becomes 1.
		/// </summary>
		private int StartCycleMonth
		{
			get
			{
				if ( mStartCycleMonth == 0 )
				{
					try
					{
						mStartCycleMonth = (int)mUpdateCenterApp.AppSettings.GetValue ( "updatecenterstartcyclemonth" );
					}
					catch {}

					if ( mStartCycleMonth == 0 || mStartCycleMonth < -1 || mStartCycleMonth > 28 )
					{
						mStartCycleMonth = 1;
					}
				}
				return mStartCycleMonth;
			}
		}

		/// <summary>
		/// Values 0 to 6 map to DayOfWeek, with 0 as Sunday. A missing or out-of-range value gives
		/// Monday (1).
		/// </summary>
		private DayOfWeek StartCycleWeek
		{
			get
			{
				if ( !mStartCycleWeek.HasValue )
				{
					var i = mUpdateCenterApp?.AppSettings?.GetValue ( "updatecenterstartcycleweek" ) as int?;
					mStartCycleWeek = (DayOfWeek)(i == null || i < 0 || i > 6 ? 1 : i.Value);
				}
				return mStartCycleWeek.Value;
			}
		}

		/// <summary>
		/// An empty setting leaves Undefined, so the setting is read again next time and the cycle
		/// start is MaxValue. A name that does not parse falls back to Day.
		/// </summary>
		private UpdateCycleEnum UpdateCycle
		{
			get
			{
				if ( mUpdateCycle == UpdateCycleEnum.Undefined )
				{
					if ( mUpdateCenterApp?.AppSettings != null )
					{
						var cycle = mUpdateCenterApp.AppSettings.GetValue ( "updatecenterupdatecycle" ) as string;
						if ( !string.IsNullOrEmpty ( cycle ) && !Enum.TryParse ( cycle, true, out mUpdateCycle ) )
						{
							mUpdateCycle = UpdateCycleEnum.Day;
						}
					}
				}
				return mUpdateCycle;
			}
		}

		private Uri UpdateInfoXmlUrl
		{
			get
			{
				if ( mUpdateInfoXmlUrl == null )
				{
					var url = mUpdateCenterApp?.AppSettings?.GetValue ( "updatecenterupdateurl" ) as string;
					if ( !string.IsNullOrEmpty ( url ) )
					{
						mUpdateInfoXmlUrl = new Uri ( url );
					}
				}
				return mUpdateInfoXmlUrl;
			}
		}

		#endregion

		/// <summary>
		/// Copies each data folder into a backup folder inside it: DbConfigPath, FixturesPath,
		/// ImplIntsPath and the machine tools folder. The affected machine tools' Oma folders go
		/// into per-tool subfolders under a shared ucBackup folder. The resulting paths are kept in
		/// fields for LaunchExe. The first backup of a session goes under a 14-digit timestamp;
		/// later ones replace a hidden temp folder.
		/// </summary>
		private void CreateDatabaseBackup ( IEnumerable<ComponentTreeItem> affectedComponents, ReportProgressAction reportProgress )
		{
			string currentSubfolderName;
			string backup ( string path, string subfolderName )
			{
				string pathToBackup, pathToBackupFolder;
				// A subfolder name marks a per-machine-tool backup. It goes under the shared
				// ucBackup folder in a folder named after the tool's ID, with an origin file. Any
				// other backup lives in the data folder's own ucBackup.
				var doCreateComponentBackup = subfolderName != null;
				if ( doCreateComponentBackup )
				{
					pathToBackupFolder = GetAbsolutePath ( ".." + Path.DirectorySeparatorChar + FoldernameUcBackup );
					pathToBackup = Path.Combine ( pathToBackupFolder, currentSubfolderName, subfolderName );
				}
				else
				{
					pathToBackupFolder = Path.Combine ( path, FoldernameUcBackup );
					pathToBackup = Path.Combine ( pathToBackupFolder, currentSubfolderName );
				}

				if ( !mIsFirstBackupInThisSession )                                // if this backup was already updated, delete its previous version and start over
				{
					FileSystemUtil.DeleteDirectorySync ( pathToBackup, 5000 );
				}

				var newDirInfo = Directory.CreateDirectory ( pathToBackup );
				if ( !mIsFirstBackupInThisSession )                                // only first backup should occur during regular operation - all the others should be hidden as they are intended to be used in exceptional situations only like a errornous application update
				{
					newDirInfo.Attributes |= FileAttributes.Hidden;
				}

				// Excluding both backup folder names keeps a backup from copying itself or older
				// backups.
				FileSystemUtil.CopyDirectoryContent ( path, pathToBackup, new[] { FoldernameUcBackup, FoldernameDbBackup } );

				if ( doCreateComponentBackup )
				{
					File.WriteAllText ( Path.Combine ( pathToBackup, FilenameOrigin ), path );
				}

				// Only folders whose path contains 14 digits in a row, the timestamp folders, are
				// pruned. They are sorted newest first by name and the first MaxBackups are kept.
				// Example: MaxBackups 3 and five timestamp folders deletes the two oldest. The
				// temp folder is never pruned.
				var subFoldersWithoutLast = Directory.EnumerateDirectories ( pathToBackupFolder )
					.Where ( s => Regex.IsMatch ( s, "[0-9]{14}" ) )
					.OrderByDescending ( s => s.ToLower ( ) ).Skip ( MaxBackups );
				foreach ( var subFolderToDelete in subFoldersWithoutLast )
				{
					try
					{
						FileSystemUtil.DeleteDirectoryContent ( subFolderToDelete );
						Directory.Delete ( subFolderToDelete, true );
					}
					catch {}
				}

				return pathToBackup;
			}

			if ( mIsFirstBackupInThisSession )
			{
				var now  = DateTime.Now;
				// Zero-padded year, month, day, hour, minute and second give a 14-digit name that
				// sorts by time as plain text.
				currentSubfolderName = now.Year.ToString ( "D4" ) + now.Month.ToString ( "D2" ) + now.Day.ToString ( "D2" )
					+ now.Hour.ToString ( "D2" ) + now.Minute.ToString ( "D2" ) + now.Second.ToString ( "D2" );
			}
			else
			{
				currentSubfolderName = "temp";
			}

			mCurrentDbConfigBackupPath = backup ( DbConfigPath, null );
			reportProgress?.Invoke ( 20, null );

			mCurrentFixturesBackupPath = backup ( FixturesPath, null );
			reportProgress?.Invoke ( 40, null );

			mCurrentImplIntsBackupPath = backup ( ImplIntsPath, null );
			reportProgress?.Invoke ( 60, null );

			mCurrentMdfBackupPath = backup ( MachinetoolSet.MachineToolsPath, null );
			reportProgress?.Invoke ( 80, null );

			mCurrentOmaBackupPath = null;
			// Every affected tool is backed up under the same session folder. Only the last
			// returned path is kept, and its parent is what Restore later walks through the origin
			// files.
			foreach ( var machinetool in GetMachinetoolsToBackup ( affectedComponents ) )
			{
				mCurrentOmaBackupPath = backup ( machinetool.OmaPath, machinetool.ID );
			}

			if ( mCurrentOmaBackupPath != null )
			{
				mCurrentOmaBackupPath = new DirectoryInfo ( mCurrentOmaBackupPath ).Parent.FullName;
			}

			// From here on, backups in this session replace the hidden temp folder.
			mIsFirstBackupInThisSession = false;
		}

		/// <summary>
		/// Finds each affected component in the database by case-insensitive ID and binds every
		/// machine tool content reference it holds. The HashSet keeps tools reached through several
		/// components once, by Machinetool equality.
		/// </summary>
		private HashSet<Machinetool> GetMachinetoolsToBackup ( IEnumerable<ComponentTreeItem> affectedComponents )
		{
			var result = new HashSet<Machinetool>();
			var machinetoolClassName = Machinetool.ClassName;
			foreach ( var item in affectedComponents )
			{
				var affectedComponentId = item.Id.ToLower();
				var component = new DatabaseComponentSet().GetAll().FirstOrDefault( d => d.ID.ToLower() == affectedComponentId );
				if ( component != null )
				{
					foreach ( var contentRef in component.GetContent().Where( c => c.ContentClassName.ToLower() == machinetoolClassName && c.CanBindContent ) )
					{
						if ( contentRef.BindContent( true ) is Machinetool machinetool )
						{
							result.Add( machinetool );
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Backs up first, on the first 30 % of the bar, then removes each component's database
		/// entry and saves once. An exception after the hot phase began leads to a rollback
		/// relaunch; before that, only an error message is shown.
		/// </summary>
		public void UninstallComponents ( IEnumerable<ComponentTreeItem> componentsToUninstall )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered" );

			mIsHotPhase      = false;
			string currentComponentName = null;
			try
			{
				var caption = componentsToUninstall.Skip ( 1 ).Any ( ) ? new LocString ( "UpdateCenter_Caption_Uninstalling", "Uninstalling components" ) : new LocString ( "UpdateCenter_Caption_Uninstalling1", "Uninstalling component" );
				var waitDialog = new WaitForProcessModal ( ( isCancelled, reportProgress ) =>
				{
					var locString = new LocString( "UpdateCenter_Status_CreatingDatabaseBackup", "Creating database backup..." );
					reportProgress?.Invoke( 0, locString );
					logger.Log_Debug( locString.GetString() );
					// The backup's 0 to 100 progress is squeezed into 0 to 30, so 80 becomes 24.
					CreateDatabaseBackup( componentsToUninstall, ( p, s ) => reportProgress.Invoke( p * 30 / 100, null ) );

					var componentSet = new DatabaseComponentSet( );
					mIsHotPhase            = true;
					for ( var i = 0; i < componentsToUninstall.Count(); i++ )
					{
						// delete the selected components
						var item = componentsToUninstall.ElementAt( i );
						currentComponentName = item.Title;

						locString = new LocString( "UpdateCenter_Status_UninstallingComponent", "Uninstalling component [componentname]..." );
						locString.InsertParameter( "componentname", currentComponentName.EnsureQuotesForWhitspaces() );
						// Example with 4 components: 30, 47, 65 and 82 %.
						reportProgress?.Invoke( 30 + 70 * i / componentsToUninstall.Count(), locString );

						if ( item.DatabaseComponent != null )
						{
							componentSet.Remove ( item.DatabaseComponent, true );
							item.DatabaseComponent = null;
						}
					}
					componentSet.SaveAll();
					mIsHotPhase = false;
				}, MainWindow )
				{
					CaptionText                    = caption,
					IsCancelButtonDisplayed        = false,
					IsElapsedTimeDisplayed         = false,
					PreparingStatusMessage         = new LocString( "UpdateCenter_Status_Preparing", "Preparing..." )
				};
				waitDialog.Run ( );
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( ex.Message );
				if ( mIsHotPhase )
				{
					InitiateDatabaseRollback ( currentComponentName, false );
				}
				else
				{
					ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
				}
				return;
			}

			logger.Log_Debug ( "passed" );
		}

		/// <summary>
		/// Runs in a fixed order. First backup, a fresh download folder, all downloads, all
		/// extractions and deleting the zips. Then the hot phase: for updates each old component is
		/// removed, all component files are imported in one step, imported components are linked to
		/// their tree items, and everything is saved. Downloads and extraction finish before any
		/// database change, so a failure there leaves the database untouched.
		/// </summary>
		private void InstallComponentsDoWork ( IsCancelledFunc isCancelled, ReportProgressAction reportProgress )
		{
			var logger = new Logger ( GetType ( ) );
			var locString = new LocString ( "UpdateCenter_Status_CreatingDatabaseBackup", "Creating database backup..." );
			reportProgress?.Invoke ( 0, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			// The backup uses 0 to 10 % of the bar; for example its 60 becomes 6.
			CreateDatabaseBackup ( mComponentsToInstall, ( p, s ) => reportProgress.Invoke ( p * 10 / 100, null ) );

			locString = new LocString ( "UpdateCenter_Status_DeletingDownloadDirectory", "Deleting download directory..." );
			reportProgress?.Invoke ( 10, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			var downloadPath = GetAbsolutePath ( PathDownload );
			FileSystemUtil.DeleteDirectorySync ( downloadPath, 5000 );

			locString = new LocString ( "UpdateCenter_Status_CreatingDownloadDirectory", "Creating download directory..." );
			reportProgress?.Invoke ( 11, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			Directory.CreateDirectory ( downloadPath );

			var componentInfos = new List<ComponentInfo> ( );
			foreach ( var item in mComponentsToInstall )
			{
				// Example: a package URL ending in /pkg/comp.zip is saved as comp.zip in the
				// download folder and extracted to a comp folder beside it.
				var pathToZipFile = Path.Combine ( downloadPath, Path.GetFileName ( item.PackageDownloadLocation.LocalPath ) );
				componentInfos.Add (
						new ComponentInfo
						{
								TreeItem               = item,
								DownloadLocation       = item.PackageDownloadLocation,
								PathToZipFile          = pathToZipFile,
								PathToUnzippedFolder   = Path.Combine ( Path.GetDirectoryName ( pathToZipFile ), Path.GetFileNameWithoutExtension ( pathToZipFile ) ),
						}
					);
			}
			var numTreeItems = componentInfos.Count;

			var webClient = new WebClient ( );
			int i;
			for ( i = 0; i < componentInfos.Count; i++ )
			{
				var componentInfo = componentInfos[i];
				locString = new LocString ( "UpdateCenter_Status_Downloading", "Downloading [url]..." );
				locString.InsertParameter ( "url", componentInfo.DownloadLocation.ToString ( ) );
				// Downloads use 12 to 18 %: with 3 packages the steps are 12, 14 and 16.
				reportProgress?.Invoke ( 12 + 6 * i / numTreeItems, locString );
				logger.Log_Debug ( locString.GetString ( ) );
				webClient.DownloadFile ( componentInfo.DownloadLocation, componentInfo.PathToZipFile );
			}

			for ( i = 0; i < componentInfos.Count; i++ )
			{
				var componentInfo = componentInfos[i];
				locString = new LocString ( "UpdateCenter_Status_Extracting", "Extracting [filename]..." );
				locString.InsertParameter ( "filename", Path.GetFileName ( componentInfo.DownloadLocation.LocalPath ).EnsureQuotesForWhitspaces() );
				reportProgress?.Invoke ( 18 + 4 * i / numTreeItems, locString );
				logger.Log_Debug ( locString.GetString ( ) );
				ZipFile.ExtractToDirectory ( componentInfo.PathToZipFile, componentInfo.PathToUnzippedFolder );
			}

			foreach ( var componentInfo in componentInfos )
			{
				locString = new LocString ( "UpdateCenter_Status_DeletingFile", "Deleting file [filename]..." );
				locString.InsertParameter ( "filename", Path.GetFileName ( componentInfo.DownloadLocation.LocalPath ).EnsureQuotesForWhitspaces() );
				reportProgress?.Invoke ( 22, locString );
				logger.Log_Debug ( locString.GetString ( ) );
				File.Delete ( componentInfo.PathToZipFile );
			}

			var componentSet = new DatabaseComponentSet ( );
			i                = 0;
			// From here on an exception leads InstallComponents to roll back the database.
			mIsHotPhase      = true;
			var filesToImport = new List<string> ( );
			foreach ( var componentInfo in componentInfos )
			{
				mCurrentComponentName = componentInfo.TreeItem.Title;
				if ( mIsUpdate )
				{
					// delete the selected components
					locString = new LocString ( "UpdateCenter_Status_UninstallingComponent", "Uninstalling component [componentname]..." );
					locString.InsertParameter ( "componentname", componentInfo.TreeItem.Title.EnsureQuotesForWhitspaces() );
					reportProgress?.Invoke ( 23, locString );
					logger.Log_Debug ( locString.GetString ( ) );

					// Each old component is removed and saved before the import. A failed import
					// therefore leaves it removed until the rollback restores the backup.
					componentSet.Remove ( componentInfo.TreeItem.DatabaseComponent, true );
					componentSet.SaveAll ( );
				}

				// Only .hddbcomp files directly in the extracted folder are imported; subfolders
				// are not searched.
				filesToImport.AddRange ( new DirectoryInfo ( componentInfo.PathToUnzippedFolder ).EnumerateFiles ( "*.hddbcomp" ).Select ( f => f.FullName ).ToList ( ) );
			}

			// import all component dbs in one step!
			logger.Log_Debug ( "Importing " + string.Join ( ", ", filesToImport ) + "..." );
			// With a single file the status names the component. mCurrentComponentName then holds
			// the title of the last component in the loop.
			if ( filesToImport.Count == 1 )
			{
				locString = new LocString ( "UpdateCenter_Status_ImportingComponent", "Importing component [componentname]..." );
				locString.InsertParameter ( "componentname", mCurrentComponentName.EnsureQuotesForWhitspaces() );
			}
			else
			{
				locString = new LocString ( "UpdateCenter_Status_ImportingComponents", "Importing components..." );
			}
			reportProgress?.Invoke ( 24, locString );
			logger.Log_Debug ( locString.GetString ( ) );

			// Import progress fills 24 to 99 %, so 50 becomes 24 + 37 = 61.
			var import = new HDDBImport ( filesToImport, (p) => reportProgress.Invoke ( 24 + p * 75 / 100, null ) );
			import.ImportObjects ( true, false );

			// set ComponentXmlURL to use later for update checks
			foreach ( var componentInfo in componentInfos )
			{
				// Matches imported objects to tree items by exact ID and stores the component XML
				// URL for later update checks. Tree items without a match are left unchanged.
				for ( uint j = 0, n = import.NrOfImportedObjects ( ); j < n; j++ )
				{
					if ( import.ImportedObjectAt ( j ) is DatabaseComponent dbComp && dbComp.ID == componentInfo.TreeItem.Id )
					{
						dbComp.ComponentXmlURL = componentInfo.TreeItem.XmlDownloadLocation.ToString ( );
						componentInfo.TreeItem.DatabaseComponent = dbComp;
						break;
					}
				}
			}
			componentSet.SaveAll ( );

			mIsHotPhase = false;

			// kick download folder
			foreach ( var componentInfo in componentInfos )
			{
				locString = new LocString ( "UpdateCenter_Status_DeletingDirectory", "Deleting directory \"[dirname]\"..." );
				// The trimmed path's last name is shown; for example the download\comp folder is
				// shown as comp.
				locString.InsertParameter ( "dirname", Path.GetFileName ( Path.GetFileName ( componentInfo.PathToUnzippedFolder.TrimEnd ( Path.DirectorySeparatorChar ) ) ) );
				reportProgress?.Invoke ( 99, locString );
				logger.Log_Debug ( locString.GetString ( ) );
				try
				{
					// Delete errors here are ignored, because the database changes are already
					// saved.
					Directory.Delete ( componentInfo.PathToUnzippedFolder, true );
				}
				catch {}
			}
			locString = new LocString ( "UpdateCenter_Status_DeletingDownloadDirectory", "Deleting download directory..." );
			reportProgress?.Invoke ( 100, locString );
			logger.Log_Debug ( locString.GetString ( ) );
			try
			{
				Directory.Delete ( downloadPath, true );
			}
			catch {}
		}

		/// <summary>
		/// Informs the user unless in Silent mode or no name is known. It then relaunches on the
		/// components page with the current backup paths, which the new instance restores at
		/// startup, and shuts down with EXC_MANIPULATION.
		/// </summary>
		private void InitiateDatabaseRollback ( string componentName, bool isInstall )
		{
			if ( AppUiMode != UiMode.Silent && componentName != null )
			{
				var locString = isInstall ? new LocString ( "UpdateCenter_Error_InstallationFailed", "The installation of component [componentname] failed.\nClick OK to rollback the database to its last good state." ) : new LocString ( "UpdateCenter_Error_UninstallationFailed", "The uninstallation of component [componentname] failed.\nClick OK to rollback the database to its last good state." );
				locString.InsertParameter ( "componentname", componentName.EnsureQuotesForWhitspaces() );
				ShowCustomMessageBox ( locString.GetString ( ), InformationBoxIcon.Error );
			}
			LaunchExe ( Globals.GetInstance()
					.ExecutingAssemblyLocation, HelperMode.None, false, true, new List<string> {$"-{nameof(Page)}:{Page.Components}"} );
			Shutdown ( EXC_MANIPULATION ( ) );
		}

		/// <summary>
		/// With a destination, clears it except for its backup folders and copies the backup in,
		/// leaving out the origin file. Without one, src is a session folder of per-tool backups,
		/// and each subfolder's origin file names its destination. A subfolder without a readable
		/// origin file is skipped. A missing src does nothing.
		/// </summary>
		private void Restore ( string src, string dst = null )
		{
			if ( string.IsNullOrEmpty ( src ) || !Directory.Exists ( src ) )
			{
				return;
			}

			// multi-backup? find subfolders
			if ( dst == null )
			{
				foreach ( var subFolder in Directory.EnumerateDirectories ( src ) )
				{
					try
					{
						dst = File.ReadAllText ( Path.Combine ( subFolder, FilenameOrigin ) );
						Directory.CreateDirectory ( dst );
						Restore ( subFolder, dst );
					}
					catch {}
				}

				return;
			}

			FileSystemUtil.DeleteDirectoryContent ( dst, new[] { FoldernameUcBackup, FoldernameDbBackup } );
			FileSystemUtil.CopyDirectoryContent   ( src, dst, new[] { FilenameOrigin } );
		}

		/// <summary>
		/// Needs the app settings for the three paths, so it runs from OnFinalizeLoadAppSettings.
		/// </summary>
		private void RestoreDatabaseBackup ( )
		{
			Restore ( mCommandLineOptions.RestoreDbConfig, DbConfigPath );
			Restore ( mCommandLineOptions.RestoreFixtures, FixturesPath );
			Restore ( mCommandLineOptions.RestoreImplInts, ImplIntsPath );
		}

		private void RestoreMachinesBackup ( )
		{
			Restore ( mCommandLineOptions.RestoreMdf, MachinetoolSet.MachineToolsPath );
			Restore ( mCommandLineOptions.RestoreOma );
		}

		/// <summary>
		/// Moves the previous instance's log folder, named by -Log, into a log folder beside the
		/// application folder. A failed move is ignored.
		/// </summary>
		private void RescueLogFolder ( )
		{
			var pidLogPath = mCommandLineOptions.Log;
			if ( string.IsNullOrEmpty ( pidLogPath ) )
			{
				return;
			}

			var rescueLogsPath  = GetAbsolutePath ( "..\\log\\" );
			Directory.CreateDirectory ( rescueLogsPath );
			rescueLogsPath = Path.Combine ( rescueLogsPath, new DirectoryInfo ( pidLogPath ).Name );
			FileSystemUtil.MoveDirectory ( pidLogPath, rescueLogsPath );
		}

		/// <summary>
		/// Moves the rescued folder into this instance's log directory. The rescue folder is then
		/// deleted only if it is empty, since a non-recursive Directory.Delete fails otherwise and
		/// the error is swallowed.
		/// </summary>
		private void RestoreLogFolder ( )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered" );
			var pidLogPath = mCommandLineOptions.Log;
			if ( string.IsNullOrEmpty ( pidLogPath ) )
			{
				logger.Log_Debug ( "nothing to restore" );
				return;
			}

			var rescueLogsPath = GetAbsolutePath ( ".." + Path.DirectorySeparatorChar + "log" );
			if ( !Directory.Exists ( rescueLogsPath ) )
			{
				logger.Log_Debug ( "rescued log folder " + rescueLogsPath.EnsureQuotesForWhitspaces() + " doesn't exist" );
				return;
			}

			var oldLogDirName = new DirectoryInfo ( pidLogPath ).Name;
			var oldLogDirPath = Path.Combine ( rescueLogsPath, oldLogDirName );
			var actualPidSuccess = false;
			if ( Directory.Exists ( oldLogDirPath ) )
			{
				actualPidSuccess = FileSystemUtil.MoveDirectory ( oldLogDirPath, Path.Combine ( LogSettings.GetLogAppDirPath ( ), oldLogDirName ) );
			}

			if ( actualPidSuccess )
			{
				logger.Log_Debug ( "successfully restored previous log folder " + oldLogDirName.EnsureQuotesForWhitspaces() );
			}
			else
			{
				logger.Log_Debug ( "failed to restore previous log folder " + oldLogDirName.EnsureQuotesForWhitspaces() );
			}

			try
			{
				Directory.Delete ( rescueLogsPath );
			}
			catch {}
		}

		/// <summary>
		/// Without downloadPath, files go to the software update folder for installing. With one,
		/// the user chose the folder: files already there need confirmation, and items whose
		/// HasToBeDownloaded is false are copied from the software update folder. Each download
		/// goes to a temp name first. A failed file is recorded and the loop moves on. Returns
		/// false on cancel, on a refused overwrite or on an unexpected error.
		/// </summary>
		public bool DownloadSoftwareUpdates ( IEnumerable<SoftwareUpdateListItem> itemsToDownload, string downloadPath = null )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered downloadPath:" + downloadPath );
			if ( itemsToDownload.Any ( ) == false )
			{
				logger.Log_Debug ( "nothing to donwload" );
				return true;
			}

			var softwareUpdatePath = GetAbsolutePath ( PathSoftwareUpdate );
			bool isNotInstall;
			if ( String.IsNullOrEmpty ( downloadPath ) )
			{
				downloadPath = softwareUpdatePath;
				isNotInstall = false;
			}
			else
			{
				isNotInstall = true;
			}

			// check: existing files
			var softwareUpdateInfos = new List<SoftwareUpdateInfo> ( );
			foreach ( var item in itemsToDownload )
			{
				var filename = item.LocalFilename;
				var outPath = Path.Combine ( downloadPath, filename );
				filename = filename.EnsureQuotesForWhitspaces();
				// Items that map to the same file name are fetched once. The display name is the
				// key.
				if ( !softwareUpdateInfos.Any ( s => s.FilenameForDisplay == filename ) )
				{
					softwareUpdateInfos.Add ( new SoftwareUpdateInfo
					{
							FilenameForDisplay    = filename,
							TempSavePath          = outPath + ExtensionDownload,
							FinalSavePath         = outPath,
							FileSizeForProgress   = item.FileSize,
							Item                  = item
					} );
				}
			}

			if ( isNotInstall )
			{
				var filesAlreadyExisting = softwareUpdateInfos.Where ( s => File.Exists ( s.FinalSavePath ) );
				if ( filesAlreadyExisting.Any ( ) )
				{
					LocString locString;
					if ( filesAlreadyExisting.Count ( ) == 1 )
					{
						locString = new LocString ( "UpdateCenter_Message_FileAlreadyExists", "The following file already exists. Do you want to overwrite it?\n\n[filename]" );
						locString.InsertParameter ( "filename", filesAlreadyExisting.First().FinalSavePath );
					}
					else
					{
						locString = new LocString ( "UpdateCenter_Message_FilesAlreadyExist", "The following files already exist. Do you want to overwrite them?\n\n[filenames]" );
						locString.InsertParameter ( "filenames", string.Join ( "\n", filesAlreadyExisting.Select ( a => $"• {a.FinalSavePath}" ) ) );
					}

					if ( ShowCustomMessageBox ( locString.GetString ( ), InformationBoxButtons.OKCancel, InformationBoxIcon.Question ) != InformationBoxResult.OK )
					{
						logger.Log_Debug ( "user did not agree to overwrite" );
						return false;
					}
				}
			}

			// prepare cancel handling
			var numFiles = softwareUpdateInfos.Count;
			var caption  = numFiles == 1 ? new LocString ( "UpdateCenter_Message_DownloadingFile", "Downloading file" ) : new LocString ( "UpdateCenter_Message_DownloadingFiles", "Downloading files" );
			try
			{
				var failedDownloads = new List<string> ( );
				var waitDialog = new WaitForProcessModal ( ( isCancelled, reportProgress ) =>
				{
					Directory.CreateDirectory ( downloadPath );

					// handle transient 0 file size
					if ( softwareUpdateInfos.Select ( i => i.FileSizeForProgress == 0 ).Distinct ( ).Take ( 2 ).Count ( ) == 2 )
					{
						var averageFileSizeForProgress = (long)softwareUpdateInfos.Where ( i => i.FileSizeForProgress > 0 ).Select ( i => i.FileSizeForProgress ).Average ( );
						foreach ( var updateInfo in softwareUpdateInfos.Where ( i => i.FileSizeForProgress == 0 ) )
						{
							updateInfo.FileSizeForProgress = averageFileSizeForProgress;
						}
					}

					var index            = 0;
					var cumulativeSize   = 0L;
					var cumulativeSum    = softwareUpdateInfos.Sum ( i => i.FileSizeForProgress );
					var webClient        = new WebClient ( );
					webClient.DownloadProgressChanged    += OnDownloadProgressChanged;
					mIsCancelledFunc                      = isCancelled;
					mReportProgressAction                 = reportProgress;
					mCancellationTokenSource              = new CancellationTokenSource ( );
					// Cancelling the token cancels the client's async download. CancelAfter is
					// re-armed before each file and on each progress event, so it works as an
					// inactivity timeout.
					mCancellationTokenSource.Token.Register (webClient.CancelAsync);
					mCancellationTokenSource.CancelAfter ( NumDownloadTimeoutMilliseconds );
					foreach ( var softwareUpdateInfo in softwareUpdateInfos )
					{
						if ( isCancelled ( ) )
						{
							break;
						}

						// A source that has already fired cannot be reused, so a new one is
						// created and linked to the client again.
						if ( mCancellationTokenSource.IsCancellationRequested )
						{
							mCancellationTokenSource = new CancellationTokenSource ( );
							mCancellationTokenSource.Token.Register (webClient.CancelAsync);
						}
						mCancellationTokenSource.CancelAfter ( NumDownloadTimeoutMilliseconds );

						// Each file gets a slice of the bar: by count when all sizes are 0,
						// otherwise by cumulative size. Example with sizes 100, 200 and 300: the
						// second file starts at 16 % and spans 50 - 16 = 34 points. By count with
						// three files, the second starts at 33 and spans 33.
						if ( cumulativeSum == 0 )
						{
							mStartPercentage   = index *100 / numFiles;
							mPercentageSpan    = (index + 1) * 100 / numFiles - mStartPercentage;
						}
						else
						{
							mStartPercentage    = (int)(cumulativeSize * 100 / cumulativeSum);
							mPercentageSpan     = (int)((cumulativeSize + softwareUpdateInfo.FileSizeForProgress) * 100 / cumulativeSum) - mStartPercentage;
						}

						var locString = new LocString ( "UpdateCenter_Message_FileIOfN", "[filename] ( file [i] of [n] )" );
						locString.InsertParameter ( "filename", softwareUpdateInfo.FilenameForDisplay );
						locString.InsertParameter ( "i", index + 1 );
						locString.InsertParameter ( "n", numFiles );
						reportProgress.Invoke ( mStartPercentage, locString );
						try
						{
							if ( isNotInstall && !softwareUpdateInfo.Item.HasToBeDownloaded )
							{
								File.Copy ( Path.Combine ( softwareUpdatePath, softwareUpdateInfo.Item.LocalFilename ), softwareUpdateInfo.FinalSavePath, true );
								reportProgress?.Invoke ( mStartPercentage + mPercentageSpan, null );
							}
							else
							{
								logger.Log_Debug ( $"downloading {softwareUpdateInfo.Item.Url}" );
								mFileSizeInBytes = softwareUpdateInfo.FileSizeForProgress;
								// The task completes from the client's DownloadFileCompleted event
								// and fails or is cancelled with it. Wait blocks this worker and
								// rethrows such an outcome as an AggregateException, which the
								// catch below handles.
								var task = webClient.DownloadFileTaskAsync ( softwareUpdateInfo.Item.Url, softwareUpdateInfo.TempSavePath );
								softwareUpdateInfo.Item.IsDownloading = true;
								task.Wait ( );
								logger.Log_Debug ( $"downloaded {softwareUpdateInfo.Item.Url}" );
								File.Delete ( softwareUpdateInfo.FinalSavePath );                // existence of target file is not guaranteed at all
								File.Move ( softwareUpdateInfo.TempSavePath, softwareUpdateInfo.FinalSavePath );
								if ( isNotInstall )
								{
									BackgroundThreads.AddAndStart ( new Task ( ( ) =>                 // move stuff to the software update folder so we won't have to download it again if the user runs the install procedure in one session
									{
										Directory.CreateDirectory ( softwareUpdatePath );
										File.Copy ( softwareUpdateInfo.FinalSavePath, Path.Combine ( softwareUpdatePath, softwareUpdateInfo.Item.LocalFilename ), true );
										softwareUpdateInfo.Item.IsDownloading = false;
									} ) );
								}
								else
								{
									softwareUpdateInfo.Item.IsDownloading = false;
								}
							}
						}
						catch ( Exception )
						{
							// A failed or cancelled file loses its temp file and is listed, and
							// the loop goes on. A cancel by the user ends the loop at the next
							// isCancelled check.
							softwareUpdateInfo.Item.IsDownloading = false;
							File.Delete ( softwareUpdateInfo.TempSavePath );
							failedDownloads.Add ( $"{softwareUpdateInfo.Item.Title} ({softwareUpdateInfo.Item.Url})" );
						}

						index++;
						cumulativeSize += softwareUpdateInfo.FileSizeForProgress;
					}
					// Cleared so that late progress events report nothing.
					mReportProgressAction    = null;
				}, MainWindow )
				{
					CaptionText             = caption,
					IsElapsedTimeDisplayed  = false,
					PreparingStatusMessage  = new LocString( "UpdateCenter_Status_Preparing", "Preparing..." ),
					RemainingTimeEstimationDelay = TimeSpan.FromSeconds( 3 ),
				};
				if ( !waitDialog.Run ( ) )
				{
					logger.Log_Debug ( "user cancelled the download or wifi switched off during download" );
					ShowCustomMessageBox ( TranslateStringID ( "UpdateCenter_Message_DownloadAborted", "Download aborted." ), InformationBoxIcon.Information );
					return false;
				}

				logger.Log_Debug ( "success" );
				// Only a download to a chosen folder reports its result here. For installing,
				// InstallSoftwareUpdates goes on and reports files that are still missing.
				if ( isNotInstall )
				{
					var locString = TranslateStringID ( "UpdateCenter_Message_DownloadFinished", "Download finished." );
					if ( failedDownloads.Any ( ) )
					{
						var failedDownloadsText = failedDownloads.Count == 1 ? new LocString ( "UpdateCenter_Message_DownloadFailed", "The following download failed:\n[files]" ) : new LocString ( "UpdateCenter_Message_DownloadsFailed", "The following downloads failed:\n[files]" );
						failedDownloadsText.InsertParameter ( "files", string.Join ( "\n", failedDownloads.Select ( m => $"• {m}" ) ) );

						locString += "\n\n" + failedDownloadsText.GetString ( );
					}

					ShowCustomMessageBox ( locString, InformationBoxIcon.Information );
				}
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( "Exception during download (this should never happen): " + ex.Message );
				ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
				return false;
			}

			return true;
		}

		/// <summary>
		/// Maps received bytes into the current file's slice and reports only when the percentage
		/// changes. Example: slice 16 + 34, file size 200, 100 bytes received gives 16 + 100 × 34 /
		/// 200 = 33. A cancel from the dialog cancels the token and so the download. Any other
		/// event pushes the timeout back.
		/// </summary>
		private void OnDownloadProgressChanged ( object sender, DownloadProgressChangedEventArgs e )
		{
			if ( mCancellationTokenSource.IsCancellationRequested )
			{
				return;
			}

			var result = mStartPercentage + (mFileSizeInBytes > 0 ? (int)(e.BytesReceived * mPercentageSpan / mFileSizeInBytes) : 0);
			if ( mPreviousPercentage != result )
			{
				mReportProgressAction?.Invoke ( result, null );
				mPreviousPercentage = result;
			}

			if ( mIsCancelledFunc ( ) )
			{
				mCancellationTokenSource.Cancel ( );
				return;
			}

			mCancellationTokenSource.CancelAfter ( NumDownloadTimeoutMilliseconds );
		}

		/// <summary>
		/// Downloads only items not already in the software update folder, comparing file names
		/// ignoring case. It stops running helpers, copies the helper and its libraries to TempPath
		/// and launches that copy elevated. The helper gets -Execute/-Params pairs, the software
		/// page and the language settings. The app shuts down only after the launch succeeds.
		/// </summary>
		public void InstallSoftwareUpdates ( IEnumerable<SoftwareUpdateListItem> itemsToInstall )
		{
			var logger = new Logger ( GetType ( ) );
			if ( DownloadSoftwareUpdates ( itemsToInstall.Where ( i => !FilesInSoftwareUpdateDirectory.Select ( f => Path.GetFileName ( f ).ToLower ( ) ).Contains ( i.LocalFilename.ToLower ( ) ) ) ) == false )
			{
				return;
			}

			KillHelperProcesses ( );
			var srcPath = GetAbsolutePath  ( "." );
			var filename = "melreLorHelper.exe";
			var destPath = Path.Combine ( TempPath, filename );
			File.Copy ( Path.Combine ( srcPath, filename ), destPath, true );
			File.Copy ( Path.Combine ( srcPath, "zalviNor.dll" ), Path.Combine ( TempPath, "zalviNor.dll" ), true );
			File.Copy ( Path.Combine ( srcPath, FilenameUtils ), Path.Combine ( TempPath, FilenameUtils ), true );
			File.Copy ( Path.Combine ( srcPath, FilenameUtilsNet ), Path.Combine ( TempPath, FilenameUtilsNet ), true );

			var softwareUpdateFilenames = new List<string> ( );
			var missingFilenames = new List<string> ( );
			foreach ( var item in itemsToInstall )
			{
				var path = Path.Combine ( GetAbsolutePath ( PathSoftwareUpdate ), item.LocalFilename );
				if ( !File.Exists ( path ) )
				{
					missingFilenames.Add ( path );
					continue;
				}

				// Each file found adds an -Execute: argument followed by its -Params: argument.
				softwareUpdateFilenames.Add ( "-Execute:" + path );
				softwareUpdateFilenames.Add ( "-Params:" + item.Parameters );
			}

			// If every file is missing, nothing is launched. If only some are missing, the user
			// decides whether to go on without them.
			if ( missingFilenames.Count > 0 )
			{
				if ( softwareUpdateFilenames.Count == 0 )
				{
					ShowCustomMessageBox ( TranslateStringID ( "UpdateCenter_Message_AllDownloadedFilesMissing", "All downloaded files are missing.\nThere is nothing to install." ), InformationBoxIcon.Error );
					return;
				}

				var missingFilesText = missingFilenames.Count == 1
						? new LocString ( "UpdateCenter_Message_DownloadedFileMissing", "The following downloaded file is missing:\n[files]\n\nContinue anyway?" )
						: new LocString ( "UpdateCenter_Message_DownloadedFilesMissing", "The following downloaded files are missing:\n[files]\n\nContinue anyway?" );

				missingFilesText.InsertParameter ( "files", string.Join ( "\n", missingFilenames.Select ( m => $"• {m}" ) ) );
				if ( ShowCustomMessageBox ( missingFilesText.GetString ( ), InformationBoxIcon.Question, InformationBoxButtons.OKCancel ) != InformationBoxResult.OK )
				{
					return;
				}
			}

			softwareUpdateFilenames.Add ( $"-{nameof(Page)}:{Page.Software}" );
			softwareUpdateFilenames.Add ( "-LanguageFilePath:" + mLanguageFilePath );
			softwareUpdateFilenames.Add ( "-LanguageFileName:" + mLanguageFileName );
			softwareUpdateFilenames.Add ( "-LanguageId:"       + mLanguageId );

			try
			{
				LaunchExe ( destPath, HelperMode.SoftwareUpdate, false, true, softwareUpdateFilenames, true );
				Shutdown ( EXC_VERSION ( ) );
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( $"Exception in {nameof(LaunchExe)}({destPath}): {ex.Message}" );
				ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
			}
		}

		/// <summary>
		/// Empty when the folder does not exist, so callers need not check first.
		/// </summary>
		private IEnumerable<string> FilesInSoftwareUpdateDirectory
		{
			get
			{
				var directory = GetAbsolutePath ( PathSoftwareUpdate );
				return Directory.Exists ( directory ) ? Directory.EnumerateFiles ( directory ) : Enumerable.Empty<string> ( );
			}
		}

		private string GetAbsolutePath ( string relativePath )
		{
			return new DirectoryInfo ( Globals.GetInstance().ExecutingAssemblyLocation + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar + relativePath ).FullName;
		}

		/// <summary>
		/// Kills every process with the helper's name and waits for each to exit, so its files can
		/// be replaced or deleted afterwards.
		/// </summary>
		private void KillHelperProcesses ( )
		{
			foreach ( var process in Process.GetProcessesByName ( "melreLorHelper" ) )
			{
				process.Kill ( );
				process.WaitForExit ( );
			}
		}

		/// <summary>
		/// Rebuilds the current command line for a child process. It drops the per-run arguments
		/// (-Pid, -Log, every -Restore argument, -RetryCnt, -SelfCall, and -Page or -UiMode if
		/// asked) and adds fresh ones: this process id, -SelfCall, the helper mode, this log folder
		/// and the current backup paths. A silent relaunch that carries backups increments
		/// -RetryCnt. The extra arguments come last.
		/// </summary>
		private void LaunchExe ( string filename, HelperMode mode = HelperMode.None, bool removeUiModeParam = false, bool removePageParam = false, List<string> additionalCommandLineArgs = null, bool runAsAdmin = false )
		{
			var logger = new Logger ( GetType ( ) );
			var args = CommandLineArgs.Where ( a => !a.StartsWithNonCaseSensitive ( "-Pid:" ) && !a.StartsWithNonCaseSensitive ( "-Log:" ) && !a.StartsWithNonCaseSensitive ( "-RestoreDbConfig:" ) && !a.StartsWithNonCaseSensitive ( "-RestoreFixtures:" ) && !a.StartsWithNonCaseSensitive ( "-RestoreImplInts:" ) && !a.StartsWithNonCaseSensitive ( "-RestoreMdf:" ) && !a.StartsWithNonCaseSensitive ( "-RestoreOma:" ) && !a.StartsWithNonCaseSensitive ( "-RetryCnt:" ) && (!removePageParam || !a.StartsWithNonCaseSensitive ( $"-{nameof(Page)}:" )) && (!a.EqualsNonCaseSensitive ( "-SelfCall" )) && (!removeUiModeParam || !a.StartsWithNonCaseSensitive ( $"-{nameof(UiMode)}:" )) ).ToList ( );

			args.Add ( $"-Pid:{Process.GetCurrentProcess().Id}" );
			args.Add ( "-SelfCall"                                 );
			if ( mode != HelperMode.None )
			{
				args.Add ( $"-{nameof(HelperMode)}:{mode}" );
			}
			args.Add ( "-Log:" + LogSettings.GetLogAppModuleDirPath ( ) );

			var doRetry = false;
			if ( !string.IsNullOrEmpty ( mCurrentDbConfigBackupPath ) )
			{
				doRetry = true;
				args.Add ( "-RestoreDbConfig:" + mCurrentDbConfigBackupPath );
			}

			if ( !string.IsNullOrEmpty ( mCurrentFixturesBackupPath ) )
			{
				doRetry = true;
				args.Add ( "-RestoreFixtures:" + mCurrentFixturesBackupPath );
			}

			if ( !string.IsNullOrEmpty ( mCurrentImplIntsBackupPath ) )
			{
				doRetry = true;
				args.Add ( "-RestoreImplInts:" + mCurrentImplIntsBackupPath );
			}

			if ( !string.IsNullOrEmpty ( mCurrentMdfBackupPath ) )
			{
				doRetry = true;
				args.Add ( "-RestoreMdf:" + mCurrentMdfBackupPath );
			}

			if ( !string.IsNullOrEmpty ( mCurrentOmaBackupPath ) )
			{
				doRetry = true;
				args.Add ( "-RestoreOma:" + mCurrentOmaBackupPath );
			}

			if ( doRetry && AppUiMode == UiMode.Silent )
			{
				args.Add ( "-RetryCnt:" + (mCommandLineOptions.RetryCnt + 1) );
			}

			if ( additionalCommandLineArgs?.Count > 0 )
			{
				args.AddRange ( additionalCommandLineArgs );
			}

			// The arguments are escaped into one command-line string for ProcessStartInfo.
			var argsString = CommandLineUtil.EscapeArguments ( args.ToArray ( ) );
			var filenameForDisplay = filename.EnsureQuotesForWhitspaces();
			var msgStr = "launching " + filenameForDisplay;
			var startInfo = new ProcessStartInfo ( filename, argsString)
				{
					UseShellExecute  = false,
					WorkingDirectory = GetAbsolutePath ( "." )
				};
			// Running as admin needs shell execute with the runas verb, which asks for elevation.
			if ( runAsAdmin )
			{
				msgStr += " as admin";
				startInfo.UseShellExecute = true;
				startInfo.Verb = "runas";
			}

			logger.Log_Debug ( msgStr );
			Process.Start ( startInfo );
			logger.Log_Debug ( "launch " + filenameForDisplay + " done" );
		}

		#endregion
	}
}
