/*
 * Holds the password text and the show-password flag for the password window; each setter raises
 * PropertyChanged only when the value actually changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace melreLor.Controls
{
  public sealed class EnterPasswordViewModel : INotifyPropertyChanged
  {
    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
    {
      if (string.IsNullOrEmpty(propertyName)) { return; }

      if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
    }

    #endregion

    #region public observable properties

    public string Password
    {
      get { return mPassword; }
      set
      {
        // Equal values return early, which keeps the window's copying between its PasswordBox and
        // this property from going back and forth.
        if (mPassword == value) { return; }
        mPassword = value;
        NotifyPropertyChanged();
      }
    }

    public bool ShowPassword
    {
      get { return mShowPassword; }
      set
      {
        if (mShowPassword == value) { return; }
        mShowPassword = value;
        NotifyPropertyChanged();
      }
    }

    #endregion

    #region private fields

    private string mPassword;
    private bool mShowPassword;

    #endregion
  }
}
