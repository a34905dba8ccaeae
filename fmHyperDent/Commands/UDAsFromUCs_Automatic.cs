using System;
using System.Collections.Generic;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Derives user-defined areas from undercuts for each selected part. It first switches the
	/// display to undercut mode.
	/// </summary>
	class UDAsFromUCs_Automatic: Command
	{
		protected double mPartTransparency = 0.0;

		protected NestedPart mSelectedPart = null;

		private static LocString mLabel = null;

		/// <summary>
		/// Get the label for the command. This label has to be translated.
		/// This method is called by the command system to obtain the corresponding command label.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns></returns>
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Command_UDAsFromUCs_Automatic_Label", "Find User-Defined Areas from Undercuts (automatic)");
			}
			return mLabel;
		}

		public static bool CanBeExecuted(CommandContext cc)
		{
			if (cc == null || cc.Model == null || cc.ModelView == null)
				return false;

			return true;
		}

		/// <summary>
		/// Pre-execute action of the command. Called before execute.
		/// Switches the part draw mode to the undercut display.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns>true if pre-execute was OK</returns>
		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc))
				return false;
			try
			{
				// Failure to switch the display mode is ignored, so the calculation still runs.
				CommandHandler.GetInstance()?.CommandExe(new SetPartDrawModeUndercutsGlobalSettings());
			}
			catch (Exception)
			{
			}
			return true;
		}

		/// <summary>
		/// Execute the command.
		/// This method performs the intended actions of the command.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns>true = command executed, false = a failure occurred.</returns>
		/// <see cref="CommandContext" />
		/// <seealso cref="CanBeExecuted" />
		/// <seealso cref="Command" />
		public override bool Execute(CommandContext cc)
		{
			try
			{
				bool retVal = false;

				// One transaction covers all parts. The finally block always commits, even after
				// an error.
				cc.Model.GetUndoManager().StartTransaction();

				List<NestedPart> nParts = cc.AtLeastOneObjectSelected<NestedPart>();
				foreach (var nPart in nParts)
				{
					if (nPart == null || nPart.Part == null)
						continue;


					// 1. Find the nested part presentation for the selected nested part.
					NestedPartPresentation nppres = fmInterfaceBase.Globals.GetCommandContext().Scene.GetPresentation(nPart) as NestedPartPresentation;
					if (nppres == null)
						continue;

					// 2. Combine the presentation's object-to-world transformation with the part-to-world transformation
					Matrix3d mPart2World = nppres.ObjectToWorldTransformation * nPart.PartToWorldTransformation;


					// The thresholds are in the units their names state: degrees, mm² and mm.
					// Areas are assigned category 55 below CategoryDepthThreshold and category 23
					// above it.
					AutoUDAs autoUDAs = new Sylenix.Dental.AutoUDAs();

					autoUDAs.MaxDeviation_deg = 40d;
					autoUDAs.MinUdaSurfaceAreaThreshold_mm2 = 0.01d;
					autoUDAs.MinUdaDepthThreshold_mm = 0.005d;
					autoUDAs.CategoryDepthThreshold = 0.05d;
					autoUDAs.BelowDepthThresholdCategory = 55;
					autoUDAs.AboveDepthThresholdCategory = 23;
					autoUDAs.FuzzyDistance_mm = 0.0d;

					// retVal is overwritten for each part, so the return value reflects only the
					// last part that was processed.
					retVal = autoUDAs.Calculate(nPart, mPart2World, nppres.WorldToObjectTransformation);

					if (retVal)
					{
						PrepLine[] udaPrepLines = autoUDAs.GetUdaPrepLines();
					}

				}

				// Returns false when nothing was selected or no presentation was found.
				// FireCommandEnded still runs in the finally block.
				return retVal;
			}
			catch (Exception ex)
			{
				// After a rollback, the finally block still calls CommitTransaction.
				cc.Model.GetUndoManager().RollbackTransaction();
				LocString locError = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locError.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Hand);
			}
			finally
			{
				FireCommandEnded();
				cc.Model.GetUndoManager().CommitTransaction();
				cc.ModelView.Controller.SceneInvalid();
			}
			return true;
		}
	}
}
