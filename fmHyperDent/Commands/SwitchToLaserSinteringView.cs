/*
 * Command that switches the application to the laser-sintering project view through EventResponses
 * and then ends itself. It is always enabled.
 */
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Commands.Conditions;
using fmHyperDent.AppLogic;

namespace fmHyperDent.Commands
{
	public sealed class SwitchToLaserSinteringView : Command
	{
		static LocString mLabel;

		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("LaserSintering_LSView", "Laser sintering view");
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
				// The view is set directly, whatever is currently shown, unlike SwitchHybridView,
				// which toggles. The false argument matches the other view commands.
				EventResponses.HandleProjectTypeView(Sylenix.Dental.ProjectType.LaserSintering, false);
                FireCommandEnded();           
               return true;
		}
	}
}
