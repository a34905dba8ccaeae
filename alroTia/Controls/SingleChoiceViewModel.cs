/*
 * Holds the header, the list of choices and the current selection for a single-choice row, and
 * raises PropertyChanged when any of the three is replaced. EmptyItem is derived on each read by
 * scanning the choice list. It has no backing field and raises no notification of its own.
 */
using zalviNor.DataBinding;

using System;
using System.ComponentModel;
using System.Windows;
using System.Collections.ObjectModel;

namespace alroTia.Controls
{
    public class SingleChoiceViewModel : INotifyPropertyChanged
    {
        private string mHeader;
        private ObservableCollection<Object> mCollection;
        private Object mSelectedItem;

        public SingleChoiceViewModel()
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
                if(mHeader != value)
                {
                    mHeader = value;
                    FirePropertyChanged("Header");
                }
            }
        }

        public ObservableCollection<Object> Collection
        {
            get
            {
                return mCollection;
            }
            set
            {                
                // This is a reference comparison: assigning the same collection instance again
                // raises nothing. Additions or removals inside the collection are reported by the
                // ObservableCollection itself, not by this property.
                if(mCollection != value)
                {
                    mCollection = value;
                    FirePropertyChanged("Collection");
                }
            }
        }
        
        public Object SelectedItem
        {
            get
            {
                return mSelectedItem;
            }
            set
            {                
                // Object != compares references. A value type set twice, for example the number 3
                // boxed separately each time, therefore counts as a change both times.
                if(mSelectedItem != value)
                {
                    mSelectedItem = value;
                    FirePropertyChanged("SelectedItem");
                } 
            }
        }


        /// <summary>
        /// Returns the first element that is an EmptyItem, or null when the collection is null or
        /// holds none. The scan runs on every read, and no PropertyChanged is raised when this
        /// result changes.
        /// </summary>
        public EmptyItem EmptyItem
        {
            get
            {
                if (Collection == null)
                {
                    return null;
                }

                for (int i = 0; i < Collection.Count; i++)
                {
                    // Null entries are skipped explicitly, although the as cast below would also
                    // yield null for them.
                    if (Collection[i] == null)
                    {
                        continue;
                    }

                    EmptyItem item = Collection[i] as EmptyItem;
                    if (item != null)
                    {
                        return item;
                    }
                }

                return null;
            }
        }

        private void FirePropertyChanged(string propertyName)
        {            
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
