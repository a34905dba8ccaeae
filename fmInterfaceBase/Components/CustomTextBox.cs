using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// The text box of the interface: Enter confirms the text (validates it) like leaving the box.
    /// </summary>
    public class CustomTextBox : TextBox
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && !Multiline)
            {
                OnValidating(new System.ComponentModel.CancelEventArgs());
                OnValidated(System.EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }
    }
}
