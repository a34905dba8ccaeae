// Stand-in for the CustomComboBox component (a combo box showing any control as its drop-down),
// which no package registry serves. Only the members the project calls, over a WinForms ComboBox
// and a ToolStripDropDown hosting the control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomComboBox
{
    public class CustomComboBox : ComboBox
    {
        public enum SizeMode
        {
            /// <summary>The drop-down is as wide as the combo box, DropSize high.</summary>
            FixedStandard,
            /// <summary>The drop-down takes DropSize the first time, then the size the user gave it.</summary>
            ExternalInitial,
            /// <summary>The drop-down always takes DropSize.</summary>
            UseDropSize,
        }

        private readonly ToolStripDropDown mPopup = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty };
        private Control mDropDownControl;
        private Size? mUserSize;

        public SizeMode DropDownSizeMode { get; set; } = SizeMode.UseDropSize;
        public Size DropSize { get; set; } = new Size(200, 150);
        public bool AllowResizeDropDown { get; set; }

        /// <summary>
        /// The control shown as drop-down in place of the item list.
        /// </summary>
        public Control DropDownControl
        {
            get { return mDropDownControl; }
            set
            {
                mDropDownControl = value;
                mPopup.Items.Clear();
                if (value != null)
                    mPopup.Items.Add(new ToolStripControlHost(value) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false });
            }
        }

        public void ShowDropDown()
        {
            if (mDropDownControl == null)
                return;
            Size size = DropDownSizeMode == SizeMode.FixedStandard ? new Size(Width, DropSize.Height)
                : DropDownSizeMode == SizeMode.ExternalInitial && mUserSize.HasValue ? mUserSize.Value
                : DropSize;
            mPopup.Size = size;
            mPopup.Items[0].Size = size;
            mPopup.Show(this, new Point(0, Height));
        }

        public void HideDropDown()
        {
            if (mPopup.Visible)
            {
                if (AllowResizeDropDown)
                    mUserSize = mPopup.Size;
                mPopup.Close();
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (mDropDownControl != null)
            {
                DroppedDown = false;
                ShowDropDown();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                mPopup.Dispose();
            base.Dispose(disposing);
        }
    }
}
