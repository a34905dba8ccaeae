/*
 * Builds a toggle button whose content is a two-row grid, with a uniformly stretched image above a
 * wrapping, centred label. Both start collapsed, and callers reveal them with ImageVisible and
 * LabelVisible. Setting Label or ToolTipLabel stores the "stringId|default text" value and
 * translates it at once through UpdateTexts; a toolbar page panel calls UpdateTexts again on each
 * of its buttons after a language change. OnToggle filters clicks through IsToggable and
 * CanUntoggleItself before the base toggle runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using zalviNor.Image;
using zalviNor.Utilities;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// Toggle button of a mode bar or toolbar: image above a label, both optional. Label and tool
    /// tip are given as "stringId|default text" and translated. The Is...Style flags select the look
    /// (the theme's ModeChoiceButtonStyle reacts to them).
    /// </summary>
    public class ModeChoiceButton : ToggleButton
    {
        private readonly System.Windows.Controls.Image mImage = new System.Windows.Controls.Image { Stretch = Stretch.Uniform };
        private readonly TextBlock mLabel = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, TextAlignment = TextAlignment.Center, TextWrapping = TextWrapping.Wrap };
        private readonly Grid mItem = new Grid();
        private string mImageSrc;
        private string mLabelText;
        private string mToolTipLabel;

        public ModeChoiceButton()
        {
            // The star row takes all height left over by the auto row, so the image fills the
            // space above the label; while the label is collapsed, the auto row has zero height
            // and the image gets the whole grid.
            mItem.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            mItem.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The image stays in row 0, the default, so only the label needs a row set.
            Grid.SetRow(mLabel, 1);
            mItem.Children.Add(mImage);
            mItem.Children.Add(mLabel);
            // Nothing shows until ImageVisible or LabelVisible is set to true.
            mImage.Visibility = Visibility.Collapsed;
            mLabel.Visibility = Visibility.Collapsed;
            Content = mItem;
            // If neither the application nor the theme has this key, the button keeps the style it
            // already had.
            SetDefaultStyle("ModeChoiceButtonStyle");
        }

        /// <summary>
        /// The key the mode bar reports when this button is chosen.
        /// </summary>
        public string ModeKey { get; set; }

        /// <summary>
        /// False: a click does not change IsChecked (the button only reports Click).
        /// </summary>
        public bool IsToggable { get; set; } = true;

        /// <summary>
        /// False: a checked button stays checked when clicked again.
        /// </summary>
        public bool CanUntoggleItself { get; set; } = true;

        public string ImageSrc
        {
            get { return mImageSrc; }
            set
            {
                mImageSrc = value;
                // GetImage returns null when no file is found, which leaves the image empty
                // without changing its visibility.
                mImage.Source = ImageHandler.GetImage(value);
            }
        }

        public bool ImageVisible
        {
            get { return mImage.Visibility == Visibility.Visible; }
            set { mImage.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// "stringId|default text".
        /// </summary>
        public string Label
        {
            get { return mLabelText; }
            set
            {
                mLabelText = value;
                UpdateTexts();
            }
        }

        public bool LabelVisible
        {
            get { return mLabel.Visibility == Visibility.Visible; }
            set { mLabel.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// "stringId|default text".
        /// </summary>
        public string ToolTipLabel
        {
            get { return mToolTipLabel; }
            set
            {
                mToolTipLabel = value;
                UpdateTexts();
            }
        }

        /// <summary>
        /// Without an own tool tip text, the label is the tool tip.
        /// </summary>
        public void UpdateToolTipLabel()
        {
            if (string.IsNullOrEmpty(mToolTipLabel))
            {
                // For example, a label of "5|Save" with no own tool tip text makes the translation
                // of that id the tool tip, and an empty label clears the tool tip.
                ToolTip = string.IsNullOrEmpty(mLabelText) ? null : MultiLanguageUtil.TranslateStringID(mLabelText);
            }
        }

        public double ItemWidth
        {
            // Until set, this is the grid's default NaN, meaning the grid sizes to its content.
            get { return mItem.Width; }
            set { mItem.Width = value; }
        }

        public double ItemHeight
        {
            get { return mItem.Height; }
            set { mItem.Height = value; }
        }

        public void SetImageSize(Size size)
        {
            mImage.Width = size.Width;
            mImage.Height = size.Height;
        }

        public void SetImageMargin(Thickness margin)
        {
            mImage.Margin = margin;
        }

        /// <summary>
        /// These are dependency properties, not plain ones, so the theme's style triggers can react
        /// to them; each one defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsBareStyleProperty = RegisterStyleFlag(nameof(IsBareStyle));
        public static readonly DependencyProperty IsRoundedStyleProperty = RegisterStyleFlag(nameof(IsRoundedStyle));
        public static readonly DependencyProperty IsRoundedLabelStyleProperty = RegisterStyleFlag(nameof(IsRoundedLabelStyle));
        public static readonly DependencyProperty IsOptionStyleProperty = RegisterStyleFlag(nameof(IsOptionStyle));
        public static readonly DependencyProperty IsHighlightCircleStyleProperty = RegisterStyleFlag(nameof(IsHighlightCircleStyle));
        public static readonly DependencyProperty IsFrameColoredStyleProperty = RegisterStyleFlag(nameof(IsFrameColoredStyle));

        public bool IsBareStyle { get { return (bool)GetValue(IsBareStyleProperty); } set { SetValue(IsBareStyleProperty, value); } }
        public bool IsRoundedStyle { get { return (bool)GetValue(IsRoundedStyleProperty); } set { SetValue(IsRoundedStyleProperty, value); } }
        public bool IsRoundedLabelStyle { get { return (bool)GetValue(IsRoundedLabelStyleProperty); } set { SetValue(IsRoundedLabelStyleProperty, value); } }
        public bool IsOptionStyle { get { return (bool)GetValue(IsOptionStyleProperty); } set { SetValue(IsOptionStyleProperty, value); } }
        public bool IsHighlightCircleStyle { get { return (bool)GetValue(IsHighlightCircleStyleProperty); } set { SetValue(IsHighlightCircleStyleProperty, value); } }
        public bool IsFrameColoredStyle { get { return (bool)GetValue(IsFrameColoredStyleProperty); } set { SetValue(IsFrameColoredStyleProperty, value); } }

        /// <summary>
        /// Uses the style of that key (from the application or the theme) as the button's style.
        /// </summary>
        protected void SetDefaultStyle(string styleKey)
        {
            // A resource under this key that is not a Style counts as missing, and a null Globals
            // instance gives null here.
            var style = TryFindResource(styleKey) as Style ?? Globals.GetInstance()?.GetResource(styleKey) as Style;
            if (style != null)
            {
                Style = style;
            }
        }

        /// <summary>
        /// ToggleButton calls this on a click; returning without the base call leaves IsChecked as
        /// it was, while Click is still raised.
        /// </summary>
        protected override void OnToggle()
        {
            if (!IsToggable)
            {
                return;
            }
            // With CanUntoggleItself false, a click on a checked button keeps it checked, and a
            // click on an unchecked one still checks it.
            if (IsChecked == true && !CanUntoggleItself)
            {
                return;
            }
            base.OnToggle();
        }

        /// <summary>
        /// Translates label and tool tip again (after a language change).
        /// </summary>
        public void UpdateTexts()
        {
            // An empty label text gives an empty TextBlock; whether the row shows still depends on
            // LabelVisible.
            mLabel.Text = string.IsNullOrEmpty(mLabelText) ? string.Empty : MultiLanguageUtil.TranslateStringID(mLabelText);
            // An empty tool tip text leaves ToolTip as it is, for example the label text that
            // UpdateToolTipLabel set.
            if (!string.IsNullOrEmpty(mToolTipLabel))
            {
                ToolTip = MultiLanguageUtil.TranslateStringID(mToolTipLabel);
            }
        }

        private static DependencyProperty RegisterStyleFlag(string name)
        {
            // Each flag is registered with this class as its owner and false as its default.
            return DependencyProperty.Register(name, typeof(bool), typeof(ModeChoiceButton), new FrameworkPropertyMetadata(false));
        }
    }
}
