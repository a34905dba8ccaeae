using System;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to straightening / resetting a screw screw channel.
	/// </summary>
	public sealed class StraightScrewChannel : Command
	{
		/// <summary>
		/// Created once on first use and shared by all instances.
		/// </summary>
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
				mLabel = new LocString("Command_StraightScrewChannel_Label", "make straight screw channel");
			}
			return mLabel;
		}

		//-------------------------
		//	CanBeExecuted
		//-------------------------
		/// <summary>
		/// Determine if the command can be executed.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns>true = command can be executed, false = command cannot be executed.</returns>
		/// <see cref="CommandContext" />
		/// <seealso cref="Execute" />
		/// <seealso cref="Command" />
		public static bool CanBeExecuted(CommandContext cc)
		{
			ScrewChannel sc = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
			if (sc == null)
				return false;

			// The channel may belong to the blank model instead of the main model, so both are
			// searched.
			NestedPart nPart = cc.Model?.FindPartOf(sc);
			if (nPart == null)
			{
				nPart = cc.BlankModel?.FindPartOf(sc);
			}

			if (nPart == null)
				return false;

			// Angled channels without a cavity cylinder cannot be straightened here.
			if (sc.IsAngledScrewChannelWithoutCavityCylinder)
				return false;


			// Enabled only when the channel differs from its unmodified state, so straightening
			// always changes something.
			bool isChanged = nPart.IsScrewChannelManipulated(sc);

			return isChanged;
		}

		/// <summary>
		/// Pre-execute action of the command. Called before execute.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns>true if pre-execute was OK</returns>
		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc))
				return false;

			return true;
		}

		/// <summary>
		/// Post-execute action of the command. Called after successful execution.
		/// Make a autosave.
		/// </summary>
		/// <param name="cc">Command context.</param>
		public override void PostExecute(CommandContext cc)
		{
			// mPart is set only by a successful lookup in Execute. If it is still null, DoAutoSave
			// does nothing.
			DoAutoSave(mPart);
		}

		private void DoAutoSave(NestedPart nPart)
		{
			if (nPart == null || nPart.Part == null)
			{
				return;
			}
			PartSaver saver = new PartSaver(nPart);
			saver.DoAutosave();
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
				// The selection and part are looked up again, because the selection may have
				// changed since PreExecute.
				ScrewChannel sc = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
				if (sc == null)
					return false;

				NestedPart nPart = cc.Model?.FindPartOf(sc);
				if (nPart == null)
				{
					nPart = cc.BlankModel?.FindPartOf(sc);
				}

				if (nPart == null)
					return false;

				mPart = nPart;

				nPart.StraightScrewChannel(sc);

				Sylenix.Dental.Presentation pres = cc.Scene.GetPresentation(sc);
				if (pres != null)
				{
					if (pres is ScrewChannelPresentation scp)
					{
						// Drops the cached recordings so that the repaint draws the straightened
						// geometry.
						scp.ReleaseRecordings();
					}
				}
				cc.Scene.raise_ScenePaint();

				this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.Normal;
				FireCommandEnded();
				return true;
			}
			catch (Exception ex)
			{
				Sylenix.Utils.LocString locError = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locError.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Hand);
			}
			FireCommandEnded();
			// Errors are reported to the user, but the command still ends and reports true.
			return true;
		}

		NestedPart mPart = null;
	}
}
