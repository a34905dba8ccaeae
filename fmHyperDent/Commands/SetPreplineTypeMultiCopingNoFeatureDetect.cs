/*
 * Enables the coping command only while feature detection is not allowed, the reverse of the gate
 * the other SetPreplineTypeMulti commands use. Its static CanBeExecuted hides the inherited check
 * and accepts only free prep lines whose part type passes the coping test and whose type is
 * already Coping or Onlay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to define the method for the detection of Inlay/Onlay, Copings and Crown/Bridge
	/// Imports: The whole part is used.
	/// </summary>
	public sealed class SetPreplineTypeMultiCopingNoFeatureDetect : SetPreplineTypeMultiCoping
	{

		/// <summary>
		///
		/// </summary>
		public SetPreplineTypeMultiCopingNoFeatureDetect()
			: base()
		{
		}

		//-------------------------
		//	CanBeExecuted
		//-------------------------
		public new static bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext cc)
		{
			// This reversed test keeps the command off whenever feature detection is allowed.
			if (IsFeatureDetectionAllowed)
				return false;

			if (!SetPreplineTypeMulti.CanBeExecuted(cc))
				return false;

			if (SetPreplineTypeMultiCoping.IsCommandGoalActive(cc))
				return true;

			List<Sylenix.Dental.PrepLine> preps = cc.AtLeastOneFreeObjectSelected<Sylenix.Dental.PrepLine>();
			// A null list disables the command; an empty list leaves isValid true.
			if (preps != null)
			{
				bool isValid = true;

				foreach (var prepLine in preps)
				{
					if (prepLine == null)
						continue;

					if (!SetPreplineTypeMultiCoping.IsPreplineTypeValid(prepLine.Part))
					{
						isValid = false;
						break;
					}

					// A line of any other type, such as Emergence, invalidates the whole selection
					// even when its part type passes.
					if (prepLine.Type != Sylenix.Dental.PrepLineType.Coping && prepLine.Type != Sylenix.Dental.PrepLineType.Onlay)
					{
						isValid = false;
						break;
					}
				}
				return isValid;
			}
			return false;
		}
	}
}
