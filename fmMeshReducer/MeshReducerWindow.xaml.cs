/*
 * Main window of the mesh reducer. It forwards AppGlobals field changes to
 * Globals.PropertyChanged, supplies translations to info boxes, and accepts dragged STL files,
 * passing the first one to contentPageReduceMesh. Placement recording starts once the window
 * source exists and is released in CloseAllContents, which also undoes the subscriptions made
 * during construction. Closing asks for confirmation, and Escape is swallowed before the base key
 * handling sees it.
 */
using fmInterfaceBase.AppLogic;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;
using zalviNor.About;
using zalviNor.Converter;
using zalviNor.Dialogs;
using zalviNor.Image;
using zalviNor.PropertyPage;
using zalviNor.Settings;
using zalviNor.Window;
using System;
using System.Windows;
using System.Windows.Input;
using System.IO;
using fmMeshReducer.Controls;

namespace fmMeshReducer
{
	/// <summary>
	/// Interaction logic for MeshReducerWindow.xaml
	/// </summary>
	public partial class MeshReducerWindow : ExtendedWindow
	{
		public MeshReducerWindow()
		{
			InitializeComponent();

            // Unsubscribed again in CloseAllContents; it lets info boxes translate string ids
            // through MultiLanguageUtil.
            TranslationHelperInfoBox.TranslationInfoBoxEvent += OnTranslationInfoBoxEvent;

            Title = fmMeshReducer.Globals.GetInstance().TranslatedAppName;
            Icon = fmMeshReducer.Globals.GetInstance().AppIcon;

            InitCommonAppEnvironment();
        }
		protected override void OnSourceInitialized(EventArgs e)
		{
			// OnSourceInitialized runs once the native window handle exists, so placement
			// recording starts only after that point.
			base.OnSourceInitialized(e);
			InitUserActionRecordings();
		}

		private void InitCommonAppEnvironment()
		{
			if (AppGlobals.Instance() != null) AppGlobals.Instance().FieldChanged += new FieldChangedHandler(OnFieldChanged);
		}

		private void OnFieldChanged(object sender, string propname)
		{
            Logger Log = new Logger(this.GetType(), "OnFieldChanged");           
            Log.Log_Debug("OnFieldChanged called");
            
            // A missing or non-string value reaches PropertyChanged as an empty string.
            string strValue = string.Empty;
			if (AppGlobals.Instance() != null)
			{
				object objValue = AppGlobals.Instance().GetValue(propname);
				if (objValue is string) strValue = (string)objValue;
			}
			fmMeshReducer.Globals.GetInstance().PropertyChanged(propname, strValue);
		}

		private string OnTranslationInfoBoxEvent(string stringID, string defaultText)
		{
			return MultiLanguageUtil.TranslateStringID(stringID, defaultText);
		}

        private void OnAbout_Click(object sender, RoutedEventArgs e)
        {
             AboutWindow aboutWindow = new AboutWindow(ImageConverter.ConvertImage("corpLogo.png"), Globals.GetInstance().Copyright);
            aboutWindow.ShowDialog(this);
        }

        private void OnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ReduceMesh_Drag(object sender, DragEventArgs e)
        {
            // A drag is accepted only when it carries files, its source is not the handling
            // element itself, and the first file has an STL extension; any further files are not
            // checked.
            bool allowed = e.Data.GetDataPresent(DataFormats.FileDrop);
            if (allowed)
            {
                allowed = sender != ((DependencyObject)e.Source);
            }
            if (allowed)
            {
                var files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (!files.IsNullOrEmpty())
                {
                    allowed = Globals.GetInstance().IsValidFileFormat(Path.GetExtension(files[0]));
                }
                else
                    allowed = false;
            }
            if (!allowed)
            {
                e.Effects = DragDropEffects.None;
            }
            else
            {
                e.Effects = DragDropEffects.Move;
            }
            // Marking the event handled keeps other handlers from changing the effect chosen
            // above.
            e.Handled = true;
        }

        private void ReduceMesh_Drop(object sender, DragEventArgs e)
        {
            string fileName = string.Empty;
            // Repeats the checks of the drag handler and passes only the first file's full path
            // on; nothing happens when a check fails.
            bool allowed = e.Data.GetDataPresent(DataFormats.FileDrop);
            if (allowed)
            {
                allowed = sender != ((DependencyObject)e.Source);
            }
            if (allowed)
            {
                var files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (!files.IsNullOrEmpty())
                {
                    fileName = files[0];
                    allowed = Globals.GetInstance().IsValidFileFormat(Path.GetExtension(fileName));
                }
                else
                    allowed = false;
            }
            if (allowed)
            {
                contentPageReduceMesh?.OnDrop(fileName);
            }
           
        }

        protected override void ExtendedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape is marked handled and kept from the base key handling; all other keys go to
            // the base.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                return;
            }
            base.ExtendedWindow_PreviewKeyDown(sender, e);
        }
        protected override bool ShowFormClosingDialog()
		{
            // Returns true only for Yes; any other result of the box gives false.
            if (CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("MeshReducer_Exit",
                    "Are you sure you want to exit STL Reducer?"),Globals.GetInstance().TranslatedAppName,
                    InformationBoxButtons.YesNo,InformationBoxIcon.Question,
                    new InformationBoxDecisionStyle[] {
                    new InformationBoxDecisionStyle() { Decision = InformationBoxResult.Yes, IsAction = true },
                    new InformationBoxDecisionStyle() { Decision = InformationBoxResult.No, IsAction = false } }) != InformationBoxResult.Yes)
                return false;
			else
				return true;
		}

        protected override void CloseAllContents()
        {
            // IsClosing is set before anything is released or unsubscribed.
            fmMeshReducer.Globals.GetInstance().IsClosing = true;

            TranslationHelperInfoBox.TranslationInfoBoxEvent -= OnTranslationInfoBoxEvent;
            
			// Mirrors the subscriptions made in the constructor and in InitCommonAppEnvironment.
			if (AppGlobals.Instance() != null) AppGlobals.Instance().FieldChanged -= OnFieldChanged;

			ReleaseUserActionRecordings();

            contentPageReduceMesh?.OnClosing();
        }


        private void InitUserActionRecordings()
		{
			// Init and release use the same "MeshReducerWindow" key, so the placement is kept
			// under one name.
			UserActionRecordings.InitWindowPlacement("MeshReducerWindow", this);
            contentPageReduceMesh?.InitUserActionRecordings();
        }
        
        private void ReleaseUserActionRecordings()
        {
            UserActionRecordings.ReleaseWindowPlacement("MeshReducerWindow",this);
            contentPageReduceMesh?.ReleaseUserActionRecordings();
        }
    }
}
