using System;
using System.Collections.Generic;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to define the method for the detection of Inlay/Onlay & Copings
	/// Imports: The whole part is used.
	/// </summary>
	public class SetPreplineTypeMultiOnlay : SetPreplineTypeMulti
	{
		/// <summary>
		/// Created once on first use and shared by all instances.
		/// </summary>
		private static Sylenix.Utils.LocString mLabel = null;

		/// <summary>
		///
		/// </summary>
		public SetPreplineTypeMultiOnlay()
			: base()
		{
			// The base command applies this type to every selected line when it runs.
			mSetType = Sylenix.Dental.PrepLineType.Onlay;
		}

		/// <summary>
		/// Get the command identifier string.
		/// </summary>
		/// <returns>Command identifier string.</returns>
		public override string GetCommandIdentifier()
		{
			return "PrepTypeOnlay";
		}

		/// <summary>
		/// Get the label for the command. This label has to be translated.
		/// This method is called by the command system to obtain the corresponding command label.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns></returns>
		public static Sylenix.Utils.LocString GetLabel(fmInterfaceBase.Commands.CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new Sylenix.Utils.LocString("Dental_onlay_single", "Inlay/Onlay");
			}
			return mLabel;
		}

		/// <summary>
		/// Get the icon name for the command. This method is called by the command system to
		/// obtain the corresponding icon name that is shown in a button for example.
		/// Note:
		///  - The icon is just given by name (extension is .ico and file is located in Resources\Menu\<LanguageVariant>\ ).
		///  - This function may return null for no icon.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns></returns>
		/// <seealso cref="GetLabel" />
		public static string GetIconName(fmInterfaceBase.Commands.CommandContext cc)
		{
			return "prep_onlay";
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns></returns>
		public static bool IsCommandGoalActive(fmInterfaceBase.Commands.CommandContext cc)
		{
			return IsCurrentType(cc, Sylenix.Dental.PrepLineType.Onlay);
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
		/// <seealso cref="fmInterfaceBase.Commands.Command" />
		public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext cc)
		{
			// This command is offered only while feature detection is allowed; the NoFeatureDetect
			// subclass covers the other case.
			if (!IsFeatureDetectionAllowed)
				return false;

			if (!SetPreplineTypeMulti.CanBeExecuted(cc))
				return false;

			// If the selection already has this type, the command stays enabled, so the button can
			// show its active state.
			if (IsCommandGoalActive(cc))
				return true;

			// Null means no free prep line is selected; an empty result disables the command.
			List<Sylenix.Dental.PrepLine> preps = cc.AtLeastOneFreeObjectSelected<Sylenix.Dental.PrepLine>();
			if (preps != null)
			{
				bool isValid = true;

				// One ineligible part disables the command for the whole selection. Null entries
				// are skipped, so a selection with only null entries still counts as valid.
				foreach (var prepLine in preps)
				{
					if (prepLine == null)
						continue;

					if (!IsPreplineTypeValid(prepLine.Part))
					{
						isValid = false;
						break;
					}
				}
				return isValid;
			}
			return false;
		}

		/// <summary>
		/// Check if the pardtype is valid for this command
		/// </summary>
		/// <param name="part">part to check</param>
		/// <returns>returns true if the part type of the part is valid for inlay/onlay</returns>
		public static bool IsPreplineTypeValid(Sylenix.Dental.Part part)
		{
			// A missing part or a part without a type is never eligible.
			Sylenix.Dental.IPartType pt = part?.Type;

			if (pt == null)
				return false;

			// valid types
			if (pt.IsFromBaseType(Sylenix.Dental.PartType.Onlay()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.OnlayBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.OnlayCrown()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.OnlayCrownBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.CopingBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.CrownBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.AbutmentBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.AbutmentCrownBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.Overpress()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.UpperDenture()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.LowerDenture()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.ReducedAbutmentCrownBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.ThimbleBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.LowerPartial()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.UpperPartial()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.Veneer()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.VeneerBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.SecondaryTelescopeBridge()))
				return true;
			else
				return false;
		}

	}
}
