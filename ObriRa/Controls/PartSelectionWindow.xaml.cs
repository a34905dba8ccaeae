/*
 * Shows a window that lists the given parts in a PartCollectionView, with a bottom toolbar of OK,
 * Load into hyperDENT and About buttons. The view reports its number of checked items through
 * OnChecksChangedHandler, which enables the load button only while that count is above zero.
 * Toolbar clicks are routed by button identifier: OK closes the window, About opens a modal About
 * window, and the load button asks the view to call hyperDENT and then closes. Window placement
 * recording starts once the window source is initialized and is released, together with the
 * settings event subscription, when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.ComponentModel;
using ObriRa.AppLogic;
using ObriRa.DataHandling;
using zalviNor.About;

namespace ObriRa.Controls
{
    public partial class PartSelectionWindow : zalviNor.Window.ExtendedWindow
    {
        #region Constructors
        #region constructor
        /// <summary>
        /// The order matters here. InitPageContent creates the toolbar buttons and the view, so the
        /// later OnChecksChangedHandler(0) call can find the openhd button and disable it before
        /// any part is checked.
        /// </summary>
        public PartSelectionWindow(List<PartItem> parts)
            : base()

        {
            InitializeComponent();
            InitPageContent(parts);
            this.Closing += PartSelectionWindow_Closing;
            PartSelectionToolbarContentPanel.ToolbarPosition = AlignmentY.Bottom;
            PartSelectionToolbarContentPanel.ToolbarButtonClickEvent += PartSelectionToolbarContentPanel_ToolbarButtonClickEvent;
            OnChecksChangedHandler(0);
            Title = Globals.GetInstance().TranslatedAppName;
            Icon = Globals.GetInstance().AppIcon;
        }
        #endregion constructor

        #region destructor
        /// <summary>
        /// The null check covers a window whose constructor failed before InitPageContent created
        /// the view.
        /// </summary>
        ~PartSelectionWindow()
        {
            if (mPartCollectionView != null)
            {
                mPartCollectionView.OnChecksChangedHandler -= OnChecksChangedHandler;
            }
        }
        #endregion destructor

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Placement recording starts here, once the window source exists. By this point the
        /// constructor has already created the view, whose recordings are started as well.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            InitUserActionRecordings();
        }

        private void InitCommonAppEnvironment()
        {
            // This subscription is undone in PartSelectionWindow_Closing.
            if (Sylenix.AppBase.Application.Instance.AppSettings != null)
            {
                Sylenix.AppBase.Application.Instance.AppSettings.FieldChanged += OnFieldChanged;
            }
        }

        #region event handling

        private void OnFieldChanged(object sender, string propname)
        {
            string language = string.Empty;
            if (Sylenix.AppBase.Application.Instance.AppSettings != null)
            {
                object objvalue = Sylenix.AppBase.Application.Instance.AppSettings.GetValue(propname);
                if (objvalue != null)
                {
                    if (objvalue is string)
                    {
                        language = (string)objvalue;
                    }
                }
            }


        }

        #endregion event handling

        #region private methods

        private void InitPageContent(List<PartItem> parts)
        {

            // The identifiers "ok", "openhd" and "about" given here are the keys matched in the
            // click handler. OnChecksChangedHandler also uses "openhd" to look up its button.
            PartSelectionToolbarContentPanel.AddToolBarItem(zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.left,
                                                     "ok", new Sylenix.Utils.LocString("General_OK", "OK"), new Sylenix.Utils.LocString("General_OK", "OK"),
                                                     new Sylenix.Utils.LocString("Connect_OK_Description", "Handle parts later and close 3SConnect."),
                                                     "accept_48", zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.Follow,
                                                     null);

            PartSelectionToolbarContentPanel.AddToolBarItem(zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.left,
                                                          "openhd", new Sylenix.Utils.LocString("Connect_LoadInHD", "Load into hyperDENT"), new Sylenix.Utils.LocString("Connect_LoadInHD", "Load into hyperDENT"),
                                                          new Sylenix.Utils.LocString("Connect_LoadInHD_Description", "Load checked parts in hyperDENT now for further processing."),
                                                          "arrowRight_48", zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.Follow,
                                                          null);

            PartSelectionToolbarContentPanel.AddToolBarItem(zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.right,
                                                           "about", new Sylenix.Utils.LocString("Form_Dialog_About", "About"), new Sylenix.Utils.LocString("Form_Dialog_About", "About"),
                                                           new Sylenix.Utils.LocString("Connect_About_Description", "Informations for 3SConnect"),
                                                           "info_48", zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.Follow,
                                                           null);


            // The view is built from the constructor's part list. Its check-count event is hooked
            // here and detached again in the finalizer.
            mPartCollectionView = new PartCollectionView(parts);
            mPartCollectionView.OnChecksChangedHandler += OnChecksChangedHandler;

            string page1_text = "The parts were included to the hyperDENT part management. In order to process them in hyperDENT now, select individual parts or material groups and click on 'Load into hyperDENT'.";

            // The page title and text are LocStrings, and page1_text is the default text passed
            // along with the Connect_Page_Description ID.
            PartSelectionToolbarContentPanel.AddStaticPage(new Sylenix.Utils.LocString("Connect_Page_Title", "Part collection"),
                                                    new Sylenix.Utils.LocString("Connect_Page_Description", page1_text),
                                                        "connection_48",
                                                    mPartCollectionView);
        }

     

        /// <summary>
        /// Example: with 0 checked items the openhd button is disabled, and with 3 it is enabled.
        /// The setter is skipped when the state is already correct. If the button cannot be found,
        /// nothing happens.
        /// </summary>
        private void OnChecksChangedHandler(int numCheckedItems)
        {
            // loading into hyperDENT is only possible if there are any parts checked
            zalviNor.Controls.UserControls.ModeChoiceButton btn = PartSelectionToolbarContentPanel.GetToolbarButton("openhd");
            if (btn != null)
            {
                bool new_state = numCheckedItems > 0;
                if (btn.IsEnabled != new_state)
                {
                    btn.IsEnabled = new_state;
                }
            }
            
        }


        /// <summary>
        /// Clicks without an identifier are ignored. Unknown identifiers fall through every branch
        /// and do nothing.
        /// </summary>
        private void PartSelectionToolbarContentPanel_ToolbarButtonClickEvent(object sender, string identifier)
        {
            if ((identifier == null) || identifier.Equals(string.Empty))
                return;

            if (identifier.Equals("about"))
            {
                AboutWindow about = new AboutWindow(zalviNor.Converter.ImageConverter.ConvertImage("corpLogo.png"), Globals.GetInstance().Copyright);
                about.ShowDialog(this);
            }
            else if (identifier.Equals("ok"))
            {
                this.Close();
            }

            else if(identifier.Equals("openhd"))

            {
                // The finally block closes the window even when CallHyperDent throws. The
                // exception still propagates out of this handler after the close.
                try
                {
                    if (mPartCollectionView != null)
                    {
                        mPartCollectionView.CallHyperDent();
                    }
                }
                finally
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Escape is marked handled and kept away from the base handler. All other keys are passed
        /// on to the base class.
        /// </summary>
        protected override void ExtendedWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                return;
            }
            base.ExtendedWindow_PreviewKeyDown(sender, e);
        }



        /// <summary>
        /// The handler removes itself first, so the cleanup runs at most once per window even if
        /// Closing is raised again.
        /// </summary>
        private void PartSelectionWindow_Closing(object sender, CancelEventArgs e)
        {
            Closing -= PartSelectionWindow_Closing;

            // unregister event methods
            if ((Sylenix.AppBase.Application.Instance != null) && (Sylenix.AppBase.Application.Instance.AppSettings != null))
            {
                Sylenix.AppBase.Application.Instance.AppSettings.FieldChanged -= OnFieldChanged;
            }

            // save settings (placement), unregister events
            ReleaseUserActionRecordings();
        }


        private void InitUserActionRecordings()
        {
            // The key "PartSelectionWindow" must match the one passed to ReleaseWindowPlacement,
            // so that both calls refer to the same recording.
            zalviNor.Settings.UserActionRecordings.InitWindowPlacement("PartSelectionWindow", this);

            if (mPartCollectionView != null)
            {
                mPartCollectionView.InitUserActionRecordings();
            }
        }

        /// <summary>
        /// Called from Closing, this mirrors InitUserActionRecordings for the window and the view,
        /// in the same order.
        /// </summary>
        private void ReleaseUserActionRecordings()
        {
            zalviNor.Settings.UserActionRecordings.ReleaseWindowPlacement("PartSelectionWindow", this);

            if (mPartCollectionView != null)
            {
                mPartCollectionView.ReleaseUserActionRecordings();
            }
        }

        #endregion private methods

        #endregion Methods

        #region Data

        #region speciality view

        /// <summary>
        /// Created in InitPageContent from the constructor's part list. It stays null only if
        /// construction failed before that point, which the null checks in the other methods allow
        /// for.
        /// </summary>
        private PartCollectionView mPartCollectionView;

        #endregion speciality view

        #endregion Data

    }
}
