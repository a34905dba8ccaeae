using System;
using System.Drawing;

namespace fmInterfaceBase.Interaction.Tooltip
{
	/// <summary>
	/// Interface to provide tooltips in the UI
	/// </summary>
	public interface ITooltipContext
	{
		/// <summary>
		/// A method to retrieve tooltip information at a specific position. This method sets tooltipInfo with actual tooltipinfo, and objAtCursorPos with the object that 
		/// is under the cursor position.
		/// </summary>
		/// <param name="pt">Position to retrieve tooltip information from</param>
		/// <param name="tooltipInfo">Information at position </param>
		/// <param name="objAtCursorPos">Object at the position, if any</param>
		bool GetToolTipInfo( Point pt, out TooltipInfo tooltipInfo, out Object objAtCursorPos );
	}
}
