/*
 * Shows forms and common dialogs over a given owner or, by default, the application window, and
 * remembers dialog bounds by name for the session in one static dictionary. The Init methods read
 * that dictionary, and optionally a settings string, to place and size a dialog, then clamp it
 * onto a screen's working area. The Save methods fill the dictionary and optionally write it back
 * to the settings, so a Save on closing should match an Init on opening under the same name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace fmInterfaceBase.Windows.Dialogs
{
    /// <summary>
    /// Shows dialogs over the main window, and keeps each named dialog's last position and size
    /// for the session, always within the screen.
    /// </summary>
    public static class DialogUtil
    {
        /// <summary>
        /// Bounds by dialog name; filled only by the Save methods and the settings-reading Init
        /// overload, and lives for the process only.
        /// </summary>
        private static readonly Dictionary<string, Rectangle> mBounds = new Dictionary<string, Rectangle>();

        public static DialogResult ShowModalDialog(Form dialog)
        {
            return ShowModalDialog(dialog, null);
        }

        public static DialogResult ShowModalDialog(Form dialog, IWin32Window owner)
        {
            if (dialog == null)
                return DialogResult.None;
            owner = owner ?? Globals.GetApplicationWindow();
            // A form cannot own itself, so a dialog that is the application window is shown
            // without an owner.
            return owner != null && owner != dialog ? dialog.ShowDialog(owner) : dialog.ShowDialog();
        }

        /// <summary>
        /// Shows a common dialog (file, print) modally over the owner.
        /// </summary>
        public static DialogResult ShowModalDialog(CommonDialog dialog, IWin32Window owner)
        {
            if (dialog == null)
                return DialogResult.None;
            owner = owner ?? Globals.GetApplicationWindow();
            return owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
        }

        public static void ShowNonModalDialog(Form dialog, IWin32Window owner)
        {
            if (dialog == null)
                return;
            owner = owner ?? Globals.GetApplicationWindow();
            if (owner != null && owner != dialog)
                dialog.Show(owner);
            else
                dialog.Show();
        }

        /// <summary>
        /// Places the dialog where it was last saved; else at top/left, or centred over the main
        /// window when these are negative.
        /// </summary>
        public static void InitDialogPosition(string name, Form dialog, int top, int left)
        {
            if (dialog == null)
                return;
            Rectangle saved;
            // A saved entry overrides the given position completely, including negative values
            // meant to request centring.
            if (name != null && mBounds.TryGetValue(name, out saved))
            {
                top = saved.Top;
                left = saved.Left;
            }
            dialog.StartPosition = FormStartPosition.Manual;
            // Either coordinate negative centres on both axes; e.g. main bounds Left 0, Width 1000
            // and a 400 wide dialog give left 300.
            if (top < 0 || left < 0)
            {
                Form main = Globals.GetApplicationForm();
                Rectangle area = main != null ? main.Bounds : Screen.PrimaryScreen.WorkingArea;
                left = area.Left + (area.Width - dialog.Width) / 2;
                top = area.Top + (area.Height - dialog.Height) / 2;
            }
            // Clamping makes even a stored position from a disconnected monitor land on a visible
            // screen.
            dialog.Location = ToScreen(new Rectangle(left, top, dialog.Width, dialog.Height)).Location;
        }

        /// <summary>
        /// As InitDialogPosition, with the size last saved, else the given size.
        /// </summary>
        public static void InitDialogPositionAndSize(string name, Form dialog, int top, int left, int width, int height)
        {
            if (dialog == null)
                return;
            Rectangle saved;
            if (name != null && mBounds.TryGetValue(name, out saved))
            {
                width = saved.Width;
                height = saved.Height;
            }
            // A zero or negative size keeps the dialog's current size; it is set before
            // positioning so centring and clamping use the final size.
            if (width > 0 && height > 0)
                dialog.Size = new Size(width, height);
            InitDialogPosition(name, dialog, top, left);
        }

        /// <summary>
        /// As InitDialogPositionAndSize, with the bounds kept in the settings under the name
        /// (positionOnly: only the position is taken from there).
        /// </summary>
        public static void InitDialogPositionAndSize(string name, Form dialog, int top, int left, int width, int height,
            Sylenix.Dental.Properties settings, bool positionOnly)
        {
            if (name != null && settings?.GetValue(name) is string stored)
            {
                // Expects the "x;y;w;h" format written by SaveDialogPositionAndSize; anything
                // else, such as three parts or a non-number, is ignored and the session entry
                // stays unchanged.
                string[] parts = stored.Split(';');
                int x, y, w, h;
                if (parts.Length == 4 && int.TryParse(parts[0], out x) && int.TryParse(parts[1], out y)
                    && int.TryParse(parts[2], out w) && int.TryParse(parts[3], out h))
                {
                    // With positionOnly the stored size is replaced by the caller's, so the next
                    // overload reapplies the given size; negative values become 0 there, which
                    // leaves the size untouched.
                    mBounds[name] = new Rectangle(x, y, positionOnly ? Math.Max(width, 0) : w, positionOnly ? Math.Max(height, 0) : h);
                }
            }
            InitDialogPositionAndSize(name, dialog, top, left, width, height);
        }

        public static void SaveDialogPositionAndSize(string name, Form dialog, Sylenix.Dental.Properties settings)
        {
            // The settings are written from the dictionary, so a maximized or minimized dialog
            // stores its previous entry, if any, instead of its current bounds.
            SaveDialogPositionAndSize(name, dialog);
            Rectangle bounds;
            if (name != null && settings != null && mBounds.TryGetValue(name, out bounds))
                settings.SetValue(name, string.Format("{0};{1};{2};{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height));
        }

        public static void SaveDialogPosition(string name, Form dialog)
        {
            SaveDialogPositionAndSize(name, dialog);
        }

        public static void SaveDialogPositionAndSize(string name, Form dialog)
        {
            // Only a normal window state records bounds; otherwise the earlier entry is kept.
            if (name == null || dialog == null || dialog.WindowState != FormWindowState.Normal)
                return;
            mBounds[name] = dialog.Bounds;
        }

        /// <summary>
        /// Sets the minimum size, reduced to the screen's working area.
        /// </summary>
        public static void SetScreenCheckedMinimumSize(Form dialog, int width, int height)
        {
            if (dialog == null)
                return;
            Rectangle area = Screen.FromControl(dialog).WorkingArea;
            // E.g. a request of 1200x900 on a 1024x728 working area becomes 1024x728, so the
            // dialog can still fit on that screen.
            dialog.MinimumSize = new Size(Math.Min(width, area.Width), Math.Min(height, area.Height));
        }

        /// <summary>
        /// Sets the minimum size as SetScreenCheckedMinimumSize, and the screen's working area as maximum.
        /// </summary>
        public static void SetScreenCheckedMinimumMaximumSize(Form dialog, int width, int height)
        {
            if (dialog == null)
                return;
            SetScreenCheckedMinimumSize(dialog, width, height);
            dialog.MaximumSize = Screen.FromControl(dialog).WorkingArea.Size;
        }

        private static Rectangle ToScreen(Rectangle bounds)
        {
            // Uses the screen that the rectangle overlaps most; when the rectangle is wider than
            // the area, Max wins and it is placed at the area's left edge.
            Rectangle area = Screen.FromRectangle(bounds).WorkingArea;
            // E.g. area 0 to 1920 and a 400 wide dialog at 1800 give min(1800, 1520) = 1520.
            int left = Math.Max(area.Left, Math.Min(bounds.Left, area.Right - bounds.Width));
            int top = Math.Max(area.Top, Math.Min(bounds.Top, area.Bottom - bounds.Height));
            return new Rectangle(left, top, bounds.Width, bounds.Height);
        }
    }
}
