/*
 * Supplies the mesh reducer's application-specific globals on top of zalviNor.Globals: the
 * translated name, icon, about text, image folders, language lookup and the STL file check. The
 * App constructor's CreateGlobalsInstance handler calls Create, and GetInstance casts the shared
 * base instance back to this type. The constructor routes UserActionRecordings property reads and
 * writes to AppGlobals, and Destroy removes those routes. InitFilePath and IsClosing are plain
 * state that the App and the window write and read.
 */
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using InfoBox;
using System.Collections.Generic;
using System.Text;
using System.Windows.Media;
using landaRex;
using System;
using zalviNor.Settings;
using zalviNor.Utilities;
using zalviNor.Converter;
using zalviNor.Dialogs;
using MultiLanguageUtil = fmInterfaceBase.AppLogic.MultiLanguageUtil;

namespace fmMeshReducer
{
	public class Globals : zalviNor.Globals
	{
		/// <summary>
		/// Set by the window when it starts closing its contents.
		/// </summary>
		private bool mIsClosing = false;
		public static Globals Create()
		{
			return new Globals();
		}
		/// <summary>
		/// Uses 'as', so the result is null whenever the shared instance is not an
		/// fmMeshReducer.Globals.
		/// </summary>
		public static Globals GetInstance()
		{
			return zalviNor.Globals.GetInstance() as Globals;
		}

