/*
 * Provides a page that exports a dongle's context to a file, imports an update file while writing
 * a receipt file, and replaces a ticket ID stored on the dongle. Every operation uses the serial
 * of the dongle selected in the DongleBar passed to the constructor, or an empty serial when there
 * is none. InitDefaults is the shared refresh: it resets the status bar and rebuilds the ticket
 * list from the dongle. It runs on construction, on every visibility change, on dongle selection
 * changes and after each successful operation. Each external API call shows a wait cursor that a
 * finally block restores, and its result code picks the status bar message and color.
 */
using renveDor.DataHandling;
using CodeMeterTools;
using Microsoft.Win32;
using zalviNor.Controls.UserControls;
using zalviNor.Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using Sylenix.Utils;
using Sylenix.Security;
using System.IO;
using Sylenix.Registration;

namespace renveDor.Controls
{
    /// <summary>
    /// Interaction logic for ContentPageAdvancedTools.xaml
    /// </summary>
    public sealed partial class ContentPageAdvancedTools : UserControl
    {
        /// <summary>
        /// The buttons are built in code by InitializeButtons and placed into grids declared in the
        /// markup.
        /// </summary>
        private CommandButton mSaveButton;
        private CommandButton mOpenButton;
        private CommandButton mSearchButton;
        /// <summary>
        /// Backing field for TicketIDCollection; null means the list must be read again from the
        /// dongle on the next access.
        /// </summary>
        ObservableCollection<string> _TicketIDCollection;
        /// <summary>
        /// May be null; SelectedDongle is then null and no selection change events arrive.
        /// </summary>
        private DongleBar mDongleBar;

        #region Constructor

        /// <summary>
        /// Outcome of Export, which ExportProcess turns into a status message and color.
        /// </summary>
        enum ExportResult
        {
            Success,
            Failed,
            NoFolder,
        }

        /// <summary>
        /// InitDefaults must run after InitializeComponent because it uses the combobox, text box,
        /// grid and status bar that the markup creates.
        /// </summary>
        public ContentPageAdvancedTools(DongleBar dongleBar)
        {
            mDongleBar = dongleBar;
            if (mDongleBar != null)
                mDongleBar.DongleSelectionChangedEvent += new DongleBar.DongleSelectionChangedHandler(DongleSelectionChangedEvent);
            InitializeComponent();
            InitializeButtons();

            // This event fires when the page is hidden as well as when it is shown, so the ticket
            // list is re-read from the dongle both times.
            IsVisibleChanged += ContentPageAdvancedTools_IsVisibleChanged;
            InitDefaults();
        }

        private void InitializeButtons()
        {
            // Export and import take columns 0 and 1 of row 0 in IOInteractionGrid. The icon-only
            // replace button sits in column 2 of ReplaceNewTicketIDGrid, so it is enabled and
            // disabled together with that grid.
            mSaveButton = new CommandButton(new LocString("General_Export", "Export"),
                                            new LocString("Menu_File_SaveFile", "Datei speichern"),
                                            new LocString("LicCenter_LicImport_SaveFile", "Choose target file for export of dongle content."),
                                            "SaveProject_48",
                                            (Style)FindResource("LightGreyButtonStyle"))
            { Width = 64, Height = 64, ImageWidth = 42, ImageHeight = 42, Margin = new Thickness(2) };
            mSaveButton.Click += new RoutedEventHandler(SaveFile_Click);
            IOInteractionGrid.Children.Add(mSaveButton);
            Grid.SetColumn(mSaveButton, 0); Grid.SetRow(mSaveButton, 0);

            mOpenButton = new CommandButton(new LocString("General_Import", "Import"),
                                            new LocString("Menu_File_OpenFile", "Open file"),
                                            new LocString("LicCenter_LicImport_OpenFile", "Choose dongle content source file to import from."),
                                            "folder_48",
                                            (Style)FindResource("LightGreyButtonStyle"))
            { Width = 64, Height = 64, ImageWidth = 42, ImageHeight = 42, Margin = new Thickness(2) };
            mOpenButton.Click += new RoutedEventHandler(OpenFile_Click);
            IOInteractionGrid.Children.Add(mOpenButton);
            Grid.SetColumn(mOpenButton, 1); Grid.SetRow(mOpenButton, 0);

            mSearchButton = new CommandButton(new LocString("General_Replace", "Replace"),
                                            new LocString("General_Replace", "Replace"),
                                            new LocString("LicCenter_AdvancedTools_ReplaceID", "Replace ticket id"),
                                            "arrowRight_24",
                                            (Style)FindResource("LightGreyButtonStyle"))
            { ButtonTextVisible = false, Width = 24, Height = 24, ImageWidth = 22, ImageHeight = 22, Margin = new Thickness(0,0,3,0) };
            mSearchButton.Click += new RoutedEventHandler(SearchButton_Click);
            ReplaceNewTicketIDGrid.Children.Add(mSearchButton);
            Grid.SetColumn(mSearchButton, 2);
        }
        
