/*
 * Runs a tray-resident host that picks up batch packages from a watched folder and hands them to a
 * batch processor, with an optional main window. OnStartup is a fixed pipeline: check the command
 * line, build and initialize the ProductionCenterApp base (licensing, settings, overlay,
 * language), allow only one running instance, show queued startup messages, then connect the
 * Batches list, BatchProcessor and FolderWatcher events to the tray icon and the window's view
 * model. The commands share the IsShowingModalDialog flag, which disables About, Exit and Settings
 * while a dialog is open; each command's Tag links it to its tray menu item so that item follows
 * it. Events from worker threads reach the UI through Dispatch. ExitApplication is the single
 * teardown path, used by the Exit command, by early startup failures and when the user's session
 * ends.
 */
using DataBinding;
using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Dental.Commands;
using Sylenix.Dental.OK4;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using valleDex.AppLogic;
using valleDex.Commands;
using valleDex.Controls;
using valleDex.DataBinding;
using valleDex.Model;
using valleDex.Resources;
using landaRex;
using fmWPF = zalviNor;
using zalviNor;
using zalviNor.Commands;
using zalviNor.Controls;
using zalviNor.Image;
using zalviNor.MessageBox;
using InfoBox;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using wf = System.Windows.Forms;
using interfaceBase = fmInterfaceBase;
using Application = System.Windows.Application;

