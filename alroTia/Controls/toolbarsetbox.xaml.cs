/*
 * Builds a toolbar panel from a ToolbarSet when constructed and can then report whether anything
 * in it is visible. Each ToolbarSetRow becomes a horizontal StackPanel in toolbarStackPanel.
 * Within it, plain items become fixed-size CommandButtons and separators become thin gray
 * rectangles. Each row of a ToolbarGroup becomes a DropDownToolbar whose drop-down content is a
 * further panel of buttons and separators. HasVisibleContent walks the built tree afterwards and
 * counts only command buttons whose Visibility is Visible.
 */
using alroTia.UserInterface;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace alroTia.Controls
{
    public partial class ToolbarSetBox : UserControl
    {
        #region Init
        /// <summary>
        /// InitializeComponent runs first so that toolbarStackPanel exists before CreateToolbars
        /// adds children to it.
        /// </summary>
        public ToolbarSetBox(ToolbarSet toolbarSet)
        {
            InitializeComponent();

            CreateToolbars(toolbarSet);
        }

        private void CreateToolbars(ToolbarSet toolbarSet)
        {
            // A null set, or a set with a null item list, leaves the panel empty.
            if (toolbarSet == null)
            {
                return;
            }

            //checking that the application is not a tabletComputer
            object enableTouchManipulationRaw = Sylenix.AppBase.Application.Instance?.AppSettings?.GetValue("enableTouchManipulation");
            // A missing setting counts as false, so isTabletComputer is true when touch
            // manipulation is absent or disabled, and false only when it is set to true. A stored
            // value that is not a bool makes the cast throw. The result decides whether drop-downs
            // open automatically.
            bool isTabletComputer = !((enableTouchManipulationRaw != null) ? (bool)enableTouchManipulationRaw : false);

            if (toolbarSet.Items == null)
            {
                return;
            }
            for (int i = 0; i < toolbarSet.Items.Count; i++)
            {
                if (toolbarSet.Items[i] == null)
                {
                    continue;
                }

                // Only ToolbarSetRow entries produce a panel; any other non-null entry at this
                // level is skipped.
                ToolbarSetRow row = toolbarSet.Items[i] as ToolbarSetRow;
                if (row != null)
                {
                    // The panel is added even if every item in the row turns out to be hidden.
                    // That is why HasVisibleContent has to look inside panels rather than count
                    // them.
                    StackPanel stackPanel = new StackPanel()
                    {
                        Orientation = Orientation.Horizontal
                    };

                    for (int j = 0; j < row.Items.Count; j++)
                    {
                        if (row.Items[j] == null)
                        {
                            continue;
                        }

                        var newItem = row.Items[j];
                        ToolbarItem toolbarItem = newItem as ToolbarItem;
                        if (toolbarItem != null)
                        {
                            // Hidden items get no control at all, so nothing in this panel can
                            // show them later.
                            if (toolbarItem.Hidden)
                            {
                                continue;
                            }

                            if (toolbarItem is ToolbarSeparator)
                            {
                                // Only the width is fixed. In the horizontal panel the rectangle
                                // stretches vertically, giving a 1-pixel vertical line as tall as
                                // the row.
                                Rectangle rectangle = new Rectangle()
                                {
                                    Width = 1.0,
                                    Fill = System.Windows.Media.Brushes.DarkGray
                                };
                                stackPanel.Children.Add(rectangle);
                            }
                            else
                            {
                                // TryFindResource returns null when the style is not found, which
                                // leaves the button with its default style.
                                zalviNor.Controls.UserControls.CommandButton button = new zalviNor.Controls.UserControls.CommandButton()
                                {
                                    Style = TryFindResource("BorderHoverButtonStyle") as Style,
                                    Margin = new Thickness(5.0),
                                    Width = 40.0,
                                    Height = 40.0,
                                    ImageWidth = 32.0,
                                    ImageHeight = 32.0,
                                    CommandName = toolbarItem.CommandName,
                                    CheckCanBeShown = toolbarItem.CheckCanBeShown,
                                    CheckDynamicVisuals = toolbarItem.CheckDynamicVisuals
                                };

                                //load image
                                if (!string.IsNullOrEmpty(toolbarItem.ImageSrc))
                                {
                                    // A null or empty ImageSrc leaves the button's own default
                                    // image setting untouched.
                                    button.ImageSrc = toolbarItem.ImageSrc;
                                }
                                stackPanel.Children.Add(button);
                            }
                        }
                        else
                        {
                            // Placement is fixed to Left here, so every group takes the
                            // vertical-layout branches below.
                            var placement = PlacementMode.Left;

                            // Entries that are neither ToolbarItem nor ToolbarGroup are skipped.
                            ToolbarGroup group = (row.Items[j] as ToolbarGroup);
                            if (group != null)
                            {
                                // Each row of a group gets its own drop-down button. A group with
                                // three rows therefore adds three drop-down buttons side by side
                                // to the row panel.
                                foreach (ToolbarRow groupRow in group.Rows)
                                {
                                    if (groupRow != null)
                                    {
                                        DropDownToolbar dropDownToolbar = new DropDownToolbar()
                                        {
                                            Margin = new Thickness(5.0),
                                            Width = 40.0,
                                            Height = 40.0,
                                            HorizontalAlignment = HorizontalAlignment.Center,
                                            VerticalAlignment = VerticalAlignment.Stretch,
                                            HorizontalContentAlignment = HorizontalAlignment.Stretch,
                                            DropDownPlacement = placement,
                                            Style = TryFindResource("BorderHoverDropDownButtonStyle") as Style,
                                            Content = new Image(),
                                            UseActiveButton = false                                            
                                        };
                                        // The attached behaviour is set on each drop-down from the
                                        // flag computed above.
                                        zalviNor.Behaviour.DropDownButton_DropdownBehavior.SetOpenDropDownAutomatically(dropDownToolbar, isTabletComputer);

                                        // For Left or Right placement the drop-down items stack
                                        // vertically; for any other placement they stack
                                        // horizontally.
                                        StackPanel stackPanelDropDownButton = new StackPanel()
                                        {
                                            HorizontalAlignment = HorizontalAlignment.Left,
                                            VerticalAlignment = VerticalAlignment.Center,
                                            Orientation = placement == PlacementMode.Left || placement == PlacementMode.Right ? Orientation.Vertical : Orientation.Horizontal,
                                            Margin = new Thickness(0.0),
                                        };
                                        if (groupRow.Items != null)
                                        {
                                            foreach (ToolbarItem groupToolbarItem in groupRow.Items)
                                            {
                                                // Null and hidden entries inside a group are
                                                // dropped, just as at the top level.
                                                if (groupToolbarItem == null || groupToolbarItem.Hidden)
                                                {
                                                    continue;
                                                }

                                                if (groupToolbarItem is ToolbarSeparator)
                                                {
                                                    Rectangle rectangle = new Rectangle()
                                                    {
                                                        Fill = System.Windows.Media.Brushes.DarkGray
                                                    };

                                                    // The separator's thin side follows the panel
                                                    // orientation: a width of 1 for Left or Right
                                                    // placement, a height of 1 otherwise.
                                                    if (placement == PlacementMode.Left || placement == PlacementMode.Right)
                                                    {
                                                        rectangle.Width = 1.0;
                                                    }
                                                    else
                                                    {
                                                        rectangle.Height = 1.0;
                                                    }
                                                    stackPanelDropDownButton.Children.Add(rectangle);
                                                }
                                                else
                                                {
                                                    // Group buttons use a different style and have no
                                                    // margin, unlike the top-level buttons.
                                                    zalviNor.Controls.UserControls.CommandButton commandButton = new zalviNor.Controls.UserControls.CommandButton()
                                                    {
                                                        Style = TryFindResource("ToolbarButtonStyle") as Style,
                                                        Width = 40.0,
                                                        Height = 40.0,
                                                        ImageWidth = 32.0,
                                                        ImageHeight = 32.0,
                                                        CommandName = groupToolbarItem.CommandName,
                                                        CheckCanBeShown = groupToolbarItem.CheckCanBeShown,
                                                        CheckDynamicVisuals = groupToolbarItem.CheckDynamicVisuals
                                                    };

                                                    //load image
                                                    if (!string.IsNullOrEmpty(groupToolbarItem.ImageSrc))
                                                    {
                                                        commandButton.ImageSrc = groupToolbarItem.ImageSrc;
                                                    }

                                                    stackPanelDropDownButton.Children.Add(commandButton);
                                                }
                                            }
                                        }

                                        // The drop-down is added even when all its items were
                                        // hidden; HasVisibleItems then finds no visible button in
                                        // its content.
                                        dropDownToolbar.DropDownContent = stackPanelDropDownButton;
                                        stackPanel.Children.Add(dropDownToolbar);
                                    }
                                }
                            }
                        }
                    }

                    toolbarStackPanel.Children.Add(stackPanel);
                }
            }            
        }
        #endregion

        /// <summary>
        /// Computed from the built controls each time it is read, so it reflects buttons whose
        /// Visibility has changed since construction.
        /// </summary>
        public bool HasVisibleContent
        {
            get
            {
                return HasVisibleItems(toolbarStackPanel);
            }
        }

        /// <summary>
        /// Recursive. A StackPanel counts as visible if any child does, a DropDownToolbar if its
        /// drop-down content does, and a CommandButton if its own Visibility is Visible. Anything
        /// else, separators included, counts as not visible, and the Visibility of panels and
        /// drop-down buttons themselves is never checked. For example, a row holding one separator
        /// and one collapsed button yields false, while one visible button inside any drop-down
        /// yields true.
        /// </summary>
        private bool HasVisibleItems(UIElement element)
        {
            StackPanel stackPanel = element as StackPanel;
            if (stackPanel != null)
            {
                foreach (object panelItem in stackPanel.Children)
                {
                    UIElement panelUIElement = panelItem as UIElement;
                    if (panelUIElement != null)
                    {
                        if (HasVisibleItems(panelUIElement))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                DropDownToolbar dropDown = element as DropDownToolbar;
                if (dropDown != null)
                {
                    // Drop-down content that is null or not a UIElement contributes nothing.
                    UIElement content = dropDown.DropDownContent as UIElement;
                    if (content != null)
                    {
                        if (HasVisibleItems(content))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    zalviNor.Controls.UserControls.CommandButton button = element as zalviNor.Controls.UserControls.CommandButton;
                    if (button != null && button.Visibility == Visibility.Visible)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
