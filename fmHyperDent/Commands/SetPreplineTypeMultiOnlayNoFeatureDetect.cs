/*
 * Enables the inlay/onlay command only while feature detection is not allowed. Its static
 * CanBeExecuted hides the inherited check, so callers get this stricter rule: every free prep line
 * must sit on a part type the onlay test accepts and already be typed Coping or Onlay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to define the method for the detection of Inlay/Onlay & Copings
	/// Imports: The whole part is used.
	/// </summary>
	public sealed class SetPreplineTypeMultiOnlayNoFeatureDetect : SetPreplineTypeMultiOnlay
	{

		/// <summary>
		///
		/// </summary>
		public SetPreplineTypeMultiOnlayNoFeatureDetect()
			: base()
		{
		}

		//-------------------------
		//	CanBeExecuted
		//-------------------------
		public new static bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext cc)
		{
			// This check is inverted against SetPreplineTypeMultiOnlay.
			if (IsFeatureDetectionAllowed)
				return false;

			if (!SetPreplineTypeMulti.CanBeExecuted(cc))
				return false;

			if (SetPreplineTypeMultiOnlay.IsCommandGoalActive(cc))
				return true;

			List<Sylenix.Dental.PrepLine> preps = cc.AtLeastOneFreeObjectSelected<Sylenix.Dental.PrepLine>();
			// A null selection returns false; an empty one returns true.
			if (preps != null)
			{
				bool isValid = true;

				foreach (var prepLine in preps)
				{
					if (prepLine == null)
						continue;

					if (!SetPreplineTypeMultiOnlay.IsPreplineTypeValid(prepLine.Part))
					{
						isValid = false;
						break;
					}

					// For example, a Toothpocket line on a Veneer part passes the part test but
					// fails here.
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