namespace valleDex
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Attributes

        /// <summary>
        /// Created in InitNotifyIcon, which runs late in OnStartup; it stays null if startup stops
        /// earlier, which is why ShowBalloonTip and UpdateNotifyIconText check for null.
        /// </summary>
        private wf.NotifyIcon mNotifyIcon;
        /// <summary>
        /// Pause and Play are both in the menu; UpdateNotifyIconPlayPause keeps exactly one of them
        /// visible, based on BatchProcessor.State.
        /// </summary>
        private wf.ToolStripItem mMenuItemPause;
        private wf.ToolStripItem mMenuItemPlay;
        private wf.ToolStripItem mMenuItemShow;
        /// <summary>
        /// Base application object, created in OnStartup only after the command line check passes,
        /// so ExitApplication reaches it through ?. in case it is still null.
        /// </summary>
        private ProductionCenterApp mApp;
        private ProductionCenterWindow mProductionCenterWindow;
        private FolderWatcher mFolderWatcher;
        /// <summary>
        /// Set only by OnRunningProcessesCountChanged for automatic shutdown, so that Execute_Exit
        /// skips the Yes/No confirmation.
        /// </summary>
        private bool mOmitConfirmExit;
        private CommandLineOptions mCommandLineOptions;
        private bool mIsShowingModalDialog;
        /// <summary>
        /// Lazy caches for ProdClass and ProductContext; zero means the value is not determined
        /// yet, so it is looked up again on the next read.
        /// </summary>
        private int mProdClass, mProductContext;
        /// <summary>
        /// Set by OnBatchAdded, then read and cleared by OnDataChanged, so new batches are
        /// re-sorted once per folder change instead of once per file.
        /// </summary>
        private bool mIsBatchAdded;
        /// <summary>
        /// Installed version, parsed on the first call to CheckHyperDentVersion and reused
        /// afterwards; 0.0 if it could not be parsed.
        /// </summary>
        private Version mHyperDentBbVersion;

        #endregion // Attributes

        #region Constructors

        /// <summary>
        /// About, Exit and Settings hook CanExecuteChanged to OnCanExecuteChanged so their tray
        /// menu items are enabled and disabled with them; PlayPause and Show have no CanExecute
        /// check and always run.
        /// </summary>
        public App()
        {
            AboutCommand = new RelayCommand(new KeyGesture(Key.F12), Execute_About, CanExecute_About);
            AboutCommand.CanExecuteChanged += OnCanExecuteChanged;
            ExitCommand = new RelayCommand(new KeyGesture(Key.E, ModifierKeys.Control), Execute_Exit, CanExecute_Exit);
            ExitCommand.CanExecuteChanged += OnCanExecuteChanged;
            PlayPauseCommand = new RelayCommand(new KeyGesture(Key.P, ModifierKeys.Control), Execute_PlayPause);
            SettingsCommand = new RelayCommand(new KeyGesture(Key.F4), Execute_Settings, CanExecute_Settings);
            SettingsCommand.CanExecuteChanged += OnCanExecuteChanged;
            ShowCommand = new RelayCommand(Execute_Show);

            /// Mad workaround - otherwise app may crash on exit due to wf.Mouse.
            SystemEvents.SessionEnding += (s, e) => ExitApplication();
        }

        #endregion // Constructors

        #region Functions

        /// <summary>
        /// Each failure path ends with Shutdown and its own ExitCode and returns at once; when
        /// started with AutoStart, error boxes are left out so the process never waits for input.
        /// </summary>
        private void OnStartup(object sender, StartupEventArgs args)
        {
            // Set before any OpenMP-based native code reads it; the passive policy makes idle
            // OpenMP worker threads sleep instead of spinning.
            Environment.SetEnvironmentVariable("OMP_WAIT_POLICY", "passive");
            // WPF formats bound values with en-US by default; overriding the language metadata
            // makes numbers and dates follow the user's current culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

            // Must run before anything that reads AppId. On failure, ExitApplication copes with
            // mApp and the window still being null.
            if (!CheckCommandLine())
            {
                ExitApplication();
                return;
            }

            InitializeComponent();
            wf.Application.EnableVisualStyles();
            wf.Application.SetCompatibleTextRenderingDefault(false);

            /// Workaround to display tooltips even on disabled controls.
            ToolTipService.ShowOnDisabledProperty.OverrideMetadata(typeof(Control), new FrameworkPropertyMetadata(true));

            /// Prevent tool tips from being closed
            /// See https://stackoverflow.com/a/2997429 and https://stackoverflow.com/a/3114055
            ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject), new FrameworkPropertyMetadata(Int32.MaxValue));

            // Subscribed before any code asks for the Globals instance, so the first request is
            // served by OnCreateGlobalsInstance.
            Globals.CreateGlobalsInstance += OnCreateGlobalsInstance;

            var initializationMessages = new List<InitMessage>();

            mApp = new ProductionCenterApp(this.CommandLineOptions.AppId, this.CommandLineOptions.Overlay);

            /// This is a workaround to notify the base app of the command line parameters.
            Environment.GetCommandLineArgs().Skip(1).ForEach(a => mApp.AddCommandlineParameter(a));

            // The feature list passed to licensing depends on AppId; any AppId other than the two
            // listed gets an empty list.
            int[] features = null;

            switch(this.CommandLineOptions.AppId)
            {
                case "hyperDENTCP":
                    features = new int[] { 3, 1 };
                    break;
                case "hyperDENTXPR":
                    features = new int[] { 2, 3, 1 };
                    break;
                default:
                    features = new int[] {};
                    break;
            }
            mApp.InitLicensingFromLicenseCenter("hyperDENT_BB", features);

            // In AutoStart mode CheckLicense may block here for up to a minute while it retries. A
            // failed check only queues an error message in interactive mode; the message is shown
            // further down and then ends the app.
            if (!CheckLicense() && !this.CommandLineOptions.AutoStart)
            {
                initializationMessages.Add(new InitMessage(new LocString("Msg_Title_Error", "Error"),
                                            new LocString("Msg_NoLicE", "No license found"), wf.MessageBoxButtons.OK, wf.MessageBoxIcon.Error));
            }

            // The order matters: overlay, class model, settings, directory check, then
            // finalization. Any exception in these steps is fatal.
            try
            {
                mApp.InitOverlay(null);
                mApp.InitClassModel();
                mApp.LoadAppSettings();
                mApp.CheckConfigDirectories();
                mApp.FinalizeInitialization();
            }
            catch (Exception)
            {
                // The result of AppChecks.CheckConfigDirs picks which message and exit code are
                // used: the missing-configuration-directory case or the unusable-global-settings
                // case.
                if (AppChecks.CheckConfigDirs())
                {
                    if (!this.CommandLineOptions.AutoStart)
                    {
                        ShowMessageBox(string.Format("Configuration paths are missing - Please check base application. {0} will close.", AppSettings.ApplicationName), wf.MessageBoxIcon.Error);
                    }
                    Shutdown(ExitCode.EXC_CONFIGDIR());
                }
                else
                {
                    if (!this.CommandLineOptions.AutoStart)
                    {
                        ShowMessageBox(string.Format("Global settings are corrupt, missing or inaccessible. {0} will close.", AppSettings.ApplicationName), wf.MessageBoxIcon.Error);
                    }
                    Shutdown(ExitCode.EXC_GSETTINGS());
                }
                return;
            }

            try
            {
                // Failure here is not fatal; the app goes on with whatever language state it had
                // and only shows the error.
                if (mApp.AppSettings != null)
                {
                    if (mApp.AppSettings.OverlayId() != null)
                    {
                        LocString.SetOverlayId(mApp.AppSettings.OverlayId());
                    }
                    // Location is the exe file path, so the first ".." leaves the file name and
                    // the second leaves its folder. For example, C:\App\bin\valleDex.exe resolves
                    // to C:\App\config\Language\.
                    MultiLanguageUtil.SetLanguage(Path.Combine(Assembly.GetExecutingAssembly().Location, @"..\..\config\Language\"),
                      "language.loc", AppSettings.Language);
                }
            }
            catch (Exception e)
            {
                if (!this.CommandLineOptions.AutoStart)
                {
                    ShowMessageBox(e.Message, wf.MessageBoxIcon.Error);
                }
            }

            try
            {
                // Unlike the language setup, a failure to set the image overlay IDs shuts the
                // application down.
                if (mApp.AppSettings != null)
                {
                    ImageHandler.SetOverlayIDs(mApp.AppSettings.OverlayId(), mApp.AppSettings.InternalOverlayId());
                }
            }
            catch (Exception e)
            {
                if (!this.CommandLineOptions.AutoStart)
                {
                    ShowMessageBox(e.Message, InformationBoxIcon.Error);
                }
                Shutdown(ExitCode.EXC_SOFTWARE());
                return;
            }

            // Allows one instance per process name. A second start hands focus to the first one
            // and then exits with EXC_INSTRUN.
            var currentProcess = Process.GetCurrentProcess();
            if (currentProcess != null)
            {
                int currentProcId = currentProcess.Id;
                // Leaves out the current process by its ID, because the current process always
                // matches its own name.
                var runningProcess = Process.GetProcessesByName(currentProcess.ProcessName)?.FirstOrDefault(p => p.Id != currentProcId);
                if (runningProcess != null)
                {
                    IntPtr foundWindow = runningProcess.MainWindowHandle;
                    // A zero handle means the other instance has no main window to switch to, so
                    // only the message is shown, in interactive mode.
                    if (foundWindow == IntPtr.Zero)
                    {
                        if (!this.CommandLineOptions.AutoStart)
                        {
                            ShowMessageBox(MultiLanguageUtil.TranslateStringID("ProductionCenter_Error_ProcessAlreadyRunning", "An instance of GarraRen is already running in the background.\nOnly one instance of GarraRen can be started."), InformationBoxIcon.Error);
                        }
                    }
                    else
                    {
                        SwitchToThisWindow(foundWindow, true);
                    }

                    Shutdown(ExitCode.EXC_INSTRUN());
                    return;
                }
            }

            try
            {
                // Messages are shown in the order they were queued. One with an Error or Stop icon
                // ends the application right after it is shown, and the rest are skipped.
                foreach (var msg in initializationMessages.WhereNotNull())
                {
                    // New LocString copies are built so that the parameters below go into fresh
                    // objects and the queued message stays unchanged.
                    var caption = new LocString(msg.Caption.GetStringId(), msg.Caption.GetString());
                    var message = new LocString(msg.Message.GetStringId(), msg.Message.GetString());
                    if (msg.MessageParameters != null && msg.MessageParameters.Count > 0)
                    {
                        foreach (var key in msg.MessageParameters.Keys)
                        {
                            string value;
                            // Entries with a null or empty key are skipped; the others replace
                            // their [key] placeholder in the message text.
                            if (!string.IsNullOrEmpty(key) && msg.MessageParameters.TryGetValue(key, out value))
                            {
                                message.InsertParameter(key, value);
                            }
                        }
                    }
                    CustomMessageBox.ShowMessageBox(message.GetString() + msg.MessageSuffix, caption.GetString(), msg.Buttons, msg.Icon);
                    if (msg.Icon == wf.MessageBoxIcon.Error || msg.Icon == wf.MessageBoxIcon.Stop)
                    {
                        ExitApplication();
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while showing the queued messages is reported, and startup then
                // continues.
                var caption = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(e.Message, caption.GetString(), wf.MessageBoxButtons.OK, wf.MessageBoxIcon.Error);
            }

            // The window is created only after every check has passed; from here on ShowMessageBox
            // can use its view model and visibility.
            mProductionCenterWindow = new ProductionCenterWindow();

            // Clears the activity log directory before Batches.LoadFromLog reads from the log,
            // when the command line asks for it.
            if (this.CommandLineOptions.DeleteActivityLog)
                FileSystemUtil.DeleteDirectorySync(Globals.GetInstance().ActivityLogPath, 5000);
            Batches.LoadFromLog();
            mIsBatchAdded = false;
            // Subscribed after LoadFromLog, so a batch added during that load does not reach
            // OnBatchAdded or raise a balloon tip.
            Batches.BatchAdded += OnBatchAdded;

            InitNotifyIcon();

            BatchProcessor.RunningProcessesCountChanged += OnRunningProcessesCountChanged;
            BatchProcessor.BatchFinished += OnBatchFinished;
            // Sets the initial tooltip text, since the count and state events only fire on later
            // changes.
            UpdateNotifyIconText();

            // OnClosing shows the tray hint the first time the window closes.
            mProductionCenterWindow.Closing += OnClosing;
            AppGlobalsListener.ListenToAppGlobals();

            // Folder changes go to OnDataChanged, which feeds Batches and the window's view model.
            mFolderWatcher = new FolderWatcher();
            mFolderWatcher.DataChanged += OnDataChanged;

            // In interactive mode ShowDialog blocks OnStartup until the window closes. With
            // AutoStart only the tray icon appears; the window can be opened later through Show.
            if (!this.CommandLineOptions.AutoStart)
            {
                try
                {
                    mProductionCenterWindow.ShowDialog();
                }
                catch (Exception e)
                {
                    ShowMessageBox(e.Message, InformationBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// A missing or empty AppId is the only reason to reject the command line. The box appears
        /// even with AutoStart, because this check runs before any AutoStart test.
        /// </summary>
        private bool CheckCommandLine()
        {
            if (string.IsNullOrEmpty(this.CommandLineOptions.AppId))
            {
                ShowMessageBox(MultiLanguageUtil.TranslateStringID("ProductionCenter_Message_MissingCommandLine", "GarraRen has to be started with the -AppId: command line parameter.\n\nThe application will now close."), InformationBoxIcon.Error);
                return false;
            }
            else
            {
                return true;
            }
        }

        private void InitNotifyIcon()
        {
            // Tray context menu. Items are added in display order: Show, Pause, Play, a separator,
            // Settings, About, a separator, Exit.
            var menu = new wf.ContextMenuStrip();
            // The icon is loaded from the resources embedded in the running assembly, using a pack
            // URI built from the assembly's full name.
            mNotifyIcon = new wf.NotifyIcon
            {
                ContextMenuStrip = menu,
                Icon = new System.Drawing.Icon(Application.GetResourceStream(new Uri("pack://application:,,,/" + Application.ResourceAssembly.FullName + ";component/Resources/appIcon.ico", UriKind.Absolute)).Stream),
                Visible = true
            };

            mMenuItemShow = menu.Items.Add(interfaceBase::AppLogic.MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_Show", "Show"), Globals.GetImage("show_24"), (s, e) => Execute_Show());
            // The bold font marks Show as the default action; a left double-click on the icon also
            // runs it.
            mMenuItemShow.Font = new System.Drawing.Font(mMenuItemShow.Font, System.Drawing.FontStyle.Bold);
            mNotifyIcon.MouseDoubleClick += OnMouseDoubleClick;

            mMenuItemPause = menu.Items.Add(interfaceBase::AppLogic.MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_Pause", "Pause"), Globals.GetImage("pause_24"), (s, e) => Execute_PlayPause());
            mMenuItemPlay = menu.Items.Add(interfaceBase::AppLogic.MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_Play", "Play"), Globals.GetImage("start_24"), (s, e) => Execute_PlayPause());
            // Keeps the Pause and Play items in step with the processor state; the call below sets
            // the state at startup.
            BatchProcessor.StateChanged += OnStateChanged;
            UpdateNotifyIconPlayPause();

            menu.Items.Add(new wf.ToolStripSeparator());
            // The Tag links the command to its menu item, so OnCanExecuteChanged can enable or
            // disable that item.
            SettingsCommand.Tag = menu.Items.Add(interfaceBase::AppLogic.MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_Settings", "Settings"), Globals.GetImage("settings_24"), (s, e) => SettingsCommand.Execute(null));
            AboutCommand.Tag = menu.Items.Add(interfaceBase::AppLogic.MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_About", "About"), Globals.GetImage("info_24"), (s, e) => AboutCommand.Execute(null));
            menu.Items.Add(new wf.ToolStripSeparator());
            // The Exit item calls Execute_Exit directly; it is still disabled through
            // ExitCommand's Tag while ExitCommand cannot run.
            ExitCommand.Tag = menu.Items.Add(interfaceBase::AppLogic.MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_Exit", "Exit"), Globals.GetImage("CloseApp_24"), (s, e) => Execute_Exit());
        }

        private void ShowBalloonTip(string tipText, wf.ToolTipIcon tipIcon)
        {
            // Does nothing while the tray icon does not exist; the balloon title is the translated
            // application name.
            mNotifyIcon?.ShowBalloonTip(10, Globals.GetInstance()?.TranslatedAppName, tipText, tipIcon);
        }

        private void UpdateNotifyIconPlayPause()
        {
            // Refreshes the tooltip too, since it shows the "(paused)" suffix.
            UpdateNotifyIconText();
            bool isPlaying = BatchProcessor.State == BatchProcessorState.Playing;
            // Play shows in every state except Playing, Pause only in Playing; in a state that is
            // neither, Execute_PlayPause does nothing.
            mMenuItemPlay.Visible = !isPlaying;
            mMenuItemPause.Visible = isPlaying;
        }

        private void UpdateNotifyIconText()
        {
            if (mNotifyIcon == null) return;
            // The "(paused)" suffix is added only in the Paused state.
            string pause = BatchProcessor.State == BatchProcessorState.Paused ? " (" + interfaceBase::AppLogic.MultiLanguageUtil.TranslateStringID("ProductionCenter_Tooltip_Paused", "paused") + ")" : string.Empty;
            var runningProcessesCount = BatchProcessor.RunningProcessesCount;
            LocString locBatchesCurrentlyProcessing;
            // One running process uses the singular text; every other count, zero included, uses
            // the plural text with [count] filled in, for example "3 batches currently
            // processing".
            if (runningProcessesCount == 1)
            {
                locBatchesCurrentlyProcessing = new LocString("ProductionCenter_Tooltip_BatchCurrentlyProcessing", "1 batch currently processing");
            }
            else
            {
                locBatchesCurrentlyProcessing = new LocString("ProductionCenter_Tooltip_BatchesCurrentlyProcessing", "[count] batches currently processing");
                locBatchesCurrentlyProcessing.InsertParameter("count", runningProcessesCount);
            }
            string text = Globals.GetInstance().TranslatedAppName + pause + "\n" +
                          locBatchesCurrentlyProcessing.GetString();
            // Cuts the text to 127 characters, the most SetNotifyIconText accepts: a 130-character
            // text becomes its first 126 characters plus an ellipsis, 127 in all.
            if (text.Length > 127)
            {
                text = text.Substring(0, 126) + "\u2026";
            }
            SetNotifyIconText(mNotifyIcon, text);
        }

        /// <summary>
        /// Writes the private "text" field through reflection instead of the public Text property,
        /// so this depends on the NotifyIcon type's private member names. Text of 128 characters or
        /// more throws.
        /// </summary>
        private void SetNotifyIconText(wf.NotifyIcon ni, string text)
        {
            if (text.Length >= 128)
                throw new ArgumentOutOfRangeException("Text limited to 127 characters");
            Type t = typeof(wf.NotifyIcon);
            var hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            t.GetField("text", hidden).SetValue(ni, text);
            // The shell icon is refreshed only when the icon has already been added to the tray;
            // otherwise the stored text is used when the icon is added.
            if ((bool)t.GetField("added", hidden).GetValue(ni))
                t.GetMethod("UpdateIcon", hidden).Invoke(ni, new object[] { true });
        }

        /// <summary>
        /// Unsubscribes itself first, so only the first Globals instance request is served here, by
        /// Globals.Create.
        /// </summary>
        private zalviNor.Globals OnCreateGlobalsInstance()
        {
            Globals.CreateGlobalsInstance -= OnCreateGlobalsInstance;
            return Globals.Create();
        }

        #endregion // Functions

        #region Properties

        /// Application wide access.
        public static App Instance { get { return (App)App.Current; } }

        public RelayCommand AboutCommand { get; }

        private bool CanExecute_About()
        {
            // About is blocked while a modal dialog is open; IsShowingModalDialog raises the
            // change notification that updates the tray item.
            return !this.IsShowingModalDialog;
        }

        public RelayCommand ExitCommand { get; }

        /// <summary>
        /// Used by the tray Exit item and by automatic shutdown. The CanExecute refresh first
        /// brings the tray item up to date.
        /// </summary>
        private void Execute_Exit()
        {
            bool do_exit = false;
            ExitCommand.RaiseCanExecuteChanged(null);
            // Exit is refused while any batch process runs, even in automatic shutdown, where the
            // count has just reached zero.
            if (BatchProcessor.RunningProcessesCount > 0)
            {
                ShowMessageBox(MultiLanguageUtil.TranslateStringID("ProductionCenter_Message_BatchInProgress", "A batch is currently in progress.\n\nThe application cannot close."), InformationBoxIcon.Warning);
            }
            else
            {
                // Asks for confirmation unless automatic shutdown has set mOmitConfirmExit.
                do_exit = this.mOmitConfirmExit || (ShowMessageBox(MultiLanguageUtil.TranslateStringID("ProductionCenter_Exit", "Are you sure you want to exit GarraRen?"), InformationBoxButtons.YesNo, InformationBoxIcon.Question) == InformationBoxResult.Yes);
            }
            if (do_exit)
            {
                ExitApplication();
            }
        }

        /// <summary>
        /// Each step checks for null, so this is safe to call from early startup failures, before
        /// the window or base app exist.
        /// </summary>
        private void ExitApplication()
        {
            if (mProductionCenterWindow != null)
            {
                // Unsubscribes OnClosing before Close, so the "keeps running in the tray" balloon
                // does not appear while the app is exiting.
                mProductionCenterWindow.Closing -= OnClosing;
                mProductionCenterWindow.Close();
                mProductionCenterWindow.DetachFromClosing();
            }

            if (ObjectCache.Cache != null)
                ObjectCache.Cache.Dispose();

            if (ImageCache.Cache != null)
                ImageCache.Cache.Dispose();

            AppGlobalsListener.DetachFromAppGlobals();

            // Failures in saving settings or deinitializing are shown, but shutdown still goes
            // ahead, ending with EXC_OK.
            try
            {
                mApp?.SaveAppSettings();
            }
            catch (Exception e)
            {
                ShowMessageBox(e.Message, InformationBoxIcon.Error);
            }

            try
            {
                mApp?.DeInitialize();
            }
            catch (Exception e)
            {
                ShowMessageBox(e.Message, InformationBoxIcon.Error);
            }

            mApp?.Exit();
            Shutdown(ExitCode.EXC_OK());
        }

        private bool CanExecute_Exit()
        {
            // Needs both no modal dialog and no running batch process;
            // OnRunningProcessesCountChanged and IsShowingModalDialog re-raise this check.
            return !this.IsShowingModalDialog && (BatchProcessor.RunningProcessesCount == 0);
        }

        public RelayCommand PlayPauseCommand { get; }

        private void Execute_PlayPause()
        {
            // Toggles between Playing and Paused; any other state is left as it is.
            switch (BatchProcessor.State)
            {
                case BatchProcessorState.Playing:
                    BatchProcessor.Pause();
                    break;

                case BatchProcessorState.Paused:
                    BatchProcessor.Play();
                    break;

                default:
                    break;
            }
        }

        public RelayCommand SettingsCommand { get; }

        private void Execute_Settings()
        {
            ((Sylenix.Dental.Properties)mApp?.AppSettings)?.SetValue("AutoStart", AutoStart.IsAutoStart());
            // The flag disables About, Exit and Settings while the dialog is open; finally clears
            // it even if the dialog throws.
            this.IsShowingModalDialog = true;
            try
            {
                interfaceBase::Commands.CommandHandler.GetInstance()?.CommandExe(new SettingsDialog());
                // After the dialog, the changed globals are broadcast and the autostart setting is
                // written back.
                AppGlobalsListener.SendAppGlobalsMessage();
                AutoStart.SetAutoStart(AppSettings.AutoStart);
            }
            finally
            {
                this.IsShowingModalDialog = false;
            }
        }

        private bool CanExecute_Settings()
        {
            return !this.IsShowingModalDialog;
        }

        public RelayCommand ShowCommand { get; }

        private void Execute_Show()
        {
            // A visible window is restored if minimized and activated otherwise. A hidden window
            // is reopened with ShowDialog, which blocks until it closes again.
            if (mProductionCenterWindow == null) return;
            if (mProductionCenterWindow.IsVisible)
            {
                if (mProductionCenterWindow.WindowState == WindowState.Minimized)
                {
                    mProductionCenterWindow.WindowState = WindowState.Normal;
                }
                else
                {
                    mProductionCenterWindow.Activate();
                }
            }
            else
            {
                mProductionCenterWindow.ShowDialog();
            }
        }

        public string AppName { get { return mApp?.AppName; } }

        public CommandLineOptions CommandLineOptions
        {
            // Created on first access and shared afterwards; CheckCommandLine is the first reader.
            get
            {
                if (mCommandLineOptions == null)
                    mCommandLineOptions = new CommandLineOptions();
                return mCommandLineOptions;
            }
        }

        public bool IsShowingModalDialog
        {
            get { return mIsShowingModalDialog; }
            // Raises notifications only when the value really changes; each command's handler then
            // updates its tray menu item.
            set
            {
                if (mIsShowingModalDialog != value)
                {
                    mIsShowingModalDialog = value;
                    AboutCommand.RaiseCanExecuteChanged(null);
                    ExitCommand.RaiseCanExecuteChanged(null);
                    SettingsCommand.RaiseCanExecuteChanged(null);
                }
            }
        }

        public int ProdClass
        {
            get
            {
                // The command line ProdClass wins when positive; otherwise it is the
                // ProductContext divided by 10000 with integer division, for example 123456 gives
                // 12. A result of 0 is not cached, so it is worked out again on the next read.
                if (mProdClass == 0 && mApp != null)
                {
                    var prodClass = this.CommandLineOptions.ProdClass;
                    if (prodClass > 0)
                        mProdClass = prodClass;
                    else if (mApp != null)
                        mProdClass = this.ProductContext / 10000;
                }
                return mProdClass;
            }
        }

        public int ProductContext
        {
            get
            {
                // Cached once nonzero; it stays 0 and is asked for again while mApp is null or
                // reports 0.
                if (mProductContext == 0)
                    mProductContext = mApp?.ProductContext ?? 0;
                return mProductContext;
            }
        }

        #endregion // Properties

        #region Event Handler

        /// <summary>
        /// Besides the log entry and balloon, this sets mIsBatchAdded so that OnDataChanged
        /// re-sorts the new batches.
        /// </summary>
        private void OnBatchAdded(Batch batch)
        {
            mIsBatchAdded = true;

            batch.WriteLogMessage(MultiLanguageUtil.TranslateStringID("ProductionCenter_LogMessage_BatchAdded", "Batch added"), BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info, false);

            var msg = new LocString("ProductionCenter_Message_BatchAdded", "Batch \"[name]\" added to the inqueue");
            msg.InsertParameter("name", batch.Name);

            string fullMessage;
            wf.ToolTipIcon icon;
            // Batches that are added with an invalid product context or version status get a
            // warning balloon that names the problem; all others get an info balloon.
            if (batch.Status == ProcessingStatus.InvalidProductContext)
            {
                fullMessage = msg.GetString() + "\n\n" + MultiLanguageUtil.TranslateStringID("ProductionCenter_Message_BatchAddedInvalidProductContext", "The product context is invalid.");
                icon = wf.ToolTipIcon.Warning;
            }
            else if (batch.Status == ProcessingStatus.InvalidHyperDentVersion)
            {
                fullMessage = msg.GetString() + "\n\n" + MultiLanguageUtil.TranslateStringID("ProductionCenter_Message_BatchAddedInvalidHyperDentVersion", "The hyperDENT version is invalid.");
                icon = wf.ToolTipIcon.Warning;
            }
            else
            {
                fullMessage = msg.GetString();
                icon = wf.ToolTipIcon.Info;
            }
            ShowBalloonTip(fullMessage, icon);
        }

        private void OnBatchFinished(BatchItem batchItem)
        {
            // A successful batch shows a balloon only with the OnBatchDone setting; every
            // non-success status always shows an error balloon.
            var optionalBubble = AppSettings.OptionalBubble;
            if (batchItem.Status == ProcessingStatus.Success)
            {
                if (optionalBubble == OptionalBubble.OnBatchDone)
                {
                    var message = new LocString("ProductionCenter_Message_BatchFinishedSuccess", "Batch \"[name]\" successfully finished");
                    message.InsertParameter("name", batchItem.Name);
                    ShowBalloonTip(message.GetString(), wf.ToolTipIcon.Info);
                }
            }
            else
            {
                var message = new LocString("ProductionCenter_Message_BatchFinishedError", "Batch \"[name]\" finished with error");
                message.InsertParameter("name", batchItem.Name);
                ShowBalloonTip(message.GetString(), wf.ToolTipIcon.Error);
            }
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            // Reaches the menu item through the command's Tag; a command whose Tag is not a
            // ToolStripItem is ignored.
            var menuItem = (sender as RelayCommand)?.Tag as wf.ToolStripItem;
            if (menuItem == null) return;
            menuItem.Enabled = ((RelayCommand)sender).CanExecute(null);
        }

        private void OnClosing(object sender, EventArgs e)
        {
            // Unsubscribes itself, so the tray hint appears only on the first close.
            mProductionCenterWindow.Closing -= OnClosing;
            mNotifyIcon?.ShowBalloonTip(10, Globals.GetInstance().TranslatedAppName, MultiLanguageUtil.TranslateStringID("ProductionCenter_Message_MinimizedToTray", "GarraRen keeps running in the tray.\nRight-click the tray icon to exit."), wf.ToolTipIcon.Info);
        }

        private void OnDataChanged(object sender, DataChangedEventArgs e)
        {
            // The file changes are dispatched to the UI thread; Dispatch uses Invoke, so each view
            // model update finishes before the loop goes on.
            if (e.Type == DataChangedEventType.Added)
            {
                foreach (FileInfo fileInfo in e.Items)
                {
                    /// Call synchronous because the batches must be added first
                    Batches.NotifyFileAdded(fileInfo);
                    Dispatch(() => { mProductionCenterWindow.ViewModel.NotifyFileAddedOrDeleted(fileInfo); });
                }

                // Set by OnBatchAdded while NotifyFileAdded runs above; the sort and view refresh
                // run once for the whole event.
                if (mIsBatchAdded)
                {
                    mIsBatchAdded = false;
                    Batches.SortNewBatchesByCreatedTimestamp();
                    Dispatch(() => { mProductionCenterWindow.ViewModel.RefreshSorting(); });
                }
            }
            else if (e.Type == DataChangedEventType.Deleted)
            {
                foreach (FileInfo fileInfo in e.Items)
                {
                    Dispatch(() => { mProductionCenterWindow.ViewModel.NotifyFileAddedOrDeleted(fileInfo); });
                }
            }
        }

        private void OnMouseDoubleClick(object sender, wf.MouseEventArgs e)
        {
            // Only a left double-click opens the window.
            if (e.Button != wf.MouseButtons.Left) return;
            Execute_Show();
        }

        private void OnRunningProcessesCountChanged(int runningProcessesCount)
        {
            UpdateNotifyIconText();
            ExitCommand.RaiseCanExecuteChanged(null);
            // The "All batches done" balloon and automatic shutdown both need the OnAllBatchesDone
            // setting and a count of zero; AutoShutdown on its own does nothing.
            if (runningProcessesCount == 0 && AppSettings.OptionalBubble == OptionalBubble.OnAllBatchesDone)
            {
                ShowBalloonTip(MultiLanguageUtil.TranslateStringID("ProductionCenter_Message_AllBatchesDone", "All batches done"), wf.ToolTipIcon.Info);
                if (AppSettings.AutoShutdown)
                {
                    mOmitConfirmExit = true;
                    // Exit is dispatched to the UI thread, with confirmation turned off.
                    Dispatch(() => Execute_Exit());
                }
            }
        }

        private void OnStateChanged(BatchProcessorState state)
        {
            UpdateNotifyIconPlayPause();
        }

        #endregion // Event Handler

        #region Methods

        [DllImport("user32.dll")]
        public static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        /// <summary>
        /// Checks the license through the base app. In AutoStart mode it retries up to 6 more
        /// times, 10 seconds apart, blocking the calling thread for up to 60 seconds. In
        /// interactive mode a failure pauses the batch processor.
        /// </summary>
        public bool CheckLicense()
        {
            var result = mApp.cl("productioncenter");
            if (!result)
            {
                if (this.CommandLineOptions.AutoStart)
                {
                    // Check again after a short period
                    int trys = 6;
                    do
                    {
                        System.Threading.Thread.Sleep(10000);
                        if (result = mApp.cl("productioncenter"))
                            break;
                    } while (--trys > 0);
                }
                else
                {
                    Dispatch(() => BatchProcessor.Pause());
                }
            }
            return result;
        }

        /// <summary>Checks if the version of hyperDENT in the batch package is admissible for the installed version</summary>
        /// <param name="batchHyperDentVersion">Version string (e.g. "9.0.142.248")</param>
        /// <returns>Returns \c true if the installed version supports the version used in the batch package</returns>
        public bool CheckHyperDentVersion(string batchHyperDentVersion)
        {
            if (mHyperDentBbVersion == null)
            {
                string hyperDentBbVersion = mApp?.GetHyperDentBbVersion();
                try
                {
                    /// Version may have a non-conforming format (e.g. "7.0(0)1.17")
                    /// Cut off brackets and convert string to .Net version
                    mHyperDentBbVersion = Version.Parse(landaRex.StringUtil.TrimVersion(hyperDentBbVersion));
                }
                catch
                {
                    mHyperDentBbVersion = new Version(0, 0);
                }
            }

            // A batch version that cannot be parsed becomes 0.0, which any installed version,
            // itself at least 0.0, satisfies.
            Version batchHyperDentBbVersion;
            try
            {
                batchHyperDentBbVersion = Version.Parse(landaRex.StringUtil.TrimVersion(batchHyperDentVersion));
            }
            catch
            {
                batchHyperDentBbVersion = new Version(0, 0);
            }

            return mHyperDentBbVersion >= batchHyperDentBbVersion;
        }

        /// <summary>
        /// Runs the action at once on the UI thread, or else through a synchronous Invoke that
        /// blocks the caller until it finishes; does nothing if there is no dispatcher.
        /// </summary>
        public void Dispatch(Action stuffToDo)
        {
            var mcDispatcher = this.Dispatcher;
            if (mcDispatcher == null) return;
            if (mcDispatcher.CheckAccess())
            {
                stuffToDo();
            }
            else
            {
                mcDispatcher.Invoke(stuffToDo);
            }
        }

        /// <summary>
        /// Marks a modal dialog as open for the whole call and hides the log window, then restores
        /// it. It adds defaults the caller did not pass: a title, Yes as the action button for
        /// YesNo boxes, and screen centering.
        /// </summary>
        public InformationBoxResult ShowMessageBox(string text, params object[] parameters)
        {
            InformationBoxResult ret;
            this.IsShowingModalDialog = true;

            try
            {
                var viewModel = mProductionCenterWindow?.ViewModel;
                bool isShowingLogWindow = false;
                if (viewModel != null)
                {
                    isShowingLogWindow = viewModel.IsShowingLogWindow;
                    viewModel.IsShowingLogWindow = false;
                }
                List<object> allParameters = new List<object>(parameters);
                // Any string parameter counts as the title; otherwise the translated app name is
                // used, with a fixed fallback if Globals cannot supply it.
                if (!allParameters.OfType<string>().Any())
                {
                    string title;
                    try
                    {
                        title = Globals.GetInstance().TranslatedAppName;
                    }
                    catch
                    {
                        title = "FM GarraRen";
                    }
                    allParameters.Add(title);
                }
                if (!allParameters.OfType<InformationBoxDecisionStyle[]>().Any() && allParameters.OfType<InformationBoxButtons>().FirstOrDefault() == InformationBoxButtons.YesNo)
                {
                    allParameters.Add(new InformationBoxDecisionStyle[]
                    {
                        new InformationBoxDecisionStyle()
                        {
                            Decision = InformationBoxResult.Yes,
                            IsAction = true
                        }
                    });
                }
                if (!allParameters.OfType<InformationBoxPosition>().Any())
                {
                    // When the window is missing, hidden or minimized, the box is centered on the
                    // screen instead of the default placement.
                    if (mProductionCenterWindow?.IsVisible != true || mProductionCenterWindow.WindowState == WindowState.Minimized)
                    {
                        allParameters.Add(InformationBoxPosition.CenterOnScreen);
                    }
                }
                ret = CustomMessageBox.ShowMessageBox(text, allParameters.ToArray());
                if (viewModel != null)
                {
                    viewModel.IsShowingLogWindow = isShowingLogWindow;
                }
            }
            finally
            {
                this.IsShowingModalDialog = false;
            }
            return ret;
        } 

        #endregion // Methods
    }
}