        /// <summary>
        /// Stays empty unless a non-empty -path: argument was given.
        /// </summary>
        string mInitFilePath = string.Empty;
		protected Globals()
		{
			// Each of the three handlers forwards to AppGlobals; Destroy removes the same three.
			UserActionRecordings.Property_GetValue += new UserActionRecordings.Property_GetValue_Handler(OnProperty_GetValue);
			UserActionRecordings.Property_SetValue += new UserActionRecordings.Property_SetValue_Handler(OnProperty_SetValue);
			UserActionRecordings.Property_SetUndefinedValue += new UserActionRecordings.Property_SetUndefinedValue_Handler(OnProperty_SetUndefinedValue);

			try
			{
				// ImagesPath resolves here to the override below, so the two mesh reducer image
				// folders are searched. A bad icon only shows an error, and construction
				// continues.
				System.Drawing.Icon appIcon = PathUtil.GetIcon(this.ImagesPath, fmInterfaceBase.Globals.GetOverlayIconName(this.ImagesPath, "appMeshReducer_icon.ico"));
				if (appIcon != null)
				{
					InformationBoxForm.DefaultIcon = appIcon;
				}
			}
			catch (Exception exp)
			{
				CustomMessageBox.ShowMessageBox(fmInterfaceBase.Globals.GetOverlayIconName(this.ImagesPath, "appMeshReducer_icon.ico") + " is not a valid icon.\n\n" + exp.Message, this.TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
			}
		}

		public override void Destroy()
		{
			// Removing with a new delegate works because delegates compare equal when their target
			// and method match.
			base.Destroy();

			UserActionRecordings.Property_GetValue -= new UserActionRecordings.Property_GetValue_Handler(OnProperty_GetValue);
			UserActionRecordings.Property_SetValue -= new UserActionRecordings.Property_SetValue_Handler(OnProperty_SetValue);
			UserActionRecordings.Property_SetUndefinedValue -= new UserActionRecordings.Property_SetUndefinedValue_Handler(OnProperty_SetUndefinedValue);
		}

		#region Properties

		public override string Copyright
		{
			get
			{
				StringBuilder copyright = new StringBuilder();

				if (AppGlobals.Instance() != null)
				{
					object prop_aboutTextPredecessor = AppGlobals.Instance().GetValue("aboutTextPredecessor");
					if (prop_aboutTextPredecessor != null && prop_aboutTextPredecessor is string && !string.IsNullOrEmpty(prop_aboutTextPredecessor as string))
					{
						copyright.AppendLine(prop_aboutTextPredecessor as string);
					}
					copyright.AppendLine(this.TranslatedAppName);
					copyright.Append(MultiLanguageUtil.TranslateStringID("Form_Dialog_About_Version", "Version"));
					copyright.Append(": ");
					copyright.Append(AppGlobals.Instance().AppVersion());
					copyright.AppendLine();
					copyright.AppendLine();
				}

				copyright.Append("Copyright ");
				copyright.Append(@"©");
				copyright.Append("2014-2025 by");
				copyright.AppendLine();
				copyright.Append("Example Dental Software Ltd.");

				if (AppGlobals.Instance() != null)
				{
					object prop_aboutTextSuccessor = AppGlobals.Instance().GetValue("aboutTextSuccessor");
					if (prop_aboutTextSuccessor != null && prop_aboutTextSuccessor is string && !string.IsNullOrEmpty(prop_aboutTextSuccessor as string))
					{
						copyright.AppendLine();
						copyright.Append(prop_aboutTextSuccessor as string);
					}
				}
				// Settings text may hold literal backslash sequences. The four-character \r\n is
				// replaced first; replacing \n first would turn it into a stray \r followed by a
				// line break.
				return copyright.ToString().Replace("\\r\\n", System.Environment.NewLine).Replace("\\n", System.Environment.NewLine);
			}
		}

		public override string TranslatedAppName
		{
			get
			{
				return MultiLanguageUtil.TranslateStringID("MeshReducer_MeshReducer", "STL Reducer");
			}
		}

		public override ImageSource AppIcon
		{
			get
			{
				return ImageConverter.ConvertImage("appMeshReducer_icon.ico"); 
			}
		}

		public override string OverlayID
		{
			get
			{
				return "override";
			}
		}

		public override List<string> ImagesPath
		{
			get
			{
				// The two mesh reducer folders are appended after whatever the base list contains.
				List<string> paths = base.ImagesPath;
				paths.AddRange(new string[]{ @"..\..\config\Images\Base17\", @"..\..\config\Images\MeshReducer\" });
				return paths;
			}
		}

		/// <summary>
		/// Matches the "language" setting against each EnglishName ignoring case, so "german" finds
		/// "German"; an absent, empty or unknown setting falls back to the selected language.
		/// </summary>
		virtual public CultureUtil.Language Language
		{
			get
			{
				string language = null;
				if (AppGlobals.Instance() != null)
				{
					object languageValue = AppGlobals.Instance().GetValue("language");
					language = (languageValue != null) ? (string)languageValue : string.Empty;
				}
				if (!string.IsNullOrEmpty(language))
				{
					List<CultureUtil.Language> languages = CultureUtil.LanguagesSorted;
					if (languages != null)
					{
                        foreach (CultureUtil.Language lang in languages)
                        {
                            if (lang != null && lang.EnglishName.ToLower() == language.ToLower())
                            {
                                return lang;
                            }
                        }
                    }
				}
				return zalviNor.Utilities.MultiLanguageUtil.SelectedLanguage;
			}
		}

		#endregion

		#region Public methods

		virtual public void PropertyChanged(string field, string value)
		{
			// A null field or value is ignored, and only the "language" field leads to any action.
			if (field == null || value == null) return;

            if(field == "language")
			{
				LanguageChanged(value);
			}
		}
		virtual public bool IsValidFileFormat(string ext)
		{
			// Accepts the extension with or without the dot and in any case, so ".STL" from
			// Path.GetExtension passes as well as "stl".
			if (ext.ToLower() == "stl" ||
				ext.ToLower() == ("." + "stl"))
				return true;
			else
				return false;
		}
        virtual public string PartFileFilter()
        {
            StringBuilder builder = new StringBuilder();
            // Produces a single file-dialog filter entry for *.stl under a translated label.
            StringUtil.AppendFilter(ref builder, MultiLanguageUtil.TranslateStringID("General_FileFilter_stl", "Model files"), "*." + "stl");
            return builder.ToString();
        }
		#endregion
		#region Properties
		public string InitFilePath
		{
			get { return mInitFilePath; }
			set
			{
				mInitFilePath = value;
			}
		}
        public bool IsClosing
		{
			get { return mIsClosing; }
			set
			{
				mIsClosing = value;
			}
		}
		#endregion

		#region Handlers
		/// <summary>
		/// Each handler returns null or false when AppGlobals does not exist instead of forwarding.
		/// </summary>
		private object OnProperty_GetValue(string key)
		{
			if (AppGlobals.Instance() != null) return AppGlobals.Instance().GetValue(key); else return null;
		}
		private bool OnProperty_SetValue(string key, object val)
		{
			if (AppGlobals.Instance() != null) return AppGlobals.Instance().SetValue(key, val); else return false;
		}
		private bool OnProperty_SetUndefinedValue(string key, string val)
		{
			if (AppGlobals.Instance() != null) return AppGlobals.Instance().SetUndefinedValue(key, val); else return false;
		}
		#endregion
	}
}
