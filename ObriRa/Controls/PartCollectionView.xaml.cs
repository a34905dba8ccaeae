/*
 * Shows a list of parts grouped by their Material property and reports how many are checked. Parts
 * added to the backing collection get their PropertyChanged subscribed, and parts in OldItems are
 * unsubscribed. Either a collection change or a change of a part's Checked flag then recounts the
 * checked parts and raises OnChecksChangedHandler. CallHyperDent passes the currently checked
 * parts to HyperDentCaller.CallHD, and the recording methods restore or save the list view state
 * under a fixed key.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections.Generic;
using Sylenix.Dental;
using zalviNor.Settings;
using zalviNor.Controls.CustomControls;
using zalviNor.DataBinding;
using ObriRa.DataHandling;

namespace ObriRa.Controls
{
    public partial class PartCollectionView : UserControl
    {
        public delegate void OnChecksChangedEvent(int numCheckedItems);
        /// <summary>
        /// Raised with the number of checked parts after every collection change and every Checked
        /// change.
        /// </summary>
        public event OnChecksChangedEvent OnChecksChangedHandler;

        private ObservableCollection<PartItem> _PartCollection = new ObservableCollection<PartItem>();
        public ObservableCollection<PartItem> PartCollection
        {
            get {return this._PartCollection; }
        }

        public PartCollectionView()
        {
            InitializeComponent();

            // Grouping is set on the collection's default view, which the list view shows once
            // SetParts binds it to this same collection.
            CollectionViewSource.GetDefaultView(this.PartCollection).GroupDescriptions.Add(new PropertyGroupDescription("Material"));
            this.PartCollection.CollectionChanged += OnPartCollectionChanged;
        }

        public PartCollectionView(List<PartItem> parts)
            : this()
        {
            SetParts(parts);
        }

        /// <summary>
        /// Each Add raises CollectionChanged, so the checked count is sent once per added part. A
        /// null list throws in the foreach.
        /// </summary>
        public void SetParts(List<PartItem> parts)
        {
            this.PartCollection.Clear();
            foreach (PartItem partitem in parts)
            {
                this.PartCollection.Add(partitem);
            }
            this.listView.ItemsSource = this.PartCollection;
        }

        #region EVENT HANDLER

        protected void OnPartCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems and OldItems are null for changes that carry no items, such as the Reset
            // raised by Clear, hence both checks.
            if (null!=e.NewItems)
            {
                foreach (PartItem item in e.NewItems)
                {
                    item.PropertyChanged += PartItem_PropertyChanged;
                }
            }
            if (null!=e.OldItems)
            {
                foreach (PartItem item in e.OldItems)
                {
                    item.PropertyChanged -= PartItem_PropertyChanged;
                }
            }
            OnChecksChanged();
        }

        protected void PartItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Checked property triggers a recount; other property changes are ignored.
            if (e.PropertyName=="Checked")
            {
                OnChecksChanged();
            }
        }

        protected void OnChecksChanged()
        {
            // Nothing is counted while no one is subscribed. Otherwise every part is counted, so
            // three parts with two checked sends 2.
            if (null == this.OnChecksChangedHandler)
            {return;}

            int nNumChecked = 0;
            if (null != PartCollection && PartCollection.Count > 0)
            {
                foreach (PartItem part in PartCollection)
                {
                    if (null!= part && part.Checked)
                    {
                        nNumChecked++;
                    }
                }
            }
            this.OnChecksChangedHandler(nNumChecked);
        }

        #endregion
        
        #region INTERFACE METHODS

        public void CallHyperDent()
        {
            // Collects the checked parts in collection order; with none checked, an empty list is
            // still passed to CallHD.
            List<PartItem> checkedParts = new List<PartItem>();
            if (null != PartCollection && PartCollection.Count > 0)
            {
                foreach (PartItem part in PartCollection)
                {
                    if (null != part && part.Checked)
                    {
                        checkedParts.Add(part);
                    }
                }
            }
            HyperDentCaller.CallHD(checkedParts);
        }

        #endregion

        #region USERACTIONRECORDINGS

        public void InitUserActionRecordings()
        {
            // The ascending sort on col_name is set first and the stored state is applied
            // afterwards. The key "partcollection" must match the one in
            // ReleaseUserActionRecordings.
            this.listView.SetSorting("col_name", ListSortDirection.Ascending);
            UserActionRecordings.InitListViewState("partcollection", this.listView);
        }

        public void ReleaseUserActionRecordings()
        {
            UserActionRecordings.ReleaseListViewState("partcollection", this.listView);
        }

        #endregion
    }
}
