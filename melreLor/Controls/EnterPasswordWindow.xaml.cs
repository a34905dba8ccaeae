/*
 * Password prompt window that keeps a PasswordBox and the view-model's Password in sync both ways,
 * while a check box switches between the masked box and a plain text box. Typing writes the
 * view-model with mSuppressPropertyChangedEvent set, so the resulting notification is not copied
 * back into the box; Password changes made elsewhere are copied in. Confirming sets DialogResult
 * to true and closes the window.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace melreLor.Controls
{
    /// <summary>
    /// Interaction logic for EnterPasswordWindow.xaml
    /// </summary>
    public sealed partial class EnterPasswordWindow : Window
    {
        private bool mSuppressPropertyChangedEvent;
        
        /// <summary>
        /// default CTor
        /// </summary>
        public EnterPasswordWindow(bool showPassword)
        {
            InitializeComponent();
            Icon = Globals.GetInstance().AppIcon;
            ViewModel = DataContext as EnterPasswordViewModel;
            ViewModel.PropertyChanged += OnPropertyChanged;
            if (showPassword)
            {
                ViewModel.ShowPassword = true;
            }
            else
            {
                passwordBox.Focus();
            }
        }
        
        /// <summary>
        /// the view-model
        /// </summary>
        public EnterPasswordViewModel ViewModel { get; set; }

        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // The caret index is clamped to the text length, so this puts the caret after the last
            // character.
            textBox.CaretIndex = int.MaxValue;
            textBox.Focus();
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            mSuppressPropertyChangedEvent = true;
            ViewModel.Password = (sender as PasswordBox)?.Password;
            mSuppressPropertyChangedEvent = false;
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!mSuppressPropertyChangedEvent)
            {
                if (e.PropertyName == "Password")
                {
                    passwordBox.Password = ViewModel.Password;
                }
            }
        }

        private void OnUnchecked(object sender, RoutedEventArgs e)
        {
            // PasswordBox has no public way to place the caret, so its non-public Select method is
            // invoked by reflection to move the caret to the end; if that method is not found, the
            // call is skipped.
            passwordBox.GetType().GetMethod("Select", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(passwordBox, new object[] { int.MaxValue, 0 });
            passwordBox.Focus();
        }
    }
}
