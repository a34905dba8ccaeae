using InfoBox;

using System;
using System.Collections.Generic;

using alroTia.UserInterface;
using zalviNor;

using landaRex;

using fmInterfaceBase;
using fmInterfaceBase.Commands;

using Sylenix.Utils;

namespace alroTia.Commands
{
	/// <summary>
	/// Accepts nothing, Completes the cast.
	/// </summary>
	public class RunMessageBoxTest : InstantCommand
	{
		/// <summary>
		/// Created on the first GetLabel call and shared by every instance.
		/// </summary>
		private static LocString mLabel;

		////////////////////////////////
		// ctors /////////////////////// 
		public RunMessageBoxTest()
		{
			mCanBeInterrupted = false;
		}

		////////////////////////////////
		// public static /////////////// 
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("...", "Run MessageBox Test");
			}
			return mLabel;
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
			// The command ends before Execute returns. FireCommandEnded is called on both the
			// success path and the error path.
			try
			{
				MessageBoxTest.RunMessageBoxTestComplete();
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
