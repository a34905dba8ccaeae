using InfoBox;
using Sylenix.Database;
using fmInterfaceBase.AppLogic;
using System.Windows.Forms;
using Sylenix.FmGeo;
using Sylenix.Utils;
using Sylenix.Graphics;
using Sylenix.Dental;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// Command result of a cancelled command.
    /// </summary>
    public sealed class CommandCancelled : ICommandResult
    {
        #region public methods

        /// <summary>
        /// The fixed text "cancelled" is the whole XML info of a cancelled result.
        /// </summary>
        public string ToXMLInfo()
        {
            return "cancelled";
        }

        #endregion
    }
    
    /// <summary>
    /// Base command class for instant commands.
    /// </summary>
    public class InstantCommand : Command
    {
        public InstantCommand() { }

        /// <summary>
        /// The base does nothing and does not fire the command ended event, so subclasses must fire
        /// it themselves.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            return true;
        }
    }
}
