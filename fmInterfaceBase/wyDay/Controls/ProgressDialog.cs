using System;
using System.Windows.Forms;

namespace wyDay.Controls
{
	/// <summary>
	/// Progress state of the Windows taskbar buton
	/// </summary>
	public enum ProgressBarState
	{
		/// <summary>
		/// Values start at one, so zero is not a member of this enum.
		/// </summary>
		Normal = 0x1, //apply green progress, same color as in the progress bar of the dialog
		Error = 0x2, //apply red progress
		Pause = 0x3, //apply yellow progress
	};

	public enum ThumbnailProgressState
	{
		/// <summary>
		/// Values are distinct bit flags, unlike ProgressBarState.
		/// </summary>
		NoProgress = 0x00,
		Indeterminate = 0x01,
		Normal = 0x02,
		Error = 0x04,
		Paused = 0x08
	}
}
