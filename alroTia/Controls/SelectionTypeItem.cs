/*
 * A group node in the selection tree for one Type, holding a list of SelectionObjectItem children
 * and an IsIncluded flag. Changing the group's flag pushes the same value down to every child, and
 * each child then raises its own IsIncludedChangedEvent, so switching a group off excludes all its
 * objects. The displayed label is the localized text, or the type name, followed by the child
 * count. The image is converted from a stored path on each request.
 */
using landaRex;
using zalviNor.Converter;
using Sylenix.Dental;
using Sylenix.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace alroTia.Controls
{
    public class SelectionTypeItem : DependencyObject, INotifyPropertyChanged
    {
        #region IsIncluded
        // ------ IsIncluded ------
        public static readonly DependencyProperty IsIncludedProperty = DependencyProperty.Register("IsIncluded", typeof(bool), typeof(SelectionTypeItem),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(OnIsIncludedChanged)));
        #endregion

        /// <summary>
        /// Set once by the constructor; none of these fields is changed afterwards.
        /// </summary>
        private Type mType;
        private LocString mLabel;
        private string mImageSrc;

        public SelectionTypeItem(Type type, LocString label, string imageSrc)
        {
            mType = type;
            mLabel = label;
            mImageSrc = imageSrc;
        }

        #region Properties

        public bool IsNodeExpanded
        {
            get;
            set;
        }

        public bool IsIncluded
        {
            get { return (bool)GetValue(IsIncludedProperty); }
            set
            {
                var oldValue = this.IsIncluded;
                SetValue(IsIncludedProperty, value);
                if (oldValue == value)
                    OnIsIncludedChanged(this, new DependencyPropertyChangedEventArgs(IsIncludedProperty, oldValue, value));
            }
        }
        /// <summary>
        /// Runs from the property system on a real change, or from the setter when an unchanged
        /// value is assigned.
        /// </summary>
        private static void OnIsIncludedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            SelectionTypeItem item = (SelectionTypeItem)dependencyObject;

            // if is included = false, then all objects in the list are disabled too.
            if (item != null)
                item.ForewardIsIncluded((bool)eventArgs.NewValue);
        }
        /// <summary>
        /// Sets every non-null child to the given value; an empty list does nothing. Because the
        /// child's setter always notifies, each child reports once even if it already had that
        /// value.
        /// </summary>
        public void ForewardIsIncluded(bool isIncluded)
        {
            if (this.Items != null && this.Items.Count > 0)
            {
                foreach (var item in this.Items)
                    if (item != null)
                        item.IsIncluded = isIncluded;
            }
        }

        /// <summary>
        /// Only the contents of this list change; the list instance itself is never replaced.
        /// </summary>
        private ObservableCollection<SelectionObjectItem> mItems = new ObservableCollection<SelectionObjectItem>();
        public ObservableCollection<SelectionObjectItem> Items
        {
            get { return mItems; }
        }

        public virtual Type ItemType
        {
            get
            {
                return mType;
            }
        }

        /// <summary>
        /// No caching: every read calls ImageConverter.ConvertImage again. A null or empty path
        /// gives null.
        /// </summary>
        public ImageSource ImageSrc
        {
            get
            {
                if (string.IsNullOrEmpty(mImageSrc))
                    return null;

                return ImageConverter.ConvertImage(mImageSrc);
            }
        }

        /// <summary>
        /// Built anew on each read from the current Items count. Example: a localized label "Parts"
        /// with three items gives "Parts (3)"; without a label, the full type name is used instead.
        /// </summary>
        public virtual string Label
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (mLabel != null)
                    sb.Append(mLabel.GetString());
                else
                    sb.Append(this.Name);

                var count = this.Items != null ? this.Items.Count : 0;
                sb.Append(string.Format(" ({0})", count));

                return sb.ToString();
            }
        }
        /// <summary>
        /// Type.ToString gives the namespace-qualified type name; a null type gives an empty
        /// string.
        /// </summary>
        public virtual string Name
        {
            get
            {
                if (mType != null)
                    return mType.ToString();

                return string.Empty;
            }
        }

        /// <summary>
        /// Label always ends with a count such as " (0)" and so is never empty, which means this
        /// returns Label.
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
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
