using System;
using System.Windows.Forms;
using InfoBox;
using fmInterfaceBase.AppLogic;
using Sylenix.Utils;
using System.Text;

namespace fmInterfaceBase.Commands
{
	///////////////////////////////////////////////////////////////////////
	/// <summary>
    /// Shows the about dialog.
	/// </summary>
	public sealed class ShowAboutDialog : Command
	{
		#region private attributes

		private static LocString mLabel = null;

		#endregion

		#region constructor / destructor

		/// <summary>
        /// Initializes a new instance of the ShowAboutDialog class.
		/// </summary>
        public ShowAboutDialog()
		{
		}
		#endregion

		#region public methods

		/// <summary>
		/// Gets the labels of the command.
		/// </summary>
        /// <param name="cc">current context</param>
		/// <returns>the label</returns>
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_Help_About", "About");
			}

			return mLabel;
		}

		/// <summary>
		/// Checks if the command can be executed at the moment.
		/// </summary>		
		/// <param name="cc">current context</param>
        /// <returns>True, if the it can be executed, false otherwies</returns>
		public static bool CanBeExecuted(CommandContext cc)
		{
            return true;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="cc">current context</param>
		public override bool Execute(CommandContext cc)
		{
            try 
			{
				StringBuilder sb = new StringBuilder();
				
				if (Sylenix.Dental.AppGlobals.Instance() != null)
				{
					object aboutTextPredecessorObj = Sylenix.Dental.AppGlobals.Instance().GetValue("aboutTextPredecessor");
					// Only a non-empty string value is used; a missing or non-string value adds
					// nothing.
					if (aboutTextPredecessorObj != null && aboutTextPredecessorObj is string)
					{
						if (!string.IsNullOrEmpty((aboutTextPredecessorObj as string)))
						{
							sb.AppendLine((aboutTextPredecessorObj as string));			
						}
					}
					//app name
					sb.AppendLine(Sylenix.Dental.AppGlobals.Instance().AppName());
					//version
					sb.Append(MultiLanguageUtil.TranslateStringID("Form_Dialog_About_Version", "Version"));
					sb.Append(": ");
					sb.Append(Sylenix.Dental.AppGlobals.Instance().AppVersion());
					sb.AppendLine();
					sb.AppendLine();
				}				
			
				//copyright	
				sb.Append("Copyright ");
			    sb.Append((char)(169));
				sb.Append(Globals.Copyright);

				if (Sylenix.Dental.AppGlobals.Instance() != null)
				{
					object aboutTextSuccessorObj = Sylenix.Dental.AppGlobals.Instance().GetValue("aboutTextSuccessor");
					if (aboutTextSuccessorObj != null && aboutTextSuccessorObj is string)
					{
						if (!string.IsNullOrEmpty((aboutTextSuccessorObj as string)))
						{
							// Puts the trailing note on its own line; the finished text has no
							// final line break.
							sb.AppendLine();

							sb.Append((aboutTextSuccessorObj as string));			
						}
					}				
				}				
				
				string copyrightText = sb.ToString();

				//replace the linefeed
				copyrightText = copyrightText.Replace("\\r\\n", System.Environment.NewLine);
				// Runs after the pair replacement so that a stored backslash-r backslash-n pair is
				// not left as a literal backslash-r before a new line.
				copyrightText = copyrightText.Replace("\\n", System.Environment.NewLine);

				System.Drawing.Bitmap aboutIcon = Globals.GetOverlayBitmap("about.bmp", false);
				string icon = "app_icon.bmp";
                // For one application ID both the about bitmap and the form icon switch to
                // alternate images.
                if ( Sylenix.AppBase.Application.Instance.AppID == "hyperDENTBB")
				{
					aboutIcon = Globals.GetOverlayBitmap("bb_about.bmp", false);
					icon = "bb_app_icon.bmp";
				}

				using (Windows.Dialogs.AboutDialog about =new Windows.Dialogs.AboutDialog(
					Sylenix.Dental.AppGlobals.Instance().AppName(),
					copyrightText,
					aboutIcon))
				{
					using (Globals.SetFormIcon(about, icon))
					{
						Windows.Dialogs.DialogUtil.ShowModalDialog(about, Globals.GetApplicationForm());
					}
				}
			}
			catch(Exception e)
			{
				LocString title = new LocString("Msg_Title_Error", "Error");

				Globals.ShowMessageBox(e.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
			}

            // Reached after success and after a reported error alike, so the command always ends
            // and Execute always returns true.
            FireCommandEnded();
			return true;
		}

		#endregion
	}
}
