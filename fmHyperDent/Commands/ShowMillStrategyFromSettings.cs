using Sylenix.Dental;
using Sylenix.Utils;
using fmHyperDent.AppLogic;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using System.Windows.Forms;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to show a mill strategy profile from the settings.
	/// </summary>
	public sealed class ShowMillStrategyFromSettings : ShowMillStrategy
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// 
		public ShowMillStrategyFromSettings(MillStrategyProfile profile, bool readOnly) 
			: base(profile, readOnly, true)
	    {
		}

		/// <summary>
		/// Defines whether command can be executed.
		/// </summary>
		/// <param name="cc">Context for the command.</param>
		/// <returns>True if command can be executed. </returns>
		public static bool CanBeExecuted(CommandContext cc)
		{
			// Only users holding the "templateedit" right may open settings profiles; everyone
			// else sees the command disabled.
			if (!hyperDENT.cl("templateedit"))
				return false;

			return true;
		}
	}
}
