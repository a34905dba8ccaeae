/*
 * Code-behind for a row that shows an icon, a translated header, and either a choice element or a
 * separate value element, backed by a SingleChoiceViewModel it owns. Dependency properties carry
 * the icon path, the header string ID and the interaction mode. Their change callbacks update the
 * icon, the view model's Header, and which of the two content elements is visible. Callers can
 * also supply choices through the second constructor, swap the item template selector, adjust the
 * header's brush and font size, and listen for the drop-down opening.
 */
using zalviNor.Converter;
using zalviNor.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace alroTia.Controls
{
    /// <summary>
    /// Interaktionslogik für SingleChoiceControlRow.xaml
    /// </summary>
    public partial class SingleChoiceControlRow : UserControl
    {
        /// <summary>
        /// A parameterless event: subscribers learn only that the list opened, not which control
        /// raised it or with what arguments.
        /// </summary>
        public delegate void DropDownOpenedHandler();
        public event DropDownOpenedHandler DropDownOpened;

        /// <summary>
        /// The change callback is not run for the default empty string, so an icon that is never
        /// assigned keeps the visibility given by the markup.
        /// </summary>
        public static readonly DependencyProperty ImageSrcProperty =
            DependencyProperty.Register("ImageSrc", typeof(string), typeof(SingleChoiceControlRow), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits, OnImageSrcChanged));
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(SingleChoiceControlRow), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits, OnLabelChanged));
        /// <summary>
        /// The default is None, but WPF does not run the change callback for a default value. The
        /// content elements therefore keep their markup visibility until Interaction is actually
        /// set.
        /// </summary>
        public static readonly DependencyProperty InteractionProperty =
            DependencyProperty.Register("Interaction", typeof(RowInteraction), typeof(SingleChoiceControlRow), new FrameworkPropertyMetadata(RowInteraction.None, FrameworkPropertyMetadataOptions.Inherits, OnInteractionChanged));

        public enum RowInteraction
        {
            None = 0,
            UsersChoice,
            Display
        }

        // The view model variable
        private SingleChoiceViewModel mSingleChoiceControlRowViewModel = new SingleChoiceViewModel();

        /// <summary>
        /// The view model already exists from field initialisation, so DataContext can be set
        /// before InitializeComponent builds the bindings.
        /// </summary>
        public SingleChoiceControlRow()
        {
            DataContext = mSingleChoiceControlRowViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// The list is copied into a new ObservableCollection, so later changes to choiceSelection
        /// are not seen, and a null list makes that constructor throw. ImageSrc is set only after
        /// InitializeComponent because its callback writes to rowIcon, which does not exist before
        /// then.
        /// </summary>
        public SingleChoiceControlRow(Sylenix.Utils.LocString header,
                                      string iconFile,
                                      System.Collections.Generic.List<object> choiceSelection)
        {
            mSingleChoiceControlRowViewModel.Header = header.GetString();
            mSingleChoiceControlRowViewModel.Collection = new System.Collections.ObjectModel.ObservableCollection<object>(choiceSelection);
            DataContext = mSingleChoiceControlRowViewModel;
            InitializeComponent();

            ImageSrc = iconFile;
        }

        /// <summary>
        /// A null selector or a missing content element leaves the current template selector in
        /// place.
        /// </summary>
        public void SetSelector(DataTemplateSelector dataTemplateSelector)
        {
            if (dataTemplateSelector == null)
            {
                return;
            }

            if (content == null)
            {
                return;
            }

            content.ItemTemplateSelector = dataTemplateSelector;
        }

        public void SetInteractionEnabled(bool enabled)
        {
            if (content != null)
            {
                content.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// Without a main brush nothing changes. A missing light brush falls back to the main one,
        /// and the header is painted with the light brush.
        /// </summary>
        public void SetForegroundColor(Brush foregroundBrush, Brush foregroundBrushLight)
        {
            if (foregroundBrush == null)
            {
                return;
            }

            if (foregroundBrushLight == null)
            {
                foregroundBrushLight = foregroundBrush;
            }

            if (header != null)
            {
                header.Foreground = foregroundBrushLight;
            }
        }

        /// <summary>
        /// The header takes the light size.
        /// </summary>
        public void SetForegroundFontSize(int fontSize, int fontSizeLight)
        {
            if (header != null)
            {
                header.FontSize = fontSizeLight;
            }
        }

        private void OnDropDownOpened(object sender, EventArgs e)
        {
            if (DropDownOpened != null)
            {
                DropDownOpened();
            }
        }

        #region Properties of UserControl

        /// <summary>
        /// Returns the owned field rather than DataContext, so it keeps pointing at the same
        /// instance even if DataContext is replaced. OnLabelChanged relies on it never being null.
        /// </summary>
        public SingleChoiceViewModel ViewModel
        {
            get { return mSingleChoiceControlRowViewModel; }
        }

        public string ImageSrc
        {
            get { return (string)GetValue(ImageSrcProperty); }
            set
            {
                string oldValue = ImageSrc;
                SetValue(ImageSrcProperty, value);
                OnImageSrcChanged(this,
                    new DependencyPropertyChangedEventArgs(ImageSrcProperty, oldValue, value));
            }
        }

        private static void OnImageSrcChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            SingleChoiceControlRow userControl = depObj as SingleChoiceControlRow;
            if (userControl != null)
            {
                string imageSrc = eventArgs.NewValue as string;

                userControl.rowIcon.Source = ImageConverter.ConvertImage(imageSrc);
                // An icon without a source is collapsed so the row does not reserve space for it;
                // any non-null source makes it visible again.
                userControl.rowIcon.Visibility = userControl.rowIcon.Source != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set
            {
                string oldValue = ImageSrc;
                SetValue(LabelProperty, value);
                OnLabelChanged(this,
                    new DependencyPropertyChangedEventArgs(LabelProperty, oldValue, value));
            }
        }

        private static void OnLabelChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            SingleChoiceControlRow userControl = depObj as SingleChoiceControlRow;
            if (userControl != null)
            {
                string label = eventArgs.NewValue as string;
                string translation = MultiLanguageUtil.TranslateStringID(label);

                // There is no null check here, unlike the single-button row, because ViewModel
                // returns a field set at construction.
                userControl.ViewModel.Header = translation;
            }
        }

        public RowInteraction Interaction
        {
            get { return (RowInteraction)GetValue(InteractionProperty); }
            set
            {
                RowInteraction oldValue = Interaction;
                SetValue(InteractionProperty, value);
                OnInteractionChanged(this,
                    new DependencyPropertyChangedEventArgs(InteractionProperty, oldValue, value));
            }
        }

        private static void OnInteractionChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            SingleChoiceControlRow userControl = depObj as SingleChoiceControlRow;
            if (userControl != null)
            {
                // The new value always has type RowInteraction, since the property is registered
                // with that type.
                RowInteraction interaction = (RowInteraction)eventArgs.NewValue;

                userControl.SetInteraction(interaction);
            }
        }

        /// <summary>
        /// UsersChoice shows only content, Display shows only contentValue, and None shows neither.
        /// A value outside the enum matches no case and leaves both elements as they were. Both
        /// elements are dereferenced without a null check, so calling this before
        /// InitializeComponent throws.
        /// </summary>
        public void SetInteraction(RowInteraction interaction)
        {
            switch (interaction)
            {
                case RowInteraction.None:
                    content.Visibility = Visibility.Collapsed;
                    contentValue.Visibility = Visibility.Collapsed;
                    break;
                case RowInteraction.UsersChoice:
                    content.Visibility = Visibility.Visible;
                    contentValue.Visibility = Visibility.Collapsed;
                    break;
                case RowInteraction.Display:
                    content.Visibility = Visibility.Collapsed;
                    contentValue.Visibility = Visibility.Visible;
                    break;
            }
        }

        #endregion
    }
}
