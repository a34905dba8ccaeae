/*
 * Wraps one arbitrary object for display in the selection tree and carries an IsIncluded flag as a
 * dependency property, defaulting to true. Every change of the flag reaches listeners through
 * IsIncludedChangedEvent, with the current value and the wrapped object, whether it comes through
 * the property system or the CLR setter. Display text falls back from Label to the wrapped
 * object's ToString. Image, tooltip and label default to null or empty and are virtual so
 * subclasses can supply them.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace alroTia.Controls
{
    public class SelectionObjectItem : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Listeners receive the current IsIncluded value and ItemObject, not the previous value.
        /// </summary>
        public delegate void IsIncludedChangedHandler(bool isIncluded, object selectionObject);
        public event IsIncludedChangedHandler IsIncludedChangedEvent;

        #region IsIncluded
        // ------ IsIncluded ------
        public static readonly DependencyProperty IsIncludedProperty = DependencyProperty.Register("IsIncluded", typeof(bool), typeof(SelectionObjectItem),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(OnIsIncludedChanged)));
        #endregion

        private object mObject;
        
        public SelectionObjectItem(object obj)
        {
            mObject = obj;
        }

        #region Properties

        /// <summary>
        /// A plain auto-property, so changing it raises no PropertyChanged.
        /// </summary>
        public bool IsNodeExpanded
        {
            get;
            set;
        }

        public bool IsIncluded
        {
            get { return (bool)GetValue(IsIncludedProperty); }
            // SetValue raises the event through the registered callback on a real change; the
            // setter raises it itself only for an unchanged value. So every assignment through
            // this property notifies listeners once.
            set
            {
                var oldValue = this.IsIncluded;
                SetValue(IsIncludedProperty, value);
                if (oldValue == value)
                    OnIsIncludedChanged(this, new DependencyPropertyChangedEventArgs(IsIncludedProperty, oldValue, value));
            }
        }
        /// <summary>
        /// The event arguments are not read; the handler reports the item's current value.
        /// </summary>
        private static void OnIsIncludedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            SelectionObjectItem item = (SelectionObjectItem)dependencyObject;

            if (item != null)
                item.FireIsIncludedChangedEvent();
        }

        /// <summary>
        /// Can be called directly to report the current state without changing it. Does nothing
        /// when no listener is attached.
        /// </summary>
        public void FireIsIncludedChangedEvent()
        {
            if (this.IsIncludedChangedEvent != null)
                this.IsIncludedChangedEvent(this.IsIncluded, this.ItemObject);
        }

        /// <summary>
        /// The wrapped object as given to the constructor; it cannot be replaced afterwards.
        /// </summary>
        public virtual object ItemObject
        {
            get
            {
                return mObject;
            }
        }

        public virtual ImageSource ImageSrc
        {
            get
            {
                return null;
            }
        }

        public virtual object ImageToolTip
        {
            get
            {
                return null;
            }
        }

        public virtual string Label
        {
            get
            {
                return string.Empty;
            }
        }
        public virtual string Name
        {
            get
            {
                if (mObject != null)
                    return mObject.ToString();

                return string.Empty;
            }
        }

        
        /// <summary>
        /// Example: with the default empty Label, an item wrapping the number 5 shows "5", and a
        /// null wrapped object gives an empty string.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.Label))
                return this.Name;

            return this.Label;
        }
        #endregion

        #region INotifyPropertyChanged Interface
        //---------------------------------------------------------------------
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion INotifyPropertyChanged Interface
        //---------------------------------------------------------------------

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
