/*
 * Shows InformationBox dialogs unless HiddenMode is set. When forms are open it shows the box
 * directly; otherwise it hands the call to an external handler, or activates the main form before
 * showing it. It can also work out a dialog position near the mouse cursor, pulled back inside the
 * application form's bounds.
 */
using System.Drawing;
using System.Windows.Forms;
using InfoBox;
using System;

namespace fmInterfaceBase.Windows.Dialogs
{
    public static class CustomMessageBox
    {
        #region Win32 API for window positioning
        private const int GWL_HINSTANCE = -6;
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOZORDER = 0x0004;
        private const int SWP_NOACTIVATE = 0x0010;
        private const int HCBT_ACTIVATE = 5;
        private const int WH_CBT = 5;
        private const int SC_CLOSE = 0xF060;
        private const int MF_BYCOMMAND = 0x00000000;
        private const int MF_GRAYED = 0x00000001;
        private const int MF_ENABLED = 0x00000000;
        #endregion

        // Events for external InformationBox replacement
        public static event ExternalInformationBoxHandler ExternalInformationBox = null;
        public static event ExternalInformationBoxCheckStateHandler ExternalInformationBoxCheckState = null;

        // Default size for styled InformationBox, will have more width according to text length
        private static int defaultWidth = 68;
        private static int minDefaultWidth = 320;
        private static int defaultHeight = 168;

        /// <summary>
        /// The program runs hidden: no message box is shown (the answer is None).
        /// </summary>
        public static bool HiddenMode { get; set; }

        /// <summary>
        /// Checks run in a fixed order: hidden mode, then open forms, then the external handler,
        /// then activating the main form as the fallback.
        /// </summary>
        public static InformationBoxResult ShowCentered(string message, params object[] parameters)
        {
            if (HiddenMode)
                return InformationBoxResult.None;
            if (Application.OpenForms != null && Application.OpenForms.Count > 0)
            {
                return InformationBox.Show(message, parameters);
            }
            else if (ExternalInformationBox != null)
            {
                return ExternalInformationBox(message, parameters);
            }
            else
            {
                ActivateMainForm();
                return InformationBox.Show(message, parameters);
            }
        }

        public static InformationBoxResult ShowCentered(out CheckState checkBoxState, string message, params object[] parameters)
        {
            // An out parameter must be set before every return, so a hidden-mode call still
            // reports Unchecked.
            checkBoxState = CheckState.Unchecked;
            if (HiddenMode)
                return InformationBoxResult.None;
            if (Application.OpenForms != null && Application.OpenForms.Count > 0)
            {
                return InformationBox.Show(message, out checkBoxState, parameters);
            }
            else if (ExternalInformationBoxCheckState != null)
            {
                // The external handler is responsible for filling checkBoxState with the user's
                // choice.
                return ExternalInformationBoxCheckState(out checkBoxState, message, parameters);
            }
            else
            {
                ActivateMainForm();
                return InformationBox.Show(message, out checkBoxState, parameters);
            }
        }

        private static void ActivateMainForm()
        {
            // Exceptions are swallowed so that a failed activation does not stop the caller from
            // showing the box.
            try
            {
                var mainForm = Globals.GetApplicationForm();
                if (mainForm != null)
                {
                    mainForm.Activate();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The returned point is the box centre, and lowerMessageBox and upperMessageBox are its
        /// edges around the cursor. For example, textWidth 100 gives 168, which is raised to 320,
        /// so the half-size is 160 by 84. With the app at X=0 and width 1000, a cursor at X=50 puts
        /// the left edge at -110, so the centre becomes 160. A cursor at X=950 puts the right edge
        /// at 1110, so the centre becomes 840.
        /// </summary>
        private static Point GetMessageBoxPosition(int textWidth)
        {
            Point mousePosition = Cursor.Position;
            var width = defaultWidth + textWidth;
            if (width < minDefaultWidth)
                width = minDefaultWidth;
            Size messageBoxSize = new Size(width / 2, defaultHeight / 2);
            
            // With no application form, the method returns (0,0).
            Point messageBoxLocation = new Point(0, 0);

            var app = Globals.GetApplicationForm();
            if (app != null)
            {
                messageBoxLocation = new Point(mousePosition.X, mousePosition.Y);

                var lowerMessageBox = new Point(mousePosition.X - messageBoxSize.Width, mousePosition.Y - messageBoxSize.Height);
                var upperMessageBox = new Point(mousePosition.X + messageBoxSize.Width, mousePosition.Y + messageBoxSize.Height);

                // X position
                if (lowerMessageBox.X < app.Location.X)
                    messageBoxLocation.X = app.Location.X + messageBoxSize.Width;
                else if (upperMessageBox.X > app.Location.X + app.Size.Width)
                    messageBoxLocation.X = app.Location.X + app.Size.Width - messageBoxSize.Width;

                // Y position
                if (lowerMessageBox.Y < app.Location.Y)
                    messageBoxLocation.Y = app.Location.Y + messageBoxSize.Height;
                else if (upperMessageBox.Y > app.Location.Y + app.Size.Height)
                    messageBoxLocation.Y = app.Location.Y + app.Size.Height - messageBoxSize.Height;
            }

            return messageBoxLocation;
        }
    }
}
