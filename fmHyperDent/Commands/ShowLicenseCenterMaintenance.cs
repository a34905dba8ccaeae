using fmInterfaceBase;
using Sylenix.Utils;
using InfoBox;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using SylenixAppBase = Sylenix.AppBase;
using Sylenix.Dental;
using fmInterfaceBase.Commands;
using System.Windows.Forms;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// <c>StartLicenseCenter</c> executes the selnefen program.
    /// </summary>
    public class StartLicenseCenter : InstantCommand
    {
        /// <summary>
        /// Extra arguments are added after the overlay and language arguments; subclasses set them
        /// in their constructors.
        /// </summary>
        protected string AddStartParameters { get; set; } = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartLicenseCenter"/> class.
        /// </summary>
        public StartLicenseCenter()
            : base()
        {
        }

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <param name="cc">A <see cref="CommandContext" />.</param>
        /// <returns>A <see cref="LocString" />.</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("...", "SelneFen ...");
            }

            return mLabel;
        }

        /// <summary>
        /// Determines whether this instance can be executed.
        /// </summary>
        /// <param name="cc">A <see cref="CommandContext"/>.</param>
        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance can be executed at any time.
        /// </summary>
        public static bool CanAlwaysBeExecuted()
        {
            return true;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="cc">A <see cref="CommandContext" />.</param>
        public override bool Execute(CommandContext cc)
        {
            try
            {
                // The selnefen is looked for in the folder of this assembly, not in the
                // current working directory.
                string executablePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
                if (executablePath.Length > 0 && Directory.Exists(executablePath))
                {
                    string licCenterFile = Path.Combine(executablePath, "renveDor.exe");
                    if (File.Exists(licCenterFile))
                    {
                        StringBuilder startParameters = new StringBuilder();
                        // Without the app globals no overlay or language arguments are passed, and
                        // the selnefen starts with only the extra arguments.
                        if (AppGlobals.Instance() != null)
                        {
                            SylenixAppBase.Application app = SylenixAppBase.Application.Instance;
                            string startOverlay = app?.Overlay;
                            string startInternalOverlay = app?.InternalOverlay;
                            if (!string.IsNullOrEmpty(startOverlay))
                            {
                                // A space is added only between arguments, so there is never a
                                // leading or doubled space.
                                if (startParameters.Length > 0) startParameters.Append(" ");
                                startParameters.Append("-overlay:");
                                startParameters.Append(startOverlay);
                            }

                            if (!string.IsNullOrEmpty(startInternalOverlay))
                            {
                                if (startParameters.Length > 0) startParameters.Append(" ");
                                startParameters.Append("-internaloverlay:");
                                startParameters.Append(startInternalOverlay);
                            }

                            object language = AppGlobals.Instance().GetValue("language");
                            // The language is passed only when the stored value is a string.
                            if (language != null && language is string)
                            {
                                if (startParameters.Length > 0) startParameters.Append(" ");
                                startParameters.Append("-s:language:");
                                startParameters.Append(language as string);
                            }
                        }

                        if (!string.IsNullOrEmpty(AddStartParameters))
                        {
                            if (startParameters.Length > 0) startParameters.Append(" ");
                            startParameters.Append(AddStartParameters);
                        }

                        // Arguments are joined without quotes, so a value with spaces arrives at
                        // the selnefen split in two.
                        System.Diagnostics.Process.Start(licCenterFile, startParameters.ToString());
                    }
                    else
                    {
                        // A missing executable is reported with its full path, which is put into
                        // the [File] placeholder.
                        LocString msg = new LocString("Msg_Title_Error", "Error");
                        LocString msgText = new LocString("Msg_EFileNotFound", "File [File] not found!");
                        msgText.InsertParameter("File", licCenterFile);
                        Globals.ShowMessageBox(msgText.GetString(), msg.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                    }
                }
            }
            catch (Exception exception)
            {
                LocString msg = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(exception.Message, msg.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            base.FireCommandEnded();

            return true;
        }


        static LocString mLabel;
    }

    /// <summary>
    /// This opens the selnefen in a given mode by putting a mode switch and the product
    /// context into the extra arguments.
    /// </summary>
    public sealed class StartLicenseCenterModule : StartLicenseCenter
    {
        public StartLicenseCenterModule(StartLicenseCenterMode mode)
            : base()
        {
            StringBuilder startCmdLine = new StringBuilder();
            switch (mode)
            {
                case StartLicenseCenterMode.License:
                    {
                        startCmdLine.Append("-license:");
                    }
                    break;
                case StartLicenseCenterMode.Maintenance:
                    {
                        startCmdLine.Append("-maintenance:");
                    }
                    break;
                default:
                    // An unknown mode leaves the extra arguments empty, which starts the license
                    // center the same way as the base command.
                    return;
            }

            // The product context follows the mode switch directly after its colon, for example
            // "-license:" followed by the context.
            startCmdLine.Append(fmInterfaceBase.AppLogic.LicenseCheckup.ProductContext);

            AddStartParameters = startCmdLine.ToString();
        }
    }
}
