/*
 * Runs the whole application from its constructor: it parses the command line, builds and
 * initialises the connect app instance, shows the part selection dialog modally and shuts down
 * once it returns. A failure in overlay, class model, settings or config-directory setup shows a
 * message box and ends the process with an error exit code. The settings code is chosen when the
 * config directory check also fails. With setup done, the language and overlay IDs are set, and
 * the part files named by -3ox: are read, filtered by the -manInfo: manufacturer IDs and written
 * back before the dialog opens. The finally block disposes both caches and deinitialises the
 * instance whatever the outcome, then the app exits with the OK code.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Collections.Generic;
using Sylenix;
using Sylenix.Utils;
using Sylenix.Dental;
using zalviNor;
using zalviNor.Image;
using zalviNor.Utilities;
using landaRex;
using InfoBox;
using ObriRa.Controls;
using ObriRa.DataHandling;
using ObriRa.AppLogic;

namespace ObriRa
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // SetCompatibleTextRenderingDefault throws once any Windows Forms window exists, so
            // these calls must come before anything else creates one.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            Logger fmLog = new Sylenix.Utils.Logger(this.GetType(), ".ctor");

            // register globals singleton instance
            Globals.CreateGlobalsInstance                                                   += OnCreateGlobalsInstance;

            // init application class first time
            string appId;
            string overlay;
            List<String> callListPartInqueue;
            List<String> hDmanufacturerIDs;
            // Arguments are parsed before the app instance exists because the -appid: value is
            // needed to construct it; a missing ID becomes an empty string.
            HandleCommandLineArgs(this.CommandLineArgs, out appId, out overlay, out callListPartInqueue, out hDmanufacturerIDs);
            Sylenix.Dental.HD3SConnectApp appInstance = new Sylenix.Dental.HD3SConnectApp(null!=appId ? appId : string.Empty);
            // Every non-empty raw argument, including the ones just parsed, is also handed to the
            // app instance unchanged.
            if (null != this.CommandLineArgs)
            {
                foreach (string arg in this.CommandLineArgs)
                {
                    if (!String.IsNullOrEmpty(arg))
                    {
                        appInstance.AddCommandlineParameter(arg);
                    }
                }
            }

            // The four setup steps run in this order; an exception in any of them skips the rest
            // and ends the app.
            try
            {
                appInstance.InitOverlay(overlay);
                appInstance.InitClassModel();
                appInstance.LoadAppSettings();
                appInstance.CheckConfigDirectories();
            }
            catch(Exception exception)
            {
                // When the config directory check also fails, the message names the settings as
                // the cause and the settings exit code replaces the general software code.
                if (!AppChecks.CheckConfigDirs())
                {
                    CustomMessageBox.ShowMessageBox
                    (
                        "'hyperDENT' Global settings are corrupt, missing or inaccessible. 3S Connect will close.",
                        Globals.GetInstance().TranslatedAppName,
                        InformationBoxButtons.OK,
                        InformationBoxIcon.Information
                    );
                    this.Shutdown(ExitCode.EXC_GSETTINGS());
                    // Returning here skips the finally-block cleanup and the Exit call further
                    // down, since those belong to the second try only.
                    return;
                }
                
                CustomMessageBox.ShowMessageBox
                (
                    exception.Message,
                    Globals.GetInstance().TranslatedAppName,
                    InformationBoxButtons.OK,
                    InformationBoxIcon.Information
                );
                this.Shutdown(ExitCode.EXC_SOFTWARE());
                return;
            }

            try
            {

                //////////////////////////////////////
                // normal startup

                if (null != appInstance.AppSettings)
                {
                    // The language folder is combined onto the assembly's file path, so the first
                    // .. drops the file name and the second its folder. For example,
                    // C:\app\bin\x.exe resolves to C:\app\config\Language\. The language code
                    // comes from the "language" setting.
                    MultiLanguageUtil.SetLanguage(
                        Path.Combine(Assembly.GetExecutingAssembly().Location, @"..\..\config\Language\"),
                        @"language.loc",
                        ((Sylenix.Dental.Properties)appInstance.AppSettings).GetValue("language").ToString());
                    zalviNor.Image.ImageHandler.SetOverlayIDs(
                        appInstance.AppSettings.OverlayId(),
                        appInstance.AppSettings.InternalOverlayId());
                }

                // check 3ox-list
                if (null==callListPartInqueue || 0==callListPartInqueue.Count)
                {
                    CustomMessageBox.ShowMessageBox
                    (
                        MultiLanguageUtil.TranslateStringID("Connect_PartInqueueEmpty", "Part inqueue is empty. 3SConnect will be closed."),
                        Globals.GetInstance().TranslatedAppName,
                        InformationBoxButtons.OK,
                        InformationBoxIcon.Information
                    );
                }
                else
                {
                    // If reading yields null or no items, nothing is shown at all and control goes
                    // straight to the cleanup.
                    List<PartItem> partItems = PartItemWriter.ReadPartItems(callListPartInqueue);
                    if (null!=partItems && 0<partItems.Count)
                    {
                        // filter by -manInfo
                        List<PartItem> filteredPartItems = ManufacturerFilter.FilterPartItems(partItems, hDmanufacturerIDs);
                        // When the filter keeps no parts, the same empty-inqueue notice is shown
                        // as for a missing -3ox: argument.
                        if (0<filteredPartItems.Count)
                        {
                            // The dialog opens only if writing the part infos succeeds; a false
                            // result ends without any message.
                            if (PartItemWriter.WritePartItemInfos(filteredPartItems))
                            {
                                PartSelectionWindow partSelectionWindow = new PartSelectionWindow(filteredPartItems);
                                // ShowDialog blocks, so the cleanup below runs only after the user
                                // has closed the window.
                                partSelectionWindow.ShowDialog();
                            }
                        }
                        else
                        {
                            CustomMessageBox.ShowMessageBox
                            (
                                MultiLanguageUtil.TranslateStringID("Connect_PartInqueueEmpty", "Part inqueue is empty. 3SConnect will be closed."),
                                Globals.GetInstance().TranslatedAppName,
                                InformationBoxButtons.OK,
                                InformationBoxIcon.Information
                            );
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any error after setup only produces a message; the cleanup and the OK exit code
                // still follow.
                CustomMessageBox.ShowMessageBox
                (
                    exception.Message,
                    Globals.GetInstance().TranslatedAppName,
                    InformationBoxButtons.OK,
                    InformationBoxIcon.Information
                );
            }
            finally
            {
                if( null!= ObjectCache.Cache )
                {
                    ObjectCache.Cache.Dispose();
                }
                if( null!= ImageCache.Cache )
                {
                    ImageCache.Cache.Dispose();
                }

                fmLog.Log_Debug("App(...) - finally-block(...) - DeInitialize");
                // DeInitialize has its own try, so a failure there is logged and shown but does
                // not stop the Exit and Shutdown calls below.
                try
                {
                    appInstance.DeInitialize();
                }
                catch( Exception exception )
                {
                    fmLog.Log_Debug("App(...) - finally-block(...) - saving globals ended with error: "+exception.Message);
                    CustomMessageBox.ShowMessageBox(
                        exception.Message,
                        MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                        InformationBoxButtons.OK,
                        InformationBoxIcon.Information );
                }
            }

            fmLog.Log_Debug("Call Application Exit");
            appInstance.Exit();
            
            fmLog.Log_Debug("Shutdown");
            // The exit code is OK even when an error message was shown above.
            Application.Current.Shutdown(ExitCode.EXC_OK());
        }

        /// <summary>
        /// Element 0 of GetCommandLineArgs is the program path, so it is removed; "app.exe
        /// -appid:X" yields ["-appid:X"]. Each read builds a fresh list.
        /// </summary>
        private List<string> CommandLineArgs
        {
            get
            {
                List<string> arglist = Environment.GetCommandLineArgs().ToList();
                arglist.RemoveAt(0);
                return arglist;
            }
        }

        /// <summary>
        /// Scans every argument for four prefixes, compared case-insensitively. -appid: and
        /// -overlay: keep the last value seen, while -3ox: and -manInfo: accumulate across repeated
        /// arguments. Each output stays null when its prefix never appears with a value.
        /// </summary>
        private void HandleCommandLineArgs(
            List<string>             lststrCommandLineArgs,
            out string               appId,
            out string               overlay,
            out List<string>         callListPartInqueue,
            out List<string>         hDmanufacturerIDs
        )
            
        {
            Logger fmLog = new Sylenix.Utils.Logger(this.GetType(), "HandleCommandLineArgs");

            appId = null;
            overlay = null;
            callListPartInqueue = null;
            hDmanufacturerIDs = null;

            int totallen = "-appid:".Length;
            int totallenOverlay = "-overlay:".Length;

            for (int i = 0; i < lststrCommandLineArgs.Count; i++)
            {
                string strCmdLineArg = lststrCommandLineArgs[i];

                if (null!=strCmdLineArg && !strCmdLineArg.Equals(string.Empty))
                {
                    fmLog.Log_Info(string.Format("Command line argument found: {0}", strCmdLineArg));
                    // The length must exceed the prefix so that a bare prefix with no value is
                    // skipped; "-appid:ABC" gives appId "ABC".
                    if (strCmdLineArg.Length > totallen && StringUtil.EqualsNonCaseSensitive(strCmdLineArg.Substring(0, totallen), "-appid:"))
                    {
                        appId = strCmdLineArg.Substring(totallen, strCmdLineArg.Length - totallen);
                    }
                    else if (strCmdLineArg.Length > totallenOverlay && StringUtil.EqualsNonCaseSensitive(strCmdLineArg.Substring(0, totallenOverlay), "-overlay:"))
                    {
                        overlay = strCmdLineArg.Substring(totallenOverlay, strCmdLineArg.Length - totallenOverlay);
                    }
                    else if (strCmdLineArg.Length > "-3ox:".Length && StringUtil.EqualsNonCaseSensitive(strCmdLineArg.Substring(0, 5), "-3ox:"))
                    {
                        // Surrounding double quotes are stripped, so -3ox:"parts.3ox" adds
                        // parts.3ox. A value made only of quotes ends up empty and is logged as
                        // not found.
                        bool valid3ox = false;
                        string tmpStr = strCmdLineArg.Substring(5);
                        if (null!=tmpStr && false==tmpStr.Equals(string.Empty))
                        {
                            tmpStr = tmpStr.TrimStart('\"');
                            tmpStr = tmpStr.TrimEnd('\"');
                            if (null!=tmpStr && false==tmpStr.Equals(string.Empty))
                            {
                                valid3ox = true;
                                if (callListPartInqueue == null)
                                {
                                    callListPartInqueue = new List<string>();
                                }
                                callListPartInqueue.Add(tmpStr);
                                fmLog.Log_Info(string.Format("PartInqueue '-3ox:' found: {0}", tmpStr));
                            }
                        }
                        if (!valid3ox)
                        {
                            fmLog.Log_Info("PartInqueue '-3ox:': Following parameter not found in command line");
                        }
                    }
                    else if (strCmdLineArg.Length > "-manInfo:".Length && StringUtil.EqualsNonCaseSensitive(strCmdLineArg.Substring(0, 9), "-manInfo:"))
                    {
                        bool validManInfo = false;
                        string tmpStr = strCmdLineArg.Substring(9);
                        if (null!=tmpStr && false==tmpStr.Equals(string.Empty))
                        {
                            tmpStr = tmpStr.TrimStart('\"');
                            tmpStr = tmpStr.TrimEnd('\"');
                            if (null!=tmpStr && false==tmpStr.Equals(string.Empty))
                            {
                                validManInfo = true;
                                fmLog.Log_Info(string.Format("ManufacturerIDs '-manInfo:' found: {0}", tmpStr));
                                // The value is passed to SeperateString with ';' and each returned
                                // string is appended, so repeated -manInfo: arguments share one
                                // list. A null or empty result only logs.
                                string[] manIDlines = tmpStr.SeperateString(';');
                                if (null!=manIDlines && 0!=manIDlines.Length)
                                {
                                    if (hDmanufacturerIDs == null)
                                    {
                                        hDmanufacturerIDs = new List<string>();
                                    }
                                    hDmanufacturerIDs.AddRange(manIDlines);
                                    fmLog.Log_Info($"ManufacturerIDs '-manInfo:': Resolving found {manIDlines.Length} manufacturer ids");
                                }
                                else
                                {
                                    fmLog.Log_Info("ManufacturerIDs '-manInfo:': Resolving of following parameter failed - empty parameter");
                                }
                            }
                        }
                        if (!validManInfo)
                        {
                            fmLog.Log_Info("ManufacturerIDs '-manInfo:': Following parameter not found in command line");
                        }
                    }
                }
            }
        }

        #region EVENT HANDLER

        /// <summary>
        /// Factory for the globals singleton: it unregisters itself before building the instance,
        /// so it serves only one request, and it returns this app's Globals subclass.
        /// </summary>
        private zalviNor.Globals OnCreateGlobalsInstance()
        {
            // release registration
            Globals.CreateGlobalsInstance -= OnCreateGlobalsInstance;
            return Globals.Create();
        }

        #endregion
    }
}
