using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Sylenix.Utils;
using zalviNor.Image;
using zalviNor.Utilities;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// Toolbar button with an image and a text below it, and a tool tip of caption and
    /// description. Buttons of a command toolbar carry the command's name and its level: a user can
    /// move a button to the second level ("More") toolbar through its context menu.
    /// </summary>
    public class CommandButton : Button
    {
        public delegate void UserExtendedChangedHandler(object sender, bool userExtended);
        public delegate void ResetLevelsHandler(object sender);

        public event UserExtendedChangedHandler UserExtendedChanged;
        public event ResetLevelsHandler ResetLevels;

        private readonly System.Windows.Controls.Image mImage = new System.Windows.Controls.Image { Stretch = Stretch.Uniform };
        private readonly Border mImageBorder = new Border { HorizontalAlignment = HorizontalAlignment.Center };
        private readonly TextBlock mText = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, TextAlignment = TextAlignment.Center, TextWrapping = TextWrapping.Wrap };
        private string mImageSrc;
        private bool? mUserExtended;
        private bool mImageDynamicSizing = true;
        private bool mUseImageBackground = true;
        private MenuItem mLevelMenuItem;

        public CommandButton()
        {
            mImageBorder.Child = mImage;
            var panel = new StackPanel();
            panel.Children.Add(mImageBorder);
            panel.Children.Add(mText);
            Content = panel;
            mText.Visibility = Visibility.Collapsed;
        }

        public CommandButton(LocString buttonText, LocString tooltipCaption, LocString tooltipDescription, string imageSrc, Style addStyle)
            : this()
        {
            if (addStyle != null)
            {
                Style = addStyle;
            }
            SetLabelText(buttonText, tooltipCaption, tooltipDescription);
            ImageSrc = imageSrc;
        }

        /// <summary>
        /// Sets the button text and the tool tip (caption in bold, description below).
        /// </summary>
        public void SetLabelText(LocString buttonText, LocString tooltipCaption, LocString tooltipDescription)
        {
            mText.Text = buttonText?.GetString() ?? string.Empty;
            mText.Visibility = string.IsNullOrEmpty(mText.Text) ? Visibility.Collapsed : Visibility.Visible;
            var tip = new StackPanel { MaxWidth = 300 };
            if (tooltipCaption != null)
            {
                tip.Children.Add(new TextBlock { Text = tooltipCaption.GetString(), FontWeight = FontWeights.Bold });
            }
            if (tooltipDescription != null)
            {
                tip.Children.Add(new TextBlock { Text = tooltipDescription.GetString(), TextWrapping = TextWrapping.Wrap });
            }
            ToolTip = tip.Children.Count > 0 ? tip : null;
        }

        public string ImageSrc
        {
            get { return mImageSrc; }
            set
            {
                mImageSrc = value;
                mImage.Source = ImageHandler.GetImage(value);
            }
        }

        /// <summary>
        /// Shows the image file of that full name, when it exists.
        /// </summary>
        public void SetButtonImageIfExists(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                mImage.Source = new BitmapImage(new System.Uri(Path.GetFullPath(fileName)));
            }
        }

        public double ImageWidth
        {
            get { return mImage.Width; }
            set { mImage.Width = value; }
        }

        public double ImageHeight
        {
            get { return mImage.Height; }
            set { mImage.Height = value; }
        }

        public bool ButtonTextVisible
        {
            get { return mText.Visibility == Visibility.Visible; }
            set { mText.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// True: the image grows with the button; false: it keeps its own size.
        /// </summary>
        public bool ImageDynamicSizing
        {
            get { return mImageDynamicSizing; }
            set
            {
                mImageDynamicSizing = value;
                mImage.Stretch = value ? Stretch.Uniform : Stretch.None;
            }
        }

        /// <summary>
        /// True: the image sits on the theme's light background.
        /// </summary>
        public bool UseImageBackground
        {
            get { return mUseImageBackground; }
            set
            {
                mUseImageBackground = value;
                mImageBorder.Background = value ? Globals.GetInstance()?.GetResource("ThemeLightPrimaryBrush") as Brush : null;
            }
        }

        private string mCommandName;

        /// <summary>
        /// The name of the command the button runs; setting it takes the program's command of
        /// that name unless the button has one.
        /// </summary>
        public string CommandName
        {
            get { return mCommandName; }
            set
            {
                mCommandName = value;
                if (Command == null && !string.IsNullOrEmpty(value))
                {
                    Command = Globals.GetInstance()?.GetCommand(value);
                }
            }
        }

        /// <summary>
        /// The button is shown only when its command can be shown.
        /// </summary>
        public bool CheckCanBeShown { get; set; }

        /// <summary>
        /// The command changes the button's visuals when it is asked whether it can execute.
        /// </summary>
        public bool CheckDynamicVisuals { get; set; }

        /// <summary>
        /// CheckVisuals asks the command even without CheckDynamicVisuals.
        /// </summary>
        public bool AlwaysCheckVisualContent { get; set; }

        /// <summary>
        /// Lets a command with dynamic visuals update the button (by asking CanExecute).
        /// </summary>
        public void CheckVisuals()
        {
            if (CheckDynamicVisuals || AlwaysCheckVisualContent)
            {
                Command?.CanExecute(CommandParameter);
            }
        }

        /// <summary>
        /// The default level of the command: true when it belongs to the second level toolbar.
        /// </summary>
        public bool Extended { get; set; }

        /// <summary>
        /// While true, setting UserExtended reports no change.
        /// </summary>
        public bool InitMode { get; set; }

        /// <summary>
        /// The level the user chose (null: the default level, Extended); a change is reported
        /// through UserExtendedChanged.
        /// </summary>
        public bool? UserExtended
        {
            get { return mUserExtended; }
            set
            {
                if (mUserExtended == value)
                {
                    return;
                }
                mUserExtended = value;
                UpdateLevelContextMenu();
                if (!InitMode)
                {
                    UserExtendedChanged?.Invoke(this, IsSecondLevel);
                }
            }
        }

        public bool IsSecondLevel { get { return UserExtended ?? Extended; } }

        /// <summary>
        /// Context menu to move the button between the toolbar and the second level, or to reset
        /// all buttons to their default level.
        /// </summary>
        public void InitLevelContextMenu()
        {
            mLevelMenuItem = new MenuItem { IsCheckable = true, Header = MultiLanguageUtil.TranslateStringID("Toolbar_SecondLevel", "Show under 'More'") };
            mLevelMenuItem.Click += (s, e) => UserExtended = mLevelMenuItem.IsChecked;
            var reset = new MenuItem { Header = MultiLanguageUtil.TranslateStringID("Toolbar_ResetLevels", "Reset toolbar") };
            reset.Click += (s, e) => ResetLevels?.Invoke(this);
            ContextMenu = new ContextMenu();
            ContextMenu.Items.Add(mLevelMenuItem);
            ContextMenu.Items.Add(reset);
            UpdateLevelContextMenu();
        }

        /// <summary>
        /// A copy of the button that runs its command for the given object (as command parameter).
        /// </summary>
        public CommandButton GetObjectReleatedCopy(object itemObject)
        {
            var copy = new CommandButton
            {
                Style = Style,
                CommandName = CommandName,
                CheckCanBeShown = CheckCanBeShown,
                CheckDynamicVisuals = CheckDynamicVisuals,
                ImageWidth = ImageWidth,
                ImageHeight = ImageHeight,
                ImageDynamicSizing = ImageDynamicSizing,
                UseImageBackground = UseImageBackground,
                ToolTip = ToolTip,
                Command = Command,
                CommandParameter = itemObject
            };
            copy.mText.Text = mText.Text;
            copy.ButtonTextVisible = ButtonTextVisible;
            copy.ImageSrc = ImageSrc;
            return copy;
        }

        public void UpdateLevelContextMenu()
        {
            if (mLevelMenuItem != null)
            {
                mLevelMenuItem.IsChecked = IsSecondLevel;
            }
        }
    }
}
