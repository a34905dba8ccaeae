/*
 * Starts the mesh reducer. It reads -path:, -overlay: and -appid: from the command line, builds
 * the MeshReducerApp, loads settings and language, applies -s: property arguments, then shows
 * MeshReducerWindow modally from inside the constructor. Creation of the shared Globals is
 * redirected to fmMeshReducer.Globals through a one-shot handler that is registered before any
 * settings work. Each startup stage has its own try block: a settings, property or overlay failure
 * shows a message and shuts down with its exit code, while a language failure only shows a
 * message. After the window closes, caches are released, settings are saved and the app is
 * de-initialized.
 */
using Sylenix.AppBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Dental;
using Sylenix.Utils;
using landaRex;
using zalviNor.Image;
using zalviNor.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using MultiLanguageUtil = zalviNor.Utilities.MultiLanguageUtil;

namespace fmMeshReducer
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : System.Windows.Application
	{
        /// <summary>
        /// Prefixes are matched case-insensitively against the start of each argument;
        /// "-s:language:" is a longer form of "-s:", so a language argument is handled by the
        /// language pass and again by HandleCommandLineArgsSettings.
        /// </summary>
        private const string CMDPREFIX_PATH = "-path:";
        private const string CMDPREFIX_OVERLAY = "-overlay:";
        private const string CMDPREFIX_APPID = "-appid:";
        private const string CMDPREFIX_SET_PROPERTY = "-s:";
        private const string CMDPREFIX_SET_LANGUAGE = "-s:language:";
        /// <summary>
        /// Indices into an argument split on ':'. For "-s:language:German" the parts are "-s",
        /// "language" and "German", so index 1 is the property name and index 2 its value.
        /// </summary>
        private const int PARAM_PROPERTY_OFS = 1;
        private const int PARAM_VALUE_OFS = 2;

        public App()
        {
            // Set at the very start of the process so it is in place before any OpenMP runtime
            // reads it; passive lets idle worker threads sleep instead of spinning.
            Environment.SetEnvironmentVariable("OMP_WAIT_POLICY", "passive");

            // Required to create event handlers for RoutedEvents.
            InitializeComponent();

            // Visual styles must be enabled explicitly when not using his UI framework
            System.Windows.Forms.Application.EnableVisualStyles();

            // By setting this value to false the Application.DoEvents method causes less flicker.
            // Setting it to false might result in text that may be difficult to read.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            
            // creating global settings with WPF path
            zalviNor.Globals.CreateGlobalsInstance += new zalviNor.Globals.CreateGlobalsInstanceHandler(Globals_CreateGlobalsInstance);

            // Filled by HandleCommandLineArgs; each stays null when its prefix is absent.
            string initFilePath;
            string initOverlay;
            string appId;

            HandleCommandLineArgs(this.CommandLineArgs, out initFilePath,out initOverlay,out appId);
            // appid (specific part - suffix) must be set before global settings are loaded
            Sylenix.Dental.MeshReducerApp app = new Sylenix.Dental.MeshReducerApp(appId != null ? appId : string.Empty);

            // Every non-empty argument, including the ones already parsed above, is also handed to
            // the app unchanged.
            if (this.CommandLineArgs != null)
            {
                foreach (string arg in this.CommandLineArgs)
                {
                    if (!string.IsNullOrEmpty(arg)) app.AddCommandlineParameter(arg);
                }
            }
            var lstMessages = new List<InitMessage>();
            // These four steps run in this order; an exception from any of them ends startup with
            // EXC_GSETTINGS, and the window is never created.
            try
            {
                app.InitOverlay(initOverlay);
                app.InitClassModel();
                app.LoadAppSettings();
                app.CheckConfigDirectories();

            }
            catch (Exception)
            {
                CustomMessageBox.ShowCentered("'hyperDENT' Global settings are corrupt, missing or inaccessible. STL Reducer will close.", "STL Reducer",MessageBoxButtons.OK,MessageBoxIcon.Hand);                
                this.Shutdown(ExitCode.EXC_GSETTINGS());
                return;
            }

            try
            {
                // Localized strings switch to the overlay id only when AppGlobals exists and
                // reports one.
                if (AppGlobals.Instance() != null && AppGlobals.Instance().OverlayId() != null) LocString.SetOverlayId(AppGlobals.Instance().OverlayId());
                
                List<string> args = this.CommandLineArgs;
                if (args != null)
                {
                    // The length test needs at least one character after the prefix, so a bare
                    // "-s:language:" is skipped.
                    int lang_prefix_len = CMDPREFIX_SET_LANGUAGE.Length;
                    foreach (string arg in args)
                    {
                        if (!string.IsNullOrEmpty(arg) && arg.Length > lang_prefix_len && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, lang_prefix_len), CMDPREFIX_SET_LANGUAGE))
                        {
                            string[] prop_with_value = arg.Split(new Char[] { ':' });
                            // A value that contains ':' is cut at its first colon here because
                            // only parts 1 and 2 are used; HandleCommandLineArgsSettings later
                            // rejoins the remaining parts.
                            if (prop_with_value != null && prop_with_value.Length > 2)
                            {
                                AppGlobals.Instance().SetValue(prop_with_value[PARAM_PROPERTY_OFS], prop_with_value[PARAM_VALUE_OFS]);
                            }
                        }
                    }
                }
                // setting with required language
                string locConfigPath = System.IO.Path.Combine(Assembly.GetExecutingAssembly().Location, @"..\..\config\Language\");
                string language = AppGlobals.Instance().GetValue("language").ToString();

                // locConfigPath is built from the executable's file path, not its folder. For
                // C:\app\bin\x.exe it becomes C:\app\bin\x.exe\..\..\config\Language\: the first
                // ".." cancels the file name, the second climbs to C:\app, which gives
                // C:\app\config\Language\.
                MultiLanguageUtil.SetLanguage(locConfigPath, "language.loc", language);

            }
            catch (Exception ex)
            {
                // A language failure is shown, but startup continues.
                CustomMessageBox.ShowCentered(ex.Message, "STL Reducer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            try
            {
                // Each queued message is shown with its parameters substituted and its suffix
                // appended; a Hand icon ends startup with EXC_SOFTWARE once the box is closed.
                if (lstMessages != null && lstMessages.Count > 0)
                {
                    foreach (InitMessage imsg in lstMessages)
                    {
                        if (imsg != null)
                        {
                            LocString caption = new LocString(imsg.Caption.GetStringId(),imsg.Caption.GetString());

                            LocString locString = new LocString(imsg.Message.GetStringId(),imsg.Message.GetString());
                            if (imsg.MessageParameters != null && imsg.MessageParameters.Count > 0)
                            {
                                string value;
                                foreach (string key in imsg.MessageParameters.Keys)
                                {
                                    if (!string.IsNullOrEmpty(key) && imsg.MessageParameters.TryGetValue(key, out value))
                                        locString.InsertParameter(key, value);
                                }
                            }
                            CustomMessageBox.ShowCentered(locString.GetString() + imsg.MessageSuffix, caption.GetString(), imsg.Buttons, imsg.Icon);
                            if (imsg.Icon == MessageBoxIcon.Hand || imsg.Icon == MessageBoxIcon.Hand)
                            {
                                this.Shutdown(ExitCode.EXC_SOFTWARE());
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Failures while showing these messages are reported under a localized error title
                // and do not stop startup.
                LocString errorTitle = new LocString("Msg_Title_Error","Error");
                CustomMessageBox.ShowCentered(exp.Message, errorTitle.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            try
            {
                // A malformed -s: argument does not throw here. It only records EXC_CMDLINE in
                // ExitCode.LastErrorCode, and the remaining arguments are still applied.
                HandleCommandLineArgsSettings(CommandLineArgs);
                // Log init should be after specific settings setting
                Logger log = new Logger(this.GetType(), ".ctor");
            }
            catch (Exception exp)
            {
                InfoBox.CustomMessageBox.ShowMessageBox(exp.Message, Globals.GetInstance().TranslatedAppName, InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                this.Shutdown(ExitCode.EXC_SOFTWARE());
                return;
            }

            try
            {
                // Image lookup gets both the public and the internal overlay id; a failure here
                // stops startup with EXC_SOFTWARE.
                ImageHandler.SetOverlayIDs(AppGlobals.Instance().OverlayId(), AppGlobals.Instance().InternalOverlayId());
            }
            catch (Exception ex)
            {
                InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                this.Shutdown(ExitCode.EXC_SOFTWARE());
                return;
            }

			// Only a non-empty -path: value replaces InitFilePath, so "-path:" with nothing after
			// it leaves the default empty string.
			if (!string.IsNullOrEmpty(initFilePath))
			{
				Globals.GetInstance().InitFilePath = initFilePath;
			}
            Logger Log = new Logger(this.GetType(), ".ctor");
			try
			{
                // ShowDialog blocks the constructor until the window closes, so the code below
                // runs only after the user has left the window.
                MeshReducerWindow meshReducerWindow = new MeshReducerWindow();
                meshReducerWindow.ShowDialog();
            }
			catch (Exception exp)
			{
                InfoBox.CustomMessageBox.ShowMessageBox(exp.Message, Globals.GetInstance().TranslatedAppName, InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                // The finally block still runs before this return, so caches are disposed and
                // settings are saved; app.Exit is not reached on this path.
                this.Shutdown(ExitCode.LastErrorCode);
                return;
            }
            finally
            {
                // Caches and the space mouse are disposed before settings are saved.
                // SaveAppSettings and DeInitialize each have their own try, so a failure while
                // saving still lets de-initialization run.
                if (ObjectCache.Cache != null) ObjectCache.Cache.Dispose();
                if (ImageCache.Cache != null) ImageCache.Cache.Dispose();

                fmInterfaceBase.Interaction.Navigation.SpaceMouseDevice smd = fmInterfaceBase.Interaction.Navigation.SpaceMouseDevice.GetInstance();
                if (smd != null) smd.Dispose();

                Log.Log_Debug("App(...) - finally-block(...) - SaveAppSettings");
                try
                {
                    app.SaveAppSettings();
                }
                catch (Exception exp)
                {
                    Log.Log_Debug("App(...) - finally-block(...) - saving globals ended with error: " + exp.Message);
                    InfoBox.CustomMessageBox.ShowMessageBox(exp.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                }

                Log.Log_Debug("App(...) - finally-block(...) - DeInitialize");
                try
                {
                    app.DeInitialize();
                }
                catch (Exception exp)
                {
                    Log.Log_Debug("App(...) - finally-block(...) - final release ended with error: " + exp.Message);
                    InfoBox.CustomMessageBox.ShowMessageBox(exp.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                }
            }

            Log.Log_Debug("Call Application Exit");
            // Reached only when the window closed without an exception.
            app.Exit();

            Log.Log_Debug("Shutdown");
            Shutdown(ExitCode.EXC_OK());
            
        }
		/// <summary>
		/// Reads the process arguments afresh on each access and drops element 0, the program path,
		/// so every caller gets a new list holding only the supplied arguments.
		/// </summary>
		private List<string> CommandLineArgs
		{
			get
			{
                List<string> args = Environment.GetCommandLineArgs().ToList();
				args.RemoveAt(0);
				return args;
			}
		}

		/// <summary>
		/// Scans all arguments for the three startup prefixes; when a prefix occurs more than once,
		/// the last occurrence wins.
		/// </summary>
		private void HandleCommandLineArgs(List<String> lststrCommandLineArgs, out string initFilePath,out string initOverlay,out string appId)
		{
			initFilePath = null; initOverlay = null; appId = null;

			if (lststrCommandLineArgs != null && lststrCommandLineArgs.Count > 0)
			{
				long lPathPrefixLen = CMDPREFIX_PATH.Length;
				long lOverlayPrefixLen = CMDPREFIX_OVERLAY.Length;
				long lAppIdPrefixLen = CMDPREFIX_APPID.Length;

				for (int i = 0; i < lststrCommandLineArgs.Count; i++)
				{
					string command = lststrCommandLineArgs[i];
					if (command != null && !command.Equals(string.Empty))
					{
						// -path: is accepted with an empty value because its test is >=, while
						// -overlay: and -appid: need at least one character after the prefix.
						// Example: "-appid:abc" gives appId "abc" and leaves the other two null.
						if (command.Length >= lPathPrefixLen && StringUtil.EqualsNonCaseSensitive(command.Substring(0, CMDPREFIX_PATH.Length), CMDPREFIX_PATH))
						{
							initFilePath = command.Substring(CMDPREFIX_PATH.Length, command.Length - CMDPREFIX_PATH.Length);
						}
						else if (command.Length > lOverlayPrefixLen && StringUtil.EqualsNonCaseSensitive(command.Substring(0, CMDPREFIX_OVERLAY.Length), CMDPREFIX_OVERLAY))
						{
							initOverlay = command.Substring(CMDPREFIX_OVERLAY.Length, command.Length - CMDPREFIX_OVERLAY.Length);
						}
						else if (command.Length > lAppIdPrefixLen && StringUtil.EqualsNonCaseSensitive(command.Substring(0, CMDPREFIX_APPID.Length), CMDPREFIX_APPID))
						{
							appId = command.Substring(CMDPREFIX_APPID.Length, command.Length - CMDPREFIX_APPID.Length);
						}
					}
				}
			}
        }
        
        /// <summary>
        /// Applies every "-s:name:value" argument to the app settings. AppSettings must be a
        /// Sylenix.Dental.Properties, or the cast throws.
        /// </summary>
        private void HandleCommandLineArgsSettings(List<String> lststrCommandLineArgs)
        {
            if (lststrCommandLineArgs != null && lststrCommandLineArgs.Count > 0)
            {
                int settings_prefix_len = CMDPREFIX_SET_PROPERTY.Length;
                for (int i = 0; i < lststrCommandLineArgs.Count; i++)
                {
                    string command = lststrCommandLineArgs[i];
                    if (command != null && !command.Equals(string.Empty) && command.Length > settings_prefix_len && StringUtil.EqualsNonCaseSensitive(command.Substring(0, settings_prefix_len), CMDPREFIX_SET_PROPERTY))
                    {
                        string[] prop_with_value = command.Split(new Char[] { ':' });
                        // Fewer than three parts, as in "-s:foo", means nothing is stored for that
                        // argument and the loop goes on to the next one.
                        if (prop_with_value.Length >= (PARAM_VALUE_OFS+1))
                        {
							if (prop_with_value.Length > (PARAM_VALUE_OFS+1))
							{
								// A value that contains ':' is rejoined: "-s:exportDir:C:\data"
								// splits into "-s", "exportDir", "C", "\data", and this loop
								// rebuilds "C:\data" in part 2 before it is stored.
								string value = prop_with_value[PARAM_VALUE_OFS];
								for (int idx = PARAM_VALUE_OFS + 1; idx < prop_with_value.Length; idx++)
								{
									value = value + ":" + prop_with_value[idx];
								}
								prop_with_value[PARAM_VALUE_OFS] = value;
							}

                            ((Sylenix.Dental.Properties)Sylenix.AppBase.Application.Instance.AppSettings).SetValue(prop_with_value[PARAM_PROPERTY_OFS], prop_with_value[PARAM_VALUE_OFS]);
                        }
                        else
                        {
                            ExitCode.LastErrorCode = ExitCode.EXC_CMDLINE();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes itself first, so only the first instance request is redirected; the returned
        /// fmMeshReducer.Globals is what Globals.GetInstance later casts back with 'as'.
        /// </summary>
        private zalviNor.Globals Globals_CreateGlobalsInstance()
        {
            zalviNor.Globals.CreateGlobalsInstance -= new zalviNor.Globals.CreateGlobalsInstanceHandler(Globals_CreateGlobalsInstance);
            return fmMeshReducer.Globals.Create();
        }
	}
}
