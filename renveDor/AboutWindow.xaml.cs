/*
 * Shows an about page with the given image and label, titled through a language binding with
 * "About" as the fallback text, and closes when the page signals it is done.
 */
using System.Windows;
using System.Windows.Media;
using renveDor.Controls;
using zalviNor.Converter;
using zalviNor.Window;

namespace renveDor {
    
    
    /// <summary>
    /// AboutWindow
    /// </summary>
    public sealed partial class AboutWindow : ExtendedWindow {

        public AboutWindow(ImageSource imgSource, string label) {
            InitializeComponent();
            contentPageAbout.SetContent(imgSource, label);
            LanguageConverter.SetLanguageBinding(this, Window.TitleProperty, "Form_Dialog_About", "About");
        }

        private void OnClosePage(ContentPageAbout sender) {
            Close();
        }
    }
}
