/*
 * Builds a toolbar, with button rows docked left and right and an optional centred element, above
 * common top bars and a content area. Buttons and pages are kept in two dictionaries keyed by
 * identifier. A content-page button calls SetPage, which goes through ShowPage to swap the
 * content, check the matching toggle button and raise ToolbarPageChangedEvent when the identifier
 * changes. Each click on a toolbar button then reports its identifier through
 * ToolbarButtonClickEvent. Pages can also be reached from a context menu item on a button, which
 * needs its parent button added first, or shown once as a static page under a header.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Sylenix.Utils;
using zalviNor.Utilities;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// A toolbar (buttons left and right) above or below a content area. Content buttons switch
    /// the page shown in the content area; action buttons report their identifier through
    /// ToolbarButtonClickEvent.
    /// </summary>
    public class ToolbarContentPanel : UserControl
    {
        /// <summary>
        /// The lower-case names are aliases, so ToolbarSide.left equals Left.
        /// </summary>
        public enum ToolbarSide
        {
            Left,
            Right,
            left = Left,
            right = Right
        }

        /// <summary>
        /// ContentPage (also ModeChoice, Toggle): the button shows its page. Stateless (also
        /// Action, Normal, Follow, ButtonFormat, ButtonInteraction): the button reports a click.
        /// </summary>
        public enum InteractionType
        {
            ContentPage,
            Stateless,
            /// <summary>
            /// The aliases share values, so a check against ContentPage also holds for ModeChoice
            /// and Toggle, and Stateless covers the other five names.
            /// </summary>
            ModeChoice = ContentPage,
            Toggle = ContentPage,
            Action = Stateless,
            Normal = Stateless,
            Follow = Stateless,
            ButtonFormat = Stateless,
            ButtonInteraction = Stateless
        }

        public delegate void ToolbarButtonClickHandler(object sender, string identifier);
        public event ToolbarButtonClickHandler ToolbarButtonClickEvent;

        public delegate void ToolbarPageChangedHandler(object sender, string identifier);
        /// <summary>
        /// Raised when another page is shown.
        /// </summary>
        public event ToolbarPageChangedHandler ToolbarPageChangedEvent;

        /// <summary>
        /// A page of the panel: its identifier and the element shown.
        /// </summary>
        public class ContentPanel
        {
            public ContentPanel(string identifier, UIElement contentControl)
            {
                Identifier = identifier;
                ContentControl = contentControl;
            }

            public string Identifier { get; }
            public UIElement ContentControl { get; }
        }

        /// <summary>
        /// LastChildFill lets mContent, added last, take the space that the docked toolbar and top
        /// bars leave.
        /// </summary>
        private readonly DockPanel mRoot = new DockPanel { LastChildFill = true };
        private readonly DockPanel mToolbar = new DockPanel { LastChildFill = true, Margin = new Thickness(2) };
        private readonly StackPanel mLeft = new StackPanel { Orientation = Orientation.Horizontal };
        private readonly StackPanel mRight = new StackPanel { Orientation = Orientation.Horizontal };
        private readonly ContentControl mCenter = new ContentControl { HorizontalAlignment = HorizontalAlignment.Center };
        private readonly StackPanel mTopBars = new StackPanel();
        private readonly ContentControl mContent = new ContentControl();
        /// <summary>
        /// Buttons and pages share identifiers as keys. A page may exist without a button (context
        /// menu pages), and a button may exist without a page (action buttons).
        /// </summary>
        private readonly Dictionary<string, ModeChoiceButton> mButtons = new Dictionary<string, ModeChoiceButton>();
        private readonly Dictionary<string, ContentPanel> mPages = new Dictionary<string, ContentPanel>();
        private readonly List<MenuItem> mContextMenuItems = new List<MenuItem>();
        private AlignmentY mToolbarPosition = AlignmentY.Top;

        public ToolbarContentPanel()
        {
            DockPanel.SetDock(mLeft, Dock.Left);
            DockPanel.SetDock(mRight, Dock.Right);
            mToolbar.Children.Add(mLeft);
            mToolbar.Children.Add(mRight);
            // mCenter is added last, so it fills the space between the left and right stacks, and
            // its centre alignment places the element in the middle of that space.
            mToolbar.Children.Add(mCenter);
            mToolbar.Background = Globals.GetInstance()?.GetResource("ThemeAppBackgroundBrush") as Brush;
            DockPanel.SetDock(mTopBars, Dock.Top);
            // mToolbar is added before mTopBars, so with both docked at the top the toolbar sits
            // above the top bars.
            DockPanel.SetDock(mToolbar, Dock.Top);
            mRoot.Children.Add(mToolbar);
            mRoot.Children.Add(mTopBars);
            mRoot.Children.Add(mContent);
            Content = mRoot;
        }

        /// <summary>
        /// Top or Bottom: where the toolbar sits.
        /// </summary>
        public AlignmentY ToolbarPosition
        {
            get { return mToolbarPosition; }
            set
            {
                mToolbarPosition = value;
                // Only Bottom moves the toolbar; any other AlignmentY, such as Center, docks it at
                // the top. mTopBars stays docked at the top, so with a bottom toolbar the top bars
                // remain above the content.
                DockPanel.SetDock(mToolbar, value == AlignmentY.Bottom ? Dock.Bottom : Dock.Top);
            }
        }

        /// <summary>
        /// The page shown; null before the first page is set.
        /// </summary>
        public ContentPanel CurrentContentPanel { get; private set; }

        public void AddToolBarItem(ToolbarSide side, string identifier, LocString label, LocString tooltipCaption, LocString tooltipDescription,
                                   string imageSrc, InteractionType interactionType = InteractionType.Stateless, UIElement page = null)
        {
            // Only ContentPage buttons are made toggleable; ShowPage later checks and unchecks
            // just those.
            var button = new ModeChoiceButton
            {
                Margin = new Thickness(3),
                ImageSrc = imageSrc,
                ImageVisible = !string.IsNullOrEmpty(imageSrc),
                IsToggable = interactionType == InteractionType.ContentPage,
                CanUntoggleItself = false,
                ItemWidth = 64,
                ItemHeight = 64
            };
            if (label != null)
            {
                // The label is passed as the string ID and the translated text joined by "|".
                button.Label = label.GetStringId() + "|" + label.GetString();
                button.LabelVisible = true;
            }
            SetToolTip(button, tooltipCaption, tooltipDescription);
            button.SetTagProperty("identifier", identifier);
            // The lambda captures identifier and interactionType, so each button reports its own
            // values when clicked.
            button.Click += (s, e) => OnButtonClick(identifier, interactionType);
            mButtons[identifier] = button;
            // Without a page, a ContentPage button only raises ToolbarButtonClickEvent, since
            // OnButtonClick finds no entry in mPages.
            if (page != null)
            {
                mPages[identifier] = new ContentPanel(identifier, page);
            }
            (side == ToolbarSide.Right ? mRight : mLeft).Children.Add(button);
        }

        /// <summary>
        /// A page without a button: shown at once, under a header of image, caption and
        /// description.
        /// </summary>
        public void AddStaticPage(LocString caption, LocString description, string imageSrc, UIElement page)
        {
            var header = new DockPanel { Margin = new Thickness(5) };
            var image = new System.Windows.Controls.Image { Source = Image.ImageHandler.GetImage(imageSrc), Width = 48, Height = 48, Margin = new Thickness(0, 0, 8, 0) };
            DockPanel.SetDock(image, Dock.Left);
            header.Children.Add(image);
            var texts = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
            texts.Children.Add(new TextBlock { Text = caption?.GetString() ?? string.Empty, FontWeight = FontWeights.Bold });
            texts.Children.Add(new TextBlock { Text = description?.GetString() ?? string.Empty, TextWrapping = TextWrapping.Wrap });
            header.Children.Add(texts);
            var panel = new DockPanel();
            DockPanel.SetDock(header, Dock.Top);
            panel.Children.Add(header);
            panel.Children.Add(page);
            // The static page uses an empty identifier and is not stored in mPages, so SetPage
            // cannot show it again. If it is the first page shown, the change check still raises
            // ToolbarPageChangedEvent with an empty identifier, because null differs from "".
            ShowPage(new ContentPanel(string.Empty, panel));
        }

        /// <summary>
        /// A page reached through the context menu of the button parentIdentifier.
        /// </summary>
        public void AddContextMenuPage(string identifier, LocString label, LocString tooltipCaption, LocString tooltipDescription,
                                       string imageSrc, string parentIdentifier, UIElement page)
        {
            // The page is registered before the parent lookup, so with an unknown parent it can
            // still be shown through SetPage, only without a menu item.
            mPages[identifier] = new ContentPanel(identifier, page);
            // A null parentIdentifier makes TryGetValue throw, unlike GetToolbarButton, which maps
            // null to an empty key.
            if (!mButtons.TryGetValue(parentIdentifier, out ModeChoiceButton parent))
            {
                return;
            }
            var item = new MenuItem
            {
                Header = label?.GetString(),
                ToolTip = tooltipDescription?.GetString(),
                Icon = new System.Windows.Controls.Image { Source = Image.ImageHandler.GetImage(imageSrc), Width = 16, Height = 16 }
            };
            item.SetTagProperty("identifier", identifier);
            // A menu item calls SetPage directly, so it shows the page and can raise
            // ToolbarPageChangedEvent, but it never raises ToolbarButtonClickEvent.
            item.Click += (s, e) => SetPage(identifier);
            mContextMenuItems.Add(item);
            // The context menu is created for the first page added under that button and is shared
            // by the later ones.
            if (parent.ContextMenu == null)
            {
                parent.ContextMenu = new ContextMenu();
            }
            parent.ContextMenu.Items.Add(item);
        }

        /// <summary>
        /// A bar shown above the pages, whichever page is shown.
        /// </summary>
        public void AddCommonTopBar(UIElement topBar)
        {
            // Bars stack in the order added and stay while pages change, since ShowPage only swaps
            // mContent.
            mTopBars.Children.Add(topBar);
        }

        /// <summary>
        /// An element in the middle of the toolbar.
        /// </summary>
        public void AddCenteredElement(UIElement element)
        {
            // A later call replaces the earlier element.
            mCenter.Content = element;
        }

        public ModeChoiceButton GetToolbarButton(string identifier)
        {
            // A null identifier is mapped to an empty key because Dictionary throws on null keys;
            // a missing identifier gives null.
            mButtons.TryGetValue(identifier ?? string.Empty, out ModeChoiceButton button);
            return button;
        }

        public void ShowButton(string identifier, bool show)
        {
            var button = GetToolbarButton(identifier);
            if (button != null)
            {
                // Collapsed rather than hidden, so the button takes no room in its stack.
                button.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shows the page of that identifier and checks its button.
        /// </summary>
        public void SetPage(string identifier)
        {
            // The null check guards TryGetValue; an unknown identifier leaves the current page as
            // it is.
            if (identifier != null && mPages.TryGetValue(identifier, out ContentPanel page))
            {
                ShowPage(page);
            }
        }

        public bool IsCurrentContentPage(string identifier)
        {
            // False before any page is shown; the static page matches only an empty identifier.
            return CurrentContentPanel != null && CurrentContentPanel.Identifier == identifier;
        }

        /// <summary>
        /// Translates the button texts again.
        /// </summary>
        public void OnLanguageChanged()
        {
            foreach (var button in mButtons.Values)
            {
                button.UpdateTexts();
            }
        }

        /// <summary>
        /// For a ContentPage button that has a page, the page switch comes before the click event,
        /// so handlers receive ToolbarPageChangedEvent first and already see the new
        /// CurrentContentPanel.
        /// </summary>
        private void OnButtonClick(string identifier, InteractionType interactionType)
        {
            if (interactionType == InteractionType.ContentPage && mPages.ContainsKey(identifier))
            {
                SetPage(identifier);
            }
            ToolbarButtonClickEvent?.Invoke(this, identifier);
        }

        private void ShowPage(ContentPanel page)
        {
            // The comparison is made before CurrentContentPanel is replaced: showing "b" while "a"
            // is current raises the event, and showing "b" again only refreshes the content and
            // check marks.
            bool changed = CurrentContentPanel?.Identifier != page.Identifier;
            CurrentContentPanel = page;
            mContent.Content = page.ContentControl;
            foreach (var pair in mButtons)
            {
                // Non-toggle buttons keep their state. A toggle button is checked only when its
                // key equals the page identifier, so at most one is checked.
                if (pair.Value.IsToggable)
                {
                    pair.Value.IsChecked = pair.Key == page.Identifier;
                }
            }
            if (changed)
            {
                ToolbarPageChangedEvent?.Invoke(this, page.Identifier);
            }
        }

        private static void SetToolTip(FrameworkElement element, LocString caption, LocString description)
        {
            // With neither text given, the element gets no tooltip.
            if (caption == null && description == null)
            {
                return;
            }
            // MaxWidth 300 makes the wrapping description break at that width under the bold
            // caption.
            var tip = new StackPanel { MaxWidth = 300 };
            if (caption != null)
            {
                tip.Children.Add(new TextBlock { Text = caption.GetString(), FontWeight = FontWeights.Bold });
            }
            if (description != null)
            {
                tip.Children.Add(new TextBlock { Text = description.GetString(), TextWrapping = TextWrapping.Wrap });
            }
            element.ToolTip = tip;
        }
    }
}
