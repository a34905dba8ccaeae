/*
 * Toolbar clicks are matched against the About and Close identifiers, and any other identifier
 * does nothing. An exception from showing the dialog or from closing goes to a message box rather
 * than up to the caller.
 */
using System;
using InfoBox;
using zalviNor.About;

namespace melreLor.Controls
{
    public partial class UpdateCenterWindow
    {
        /// <summary>
        /// The toolbar's plain buttons: About shows the program's copyright, Close ends it.
        /// </summary>
        private void OnToolbarButtonClickEvent(object sender, string identifier)
        {
            try
            {
                if (identifier == IdentifierAbout)
                {
                    // Owner is set to this window so that the modal dialog stays over it.
                    new AboutWindow(zalviNor.Converter.ImageConverter.ConvertImage("corpLogo.png"), Globals.GetInstance().Copyright) { Owner = this }.ShowDialog();
                }
                else if (identifier == IdentifierClose)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message);
            }
        }
    }
}
