/*
 * Provides a command button that, when clicked, opens its assigned context menu directly beneath
 * itself instead of running the base click behaviour; if no menu is assigned, a click does
 * nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Sylenix.Utils;
using zalviNor.Commands;

namespace zalviNor.Controls.UserControls
{
    public class CommandDropDownButton : CommandButton
    {
        public CommandDropDownButton(LocString buttonText, LocString tooltipCaption, LocString tooltipDescription, string imageSrc, Style addStyle)
            : base(buttonText, tooltipCaption, tooltipDescription, imageSrc, addStyle)
        { }

        public ContextMenu DropDown { get; set; }

        protected override void OnClick()
        {
            if (DropDown != null)
            {
                // Target and placement are set again on every click, replacing any values the menu
                // was given elsewhere.
                DropDown.PlacementTarget = this;
                DropDown.Placement = PlacementMode.Bottom;
                DropDown.IsOpen = true;
            }
        }
    }
}
