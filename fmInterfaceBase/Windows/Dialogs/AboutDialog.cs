/*
 * A fixed-size dialog that shows an optional picture above read-only, scrollable text, with one OK
 * button at the bottom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace fmInterfaceBase.Windows.Dialogs
{
    /// <summary>
    /// Shows the program's picture, name and copyright text.
    /// </summary>
    public class AboutDialog : Form
    {
        public AboutDialog(string appName, string text, Image image)
        {
            Text = appName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(480, 320);

            var ok = new Button { Text = "OK", Tag = "General_OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var textBox = new TextBox { Multiline = true, ReadOnly = true, Text = text ?? string.Empty, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            // Without an image the picture box is 0 high, so the text takes all the space above
            // the button.
            var picture = new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.CenterImage, Dock = DockStyle.Top, Height = image?.Height ?? 0 };
            // Fill is added first so that it docks last and takes the space the top and bottom
            // controls leave.
            Controls.Add(textBox);
            Controls.Add(picture);
            Controls.Add(ok);
            AcceptButton = ok;
            // Enter and Esc both close the dialog through OK.
            CancelButton = ok;
        }
    }
}
