/*
 * A user control that hosts a selection tree and owns a SelectionViewModel set as its DataContext.
 * The view model is started only on the first Loaded event. At that point the control also pulls
 * every SelectionTypeControl and SelectionToolbar out of its Grid's children and keeps them in two
 * lists exposed as properties, so they are no longer displayed there. Dispose stops the view model
 * through Destroy, while the finalizer only marks the control as disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using zalviNor.Utilities;

namespace alroTia.Controls
{
    public partial class SelectionControl : UserControl, IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call so that later calls, including the finalizer's, do nothing
        /// more.
        /// </summary>
        protected bool mHasBeenDisposed = false;

        private List<SelectionTypeControl> mSelectionTypeControls = new List<SelectionTypeControl>();
        private List<SelectionToolbar> mSelectionToolbars = new List<SelectionToolbar>();

        #region Construction and Destruction
        /// <summary>
        /// The order matters: the view model must be the DataContext before the ViewModel property,
        /// which only casts DataContext, can be used to attach PropertyChanged.
        /// </summary>
        public SelectionControl()
        {
            // 1 init components
            InitializeComponent();

            // 2 create and set viewmodel
            this.DataContext = new SelectionViewModel();

            // 3 register viewmodel events
            this.ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);
            this.Loaded += new RoutedEventHandler(SelectionControl_Loaded);
        }

        /// <summary>
        /// Lifetime of this class has to be managed to free resources. Destructor is called by GC and
        /// 
        /// 1. may not be called always
        /// 2. unmanaged resources are protected and necessarily managed resources can not be accessed
        /// </summary>
        ~SelectionControl()
        {
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so the object is
            // taken off the finalization queue.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (mHasBeenDisposed) return;

            // Only an explicit Dispose calls Destroy on the view model. When called from the
            // finalizer (disposing is false), other managed objects are left alone.
            if (disposing)
            {
                if (this.ViewModel != null)
                    this.ViewModel.Destroy();
            }

            mHasBeenDisposed = true;
        }
        #endregion

        #endregion

        #region Properties

        #region ViewModel
        /// <summary>
        /// Returns null whenever DataContext is replaced by something that is not a
        /// SelectionViewModel, which is why callers check for null.
        /// </summary>
        public SelectionViewModel ViewModel
        {
            get { return this.DataContext as SelectionViewModel; }
        }
        #endregion

        #region TreeView
        public zalviNor.Controls.CustomControls.StretchingTreeView TreeView
        {
            get
            {
                // Searched by element name on every access; the result is not cached.
                return this.FindChild<zalviNor.Controls.CustomControls.StretchingTreeView>("dsc_SelectionTreeView");
            }
        }
        #endregion

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Collection")
            {
            }
        }

        public List<SelectionTypeControl> SelectionTypeControls
        {
            get { return mSelectionTypeControls; }
        }

        public List<SelectionToolbar> SelectionToolbars
        {
            get { return mSelectionToolbars; }
        }
        #endregion

        #region Methods

        #region Init
        /// <summary>
        /// Handles only the first Loaded event, because the handler removes itself. Later reloads
        /// of the control therefore do not call OnLoaded or register the view model's events again.
        /// </summary>
        private void SelectionControl_Loaded(object sender, RoutedEventArgs e)
        {
            //Unrigister Event
            this.Loaded -= new RoutedEventHandler(SelectionControl_Loaded);

            if (this.ViewModel != null)
            {
                // Init ViewModel
                this.ViewModel.OnLoaded();
            }

            // Extract Context Elements
            ExtractContextElements();
        }
        #endregion

        #region Command Context

        /// <summary>
        /// Moves the SelectionTypeControl and SelectionToolbar children out of the Grid into the
        /// two lists. Children are collected first and removed afterwards so that the Children
        /// collection is not changed while it is being enumerated. The lists are cleared before
        /// refilling, so a repeat call replaces their contents. If no Grid is found, both lists
        /// keep what they had.
        /// </summary>
        private void ExtractContextElements()
        {
            Grid grid = this.FindChild<Grid>(string.Empty);

            if (grid != null && grid.Children != null)
            {
                List<SelectionTypeControl> ctrls = new List<SelectionTypeControl>();
                List<SelectionToolbar> tbs = new List<SelectionToolbar>();

                foreach (UIElement child in grid.Children)
                {
                    if (child != null)
                    {
                        if (child is SelectionTypeControl)
                            ctrls.Add(child as SelectionTypeControl);
                        else if (child is SelectionToolbar)
                            tbs.Add(child as SelectionToolbar);
                    }
                }

                mSelectionTypeControls.Clear();
                foreach (var ctrl in ctrls)
                {
                    if (ctrl != null)
                    {
                        grid.Children.Remove(ctrl);
                        mSelectionTypeControls.Add(ctrl);
                    }
                }

                mSelectionToolbars.Clear();
                foreach (var tb in tbs)
                {
                    if (tb != null)
                    {
                        grid.Children.Remove(tb);
                        mSelectionToolbars.Add(tb);
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
