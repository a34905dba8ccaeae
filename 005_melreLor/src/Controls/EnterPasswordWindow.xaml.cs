/*
 * A password dialog that keeps its PasswordBox and the view model's Password in step by hand,
 * copying in each direction, and moves the caret to the end when switching between the plain text
 * box and the password box. Clicking the button closes it with a true dialog result.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace melreLor.Controls
{
  public sealed partial class EnterPasswordWindow
  {
    public EnterPasswordWindow(bool showPassword)
    {
      InitializeComponent();
      Icon = Globals.GetInstance().AppIcon;

      ViewModel = DataContext as EnterPasswordViewModel;
      ViewModel.PropertyChanged += OnPropertyChanged;

      // With showPassword the flag is set on the view model; otherwise the password box takes
      // focus.
      if (showPassword) { ViewModel.ShowPassword = true; }
      else { passwordBox.Focus(); }
    }

    public EnterPasswordViewModel ViewModel { get; set; }

    private void OnChecked(object sender, RoutedEventArgs e)
    {
      /* only required for setting CaretIndex = int.MaxValue */
      textBox.CaretIndex = int.MaxValue;
      textBox.Focus();
    }

    private void OnClick(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
      Close();
    }

    private bool mSuppressPropertyChangedEvent;

    private void OnPasswordChanged(object sender, RoutedEventArgs e)
    {
      // The flag stops OnPropertyChanged from writing the same value back into the box it came
      // from.
      mSuppressPropertyChangedEvent = true;
      ViewModel.Password = ((System.Windows.Controls.PasswordBox)sender).Password;
      mSuppressPropertyChangedEvent = false;
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (mSuppressPropertyChangedEvent || e.PropertyName != nameof(EnterPasswordViewModel.Password)) { return; }
      passwordBox.Password = ViewModel.Password;
    }

    private void OnUnchecked(object sender, RoutedEventArgs e)
    {
      /* only required for setting Select(int.MaxValue, 0) */
      var type = typeof(System.Windows.Controls.PasswordBox);
      // Select is looked up among the non-public instance methods; if it is not found, the caret
      // step is skipped and only focus is set.
      var select = type.GetMethod("Select", BindingFlags.Instance | BindingFlags.NonPublic);
      select?.Invoke(passwordBox, new object[] { int.MaxValue, 0 });
      passwordBox.Focus();
    }
  }
}
