/*
 * Hosts the modal window where the user picks parts from a list and starts the external call for
 * the checked ones. The constructor hands the list to the embedded part view and subscribes to its
 * checked-count event. That event keeps the launch button enabled only while at least one part is
 * checked. Window placement and list view state are restored once the native window source exists
 * and saved again on closing, so the Init/Release pair brackets the window's lifetime. Escape is
 * swallowed so the base key handling never sees it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.Generic;
using zalviNor.Settings;
using zalviNor;
using zalviNor.Window;
using zalviNor.About;
using zalviNor.Image;
using zalviNor.Utilities;
using zalviNor.Converter;
using zalviNor.Controls.CustomControls;
using zalviNor.Controls.Tools;
using zalviNor.Elements.Dialog.TwoButtons;
using ObriRa.DataHandling;

namespace ObriRa.Controls
{
    public partial class PartSelectionWindow : ExtendedWindow
    {
        #region INITIALIZATION/RELEASE

        public PartSelectionWindow(List<PartItem> parts)
        {
            InitializeComponent();

            // update main view
            partCollectionView.SetParts(parts);
            partCollectionView.OnChecksChangedHandler += OnChecksChangedHandler;
            // The view raised its notifications during SetParts, before this subscription existed,
            // so the button state is set here explicitly with a count of zero.
            OnChecksChangedHandler(0);

            this.Title = Globals.GetInstance().TranslatedAppName;
            this.Icon = Globals.GetInstance().AppIcon;
            this.Closing += OnClosing;
        }

        ~PartSelectionWindow()
        {
            if (null!=this.partCollectionView)
            {
                this.partCollectionView.OnChecksChangedHandler -= OnChecksChangedHandler;
            }
        }

        /// <summary>
        /// Restoring the stored placement waits until the native window source has been created,
        /// which is why it runs here rather than in the constructor.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            InitUserActionRecordings();
        }

        #endregion

        #region EVENT HANDLER

        /// <summary>
        /// Receives the checked count from the view: 0 disables the button and 3 enables it. The
        /// property is written only when the wanted state differs from the current one.
        /// </summary>
        private void OnChecksChangedHandler(int numCheckedItems)
        {
            if (null!=this.openhdButton)
            {
                bool bEnabled = numCheckedItems>0;
                if (this.openhdButton.IsEnabled != bEnabled)
                {
                    this.openhdButton.IsEnabled = bEnabled;
                }
            }
        }

        private void OnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The finally block closes the window even when the call throws, so the exception still
        /// propagates to the caller after the dialog has gone.
        /// </summary>
        private void OnOpenHD_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null != this.partCollectionView)
                    this.partCollectionView.CallHyperDent();
            }
            finally
            {
                this.Close();
            }
        }

        private void OnAbout_Click(object sender, RoutedEventArgs e)
        {
            (new AboutWindow(ImageConverter.ConvertImage("corpLogo.png"), Globals.GetInstance().Copyright)).ShowDialog(this);
        }

        /// <summary>
        /// Escape is marked handled and not passed on, so only other keys reach the base handling.
        /// </summary>
        protected override void ExtendedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
            }
            else
            {
                base.ExtendedWindow_PreviewKeyDown(sender, e);
            }
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // The handler removes itself before saving, so any later Closing raise does not save
            // the recordings a second time.
            this.Closing -= OnClosing;
            ReleaseUserActionRecordings();
        }
        
        #endregion
        
        #region USERACTIONRECORDINGS

        private void InitUserActionRecordings()
        {
            // The key "PartSelectionWindow" must match the one used in ReleaseUserActionRecordings
            // so the saved placement is read back under the same name.
            UserActionRecordings.InitWindowPlacement("PartSelectionWindow", this);
            if (null!=this.partCollectionView)
            {
                this.partCollectionView.InitUserActionRecordings();
            }
        }

        private void ReleaseUserActionRecordings()
        {
            UserActionRecordings.ReleaseWindowPlacement("PartSelectionWindow", this);
            if (null!=this.partCollectionView)
            {
                this.partCollectionView.ReleaseUserActionRecordings();
            }
        }

        #endregion
    }
}
