/*
 * Shows the terms of service as an XPS document, loaded once when the control is first loaded. The
 * file is taken from the current language's folder under ../config/Language, falling back to the
 * English folder. If neither exists, or loading throws, an error box is shown instead.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;

using InfoBox;

using renveDor.Settings;
using renveDor.DataHandling;

using zalviNor.Settings;
using zalviNor.Utilities;

using Sylenix.Utils;

namespace renveDor.Controls
{
	/// <summary>
	/// Interaktionslogik für ContentPageTermsOfService.xaml
	/// </summary>
	public sealed partial class ContentPageTermsOfService : UserControl
	{
		public ContentPageTermsOfService()
		{
			InitializeComponent();

			Loaded += OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Unsubscribes first so a later reload of the control does not open the document
			// again.
			Loaded -= OnLoaded;

			LoadDocumentToViewer();
		}

		private void LoadDocumentToViewer()
		{
			try
			{
				string langFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\config\Language\");
				// The folder name is the language's EnglishName, or "english" when no language is
				// set.
				string langDir = Globals.GetInstance() != null && Globals.GetInstance().Language != null ? Globals.GetInstance().Language.EnglishName : "english";
				string termsPath = Path.Combine(langFolderPath, langDir + @"\termsofservice.xps");
				string termsDefPath = Path.Combine(langFolderPath, @"English\termsofservice.xps");

				if (File.Exists(termsPath) == false)
				{
					termsPath = termsDefPath;
				}

				if (File.Exists(termsPath) == false)
				{
					LocString msg = new LocString("Msg_EFileNotFound", "File [File] not found!");
					msg.InsertParameter("File", "termsofservice.xps");
					CustomMessageBox.ShowMessageBox(msg.GetString(), Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
				}
				else
				{
					XpsDocument xpsDoc = new XpsDocument(termsPath, FileAccess.Read);
					FixedDocumentSequence fixedDocSeq = xpsDoc.GetFixedDocumentSequence();
					documentViewer.Document = fixedDocSeq;
					// The package stays open while the viewer shows its pages and is closed when
					// the dispatcher shuts down.
					Dispatcher.ShutdownStarted += (s, args) => xpsDoc.Close();
				}
			}
			catch (Exception ex)
			{
				CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }    
	}
}
