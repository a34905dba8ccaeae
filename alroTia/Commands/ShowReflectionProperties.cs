using InfoBox;

using System;
using System.Collections.Generic;

using alroTia.UserInterface;
using zalviNor;

using landaRex;

using fmInterfaceBase;
using fmInterfaceBase.Commands;

using alroTia.Debugging;
using System.Windows;
using Sylenix.Utils;

namespace alroTia.Commands
{
	/// <summary>
	/// Accepts nothing, Completes the cast.
	/// </summary>
	public class ShowReflectionProperties : InstantCommand
	{
		////////////////////////////////
		// ctors /////////////////////// 
		public ShowReflectionProperties()
		{
			mCanBeInterrupted = false;
		}

		////////////////////////////////
		// public static /////////////// 
		public static LocString GetLabel(CommandContext cc)
		{
			// A new label is built on every call; the other test commands cache theirs.
			return new LocString("...", "Show reflection properties");
		}

		// call only one time, the result is ok for each subsequent call
		public override List<Type> GetValidCommandsInContext(CommandContext cc)
		{
			return base.GetValidCommandsInContext(cc);
		}

		/// <summary>
		///  Call this one or more times to find out if all Mouse&Key-Lined commands are executable.
		/// </summary>
		public static Boolean CanBeExecuted(CommandContext cc)
		{
			return true;
		}

		public static Boolean CanAlwaysBeExecuted()
		{
			return true;
		}

		////////////////////////////////
		// public override ///////////// 
		public override bool Execute(CommandContext cc)
		{
			// The window is modeless, so the command ends right after Show and not when the window
			// closes. Both paths call FireCommandEnded.
			try
			{
				ReflectPropertyDescriptorWindow win = new ReflectPropertyDescriptorWindow();
				win.Show();
			}
			catch (Exception ex)
			{
				CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
				FireCommandEnded();
				return false;
			}

			FireCommandEnded();

			return true;
		}
	}
}
