#region using_directives

using System;
using System.Collections.Generic;
using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Geo2d;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using InfoBox;



#endregion

namespace fmHyperDent.Commands
{

	public class SetSinterFrameProfile : Command
	{
		#region event

		public delegate void SetFromProfileHandler(List<SinterFrame> selected);
		public static event SetFromProfileHandler SetFromProfile;

		#endregion


		private static LocString mLabel;
		private static List<ToolStripItemEx> mLastDropDowns = null;


		#region icon & tooltip

		public static LocString GetLabel(CommandContext cc)
		{
			if (null == mLabel)
			{
				mLabel = new LocString("Menu_SinterFrame_SetProfile", "Apply parameters from sinter frame profile");
			}
			return mLabel;
		}

		#endregion


		#region execute condition

		/// <summary>
		/// cc is used without a null check, unlike in the other commands.
		/// </summary>
		public static bool CanBeExecuted(CommandContext cc)
		{
			if (!cc.IsAtLeastOneFreeObjectSelected<SinterFrame>())
				return false;

			// Profiles are looked up through the global command context, not through cc.
			var sinterFrameProfiles = GetValidSinterFrameProfiles();

			return null != sinterFrameProfiles && 0 != sinterFrameProfiles.Length;
		}


		// Gets the valid sinter frame profiles based on the selected sinter frames and the model's material.
		private static SinterFrameProfile[] GetValidSinterFrameProfiles()
		{
			var cc = Globals.GetCommandContext();
			if (null == cc)
				return null;

			var Profiles = new SinterFrameProfileSet();

			Material modelMaterial = null;
			var list = cc.AtLeastOneFreeObjectSelected<SinterFrame>();
			if (null != list)
			{
				foreach (var frame in list)
				{
					if (null == frame)
						continue;

					if (null == modelMaterial && null != frame.NestedPart && null != frame.NestedPart.Blank)
						modelMaterial = frame.NestedPart.Blank.Mat;
				}
			}

			return null != modelMaterial ? Profiles.GetAll(modelMaterial) : Profiles.GetAll();
		}

		#endregion

		#region convenience method for the presentation to be used in a drop down collection

		/// <summary>
		/// Builds one checkable menu item per profile, and each item holds its profile in Tag. The
		/// click handlers of the previous list are detached first, so each click handler stays
		/// wired to only the newest menu. Returns null when the command can't run.
		/// </summary>
		public static List<ToolStripItemEx> GetCommandDropDownCollection(CommandContext cc)
		{
			FreeLastDropDowns();

			if (!CanBeExecuted(cc))
				return null;

			var dropDownCollection = new List<ToolStripItemEx>();

			var profiles = GetValidSinterFrameProfiles();
			if (null != profiles && 0 != profiles.Length)
			{
				foreach (var profile in profiles)
				{
					if (null == profile)
						continue;

					var item = new ToolStripItemEx
					{
						Text = profile.Name,
						Tag = profile,
						CheckOnClick = true
					};
					item.Click += profileItemClick;
					dropDownCollection.Add(item);
				}
			}

			// Kept so the next call can detach these handlers.
			mLastDropDowns = dropDownCollection;
			return dropDownCollection;
		}


		private static void profileItemClick(object sender, EventArgs e)
		{
			if (null == sender)
				return;

			var item = sender as ToolStripItemEx;
			if (null == item || null == item.Tag)
				return;

			var profile = item.Tag as SinterFrameProfile;
			if (null == profile)
				return;

			var cc = Globals.GetCommandContext();
			if (null == cc)
				return;

			// The selection is read again at click time, not when the menu was built. The profile
			// applies to whatever is selected now.
			var list = cc.AtLeastOneFreeObjectSelected<SinterFrame>();
			if (null == list || 0 == list.Count)
				return;

			// All frame changes go into one undo transaction, so a single undo restores every
			// selected frame. If any frame throws, the catch rolls back the whole transaction.
			cc.Model.GetUndoManager().StartTransaction();

			try
			{
				foreach (var frame in list)
				{
					if (null == frame)
						continue;

					// When the wall is not reduced, 1000.0 is written as the height. That value is
					// far above any likely part, so in effect the wall runs the full height.
					frame.WallHeight = profile.WallReducedHeight ? profile.WallHeight : 1000.0;
					frame.WallTopAlignPart = profile.WallTopAlignPart;
					frame.WallTopOffset = profile.WallTopOffset;
					frame.WallCenterOffset = profile.WallCenterOffset;
					frame.WallThickness = profile.WallThickness;
					// When a feature is turned off, its thickness is set to 0 instead of keeping
					// the profile's value.
					frame.BaseThickness = profile.UsesBase ? profile.BaseThickness : 0;
					frame.BaseExtendedWidth = profile.BaseExtendedWidth;
					frame.SupportPlateThickness = profile.UsesSupportPlate ? profile.SupportPlateThickness : 0;
					frame.AddBaseConnectors = profile.AddBaseConnectors;
					frame.ParameterChanged();
				}

				cc.Model.GetUndoManager().CommitTransaction();

				// Info message in the info box text of the CC
				LocString success = new LocString(MultiLanguageUtil.TranslateStringID("Command_SetSinterFrameProfile_MainMessage", "Applied parameters from sinter frame profile '[p1]'."));
				success.InsertParameter("p1", profile.Name);
				CommandContext.CommandInfoText.InsertInformation_NoStack(success.GetString());

				// Fire the event.
				SetFromProfile?.Invoke(list);
			}
			catch (Exception ex)
			{
				cc.Model.GetUndoManager().RollbackTransaction();

				// Info message in the info box text of the CC
				LocString info = new LocString(MultiLanguageUtil.TranslateStringID("Command_SetSinterFrameProfile_ErrorMessage", "Could not apply parameters from sinter frame profile '[p1]'."));
				info.InsertParameter("p1", profile.Name);
				CommandContext.CommandInfoText.InsertInformation_NoStack(info.GetString());

				// Error message box
				Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
			}
		}

		private static void FreeLastDropDowns()
		{
			if (null != mLastDropDowns)
			{
				foreach (var item in mLastDropDowns)
				{
					if (null == item)
						continue;

					item.Click -= profileItemClick;
				}
			}
		}

		#endregion

		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc))
				return false;

			return true;
		}

		/// <summary>
		/// Profiles are applied in profileItemClick when a menu item is clicked. Execute only ends
		/// the command and always returns true.
		/// </summary>
		public override bool Execute(CommandContext cc)
		{
			// Everything is done in the click handler.

			// As this is a drop dowm menu the profiles stands in the drop down and then this command is finished.
			// I don't want to check if it was executed correct, maybe there is the problem when the model is not valide for doing any thing,
			// and at the time of open the menu the model was valid but in mean time become in valid, in that case we don't have any document and the command finished
			// on my thought this command is done even independed from we have any document or not when we show the name of profile items.
			FireCommandEnded();
			return true;
		}


		public override void PostExecute(CommandContext cc)
		{
		}
	}


}
