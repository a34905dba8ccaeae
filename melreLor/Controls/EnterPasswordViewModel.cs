using Sylenix.Utils;
using zalviNor.DataBinding;
using System.Security;
using System.Windows;

namespace melreLor.Controls
{
    /// <summary>
    /// the view-model of EnterPasswordWindow
    /// </summary>
    public sealed class EnterPasswordViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// stored as plain text so the visible TextBox can bind to it
        /// </summary>
        private string mPassword;
        private bool mShowPassword;
 
        /// <summary>
        /// gets or sets the Password property
        /// </summary>
        public string Password
        {
            get => mPassword;
            set
            {
                // raising only on real change keeps the window and the PasswordBox from echoing
                // the same value back and forth
                if (mPassword != value)
                {
                    mPassword = value;
                    NotifyPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// gets or sets the ShowPassword property; Shows the password text
        /// </summary>
        public bool ShowPassword
        {
            get => mShowPassword;
            set
            {
                if (mShowPassword != value)
                {
                    mShowPassword = value;
                    NotifyPropertyChanged("ShowPassword");
                }
            }
        }
    }
}
