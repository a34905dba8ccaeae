/*
 * Command that toggles between the milling and laser-sintering project views. The current view is
 * read from EventResponses.LastProjectTypeView, and the label and icon name the view the user will
 * switch to. Execute asks EventResponses to show the other project type.
 */
using System;
using System.Text;
using velteZo;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Commands.Conditions;
using fmInterfaceBase.Forms;
using fmInterfaceBase.Utils;
using Sylenix.Dental;
using Sylenix.Utils;
using fmHyperDent.AppLogic;

namespace fmHyperDent.Commands
{
    public sealed class SwitchHybridView : Command
    {
		static LocString mLabelLaserSintering;
		static LocString mLabelMilling;

		/// <summary>
		/// Treats ProjectTypeView.None as milling, so before any view is chosen the command offers
		/// laser sintering. For example, None returns true here and false in
		/// IsLaserSinteringActive.
		/// </summary>
		public static bool IsMillingActive(CommandContext cc)
		{
			// CanBeExecuted always returns true, so this guard never returns false at present.
			if (!CanBeExecuted(cc))
				return false;

			switch (EventResponses.LastProjectTypeView)
			{
				case ProjectTypeView.None: return true;
				case ProjectTypeView.Milling: return true;
				case ProjectTypeView.LaserSintering: return false;
				default: return false;
			}
		}

		public static bool IsLaserSinteringActive(CommandContext cc)
		{
			if (!CanBeExecuted(cc))
				return false;

			switch (EventResponses.LastProjectTypeView)
			{
				case ProjectTypeView.None: return false;
				case ProjectTypeView.Milling: return false;
				case ProjectTypeView.LaserSintering: return true;
				default: return false;
			}
		}

		/// <summary>
		/// The label names the target view, not the current one: while milling is active it reads
		/// "Laser sintering view".
		/// </summary>
		public static LocString GetLabel(CommandContext cc)
		{
			if (IsMillingActive(cc))
			{
				if (mLabelLaserSintering == null)
				{
					mLabelLaserSintering = new LocString("LaserSintering_LSView", "Laser sintering view");
				}

				return mLabelLaserSintering;
			}
			else
			{
				if (mLabelMilling == null)
				{
					mLabelMilling = new LocString("LaserSintering_MillView", "Milling view");
				}

				return mLabelMilling;
			}
		}

		/// <summary>
		/// The icon follows the same rule as the label and shows the view the command will switch
		/// to.
		/// </summary>
		public static string GetIconName(CommandContext cc)
		{
			if (IsMillingActive(cc))				return "SwitchToLaserSinteringView";			
			else			return "SwitchToMillingView";			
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
            try
            {
				// Flips the view based on IsMillingActive, so a None state switches to laser
				// sintering. The false argument is passed to HandleProjectTypeView in both
				// branches.
				if (IsMillingActive(cc))
					EventResponses.HandleProjectTypeView(ProjectType.LaserSintering, false);
				else
					EventResponses.HandleProjectTypeView(ProjectType.Milling, false);

				FireCommandEnded();
				return true;
			}
			catch (Exception ex)
			{
                LocString errorTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, errorTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Information);
			}
			// Only the catch path reaches this line, so the end event fires once per call.
			FireCommandEnded(); // allway call
			return false;
		}
	}
}
