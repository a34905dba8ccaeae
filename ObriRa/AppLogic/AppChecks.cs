/*
 * Resolves missing configuration directories by asking the user, in a retry loop, what to do about
 * each directory the application instance reports. CheckConfigDirs calls CheckConfigDirectories
 * until it stops throwing. After each failure it copies the instance's LastMissDirectory record
 * into the static mMissDirData, shows a localized four-button box, writes the chosen behavior into
 * that record and stores it back before trying again. HandleInfoBoxButton runs inside that box and
 * edits the same record when the User1 button is pressed, so it is attached only while the box is
 * shown.
 */
using System;
using System.Windows;
using System.IO;
using System.Runtime.CompilerServices;
using Sylenix.Utils;
using InfoBox;

namespace ObriRa.AppLogic
{
    public class AppChecks 
	{
        /// <summary>
        /// Record of the directory currently being resolved. HandleInfoBoxButton has no other way
        /// to reach it. It is replaced from LastMissDirectory after every failed check.
        /// </summary>
        protected static Sylenix.Utils.MissingDirectoryData mMissDirData = null;

		// config dirs
        public static bool CheckConfigDirs()
		{
			Sylenix.AppBase.Application Application_Instance=Sylenix.AppBase.Application.Instance;
			// Without an application instance there is nothing to check, so the method reports
			// success.
			if (Application_Instance==null)
			{
				return true;
			}
			mMissDirData=Application_Instance.LastMissDirectory;
			// A record with a non-empty PropName must already exist before the first check.
			// Otherwise the method returns false without calling CheckConfigDirectories.
			if (mMissDirData==null || mMissDirData.PropName.Length<=0)
			{
                // no info -> good bye (no chance to handle missing dirs?)
				return false;
			}
			Sylenix.Dental.AppGlobals appconfig=Application_Instance.AppSettings;
			bool recheck_again=false;
			do
			{
				try
				{
					// Cleared at the start of each pass, so a check that completes without
					// throwing ends the loop.
					recheck_again=false;
					Application_Instance.CheckConfigDirectories();
				}
				catch (Exception)
				{
					// Read again after each failure, because each throw can concern a different
					// directory than the one handled on the previous pass.
					mMissDirData=Sylenix.AppBase.Application.Instance.LastMissDirectory;
					if (mMissDirData==null || mMissDirData.PropName.Length<=0)
					{
						// strange, we have no info -> good bye
						break;
					}

					// exception occured: let the user decide how to handle the missing directory
					zalviNor.Utilities.MultiLanguageUtil.SetLanguage(Path.Combine(System.Windows.Forms.Application.ExecutablePath,@"..\..\config\Language\"),"language.loc",appconfig.GetValue("language").ToString());
					// The message uses the setting's localized label when appconfig has info for
					// the property. Otherwise it falls back to the raw property name.
					Sylenix.Dental.PropertyInfo pi=appconfig.GetInfo(mMissDirData.PropName);
					string name=mMissDirData.PropName;
					if (pi!=null)
					{
						name=pi.Label.GetString();
					}
					// The placeholders [Label], [Dir] and [Def] in the default text are filled
					// with the label, the current path and the default path.
					Sylenix.Utils.LocString Str_EDirNotFoundConfig=new Sylenix.Utils.LocString("Msg_EDirNotFoundConfig","[Label]:\nConfiguration path '[Dir]' not found.\n(Default path: '[Def]')");
					Str_EDirNotFoundConfig.InsertParameter("Label",name);
					Str_EDirNotFoundConfig.InsertParameter("Dir",mMissDirData.CurrentPath);
					Str_EDirNotFoundConfig.InsertParameter("Def",mMissDirData.DefaultPath);
					string sMsgBoxText=Str_EDirNotFoundConfig.GetString();
                    // Attached only while the modal box is open, so the folder browser can run
                    // before the box returns a result. Detached right afterwards so that later
                    // boxes do not trigger it.
                    InformationBoxForm.HandleButtonEvent += HandleInfoBoxButton;
					InformationBoxResult result = CustomMessageBox.ShowMessageBox(sMsgBoxText,
		                new object[4]
		                {
							"hyperDENT",
							new string[4]
							{
								zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("General_ChoosePath","Choose path"),
								zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("General_Retry","Retry"),
								zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Form_HyperDent_SetFromDefaultPath","Set from default path"),
								zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Form_HyperDent_Close","Close hyperDENT"),
							},
							InformationBoxButtons.ChansenCustomChoicesCIC,
							System.Windows.Forms.MessageBoxIcon.Exclamation
						});					
                    InformationBoxForm.HandleButtonEvent -= HandleInfoBoxButton;                    
					// The handled choices only set Behavior on the record. The record is then
					// handed back to the instance and checked again on the next pass.
					switch (result)
                    {
                        case InformationBoxResult.Yes:                       
							mMissDirData.Behavior=MissingDirectoryBehavior.relax;
							break;
						case InformationBoxResult.No:                            
							mMissDirData.Behavior=MissingDirectoryBehavior.goDefaultRelax;
							break;
						case InformationBoxResult.User1:
							// path chosen by the button handler, check again
							break;
						// Any result other than Yes, No or User1 ends the process with the
						// configuration-directory exit code.
						default:
                            // close the app
							Environment.Exit(Sylenix.Utils.ExitCode.EXC_CONFIGDIR());
							break;
					}
					// Written back so the instance holds the updated Behavior, and for a chosen
					// folder the SelectedPath, before the next CheckConfigDirectories call.
					Application_Instance.LastMissDirectory=mMissDirData;
					recheck_again=true;
				}
			} while (recheck_again);
			// all went well
			return true;
		}
    
        #region Event handling


        /// <summary>
        /// Reacts only to the button named User1. For it, the handler opens a folder browser and
        /// records the outcome in mMissDirData, which CheckConfigDirs set before showing the box. A
        /// confirmed folder that exists becomes SelectedPath with the SelectedPath behavior. A
        /// cancelled dialog, or a folder that does not exist, sets relax instead.
        /// </summary>
        private static void HandleInfoBoxButton(System.Windows.Forms.Form infoBoxForm,string buttonName)
        {      
            if (buttonName.Equals("User1"))  // Choose path            
            {
                System.Windows.Forms.FolderBrowserDialog folderBrowserDialog=new System.Windows.Forms.FolderBrowserDialog();
                System.IntPtr handle=System.IntPtr.Zero;
                if (infoBoxForm!=null)
                {
                    handle=infoBoxForm.Handle;
                }
                System.Windows.Forms.DialogResult res=folderBrowserDialog.ShowDialog();
                if (res==System.Windows.Forms.DialogResult.OK)
		        {
		            if (Directory.Exists(folderBrowserDialog.SelectedPath))
		            {
			            mMissDirData.Behavior=MissingDirectoryBehavior.SelectedPath;
			            mMissDirData.SelectedPath=folderBrowserDialog.SelectedPath;
		            }
		            else
		            {
			            mMissDirData.Behavior=MissingDirectoryBehavior.relax;
		            }
		        }
		        else
		        {
		            mMissDirData.Behavior=MissingDirectoryBehavior.relax;
		        }
            }
        }

        #endregion
	}
}
