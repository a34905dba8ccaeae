/*
 * Provides dongle maintenance tools: exporting the selected dongle's context to a file, importing
 * an update file while writing a receipt file, and replacing a ticket id stored on the dongle.
 * Each action reads the serial of the dongle chosen in the dongle bar, which is empty when none is
 * selected, then calls the external API and reports the result code in the status bar.
 * InitDefaults is the shared reset: it clears the status bar and rebuilds the ticket list. It runs
 * on construction, on visibility changes, on dongle selection changes and after each successful
 * action. OnClose removes the event handlers that the constructor and InitializeButtons attach.
 */
using CodeMeterTools;
using Sylenix.Utils;
using renveDor.DataHandling;
using zalviNor;
using zalviNor.Controls.UserControls;
using zalviNor.Utilities;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace renveDor.Controls
{
    /// <summary>
    /// Interaction logic for ContentPageAdvancedTools.xaml
    /// </summary>
    public sealed partial class ContentPageAdvancedTools : UserControl
    {
        /// <summary>
        /// Outcome of Export; ExportProcess maps each value to a status bar message and colour.
        /// </summary>
        private enum ExportResult
        {
            Success,
            Failed,
            /// <summary>
            /// The directory part of the target path does not exist; this is checked before any API
            /// call.
            /// </summary>
            NoFolder
        }

        private CommandButton mSaveButton;
        private CommandButton mOpenButton;
        private CommandButton mSearchButton;
        /// <summary>
        /// Backing field for TicketIDCollection; null means the getter reads the list from the
        /// dongle again on its next access.
        /// </summary>
        private ObservableCollection<string> _TicketIDCollection;
        /// <summary>
        /// May be null; SelectedDongle then returns null and every action passes an empty serial to
        /// the API.
        /// </summary>
        private readonly DongleBar mDongleBar;

        public ContentPageAdvancedTools(DongleBar dongleBar)
        {
            mDongleBar = dongleBar;
            // OnClose removes this handler again.
            if (mDongleBar != null)
                mDongleBar.DongleSelectionChangedEvent += OnDongleSelectionChanged;
            // InitializeButtons adds to grids and looks up style resources that
            // InitializeComponent creates, so it must run after it.
            InitializeComponent();
            InitializeButtons();
            IsVisibleChanged += OnIsVisibleChanged;
            // InitDefaults already reads the ticket ids through the API during construction.
            InitDefaults();
        }

        private void InitializeButtons()
        {
            // Export button in column 0 of the IO grid; it opens the save dialog for a context
            // file.
            mSaveButton = new CommandButton(
                new LocString("General_Export", "Export"),
                new LocString("Menu_File_SaveFile", "Datei speichern"),
                new LocString("LicCenter_LicImport_SaveFile", "Choose target file for export of dongle content."),
                "SaveProject_32",
                (Style)FindResource("BorderButtonStyle"))
            {
                Width = 40,
                Height = 40,
                ImageWidth = 32,
                ImageHeight = 32,
                Margin = new Thickness(2),
            };
            mSaveButton.Click += SaveFile_Click;
            IOInteractionGrid.Children.Add(mSaveButton);
            Grid.SetColumn(mSaveButton, 0);
            Grid.SetRow(mSaveButton, 0);

            // Import button in column 1 of the IO grid; it starts the two-dialog import flow.
            mOpenButton = new CommandButton(
                new LocString("General_Import", "Import"),
                new LocString("Menu_File_OpenFile", "Open file"),
                new LocString("LicCenter_LicImport_OpenFile", "Choose dongle content source file to import from."),
                "folder_32",
                (Style)FindResource("BorderButtonStyle"))
            {
                Width = 40,
                Height = 40,
                ImageWidth = 32,
                ImageHeight = 32,
                Margin = new Thickness(2),
            };
            mOpenButton.Click += OpenFile_Click;
            IOInteractionGrid.Children.Add(mOpenButton);
            Grid.SetColumn(mOpenButton, 1);
            Grid.SetRow(mOpenButton, 0);

            // This button starts the ticket id replacement, not a search; it sits in column 2 of
            // the replace grid with its caption hidden.
            mSearchButton = new CommandButton(
                new LocString("General_Replace", "Replace"),
                new LocString("General_Replace", "Replace"),
                new LocString("LicCenter_AdvancedTools_ReplaceID", "Replace ticket id"),
                "arrowRight_24",
                (Style)FindResource("LightGreyButtonStyle"))
            {
                ButtonTextVisible = false,
                Width = 24,
                Height = 24,
                ImageWidth = 22,
                ImageHeight = 22,
                Margin = new Thickness(0, 0, 3, 0),
            };
            mSearchButton.Click += SearchButton_Click;
            ReplaceNewTicketIDGrid.Children.Add(mSearchButton);
            Grid.SetColumn(mSearchButton, 2);
        }

        private void InitDefaults()
        {
            AdvancedToolsStatusBar.InitDefaults();
            InitializeTicketList();
        }

        /// <summary>
        /// Any visibility change, showing or hiding, clears the status and rereads the ticket ids
        /// from the dongle.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            InitDefaults();
        }

        private void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            //File dialog for choosing path
            InitDefaults();
            // Export runs only when the user confirms the dialog; cancelling leaves the status bar
            // cleared.
            if (ChooseFilePath(out string path))
                ExportProcess(path);
        }

        /// <summary>
        /// Uses a save dialog whose file name is preset to the selected dongle's serial; returns
        /// false with an empty path when the dialog is cancelled.
        /// </summary>
        private bool ChooseFilePath(out string filepath)
        {
            filepath = string.Empty;
            string filename = string.Empty;
            if (SelectedDongle != null)
                filename = SelectedDongle.Serial;
            SaveFileDialog dlg = new SaveFileDialog
            {
                DefaultExt = "*.WibuCmRaC",
                Filter = MultiLanguageUtil.TranslateStringID("LicCenter_AdvancedTools_Context_ExportFile",
                    "Export context file") + " (.WibuCmRaC)|*.WibuCmRaC",
                FileName = filename
            };
            // Show save file dialog box
            if (true == dlg.ShowDialog(Globals.GetInstance().GetMainAppWindow()))
            {
                filepath = dlg.FileName;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Runs Export and turns its result into a status message that contains the path.
        /// </summary>
        private void ExportProcess(string filepath)
        {
            ExportResult result = Export(filepath);
            switch (result)
            {
                case ExportResult.Success:
                    // InitDefaults clears the status bar, so it must run before SetContent or it
                    // would erase the success message.
                    InitDefaults();
                    LocString successString = new LocString("LicCenter_AdvancedTools_ExportSuccess", "Successfully created file '[file]'");
                    successString.InsertParameter("file", filepath);
                    AdvancedToolsStatusBar.SetContent(successString.GetString(), StatusColor.NORMAL);
                    break;
                case ExportResult.Failed:
                    LocString errorString = new LocString("LicCenter_AdvancedTools_ExportFailed", "Could not create file '[file]'");
                    errorString.InsertParameter("file", filepath);
                    AdvancedToolsStatusBar.SetContent(errorString.GetString(), StatusColor.ERROR);
                    break;
                case ExportResult.NoFolder:
                    LocString folderString = new LocString("LicCenter_AdvancedTools_ExportNoFolder", "Folder of file path does not exist: '[file]'");
                    folderString.InsertParameter("file", filepath);
                    AdvancedToolsStatusBar.SetContent(folderString.GetString(), StatusColor.ERROR);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Checks the target folder, then calls the API under a wait cursor; code 0 maps to Success
        /// and any other code to Failed.
        /// </summary>
        private ExportResult Export(string filename)
        {
            // For a bare file name such as "a.WibuCmRaC", GetDirectoryName gives an empty string,
            // Directory.Exists returns false for it, and the result is NoFolder.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(filename)))
                return ExportResult.NoFolder;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                string serialno = string.Empty;
                if (SelectedDongle != null)
                    serialno = SelectedDongle.Serial;
                CommonMessage ret = CMTools_ExternAPI.ExportDongleContextToFile(filename, serialno);
                return ret.Code == 0 ? ExportResult.Success : ExportResult.Failed;
            }
            finally
            {
                // Runs in finally so the normal cursor returns even if the API call throws.
                Mouse.OverrideCursor = null;
            }
        }

        private void OpenFile_Click(object sender, RoutedEventArgs e)
        {
            ImportProcess();
        }

        /// <summary>
        /// The user first picks an update file to import, then picks where to write the receipt
        /// context file. Both dialogs are prefilled with the dongle serial, and the API is called
        /// only if both are confirmed.
        /// </summary>
        private void ImportProcess()
        {
            string serialno = string.Empty;
            if (SelectedDongle != null)
                serialno = SelectedDongle.Serial;

            OpenFileDialog dlg = new OpenFileDialog
            {
                DefaultExt = "*.WibuCmRaU",
                Filter = MultiLanguageUtil.TranslateStringID("LicCenter_AdvancedTools_Context_ImportFile",
                    "Import update file") + " (.WibuCmRaU)|*.WibuCmRaU",
                FileName = serialno
            };
            if (true == dlg.ShowDialog(Globals.GetInstance().GetMainAppWindow()))
            {
                string filename_update = dlg.FileName;
                SaveFileDialog dlg2 = new SaveFileDialog
                {
                    DefaultExt = "*.WibuCmRaC",
                    Filter = MultiLanguageUtil.TranslateStringID("LicCenter_AdvancedTools_Context_ReceiptFile", 
                        "Receipt context file") + " (.WibuCmRaC)|*.WibuCmRaC",
                    FileName = serialno
                };
                if (true == dlg2.ShowDialog(Globals.GetInstance().GetMainAppWindow()))
                {
                    // Clears any earlier message so that an unhandled return code leaves the bar
                    // empty rather than stale.
                    AdvancedToolsStatusBar.InitDefaults();
                    try
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        string filename_receipt = dlg2.FileName;
                        // A single call imports the update and writes the receipt; the switch
                        // below treats 0 as both done, 1 as import failed and 2 as import done but
                        // receipt not written.
                        CommonMessage ret = CMTools_ExternAPI.ImportDongleUpdateFromFileAndExportToReceipt(filename_update, filename_receipt, serialno);

                        // All four messages are built in advance so the switch only has to choose
                        // which ones to show.
                        LocString successString_update = new LocString("LicCenter_AdvancedTools_ImportSuccess", "Successfully imported file '[file]'");
                        successString_update.InsertParameter("file", filename_update);
                        LocString errorString_update = new LocString("LicCenter_AdvancedTools_ImportFailed", "Could not create file '[file]'");
                        errorString_update.InsertParameter("file", filename_update);

                        LocString successString_receipt = new LocString("LicCenter_AdvancedTools_ExportSuccess", "Created receipt file '[file]'");
                        successString_receipt.InsertParameter("file", filename_receipt);
                        LocString errorString_receipt = new LocString("LicCenter_AdvancedTools_ExportFailed", "Could not create receipt file '[file]'");
                        errorString_receipt.InsertParameter("file", filename_receipt);

                        // Codes other than 0, 1 and 2 set no message.
                        switch (ret.Code)
                        {
                            case 0:
                                // After a successful import the base product mapping is checked
                                // and InitDefaults reloads the ticket ids; this happens before
                                // SetContent because InitDefaults clears the status bar.
                                CyteRelItem.CheckBaseProductMapping();
                                InitDefaults();
                                AdvancedToolsStatusBar.SetContent(
                                    successString_update.GetString() + "\n" +
                                    successString_receipt.GetString(), StatusColor.NORMAL);
                                break;
                            case 1:
                                AdvancedToolsStatusBar.SetContent(errorString_update.GetString(), StatusColor.ERROR);
                                break;
                            case 2:
                                // A partial result is shown as a warning, combining the import
                                // success line with the receipt error line.
                                AdvancedToolsStatusBar.SetContent(
                                    successString_update.GetString() + "\n" +
                                    errorString_receipt.GetString(), StatusColor.WARNING);
                                break;
                        }
                    }
                    finally
                    {
                        Mouse.OverrideCursor = null;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the ticket ids from the selected dongle lazily, on the first access after the
        /// field is reset. A null id is skipped, and an empty id is shown as the EmptyTicketID
        /// placeholder, which ReplaceTicketID maps back to an empty string. If the read returns a
        /// nonzero code, the list stays empty.
        /// </summary>
        public ObservableCollection<string> TicketIDCollection
        {
            get
            {
                if (_TicketIDCollection == null)
                {
                    _TicketIDCollection = new ObservableCollection<string>();
                    string serialno = string.Empty;
                    if (SelectedDongle != null)
                        serialno = SelectedDongle.Serial;
                    Globals.GetInstance().GetLanProperties(out bool lanEnabled, out string lanHost);
                    // A local dongle is read without LAN even when LAN is enabled globally.
                    if (SelectedDongle != null && SelectedDongle.IsLocal)
                        lanEnabled = false;
                    if (CMTools_ExternAPI.ReadTicketIdentificationsFromDongle(serialno, lanEnabled, lanHost,
                        out List<string> diff).Code == 0)
                    {
                        if (diff != null && diff.Count > 0)
                        {
                            foreach (string ticketid in diff)
                            {
                                if (ticketid != null)
                                    _TicketIDCollection.Add(
                                        ticketid != string.Empty ? ticketid :
                                        Globals.GetInstance().EmptyTicketID);
                            }
                        }
                    }
                }
                return _TicketIDCollection;
            }
        }

        /// <summary>
        /// Clears and drops the cached list so the getter reads it again, then binds the combo box
        /// to the fresh list and empties the new id box.
        /// </summary>
        private void InitializeTicketList()
        {
            if (_TicketIDCollection != null)
                _TicketIDCollection.Clear();
            _TicketIDCollection = null;
            ReplaceCurrentTicketIDCombobox.DataContext = TicketIDCollection;
            // Called directly so the enabled state of the replace grid matches the rebound list;
            // the handler ignores its null arguments.
            OnReplaceCurrentTicketID_SelectionChanged(null, null);
            ReplaceNewTicketIDTextBox.Clear();
        }

        /// <summary>
        /// Returns the current selected dongle or null, if no dongle is selected in the dongle bar. (Virtual Dongles - Multi-Box)
        /// </summary>
        public DongleInfo SelectedDongle
        {
            get { return mDongleBar?.SelectedDongle; }
        }

        private void OnDongleSelectionChanged(DongleInfo dInfo)
        {
            InitDefaults();
        }

        private void OnReplaceCurrentTicketID_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The replace controls are enabled only while a current ticket id is selected.
            ReplaceNewTicketIDGrid.IsEnabled = ReplaceCurrentTicketIDCombobox.SelectedItem != null;
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            ReplaceTicketID();
        }

        private void ReplaceNewTicketIDTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return in the new id box has the same effect as the replace button.
            if (e.Key == Key.Return)
                ReplaceTicketID();
        }

        /// <summary>
        /// Takes the old id from the combo box text and the new id from the text box, treating null
        /// as empty, and writes the replacement on the dongle with the selected serial. On code 0
        /// it reloads the list and shows a success message; otherwise it shows the API's own text
        /// as an error.
        /// </summary>
        private void ReplaceTicketID()
        {
            string oldTicketID = ReplaceCurrentTicketIDCombobox != null ?
                ReplaceCurrentTicketIDCombobox.Text : string.Empty;
            if (oldTicketID == null)
                oldTicketID = string.Empty;
            // The placeholder shown for an empty ticket id is turned back into an empty string, so
            // the API receives the id as stored.
            if (oldTicketID == Globals.GetInstance().EmptyTicketID)
                oldTicketID = string.Empty;
            string newTicketID = ReplaceNewTicketIDTextBox != null ?
                ReplaceNewTicketIDTextBox.Text : string.Empty;
            if (newTicketID == null)
                newTicketID = string.Empty;

            string serialNo = string.Empty;
            if (SelectedDongle != null)
                serialNo = SelectedDongle.Serial;

            CommonMessage ret = null;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                ret = CMTools_ExternAPI.WriteTicketIdIntoUData(oldTicketID, newTicketID, serialNo);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            if (ret.Code == 0)
            {
                // Reloads the list so it shows the new id; this must precede SetContent because
                // InitDefaults clears the status bar.
                InitDefaults();
                LocString success = new LocString("LicCenter_AdvancedTools_IDReplaceSuccess", "Replaced '[oldid]' with '[newid]'.");
                success.InsertParameter("oldid", oldTicketID);
                success.InsertParameter("newid", newTicketID);
                AdvancedToolsStatusBar.SetContent(success.GetString(), StatusColor.NORMAL);
            }
            else
                AdvancedToolsStatusBar.SetContent(ret.Text, StatusColor.ERROR);
        }

        /// <summary>
        /// Detaches every handler attached in the constructor and InitializeButtons; the owner
        /// calls it when the page is discarded.
        /// </summary>
        public void OnClose()
        {
            IsVisibleChanged -= OnIsVisibleChanged;
            if (mDongleBar != null)
                mDongleBar.DongleSelectionChangedEvent -= OnDongleSelectionChanged;
            if (mSaveButton != null)
                mSaveButton.Click -= SaveFile_Click;
            if (mOpenButton != null)
                mOpenButton.Click -= OpenFile_Click;
            if (mSearchButton != null)
                mSearchButton.Click -= SearchButton_Click;
        }
    }
}
