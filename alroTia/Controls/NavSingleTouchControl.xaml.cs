/*
 * Swaps the text of eight navigation command buttons for size-specific images the first time the
 * control loads. The size comes from a stored user preference and defaults to 32. It is appended
 * to each button's ImageSrc to form a file name, which is looked up under the application's images
 * folder. Any exception raised while swapping is shown to the user in an error message box.
 */
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Interaction.Graphics;
using zalviNor;
using zalviNor.Controls.UserControls;
using zalviNor.Utilities;
using Sylenix.Dental;
using Sylenix.Graphics;
using InfoBox;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace alroTia.Controls
{
	/// <summary>
	/// Interaction logic for NavSingleTouchControl.xaml
	/// </summary>
	public partial class NavSingleTouchControl : UserControl
	{
		public NavSingleTouchControl()
		{
			InitializeComponent();
			this.Loaded += OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Unsubscribing first makes the image swap run only on the first Loaded, even if the
			// control is later unloaded and loaded again.
			this.Loaded -= OnLoaded;
			HandleIconResolution();
		}

		public void HandleIconResolution()
		{
			int iconSize = 32;
			AppGlobals global = AppGlobals.Instance();
			if (global != null)
			{
				object userPref = null;
				userPref = global.GetValue("uiIconRes_nav");
				if (userPref != null) iconSize = (int)userPref;
			}

			try
			{
				var singleTouchNav = new List<Object>(8);
				singleTouchNav.Add(rotate_cw);
				singleTouchNav.Add(rotate_ccw);
				singleTouchNav.Add(pan_up);
				singleTouchNav.Add(pan_down);
				singleTouchNav.Add(pan_left);
				singleTouchNav.Add(pan_right);
				singleTouchNav.Add(zoom_in);
				singleTouchNav.Add(zoom_out);

				foreach (var el in singleTouchNav)
				{
					if (el == null)
						continue;
					var comButton = el as CommandButton;
					if (comButton != null && !String.IsNullOrEmpty(comButton.ImageSrc))
					{
						// An ImageSrc of "pan" at the default size is looked up as "pan_32"; when
						// the lookup returns nothing, the button keeps its text and current image.
						var image = zalviNor.Image.ImageHandler.GetOverlayImageName(Globals.GetInstance().ImagesPath,
							(comButton.ImageSrc + String.Format("_{0}", iconSize)));
						if (!String.IsNullOrEmpty(image))
						{
							comButton.SetButtonImageIfExists(image);
							comButton.ButtonTextVisible = false;
						}
					}
				}
			}
			catch (Exception exc)
			{
				CustomMessageBox.ShowMessageBox(exc.Message, zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
												  InformationBoxButtons.OK, InformationBoxIcon.Error);
			}
		}
	}
}
