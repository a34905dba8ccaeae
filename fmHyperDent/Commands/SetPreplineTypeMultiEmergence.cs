using System;
using System.Collections.Generic;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to set the prepline type - multiple selection - to Emergence
	/// Imports: The whole part is used.
	/// </summary>
	public sealed class SetPreplineTypeMultiEmergence : SetPreplineTypeMulti
	{
		/// <summary>
		/// Created once on first use and shared by all instances.
		/// </summary>
		private static Sylenix.Utils.LocString mLabel = null;

		/// <summary>
		///
		/// </summary>
		public SetPreplineTypeMultiEmergence()
			: base()
		{
			mSetType = Sylenix.Dental.PrepLineType.Emergence;
		}

		/// <summary>
		/// Get the command identifier string.
		/// </summary>
		/// <returns>Command identifier string.</returns>
		public override string GetCommandIdentifier()
		{
			return "PrepTypeEmergence";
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
				mLabel = new Sylenix.Utils.LocString("Dental_Emergence", "Emergence");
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
			return "prep_emergence";
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns></returns>
		public static bool IsCommandGoalActive(fmInterfaceBase.Commands.CommandContext cc)
		{
			return IsCurrentType(cc, Sylenix.Dental.PrepLineType.Emergence);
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
			// Emergence switching is offered only while feature detection is allowed.
			if (!IsFeatureDetectionAllowed)
				return false;

			if (!SetPreplineTypeMulti.CanBeExecuted(cc))
				return false;

			// Stays enabled when the selection already has this type, so the active state can be
			// shown.
			if (IsCommandGoalActive(cc))
				return true;

			List<Sylenix.Dental.PrepLine> preps = cc.AtLeastOneFreeObjectSelected<Sylenix.Dental.PrepLine>();
			if (preps != null)
			{
				bool isValid = true;

				// Every non-null line must belong to an abutment-type part. The list is the same
				// as the one in SetPreplineTypeMultiAbutmentbase.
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
		/// <returns>returns true if the part type of the part is valid for emergence</returns>
		public static bool IsPreplineTypeValid(Sylenix.Dental.Part part)
		{
			// A null part or a part without a type is rejected.
			Sylenix.Dental.IPartType pt = part?.Type;

			if (pt == null)
				return false;

			// valid types
			if (pt.IsFromBaseType(Sylenix.Dental.PartType.Abutment()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.AbutmentBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.AbutmentCrown()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.AbutmentCrownBridge()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.ReducedAbutmentCrown()) ||
				pt.IsFromBaseType(Sylenix.Dental.PartType.ReducedAbutmentCrownBridge()))
				return true;
			else
				return false;
		}

	}
}
