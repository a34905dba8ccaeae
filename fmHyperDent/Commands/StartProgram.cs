/*
 * Starts an external program that sits in the folder of the executing assembly. The exe name comes
 * from the derived constructor. mStartParameters is protected, so derived commands can add to it.
 * Execute adds the overlay and language parameters, starts the process and reports a missing file
 * or any exception in a message box. The command always ends inside Execute, returning true only
 * when Process.Start gave a process. PostExecute empties the parameters and drops the process
 * reference, so the next run starts clean.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Starts a program with the parameters collected in mStartParameters. The program is looked for
    /// in the folder of this assembly; overlay and language of this program are passed on.
    /// </summary>
    public abstract class StartProgram : Command
    {
        protected StringBuilder mStartParameters = new StringBuilder();
        protected Process mProcess;
        private readonly string mExeFileName;

        protected StartProgram(string exeFileName)
        {
            mExeFileName = exeFileName;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            bool started = false;
            try
            {
                // Location is the full path of the assembly file; DirectoryName is its folder.
                string executablePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
                string exeFile = Path.Combine(executablePath, mExeFileName);
                if (File.Exists(exeFile))
                {
                    Sylenix.AppBase.Application app = Sylenix.AppBase.Application.Instance;
                    // The overlay is passed only when it is not null or empty.
                    if (!string.IsNullOrEmpty(app?.Overlay))
                        AddParameter("-overlay:" + app.Overlay);

                    // The pattern match adds the language only when the stored value is a string;
                    // null or any other type is skipped.
                    if (AppGlobals.Instance()?.GetValue("language") is string language)
                        AddParameter("-s:language:" + language);

                    // Process.Start can return null when no new process was started, so started
                    // depends on the result.
                    mProcess = Process.Start(exeFile, mStartParameters.ToString());
                    if (mProcess != null)
                        mProcess.EnableRaisingEvents = true;
                    started = mProcess != null;
                }
                else
                {
                    LocString msg = new LocString("Msg_Title_Error", "Error");
                    LocString msgText = new LocString("Msg_EFileNotFound", "File [File] not found!");
                    msgText.InsertParameter("File", exeFile);
                    Globals.ShowMessageBox(msgText.GetString(), msg.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                }
            }
            catch (Exception exception)
            {
                LocString msg = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(exception.Message, msg.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // Fired on every path, including a missing file and an exception, so the command
            // always ends here.
            FireCommandEnded();
            return started;
        }

        public override void PostExecute(CommandContext cc)
        {
            mStartParameters.Clear();
            // Clearing here stops parameters from one run being appended to the next.
            mProcess = null;
        }

        private void AddParameter(string parameter)
        {
            // A space goes only between parameters. With overlay A and language B the string is
            // "-overlay:A -s:language:B".
            if (mStartParameters.Length > 0)
                mStartParameters.Append(" ");
            mStartParameters.Append(parameter);
        }
    }
}
