/*
 * Command that switches the application to the milling project view through EventResponses and
 * then ends itself. It is always enabled.
 */
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Commands.Conditions;
using fmHyperDent.AppLogic;

namespace fmHyperDent.Commands
{
	public sealed class SwitchToMillingView : Command
	{
		static LocString mLabel;

		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("LaserSintering_MillView", "Milling view");
			}

			return mLabel;
		}

		public static bool CanBeExecuted(CommandContext cc)
		{
			return true;
		}

		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc))
				return false;

			return true;
		}

		public override bool Execute(CommandContext cc)
		{
			// The view is set directly, whatever is currently shown, with the same false argument
			// the other view commands pass.
			EventResponses.HandleProjectTypeView(Sylenix.Dental.ProjectType.Milling, false);
            FireCommandEnded();
            return true;
        }
	}
}
