/*
 * Holds the program-wide singleton settings object and links this program's settings to shared
 * static hooks. The constructor subscribes handlers to the UserActionRecordings property events
 * and to the fmInterfaceBase.Globals callbacks, and Destroy removes the same set, so the two calls
 * must pair. The settings-backed properties ZoomPercentage, FontFamily and Language read
 * Application.Instance.AppSettings or AppGlobals again on every access and fall back to fixed
 * defaults when a value is absent. Access to the main window goes through GetMainAppWindow cast to
 * fmAppWindow. PropertyChanged is fed by fmAppWindow.OnFieldChanged and reacts only to the
 * "language" field.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Sylenix.Dental;
using landaRex;
using Sylenix.Utils;
using fmInterfaceBase;
using zalviNor.Settings;
using zalviNor.Utilities;
using zalviNor.Controls.CustomControls;
using InfoBox;
using fmInterfaceBase.Interaction.Operation;
using Application = Sylenix.AppBase.Application;
using fmInterfaceBase.Commands;
using System.Windows.Media;
using zalviNor.Process;

namespace alroTia
{
	public class Globals : zalviNor.Globals
	{
		public const int ZoomPercentage_Small = 85;
		public const int ZoomPercentage_Default = 100;
		public const int ZoomPercentage_Big = 115;

		/// <summary>
		/// The "as" cast yields null when the base singleton was created as a different subclass,
		/// so callers that dereference the result need this type to be the registered instance.
		/// </summary>
		public static Globals GetInstance()
		{
			return zalviNor.Globals.GetInstance() as Globals;
		}

		protected Globals()
		{
			// These handlers route recorded property reads and writes to AppGlobals; Destroy
			// detaches exactly these three, so any handler added here needs a matching removal
			// there.
			UserActionRecordings.Property_GetValue += OnProperty_GetValue;
			UserActionRecordings.Property_SetValue += OnProperty_SetValue;
			UserActionRecordings.Property_SetUndefinedValue += OnProperty_SetUndefinedValue;

			try
			{
				fmInterfaceBase.Globals.GetTranslatedAppNameEvent += OnGetTranslatedAppName;
				fmInterfaceBase.Globals.GetOperationInfo += OnGetOperationInfo;
				fmInterfaceBase.Globals.GetExternalImageFolders += OnGetExternalImageFolders;

				var settingValue = Application.Instance?.AppSettings?.GetValue("enableTouchManipulation");
				// A missing Application, missing settings or missing value all give false; a
				// stored value that is not a bool fails the cast and lands in the catch below.
				var enableTouchManipulation = settingValue != null && (bool)settingValue;
				HandleTouchManipulation(enableTouchManipulation);
			}
			catch (Exception ex)
			{
				CustomMessageBox.ShowMessageBox(
					fmInterfaceBase.Globals.GetOverlayIconName(ImagesPath, "app_icon.ico") +
					" is not a valid icon." + "\n\n" + ex.Message,
					GetInstance().TranslatedAppName, InformationBoxButtons.OK,
					InformationBoxIcon.Error);
			}
		}

		public override void Destroy()
		{
			base.Destroy();

			fmInterfaceBase.Globals.GetTranslatedAppNameEvent -= OnGetTranslatedAppName;
			fmInterfaceBase.Globals.GetOperationInfo -= OnGetOperationInfo;
			fmInterfaceBase.Globals.GetExternalImageFolders -= OnGetExternalImageFolders;

			UserActionRecordings.Property_GetValue -= OnProperty_GetValue;
			UserActionRecordings.Property_SetValue -= OnProperty_SetValue;
			UserActionRecordings.Property_SetUndefinedValue -= OnProperty_SetUndefinedValue;
		}

		public override string Copyright
		{
			get
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				builder.Append("Copyright ");
				builder.Append("\u00A9");	// "Copyright Symbol"
				builder.Append("2015-2025 by");
				builder.AppendLine();
				builder.Append("SYLENIX! Technology GmbH");

				// The Replace calls turn literal backslash-n and backslash-r-backslash-n text
				// sequences into Environment.NewLine; the AppendLine above already produced a real
				// line break.
				return builder.ToString().Replace("\\r\\n", Environment.NewLine).Replace("\\n", Environment.NewLine);
			}
		}

		public override string TranslatedAppName { get { return "WPF App"; } }

		private string OnGetTranslatedAppName()
		{
			return TranslatedAppName;
		}

		/// <summary>
		/// Subscribers to this event answer the fmInterfaceBase GetOperationInfo callback through
		/// OnGetOperationInfo, which yields null when no one has subscribed.
		/// </summary>
		public event fmInterfaceBase.Globals.GetOperationInfoHandler GetOperationInfo;

		private IOperationInfo OnGetOperationInfo()
		{
			if (GetOperationInfo == null)
			{
				return null;
			}
			return GetOperationInfo(); // may return null
		}


		private List<string> OnGetExternalImageFolders()
		{
			return ImagesPath;
		}


		public override string OverlayID { get { return "override"; } }


		public virtual string imageBackground { get { return string.Empty; } }


		public virtual string imageBackgroundAlpha { get { return string.Empty; } }


		public virtual string ShortcutsFilePath { get { return string.Empty; } }


		public virtual string ShortcutsFilePathOverlay { get { return string.Empty; } }


		public virtual bool UsesBaseMenuSettings { get { return false; } }


		private bool mIsClosing;

		/// <summary>
		/// True if the final close is in progress; this can happen after
		/// "No" has been clicked in the window appwindow.ClosingProcess().
		/// We need this or some other special treatment for multiple window
		/// apps.
		/// </summary>
		/// <see cref="fmInterfaceBase.IAppWindow.ClosingProcess"/>
		public virtual bool IsClosing { get { return mIsClosing; } set { mIsClosing = value; } }

		public ObjectSelection ObjectSelection
		{
			get
			{
				// Null when there is no main window or when it is not an fmAppWindow.
				return ((GetMainAppWindow()) as fmAppWindow)?.ObjectSelection;
			}
		}


		public virtual SolidColorBrush Color_Background_SemiTransparent
		{
			get
			{
				// A new brush is built on every get, so callers cannot compare instances or rely
				// on a frozen shared brush.
				return new SolidColorBrush(System.Windows.Media.Color.FromArgb(0x40, 0xC0, 0xC0, 0xC0));
			}
		}


		public virtual CultureUtil.Language Language
		{
			// Matches the "language" setting case-insensitively against each EnglishName in
			// CultureUtil.LanguagesSorted, and the first match wins; for example "GERMAN" matches
			// an entry whose EnglishName is "German". An unset or empty setting, or no match,
			// falls back to MultiLanguageUtil.SelectedLanguage.
			get
			{
				// Read culture.
				string cultureString = null;
				if (AppGlobals.Instance() != null)
				{
					var settingValue = AppGlobals.Instance().GetValue("language");
					cultureString = (settingValue != null ? (string)settingValue : string.Empty);
				}
				// Be sure we have a language.
				if (!string.IsNullOrEmpty(cultureString))
				{
					var languagesSorted = CultureUtil.LanguagesSorted;
					if (languagesSorted != null)
					{
						foreach (var language in languagesSorted)
						{
							if ((language != null) && (
									language.EnglishName.ToLower(System.Globalization.CultureInfo.InvariantCulture) ==
									cultureString.ToLower(System.Globalization.CultureInfo.InvariantCulture)))
							{
								return language;
							}
						}
					}
				}
				return zalviNor.Utilities.MultiLanguageUtil.SelectedLanguage;
			}
		}

		public virtual CommandContext GetCommandContext()
		{
			// Returns null without a running WPF application; off the UI thread the call is
			// re-entered synchronously through Dispatcher.Invoke, which blocks the caller until
			// the main window answers.
			if (System.Windows.Application.Current?.Dispatcher == null)
			{
				return null;
			}

			if (System.Windows.Application.Current.Dispatcher.CheckAccess())
			{
				var window = GetMainAppWindow();
				var mainWindow = (window as fmAppWindow);
				if (mainWindow != null)
				{
					return mainWindow.GetCommandContext();
				}
				return null;
			}
			else
			{
				return System.Windows.Application.Current.Dispatcher.Invoke(new Func<CommandContext>(() =>
				{
					return this.GetCommandContext();
				}));
			}
		}

		/// <summary>
		/// The command of the name for the buttons and menu items: the program's command type of
		/// that name, run through the command handler.
		/// </summary>
		public override System.Windows.Input.ICommand GetCommand(string commandName)
		{
			CommandEntry entry = CommandEntryBuilder.Instance.FindCommandEntry(commandName);
			// Null when no command entry is registered under the name; otherwise a new AppCommand
			// is built on each call.
			return entry != null ? new Commands.AppCommand(entry) : null;
		}

		public virtual void PropertyChanged(string field, string value)
		{
			// Null fields or values are ignored, and every field other than "language" is
			// currently ignored.
			if ((field == null) || (value == null))
			{
				return;
			}

			if (field == "language")
			{
				LanguageChanged(value);
			}
		}


		/// <summary>
		/// Returns the filename (including the path) of the image
		/// for the given property. Might return empty string
		/// if property value has no special image assigned to.
		/// </summary>
		/// <param name="propName"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public virtual string GetPropertyValueImageFile(string propName, object val)
		{
			return string.Empty;
		}

		#region Process handling
		public virtual WaitForProcess GetMainAppProcess()
		{
			fmAppWindow appWin = GetInstance().GetMainAppWindow() as fmAppWindow;
			if (appWin != null)
			{
				// A new WaitForProcess is built on every call; the model view argument is null
				// when the window's ModelView is not a WPFOpenGLModelView.
				return new WaitForProcess(appWin, appWin.ModelView as Interaction.WPF.WPFOpenGLModelView);
			}
			return null;
		}
		#endregion

		public virtual void HandleTouchManipulation(bool enableTouchManipulation)
		{
			CustomNumericUpDown.UseBalancedStyle = enableTouchManipulation;
		}

		/// <summary>
		/// The setter mirrors the list into fmInterfaceBase.Globals.ProjectAssemblies so both
		/// layers see the same assemblies.
		/// </summary>
		public override List<System.Reflection.Assembly> ProjectAssemblies { get { return projectAssemblies; } set { projectAssemblies = value; fmInterfaceBase.Globals.ProjectAssemblies = value; } }

		/// <summary>
		/// Get the actual ZoomPercentage (might still differ from the setting).
		/// </summary>
		public override int ZoomPercentage
		{
			get
			{
				var settingValue = Application.Instance?.AppSettings?.GetValue("displayScaling");
				// The "displayScaling" setting maps 0 to 85, 2 to 115, and 1, a missing value or
				// any other integer to 100; for example a value of 2 gives a ZoomTransform scale
				// of 1.15.
				switch (settingValue != null ? (int)settingValue : 1)
				{
					case 0:
						return ZoomPercentage_Small;

					default:
					case 1:
						return ZoomPercentage_Default;

					case 2:
						return ZoomPercentage_Big;
				}
			}
		}


		public override Transform ZoomTransform
		{
			get
			{
				// Divides by 100.0 so that the percentage becomes a fractional scale, for example
				// 85 gives 0.85 on both axes.
				var dZoomPercentage = ZoomPercentage / 100.0;
				return new ScaleTransform(dZoomPercentage, dZoomPercentage);
			}
		}


		public override string FontFamily
		{
			get
			{
				// Any exception, such as a stored value that is not a string, is swallowed, and
				// both this and an empty name fall back to the default font.
				try
				{
					var val = Application.Instance?.AppSettings;
					if (val != null)
					{
						string fontFamilyName = (string)val.GetValue("userInterfaceFontFamily");
						if (!string.IsNullOrEmpty(fontFamilyName))
						{
							return fontFamilyName;
						}
					}
				}
				catch (Exception)
				{
				}

				return "Segoe UI";
			}
		}

		private object OnProperty_GetValue(string key)
		{
			// Returns null when AppGlobals is not available; the two setters below report false in
			// that case.
			return AppGlobals.Instance()?.GetValue(key) ?? null;
		}

		private bool OnProperty_SetValue(string key, object val)
		{
			return AppGlobals.Instance()?.SetValue(key, val) ?? false;
		}

		private bool OnProperty_SetUndefinedValue(string key, string val)
		{
			return AppGlobals.Instance()?.SetUndefinedValue(key, val) ?? false;
		}
	}
}
