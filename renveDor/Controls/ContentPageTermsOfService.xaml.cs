/*
 * Shows the terms of service as an XPS document in a DocumentViewer, chosen by the current
 * language's English name with English as fallback. The document is loaded when the control is
 * displayed. It is closed when the control unloads, and Loaded is re-armed so the next display
 * loads it again. The close button only raises ClosePage for the host to act on.
 */
using Sylenix.Utils;
using renveDor.Settings;
using landaRex;
using InfoBox;
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;

namespace renveDor.Controls
{
    /// <summary>
    /// Interaction logic for ContentPageTermsOfService.xaml
    /// </summary>
    public sealed partial class ContentPageTermsOfService : UserControl
    {
        public delegate void ClosePageHandler(ContentPageTermsOfService sender);

        public event ClosePageHandler ClosePage;

        /// <summary>
        /// Holds the open XPS package so OnUnloaded can close it. It is null when nothing was
        /// loaded.
        /// </summary>
        private XpsDocument _xpsDocument;

        public ContentPageTermsOfService()
        {
            InitializeComponent();

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // When loading failed there is nothing to close. This early return also skips
            // re-attaching Loaded, so no reload is attempted on a later display.
            if (_xpsDocument == null)
                return;

            // The viewer is detached before the package is closed, so it no longer shows content
            // from the closed package.
            documentViewer.Document = null;
            _xpsDocument.Close();
            _xpsDocument = null;
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detached first so the document is loaded only once per display, even if Loaded fires again.
            Loaded -= OnLoaded;

            // Load the document to the document viewer
            LoadDocumentToViewer();
        }

        private void LoadDocumentToViewer()
        {
            Globals instance = Globals.GetInstance();

            try
            {
                // The lookup path is "..\config\Language\<EnglishName>\termsofservice.xps"
                // relative to the application directory. For example, German resolves to
                // "..\config\Language\German\termsofservice.xps".
                string langFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..\\config\\Language\\");

                // Without a Globals instance the folder name falls back to "english".
                string langName = instance?.Language.EnglishName ?? "english";
                string tosFilePath = Path.Combine(langFolderPath, $"{langName}\\termsofservice.xps");

                string englishTosFilePath = Path.Combine(langFolderPath, "English\\termsofservice.xps");
                if (!File.Exists(tosFilePath))
                    tosFilePath = englishTosFilePath;

                if (!File.Exists(tosFilePath))
                {
                    // Show a message
                    LocString locString = new LocString("Msg_EFileNotFound", "File [File] not found!");
                    locString.InsertParameter("File", "termsofservice.xps");
                    string szMessage = locString.GetString();
                    CustomMessageBox.ShowMessageBox(szMessage, instance.TranslatedAppName, InformationBoxButtons.Ok, InformationBoxIcon.Warning);
                    return;
                }

                // The package is opened read-only and stays open while the viewer shows it.
                // _xpsDocument is set only after the viewer accepts the document, so a failure
                // leaves it null.
                XpsDocument doc = new XpsDocument(tosFilePath, FileAccess.Read);
                FixedDocumentSequence document = doc.GetFixedDocumentSequence();
                documentViewer.Document = document;
                _xpsDocument = doc;
            }
            catch(Exception ex)
            {
                // Any error, including an unreadable file, is shown as a warning and the viewer
                // stays empty.
                CustomMessageBox.ShowMessageBox(ex.Message, instance.TranslatedAppName, InformationBoxButtons.Ok, InformationBoxIcon.Warning);
            }
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            ClosePage?.Invoke(this);
        }
    }
}
