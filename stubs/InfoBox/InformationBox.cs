// Stand-in for the InfoBox library (InformationBox), which no package registry serves.
// Only the members the project calls: InformationBox.Show/ShowInTaskbar and
// CustomMessageBox.ShowMessageBox with the library's loosely typed parameter list, its enums,
// and a plain WinForms dialog that shows the text, the icon, the buttons and the optional check
// box and returns the button clicked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InfoBox
{
    public enum InformationBoxButtons
    {
        OK, Ok = OK, OKCancel, YesNo, YesNoCancel, RetryCancel, Close, OKCancelUser1, User1User2, Custom,
        /// <summary>Four named buttons: User1, Yes, No and Cancel.</summary>
        ChansenCustomChoicesCIC
    }

    public enum InformationBoxIcon
    {
        None, Error, Hand, Stop, Warning, Question, Information, Asterisk
    }

    public enum InformationBoxResult
    {
        None, OK, Cancel, Yes, No, Retry, Ignore, User1, User2, Button1, Button2, Button3
    }

    public enum InformationBoxCheckBox
    {
        None, Show, DontShowAgain, DontAskAgain
    }

    public enum InformationBoxPosition
    {
        CenterOnParent, CenterOnScreen
    }

    /// <summary>
    /// How a button of the box looks: as the action (highlighted) or not.
    /// </summary>
    public class InformationBoxDecisionStyle
    {
        public InformationBoxResult Decision { get; set; }
        public bool IsAction { get; set; }
    }

    /// <summary>
    /// The message box of the programs: InformationBox with a hidden mode (no box is shown, the
    /// answer is None) and an event before each box.
    /// </summary>
    public static class CustomMessageBox
    {
        public static bool HiddenMode { get; set; }

        public static event Action MessageBoxShown;

        public static InformationBoxResult ShowMessageBox(string text, params object[] parameters)
        {
            if (HiddenMode)
                return InformationBoxResult.None;
            MessageBoxShown?.Invoke();
            return InformationBox.Show(text, parameters);
        }

        public static InformationBoxResult ShowMessageBox(out CheckState checkBoxState, string text, params object[] parameters)
        {
            checkBoxState = CheckState.Unchecked;
            if (HiddenMode)
                return InformationBoxResult.None;
            MessageBoxShown?.Invoke();
            return InformationBox.Show(text, out checkBoxState, parameters);
        }

        public static InformationBoxResult ShowMessageBoxInTaskbar(string text, params object[] parameters)
        {
            if (HiddenMode)
                return InformationBoxResult.None;
            MessageBoxShown?.Invoke();
            return InformationBox.ShowInTaskbar(text, parameters);
        }

        /// <summary>
        /// Boxes are always shown modally here, so there is no non-modal window to release.
        /// </summary>
        public static void ReleaseNonModalWnd(object window)
        {
        }
    }

    public static class InformationBox
    {
        /// <summary>
        /// Shows the box. The parameters are read by type: the first string is the title, a
        /// string array names custom buttons, the enums (or their MessageBox equivalents) choose
        /// buttons, icon, check box and position.
        /// </summary>
        public static InformationBoxResult Show(string text, params object[] parameters)
        {
            using (var form = new InformationBoxForm(text, parameters))
                return form.ShowBox(false);
        }

        public static InformationBoxResult Show(string text, out CheckState checkBoxState, params object[] parameters)
        {
            using (var form = new InformationBoxForm(text, parameters))
            {
                var result = form.ShowBox(false);
                checkBoxState = form.CheckState;
                return result;
            }
        }

        /// <summary>
        /// Same as Show, with the box listed in the task bar (used when no main window exists).
        /// </summary>
        public static InformationBoxResult ShowInTaskbar(string text, params object[] parameters)
        {
            using (var form = new InformationBoxForm(text, parameters))
                return form.ShowBox(true);
        }
    }

    public class InformationBoxForm : Form
    {
        /// <summary>
        /// Icon of every box's window.
        /// </summary>
        public static Icon DefaultIcon { get; set; }

        public delegate void HandleButtonEventHandler(Form infoBoxForm, string buttonName);

        /// <summary>
        /// Raised with the button's name (the result's name, e.g. "User1") when a button of any box is clicked.
        /// </summary>
        public static event HandleButtonEventHandler HandleButtonEvent;

        private readonly CheckBox mCheckBox;
        private InformationBoxResult mResult = InformationBoxResult.None;
        private InformationBoxPosition mPosition = InformationBoxPosition.CenterOnParent;

        public CheckState CheckState => mCheckBox != null ? mCheckBox.CheckState : CheckState.Unchecked;

        public InformationBoxResult Result => mResult;

        public InformationBoxForm(string text, params object[] parameters)
        {
            string title = null;
            string[] customButtons = null;
            var buttons = InformationBoxButtons.OK;
            var icon = InformationBoxIcon.None;
            var checkBox = InformationBoxCheckBox.None;

            // Parameter types not matched below are silently ignored, such as a default button or
            // a style, which the library does read; a MessageBoxButtons or MessageBoxIcon is
            // mapped to the stub's own enum.
            foreach (object p in parameters ?? new object[0])
            {
                switch (p)
                {
                    case string s when title == null: title = s; break;
                    case string[] names: customButtons = names; break;
                    case InformationBoxButtons b: buttons = b; break;
                    case InformationBoxIcon i: icon = i; break;
                    case InformationBoxCheckBox c: checkBox = c; break;
                    case InformationBoxPosition pos: mPosition = pos; break;
                    case MessageBoxButtons mb: buttons = FromMessageBoxButtons(mb); break;
                    case MessageBoxIcon mi: icon = FromMessageBoxIcon(mi); break;
                }
            }

            Text = title ?? string.Empty;
            if (DefaultIcon != null)
                Icon = DefaultIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            var textRow = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, AutoSize = true };
            Image image = GetIconImage(icon);
            if (image != null)
                textRow.Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.AutoSize });
            textRow.Controls.Add(new Label { Text = text ?? string.Empty, AutoSize = true, MaximumSize = new Size(480, 0), Name = "message" });
            layout.Controls.Add(textRow);

            if (checkBox != InformationBoxCheckBox.None)
            {
                mCheckBox = new CheckBox { AutoSize = true, Text = checkBox == InformationBoxCheckBox.DontAskAgain ? "Don't ask again" : "Don't show again" };
                layout.Controls.Add(mCheckBox);
            }

            var buttonRow = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, AutoSize = true, Anchor = AnchorStyles.Right };
            foreach (var (label, result) in GetButtons(buttons, customButtons))
            {
                var button = new Button { Text = label, Tag = result, AutoSize = true };
                button.Click += (s, e) => Close((InformationBoxResult)((Button)s).Tag);
                buttonRow.Controls.Add(button);
                if (AcceptButton == null)
                    AcceptButton = button;
                if (result == InformationBoxResult.Cancel || result == InformationBoxResult.No)
                    CancelButton = button;
            }
            layout.Controls.Add(buttonRow);
            Controls.Add(layout);
        }

        /// <summary>
        /// Ends the box with the given result, as a click on that button does.
        /// </summary>
        public void Close(InformationBoxResult result)
        {
            mResult = result;
            HandleButtonEvent?.Invoke(this, result.ToString());
            Close();
        }

        /// <summary>
        /// Every box here is modal and blocks until it closes, whether or not it is shown in the
        /// task bar; the library can also show modeless boxes through a behaviour parameter, which
        /// this stub ignores.
        /// </summary>
        internal InformationBoxResult ShowBox(bool inTaskbar)
        {
            ShowInTaskbar = inTaskbar;
            Form owner = Form.ActiveForm;
            StartPosition = mPosition == InformationBoxPosition.CenterOnParent && owner != null
                ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            if (owner != null && owner != this && !inTaskbar)
                ShowDialog(owner);
            else
                ShowDialog();
            if (mResult == InformationBoxResult.None && CancelButton != null)
                mResult = (InformationBoxResult)((Button)CancelButton).Tag;
            return mResult;
        }

        private static (string, InformationBoxResult)[] GetButtons(InformationBoxButtons buttons, string[] customButtons)
        {
            switch (buttons)
            {
                case InformationBoxButtons.OKCancel: return new[] { ("OK", InformationBoxResult.OK), ("Cancel", InformationBoxResult.Cancel) };
                case InformationBoxButtons.YesNo: return new[] { ("Yes", InformationBoxResult.Yes), ("No", InformationBoxResult.No) };
                case InformationBoxButtons.YesNoCancel: return new[] { ("Yes", InformationBoxResult.Yes), ("No", InformationBoxResult.No), ("Cancel", InformationBoxResult.Cancel) };
                case InformationBoxButtons.RetryCancel: return new[] { ("Retry", InformationBoxResult.Retry), ("Cancel", InformationBoxResult.Cancel) };
                case InformationBoxButtons.Close: return new[] { ("Close", InformationBoxResult.Cancel) };
                case InformationBoxButtons.OKCancelUser1:
                    return new[] { ("OK", InformationBoxResult.OK), ("Cancel", InformationBoxResult.Cancel), (GetName(customButtons, 0, "User1"), InformationBoxResult.User1) };
                case InformationBoxButtons.User1User2:
                    return new[] { (GetName(customButtons, 0, "User1"), InformationBoxResult.User1), (GetName(customButtons, 1, "User2"), InformationBoxResult.User2) };
                case InformationBoxButtons.ChansenCustomChoicesCIC:
                    return new[] { (GetName(customButtons, 0, "User1"), InformationBoxResult.User1), (GetName(customButtons, 1, "Yes"), InformationBoxResult.Yes),
                        (GetName(customButtons, 2, "No"), InformationBoxResult.No), (GetName(customButtons, 3, "Cancel"), InformationBoxResult.Cancel) };
                case InformationBoxButtons.Custom:
                    var result = new (string, InformationBoxResult)[customButtons?.Length ?? 0];
                    for (int i = 0; i < result.Length; i++)
                        result[i] = (customButtons[i], InformationBoxResult.Button1 + i);
                    return result;
                default: return new[] { ("OK", InformationBoxResult.OK) };
            }
        }

        private static string GetName(string[] names, int index, string fallback)
        {
            return names != null && names.Length > index ? names[index] : fallback;
        }

        private static Image GetIconImage(InformationBoxIcon icon)
        {
            switch (icon)
            {
                case InformationBoxIcon.Error:
                case InformationBoxIcon.Hand:
                case InformationBoxIcon.Stop: return SystemIcons.Error.ToBitmap();
                case InformationBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
                case InformationBoxIcon.Question: return SystemIcons.Question.ToBitmap();
                case InformationBoxIcon.Information:
                case InformationBoxIcon.Asterisk: return SystemIcons.Information.ToBitmap();
                default: return null;
            }
        }

        private static InformationBoxButtons FromMessageBoxButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return InformationBoxButtons.OKCancel;
                case MessageBoxButtons.YesNo: return InformationBoxButtons.YesNo;
                case MessageBoxButtons.YesNoCancel: return InformationBoxButtons.YesNoCancel;
                case MessageBoxButtons.RetryCancel: return InformationBoxButtons.RetryCancel;
                // MessageBoxButtons.AbortRetryIgnore, and any other set not listed above, becomes
                // a single OK button here, whereas the library has its own abort, retry and ignore
                // set.
                default: return InformationBoxButtons.OK;
            }
        }

        private static InformationBoxIcon FromMessageBoxIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return InformationBoxIcon.Error;
                case MessageBoxIcon.Warning: return InformationBoxIcon.Warning;
                case MessageBoxIcon.Question: return InformationBoxIcon.Question;
                case MessageBoxIcon.Information: return InformationBoxIcon.Information;
                default: return InformationBoxIcon.None;
            }
        }
    }
}