        /// <summary>
        /// Callers that report a result call this first and set the status bar content afterwards,
        /// so the status bar's own InitDefaults does not replace their message.
        /// </summary>
        private void InitDefaults()
        {
            AdvancedToolsStatusBar.InitDefaults();

            InitializeTicketList();
        }

        void ContentPageAdvancedTools_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            InitDefaults();
        }

        #endregion

        #region IO File

        /// <summary>
        /// Refreshes the page before asking for a target file; cancelling the dialog skips the
        /// export.
        /// </summary>
        private void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            InitDefaults();
            string selectedFileName;
            if (ChooseFilePath(out selectedFileName))
                ExportProcess(selectedFileName);
        }

        private void OpenFile_Click(object sender, RoutedEventArgs e)
        {
            ImportProcess();
        }

        /// <summary>
        /// Returns false and leaves filepath empty when the dialog is cancelled. The suggested file
        /// name is the selected serial, or empty when no dongle is selected.
        /// </summary>
        private bool ChooseFilePath(out string filepath)
        {
            filepath = string.Empty;
            var currSelectedSerial = string.Empty;
            if (SelectedDongle != null) currSelectedSerial = SelectedDongle.Serial;
            SaveFileDialog dlg = new SaveFileDialog
            {
                DefaultExt = "*.WibuCmRaC",
                Filter = MultiLanguageUtil.TranslateStringID("LicCenter_AdvancedTools_Context_ExportFile", "Export context file") + " (.WibuCmRaC)|*.WibuCmRaC",
                FileName = currSelectedSerial
            };

            if (dlg.ShowDialog(Globals.GetInstance().GetMainAppWindow()) == true)
            {
                filepath = dlg.FileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the Success branch refreshes the page, and it does so before SetContent so that the
        /// success message is set last.
        /// </summary>
        private void ExportProcess(string filepath)
        {
            ExportResult r = Export(filepath);
            switch (r)
            {
                case ExportResult.Success:
                    InitDefaults();
                    LocString ls_succ = new LocString("LicCenter_AdvancedTools_ExportSuccess", "Successfully created file '[file]'");
                    ls_succ.InsertParameter("file", filepath);
                    AdvancedToolsStatusBar.SetContent(ls_succ.GetString(), Globals.GetInstance().Color_Success);
                    break;
                case ExportResult.Failed:
                    LocString ls_fail = new LocString("LicCenter_AdvancedTools_ExportFailed", "Could not create file '[file]'");
                    ls_fail.InsertParameter("file", filepath);
                    AdvancedToolsStatusBar.SetContent(ls_fail.GetString(), Globals.GetInstance().Color_Error);
                    break;
                case ExportResult.NoFolder:
                    LocString ls_nofolder = new LocString("LicCenter_AdvancedTools_ExportNoFolder", "Folder of file path does not exist: '[file]'");
                    ls_nofolder.InsertParameter("file", filepath);
                    AdvancedToolsStatusBar.SetContent(ls_nofolder.GetString(), Globals.GetInstance().Color_Error);
                    break;
            }
        }

        /// <summary>
        /// The folder check comes first, so a missing folder never reaches the API. Any non-zero
        /// API code becomes Failed. An exception from the API still restores the cursor through
        /// finally and then propagates to the caller.
        /// </summary>
        private ExportResult Export(string filename)
        {
            string dirName = System.IO.Path.GetDirectoryName(filename);
            if (!System.IO.Directory.Exists(dirName))
                return ExportResult.NoFolder;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                var currSelectedSerial = string.Empty;
                if (SelectedDongle != null) currSelectedSerial = SelectedDongle.Serial;
                CommonMessage msg = CMTools_ExternAPI.ExportDongleContextToFile(filename, currSelectedSerial);
                return (msg.Code == 0) ? ExportResult.Success : ExportResult.Failed;
            }
            finally { Mouse.OverrideCursor = null; }
        }

        /// <summary>
        /// Requires two confirmed dialogs: the update file to read and the receipt file to write.
        /// Cancelling either one does nothing. A single API call both imports and writes the
        /// receipt, so its code tells which of the two steps failed.
        /// </summary>
        private void ImportProcess()
        {
            var currSelectedSerial = string.Empty;
            if (SelectedDongle != null) currSelectedSerial = SelectedDongle.Serial;
            OpenFileDialog dlg = new OpenFileDialog
            {
                DefaultExt = "*.WibuCmRaU",
                Filter = MultiLanguageUtil.TranslateStringID("LicCenter_AdvancedTools_Context_ImportFile", "Import update file") + " (.WibuCmRaU)|*.WibuCmRaU",
                FileName = currSelectedSerial
            };
            
            if (dlg.ShowDialog(Globals.GetInstance().GetMainAppWindow()) == true)
            {
                string selectedImportFileName = dlg.FileName;

                var qdlg = new SaveFileDialog
                {
                    DefaultExt = "*.WibuCmRaC",
                    Filter = MultiLanguageUtil.TranslateStringID("LicCenter_AdvancedTools_Context_ReceiptFile", "Receipt context file") + " (.WibuCmRaC)|*.WibuCmRaC",
                    FileName = currSelectedSerial
                };

                if (qdlg.ShowDialog(Globals.GetInstance().GetMainAppWindow()) == true)
                {
                    // The status bar is reset only once both files have been chosen, so cancelling
                    // keeps the previous message.
                    AdvancedToolsStatusBar.InitDefaults();
                    try
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        string selectedQueryFile = qdlg.FileName;
                        CommonMessage msg = CMTools_ExternAPI.ImportDongleUpdateFromFileAndExportToReceipt(selectedImportFileName, selectedQueryFile, currSelectedSerial);

                        // All four messages are built up front, so each switch case only combines
                        // them.
                        LocString ls_import_succ = new LocString("LicCenter_AdvancedTools_ImportSuccess", "Successfully imported file '[file]'");
                        ls_import_succ.InsertParameter("file", selectedImportFileName);
                        LocString ls_import_fail = new LocString("LicCenter_AdvancedTools_ImportFailed", "Could not create file '[file]'");
                        ls_import_fail.InsertParameter("file", selectedImportFileName);

                        LocString ls_export_succ = new LocString("LicCenter_AdvancedTools_ExportSuccess", "Created receipt file '[file]'");
                        ls_export_succ.InsertParameter("file", selectedQueryFile);
                        LocString ls_export_fail = new LocString("LicCenter_AdvancedTools_ExportFailed", "Could not create receipt file '[file]'");
                        ls_export_fail.InsertParameter("file", selectedQueryFile);


                        switch (msg.Code)
                        {
                            // On success the base product mapping is rechecked before InitDefaults
                            // re-reads the tickets from the dongle.
                            case (int)eFileUpdateReceiptMsg.Success:
                                // recheck product base mapping
                                CyteRelItem.CheckBaseProductMapping();
                                InitDefaults();
                                AdvancedToolsStatusBar.SetContent(ls_import_succ.GetString() + "\n" + ls_export_succ.GetString(), Globals.GetInstance().Color_Success);
                                break;

                            case (int)eFileUpdateReceiptMsg.NoImportFile:
                                AdvancedToolsStatusBar.SetContent(ls_import_fail.GetString(), Globals.GetInstance().Color_Error);
                                break;

                            // The import succeeded but the receipt was not written, so both lines
                            // are shown in the warning color instead of the error color.
                            case (int)eFileUpdateReceiptMsg.NoReceiptFile:
                                AdvancedToolsStatusBar.SetContent(ls_import_succ.GetString() + "\n" + ls_export_fail.GetString(), Globals.GetInstance().Color_Warning);
                                break;
                        }
                    }
                    finally { Mouse.OverrideCursor = null; }
                }
            }
        }
        #endregion

        #region Replace IDs Area

        /// <summary>
        /// Reads the ticket IDs from the selected dongle on the first access after the field
        /// becomes null. Example: if the API returns "A", "" and null, the collection holds "A" and
        /// the EmptyTicketID placeholder, and the null entry is dropped. A non-zero code or an
        /// empty list yields an empty collection, which stays cached until InitializeTicketList
        /// discards it.
        /// </summary>
        public ObservableCollection<string> TicketIDCollection 
        {
            get 
            {
                if (_TicketIDCollection == null)
                {
                    _TicketIDCollection = new ObservableCollection<string>();

                    var currSelectedSerial = string.Empty;
                    if (SelectedDongle != null) currSelectedSerial = SelectedDongle.Serial;
                    bool isLAN;
                    string IP;
                    // LAN settings come from the global configuration, but a dongle marked as
                    // local forces a local read.
                    Globals.GetInstance().GetLanProperties(out isLAN, out IP);
                    if (SelectedDongle != null && SelectedDongle.IsLocal)
                        // if we do not need to check dongles in LAN, enforce local search
                        isLAN = false;

                    List<string> ticketIDs;
                    CommonMessage msg = CMTools_ExternAPI.ReadTicketIdentificationsFromDongle(currSelectedSerial, isLAN, IP, out ticketIDs);
                    if (msg.Code == 0 && ticketIDs != null && ticketIDs.Count > 0)
                    {
                        foreach (string ticketID in ticketIDs)
                        {
                            if (ticketID != null)
                                _TicketIDCollection.Add(ticketID != string.Empty ? ticketID : Globals.GetInstance().EmptyTicketID);
                        }
                    }
                }

                return _TicketIDCollection;
            }
        }

        /// <summary>
        /// The old instance is cleared before its reference is dropped, so a binding that still
        /// holds it shows no stale entries. Reading the property then rebuilds the list. The
        /// selection handler is called directly with null arguments, which it ignores, so the
        /// replace grid's enabled state matches the rebound combobox.
        /// </summary>
        private void InitializeTicketList()
        {
            if (_TicketIDCollection != null)
                _TicketIDCollection.Clear();

            _TicketIDCollection = null;
            ReplaceCurrentTicketIDCombobox.DataContext = TicketIDCollection;
            ReplaceCurrentTicketIDCombobox_SelectionChanged(null, null);

            ReplaceNewTicketIDTextBox.Clear();
        }

        /// <summary>
        /// Null when there is no DongleBar or nothing is selected in it; callers then use an empty
        /// serial.
        /// </summary>
        public DongleInfo SelectedDongle
        {
            get
            {
                if (mDongleBar != null) return mDongleBar.SelectedDongle;
                return null;
            }
        }

        private void DongleSelectionChangedEvent(DongleInfo dInfo)
        {
            InitDefaults();
        }

        /// <summary>
        /// The new-ID input and the replace button are usable only while a current ticket ID is
        /// selected.
        /// </summary>
        private void ReplaceCurrentTicketIDCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ReplaceNewTicketIDGrid.IsEnabled = ReplaceCurrentTicketIDCombobox.SelectedItem != null;
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            ReplaceTicketID();
        }

        private void ReplaceNewTicketIDTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                ReplaceTicketID();
            }
        }

        /// <summary>
        /// Reads the combobox Text, not SelectedItem. The EmptyTicketID placeholder is turned back
        /// into an empty string, so choosing the placeholder and typing "X" asks the API to replace
        /// the empty ID with "X". On success the page is refreshed, which reloads the list and
        /// clears the new-ID box, and then the message is shown. On failure the API's own text is
        /// shown and the typed ID is kept.
        /// </summary>
        private void ReplaceTicketID()
        {
            string oldTicketID = (ReplaceCurrentTicketIDCombobox != null) ? ReplaceCurrentTicketIDCombobox.Text : string.Empty;
            if (oldTicketID == null) oldTicketID = string.Empty;
            if (oldTicketID == Globals.GetInstance().EmptyTicketID) oldTicketID = string.Empty;
            string newTicketID = (ReplaceNewTicketIDTextBox != null) ? ReplaceNewTicketIDTextBox.Text : string.Empty;
            if (newTicketID == null) newTicketID = string.Empty;

            var currSelectedSerial = string.Empty;
            if (SelectedDongle != null) currSelectedSerial = SelectedDongle.Serial;

            CommonMessage msg = null;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                msg = CMTools_ExternAPI.WriteTicketIdIntoUData(oldTicketID, newTicketID, currSelectedSerial);
            }
            finally { Mouse.OverrideCursor = null; }

            if (msg.Code == 0)
            {
                InitDefaults();

                LocString ls_succ = new LocString("LicCenter_AdvancedTools_IDReplaceSuccess", "Replaced '[oldid]' with '[newid]'.");
                ls_succ.InsertParameter("oldid", oldTicketID);
                ls_succ.InsertParameter("newid", newTicketID);
                AdvancedToolsStatusBar.SetContent(ls_succ.GetString(), Globals.GetInstance().Color_Success);

                return;
            }

            AdvancedToolsStatusBar.SetContent(msg.Text, Globals.GetInstance().Color_Error);
        }

        #endregion
    }
}
