/*
 * Lays out a stack of page buttons beside a content area, or above it when a subclass passes
 * Horizontal to the protected constructor; the default is Vertical. AddToolBarItem creates a
 * button per identifier and, for Page buttons, wires its click to SetPage. SetPage swaps the
 * content to the stored element and checks only the matching toggle button. mButtons is also read
 * by the partial part that refreshes the button texts.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Sylenix.Utils;
using zalviNor.Utilities;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// A column of page buttons beside a content area; a page button shows its page.
    /// </summary>
    public partial class ToolbarPagePanel : UserControl
    {
        public enum ToolbarSide
        {
            Left,
            Right
        }

        public enum InteractionType
        {
            Page,
            Event
        }

        /// <summary>
        /// LastChildFill lets mContent, added after the toolbar stack, take the remaining space.
        /// </summary>
        private readonly DockPanel mRoot = new DockPanel { LastChildFill = true };
        private readonly ContentControl mContent = new ContentControl();
        private readonly Dictionary<string, ModeChoiceButton> mButtons = new Dictionary<string, ModeChoiceButton>();
        private readonly Dictionary<string, UIElement> mPages = new Dictionary<string, UIElement>();

        public ToolbarPagePanel() : this(Orientation.Vertical)
        {
        }

        protected ToolbarPagePanel(Orientation orientation)
        {
            ToolbarPanel = new StackPanel { Orientation = orientation, Margin = new Thickness(2) };
            // Vertical docks the stack on the left; any other orientation docks it on top.
            DockPanel.SetDock(ToolbarPanel, orientation == Orientation.Vertical ? Dock.Left : Dock.Top);
            mRoot.Children.Add(ToolbarPanel);
            mRoot.Children.Add(mContent);
            Content = mRoot;
        }

        protected StackPanel ToolbarPanel { get; }

        public void AddToolBarItem(string identifier, LocString label, LocString tooltipCaption, LocString tooltipDescription,
                                   string imageSrc, InteractionType interactionType, UIElement page)
        {
            var button = new ModeChoiceButton
            {
                Margin = new Thickness(3),
                ImageSrc = imageSrc,
                ImageVisible = !string.IsNullOrEmpty(imageSrc),
                IsToggable = interactionType == InteractionType.Page,
                CanUntoggleItself = false,
                ItemWidth = 64,
                ItemHeight = 64
            };
            if (label != null)
            {
                button.Label = label.GetStringId() + "|" + label.GetString();
                button.LabelVisible = true;
            }
            // A given description becomes the tooltip as string ID and text joined by "|";
            // otherwise the button's UpdateToolTipLabel is called.
            if (tooltipDescription != null)
            {
                button.ToolTipLabel = tooltipDescription.GetStringId() + "|" + tooltipDescription.GetString();
            }
            else
            {
                button.UpdateToolTipLabel();
            }
            button.SetTagProperty("identifier", identifier);
            // Only Page buttons are wired to SetPage; Event buttons get no click handler from this
            // class.
            if (interactionType == InteractionType.Page)
            {
                button.Click += (s, e) => SetPage(identifier);
            }
            mButtons[identifier] = button;
            // A Page button without a page does nothing on click, because SetPage finds no entry
            // for it.
            if (page != null)
            {
                mPages[identifier] = page;
            }
            ToolbarPanel.Children.Add(button);
        }

        public void SetPage(string identifier)
        {
            // Null and unknown identifiers return early and leave content and check marks
            // untouched; unlike ToolbarContentPanel, no change event is raised.
            if (identifier == null || !mPages.TryGetValue(identifier, out UIElement page))
            {
                return;
            }
            mContent.Content = page;
            foreach (var pair in mButtons)
            {
                if (pair.Value.IsToggable)
                {
                    pair.Value.IsChecked = pair.Key == identifier;
                }
            }
        }
    }
}
