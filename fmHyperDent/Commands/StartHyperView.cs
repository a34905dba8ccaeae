using System;
using fmInterfaceBase;
using Sylenix.Utils;
using InfoBox;
using Sylenix.Dental;
using fmInterfaceBase.Commands;
using System.Windows.Forms;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// <c>StartHyperView</c> executes the hyperDENT function to start the hyperVIEW program.
    /// </summary>
    public sealed class StartHyperView : InstantCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartHyperView"/> class.
        /// </summary>
        public StartHyperView()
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
                // The label is built once and kept in a static field for all instances.
                mLabel = new LocString("...", "hyperVIEW ...");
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

        /// <summary>Determines whether this instance can be executed at any time.</summary>
        public static bool CanAlwaysBeExecuted()
        {
            // This command can run at any time, whatever is selected.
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
                // Any launch failure is shown as a message box; the command still ends and returns
                // true.
                hyperDENT.LaunchHyperVIEW();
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
}
