/*
 * Stand-in for Xceed.Wpf.Toolkit.DropDownButton: a button that opens its drop-down content in a
 * popup below (or where DropDownPlacement says) when clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Xceed.Wpf.Toolkit
{
    public class DropDownButton : Button
    {
        private readonly Popup mPopup = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };

        public event RoutedEventHandler Opened;
        public event RoutedEventHandler Closed;

        public DropDownButton()
        {
            mPopup.PlacementTarget = this;
            mPopup.Opened += (s, e) => Opened?.Invoke(this, new RoutedEventArgs());
            mPopup.Closed += (s, e) => Closed?.Invoke(this, new RoutedEventArgs());
        }

        public object DropDownContent
        {
            get { return mPopup.Child; }
            set { mPopup.Child = value as UIElement; }
        }

        public PlacementMode DropDownPlacement
        {
            get { return mPopup.Placement; }
            set { mPopup.Placement = value; }
        }

        public bool IsOpen
        {
            get { return mPopup.IsOpen; }
            set { mPopup.IsOpen = value; }
        }

        /// <summary>
        /// Closes the drop-down from outside the button (a click elsewhere).
        /// </summary>
        public void CloseDropDown_FromExternal()
        {
            IsOpen = false;
        }

        /// <summary>
        /// Raises Click first (handlers may set the content), then opens or closes the drop-down.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            IsOpen = !IsOpen && DropDownContent != null;
        }
    }
}
