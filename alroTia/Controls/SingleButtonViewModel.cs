/*
 * Carries the header text and button label for a single-button row and lets outside code subscribe
 * to that row's button clicks. The text properties notify bound views only on an actual change.
 * Clicks reach subscribers when RaiseButtonClick is called, which passes the original sender and
 * routed arguments through unchanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace alroTia.Controls
{
    public class SingleButtonViewModel : INotifyPropertyChanged
    {
        private string mHeader; 
        private string mButtonLabel;

        public SingleButtonViewModel()
        {
        }

        #region VIEWMODEL

        public string Header
        {
            get
            {
                return mHeader;
            }
            set
            {
                if (mHeader != value)
                {
                    mHeader = value;
                    FirePropertyChanged("Header");
                }
            }
        }

        public string ButtonLabel
        {
            get
            {
                return mButtonLabel;
            }
            set
            {
                if (mButtonLabel != value)
                {
                    mButtonLabel = value;
                    FirePropertyChanged("ButtonLabel");
                }
            }
        }

        public event ButtonClickHandler ButtonClickEvent;

        public delegate void ButtonClickHandler(
            object sender,
            RoutedEventArgs e);

        /// <summary>
        /// Null delegates are ignored, so the event never gains a null entry. Registering the same
        /// handler twice makes it run twice per click.
        /// </summary>
        public virtual void RegisterButtonClick(ButtonClickHandler func)
        {
            if (func != null)
            {
                ButtonClickEvent += func;
            }
        }

        /// <summary>
        /// Removing a handler that was never registered leaves the event unchanged.
        /// </summary>
        public virtual void DeregisterButtonClick(ButtonClickHandler func)
        {
            if (func != null)
            {
                ButtonClickEvent -= func;
            }
        }

        public virtual void RaiseButtonClick(object sender, RoutedEventArgs e)
        {
            if (ButtonClickEvent != null)
            {
                ButtonClickEvent(sender, e);
            }
        }

        private void FirePropertyChanged(string propertyName)
        {
            // The delegate is copied first, so a subscriber removed between the check and the call
            // cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
