/*
 * Lets the user pick a mesh file, shows its size, patch count and an optional 3D preview, and
 * writes a reduced copy built from a tolerance and an angle. The input path can come from the
 * startup path, the text box on Enter, the open dialog or a drop, and each of these routes through
 * RefreshFileInput. RefreshFileInput loads mInputMesh, enables Start and asks RefreshFileOutput
 * for a suggested output path unless the user has already edited it. Start calls CallMeshReducer,
 * which runs the reduction in a WaitForProcess worker and, on completion, writes the file and
 * shows the statistics. InitUserActionRecordings restores saved settings, and
 * ReleaseUserActionRecordings saves them and disposes the preview panels.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using CustomControls.Controls;
using Sylenix.Geo;
using Sylenix.Utils;
using zalviNor.Controls.CustomControls;
using zalviNor.Controls.UserControls;
using zalviNor.Converter;
using zalviNor.Process;
using zalviNor.Resources;
using zalviNor.Settings;
using zalviNor.Utilities;
using Microsoft.Win32;

namespace fmMeshReducer.Controls
{
    /// <summary>
    /// Interaction logic for ContentPageReduceMesh.xaml
    /// </summary>
    public partial class ContentPageReduceMesh : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Loaded by RefreshFileInput and read by CallMeshReducer, which refuses to start while it
        /// is null.
        /// </summary>
        private Sylenix.Geo.Mesh3d mInputMesh = null;

        /// <summary>
        /// Set by the worker's DoWork handler. It is read by the completion handler and by the
        /// output preview checkbox, so it keeps the last result until a new run clears it.
        /// </summary>
        private Sylenix.Geo.Mesh3d mOutputMesh = null;

        private CommandButton mInputFileButton = null;
        private CommandButton mOutputFileButton = null;
        private CommandButton mStartButton = null;

        private fmInterfaceBase.Windows.Panels.ModelViewPanel mInputModelViewPanel = null;
        private fmInterfaceBase.Windows.Panels.ModelViewPanel mOutputModelViewPanel = null;

        /// <summary>
        /// When true, RefreshFileOutput leaves the output path alone instead of regenerating it.
        /// RefreshFileInput resets it for every new input.
        /// </summary>
        private bool mFileOutChangedByUser = false;

        /// <summary>
        /// The worker and both handlers are kept in fields so they can be unsubscribed before
        /// disposal, both when a new run replaces the worker and in OnClosing.
        /// </summary>
        private WaitForProcess mProcess = null;
        private DoWorkEventHandler doWorkDelegate = null;
        private RunWorkerCompletedEventHandler runWorkerCompletedDelegate = null;

        private string mInputFilePath = string.Empty;
        /// <summary>
        /// The order matters: named XAML controls exist only after InitializeComponent,
        /// InitDefaults disables mStartButton and so needs InitializeButtons first, and
        /// HandleInitFilePath runs last because RefreshFileInput uses the buttons and preview
        /// panels.
        /// </summary>
        public ContentPageReduceMesh()
        {
            this.InitializeComponent();
            // Binding to itself lets XAML read properties such as LabelWidth, UnitWidth and
            // ButtonHeight.
            this.DataContext = this;

            InitializeButtons();
            InitializeNumericUpDowns();
            InitializeModelViews();

            InitDefaults();
            HandleInitFilePath();
        }

        /// <summary>
        /// Detaches the button and worker handlers and disposes the worker. Each step is
        /// null-guarded, so calling it before any run has started is harmless.
        /// </summary>
        public void OnClosing()
        {
            if (mInputFileButton != null)
                mInputFileButton.Click -= OnInputFileClick;
            if (mOutputFileButton != null)
                mOutputFileButton.Click -= OnOutputFileClick;
            if (mStartButton != null)
                mStartButton.Click -= OnStartButtonClick;

            if (mProcess != null)
            {
                if (doWorkDelegate != null)
                    mProcess.DoWork -= doWorkDelegate;
                if (runWorkerCompletedDelegate != null)
                    mProcess.RunWorkerCompleted -= runWorkerCompletedDelegate;

                mProcess.Dispose();
            }
        }

        /// <summary>
        /// Builds the three command buttons in code and places them in grid cells of the XAML
        /// layout. The file buttons are square, with the side taken from ButtonHeight.
        /// </summary>
        private void InitializeButtons()
        {
            double imgSize = this.ButtonHeight;
            mInputFileButton = new CommandButton(new LocString("General_Open", "Open"), new LocString("General_Open", "Open"),
                new LocString("MeshReducer_ReduceMesh_OpenInput", "Open input file."), "folder_24",
                Globals.GetInstance().GetResource("BorderButtonStyle") as Style);
            mInputFileButton.ButtonTextVisible = false;
            mInputFileButton.ImageDynamicSizing = false;
            mInputFileButton.Width = imgSize;
            mInputFileButton.Height = imgSize;
            mInputFileButton.ImageWidth = 24;
            mInputFileButton.ImageHeight = 24;
            mInputFileButton.HorizontalAlignment = HorizontalAlignment.Left;
            mInputFileButton.Click += OnInputFileClick;
            this.ContentPageReduceMeshInputFileGrid.Children.Add(mInputFileButton);
            Grid.SetColumn(mInputFileButton, 2);
            Grid.SetRow(mInputFileButton, 0);

            // output
            mOutputFileButton = new CommandButton(new LocString("General_Open", "Open"), new LocString("General_Open", "Open"),
                new LocString("MeshReducer_ReduceMesh_SetOutput", "Set output file path."), "SaveProject_24",
                Globals.GetInstance().GetResource("BorderButtonStyle") as Style);
            mOutputFileButton.ButtonTextVisible = false;
            mOutputFileButton.ImageDynamicSizing = false;
            mOutputFileButton.Width = imgSize;
            mOutputFileButton.Height = imgSize;
            mOutputFileButton.ImageWidth = 24;
            mOutputFileButton.ImageHeight = 24;
            mOutputFileButton.HorizontalAlignment = HorizontalAlignment.Left;
            mOutputFileButton.Click += OnOutputFileClick;
            this.ContentPageReduceMeshOutputFileGrid.Children.Add(mOutputFileButton);
            Grid.SetColumn(mOutputFileButton, 2);
            Grid.SetRow(mOutputFileButton, 2);

            // The output button is enabled only while the overwrite checkbox is unchecked.
            // NegateConverter inverts IsChecked because, when overwriting, OutPutFilePath returns
            // the input path and a chosen output would be ignored.
            Binding enableBinding = new Binding("IsChecked");
            enableBinding.Converter = new NegateConverter();
            enableBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            enableBinding.Source = ContentPageReduceMeshOverwriteCheckBox;
            mOutputFileButton.SetBinding(UIElement.IsEnabledProperty, enableBinding);

            mStartButton = new CommandButton(new LocString("General_Start", "Start"), new LocString("General_Start", "Start"),
                new LocString("MeshReducer_ReduceMesh_StartProcess", "Start the process."), "arrowRight_neg_48",
                Globals.GetInstance().GetResource("HighlightButtonStyle") as Style);
            mStartButton.Width = 58;
            mStartButton.Height = 58;
            mStartButton.Margin = new Thickness(0, 0, 0, 8);
            mStartButton.Click += OnStartButtonClick;
            this.ContentPageReduceMeshStartGrid.Children.Add(mStartButton);
            Grid.SetColumn(mStartButton, 0);
            Grid.SetRow(mStartButton, 0);
        }

        /// <summary>
        /// Tolerance accepts 0 to 100 in steps of 0.001 with five decimals. Angle accepts whole
        /// numbers from 0 to 180, which keeps the later casts to uint non-negative.
        /// </summary>
        private void InitializeNumericUpDowns()
        {
            ContentPageReduceMeshToleranceUpDown.ValMode = CustomNumericUpDown.ValidationMode.Range;
            ContentPageReduceMeshToleranceUpDown.Increment = (decimal)0.001;
            ContentPageReduceMeshToleranceUpDown.DecimalPlaces = 5;
            ContentPageReduceMeshToleranceUpDown.Minimum = (decimal)0.0;
            ContentPageReduceMeshToleranceUpDown.Maximum = (decimal)100;  

            ContentPageReduceMeshAngleUpDown.ValMode = CustomNumericUpDown.ValidationMode.IntRange;
            ContentPageReduceMeshAngleUpDown.Increment = (decimal)1;
            ContentPageReduceMeshAngleUpDown.DecimalPlaces = 0;
            ContentPageReduceMeshAngleUpDown.Minimum = (decimal)0.0;
            ContentPageReduceMeshAngleUpDown.Maximum = (decimal)180;
        }

        /// <summary>
        /// ModelViewPanel is a Windows Forms control, so each one is placed in a WindowsFormsHost
        /// and docked to fill it.
        /// </summary>
        private void InitializeModelViews()
        {
            mInputModelViewPanel = new fmInterfaceBase.Windows.Panels.ModelViewPanel();
            mInputModelViewPanel.IsGroupOfViewPanels = true;
            mInputModelViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputWFHost.Child = mInputModelViewPanel;

            mOutputModelViewPanel = new fmInterfaceBase.Windows.Panels.ModelViewPanel();
            mOutputModelViewPanel.IsGroupOfViewPanels = true;
            mOutputModelViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutputWFHost.Child = mOutputModelViewPanel;
        }

        /// <summary>
        /// Puts the page in its "no input" state: dashes for every statistic, zero reduction and
        /// Start disabled until a usable mesh is loaded.
        /// </summary>
        private void InitDefaults()
        {
            this.FileOutChangedByUser = false;
            mStartButton.IsEnabled = false;

            ContentPageReduceMeshInputFileTextBox.Text = "";
            ContentPageReduceMeshFileNameTextBlock.Text = "-";
            ContentPageReduceMeshFileSizeTextBlock.Text = "-";
            ContentPageReduceMeshPatchesCountTextBlock.Text = "-";
            ContentPageReduceMeshOutputFileSizeTextBlock.Text = "-";
            ContentPageReduceMeshOutputPatchesCountTextBlock.Text = "-";
            ContentPageReduceMeshOutputDataReductionTextBlock.Value = (double)0.0f;
        }

        /// <summary>
        /// A non-empty InitFilePath from Globals is loaded at construction, just as if the user had
        /// typed it and pressed Enter.
        /// </summary>
        private void HandleInitFilePath()
        {
            if (!string.IsNullOrEmpty(Globals.GetInstance().InitFilePath))
            {
                mInputFilePath = Globals.GetInstance().InitFilePath;
                ContentPageReduceMeshInputFileTextBox.Text = mInputFilePath;
                RefreshFileInput();
            }
        }

        public decimal LabelWidth
        {
            get { return (decimal)105.0; }
        }

        public decimal UnitWidth
        {
            get { return (decimal)55.0; }
        }

        /// <summary>
        /// Button size follows the global image row height, so the file buttons match the rows they
        /// sit in.
        /// </summary>
        public double ButtonHeight
        {
            get { return Globals.GetInstance().Size_ImageRowHeight; }
        }

        /// <summary>
        /// When the overwrite checkbox is checked, the getter returns mInputFilePath. When it is
        /// unchecked or indeterminate (null), the getter returns the output text box. The setter
        /// always writes the text box, so a value set while overwriting is kept but not used.
        /// </summary>
        private string OutPutFilePath
        {
            get
            {
                if (ContentPageReduceMeshOverwriteCheckBox.IsChecked.HasValue)
                {
                    if (ContentPageReduceMeshOverwriteCheckBox.IsChecked.Value)
                    {
                        return mInputFilePath;
                    }
                }

                return ContentPageReduceMeshOutputFileTextBox.Text;
            }
            set
            {
                ContentPageReduceMeshOutputFileTextBox.Text = value;
            }
        }

        /// <summary>
        /// Only Return commits the typed path; other keys only edit the text without reloading.
        /// </summary>
        private void InputFileTextBlock_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                mInputFilePath = ContentPageReduceMeshInputFileTextBox.Text;
                RefreshFileInput();
            }
        }

        /// <summary>
        /// The preview dialog takes and returns the state of the input preview checkbox. It starts
        /// in the folder of the current input when that folder exists; Directory.Exists returns
        /// false for the empty string, so there is no initial folder when there is no input.
        /// </summary>
        private void OnInputFileClick(object sender, RoutedEventArgs e)
        {
            using (fmInterfaceBase.OpenFilePreviewDialogCheck dlg = new fmInterfaceBase.OpenFilePreviewDialogCheck())
            {
                using (System.Drawing.Icon windowIcon = landaRex.GraphicsUtil.ImageToIcon(fmInterfaceBase.Globals.GetOverlayBitmap("folder", true)))
                {

                    dlg.Icon = windowIcon;
                    dlg.OpenDialog.CheckFileExists = true;
                    dlg.GroupBoxPreviewChecked = this.PreviewInputCheckBox.IsChecked.Value;
                    String dirPath = !string.IsNullOrEmpty(mInputFilePath) ? Path.GetDirectoryName(mInputFilePath) : string.Empty;
                    if (Directory.Exists(dirPath))
                        dlg.OpenDialog.InitialDirectory = dirPath;
                    dlg.OpenDialog.FileName = Path.GetFileName(mInputFilePath);
                    dlg.OpenDialog.AddExtension = true;
                    dlg.OpenDialog.Title = MultiLanguageUtil.TranslateStringID("MeshReducer_ReduceMesh_OpenInput",
                        "Open input file.");

                    dlg.OpenDialog.Filter = Globals.GetInstance().PartFileFilter();

                    fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(dlg, null);
                    // activate the window
                    fmMeshReducer.Globals.GetInstance().GetMainAppWindow()?.Activate();

                    // A result is accepted only if the dialog reported OK and the chosen file
                    // still exists.
                    if (dlg.FileOK && File.Exists(dlg.OpenDialog.FileName))
                    {
                        // fetch data
                        this.PreviewInputCheckBox.IsChecked = dlg.GroupBoxPreviewChecked;
                        mInputFilePath = dlg.OpenDialog.FileName;
                        // update ui
                        ContentPageReduceMeshInputFileTextBox.Text = mInputFilePath;
                        RefreshFileInput();
                    }
                }
            }
        }

        /// <summary>
        /// Any key released in the output box marks the path as user-chosen, so later parameter
        /// changes no longer replace it until a new input is loaded.
        /// </summary>
        private void OutputFileTextBlock_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.FileOutChangedByUser = true;
        }

        /// <summary>
        /// The save dialog starts in the current output folder, falls back to the input folder, and
        /// otherwise uses the dialog default. CheckFileExists is false so that a new file name can
        /// be chosen.
        /// </summary>
        private void OnOutputFileClick(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            dlg.CheckFileExists = false;
            String dirPath = !string.IsNullOrEmpty(OutPutFilePath) ? Path.GetDirectoryName(OutPutFilePath) : string.Empty;
            if (Directory.Exists(dirPath))
                dlg.InitialDirectory = dirPath;
            else
            {
                dirPath = !string.IsNullOrEmpty(mInputFilePath) ? Path.GetDirectoryName(mInputFilePath) : string.Empty;
                if (Directory.Exists(dirPath))
                    dlg.InitialDirectory = dirPath;
            }
            dlg.FileName = Path.GetFileName(OutPutFilePath);
            dlg.Title = MultiLanguageUtil.TranslateStringID("MeshReducer_ReduceMesh_SetOutput", "Set output file path.");

            dlg.Filter = Globals.GetInstance().PartFileFilter();

            bool? result = dlg.ShowDialog(fmMeshReducer.Globals.GetInstance().GetMainAppWindow());
            // activate the window
            fmMeshReducer.Globals.GetInstance().GetMainAppWindow()?.Activate();

            // ShowDialog returns a nullable bool, and only true means the user confirmed.
            if (result.HasValue && result.Value)
            {
                this.FileOutChangedByUser = true;
                // The flag is set before the path so that a later RefreshFileOutput cannot
                // overwrite the choice.
                OutPutFilePath = dlg.FileName;
            }
        }

        /// <summary>
        /// Changing tolerance or angle regenerates the suggested output name, which encodes both
        /// values through ReducedMeshFile.BuildPath.
        /// </summary>
        private void Parameters_ValueChangedEvent(object sender, decimal? oldValue, decimal? newValue)
        {
            this.RefreshFileOutput();
        }

        private void overwriteCheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Both up-downs must hold a value, because .Value on an empty nullable decimal throws. The
        /// angle range of 0 to 180 makes the uint cast exact.
        /// </summary>
        private void OnStartButtonClick(object sender, RoutedEventArgs e)
        {
            CallMeshReducer(mInputFilePath, OutPutFilePath,
                (double)ContentPageReduceMeshToleranceUpDown.Value.Value, (uint)ContentPageReduceMeshAngleUpDown.Value.Value);
        }

        /// <summary>
        /// Reloads the input and resets everything that depends on it. The user-edited flag is
        /// cleared first so that RefreshFileOutput, called in the success branch, suggests a fresh
        /// output path.
        /// </summary>
        private void RefreshFileInput()
        {
            this.FileOutChangedByUser = false;

            bool fileAvailable = File.Exists(mInputFilePath);
            if (fileAvailable)
            {
                mInputMesh = Sylenix.Geo.MeshLoader.Load(mInputFilePath, 0.01);
                // A file that exists but loads as null or as an empty mesh is treated like a
                // missing file.
                fileAvailable = mInputMesh != null && !mInputMesh.Empty;
            }

            if (fileAvailable)
            {
                ContentPageReduceMeshFileNameTextBlock.Text = Path.GetFileName(mInputFilePath);

                FileInfo fi = new FileInfo(mInputFilePath);
                // Converts bytes to MiB by dividing by 2^20. For example, 3,500,000 bytes gives
                // about 3.338 before MathUtil.Floor with 2 is applied.
                double val = landaRex.MathUtil.Floor((double)fi.Length / Math.Pow(2, 20), 2);
                ContentPageReduceMeshFileSizeTextBlock.Text = val.ToString();

                ContentPageReduceMeshPatchesCountTextBlock.Text = mInputMesh.NrOfPatches.ToString();

                mStartButton.IsEnabled = true;
                RefreshFileOutput();
                // The mesh is kept in mInputMesh either way; the checkbox only decides whether the
                // panel shows it or is cleared with null.
                this.mInputModelViewPanel.SetMesh(this.PreviewInputCheckBox.IsChecked.Value ? this.mInputMesh : null, true);
            }
            else
            {
                ContentPageReduceMeshFileNameTextBlock.Text = "-";
                ContentPageReduceMeshFileSizeTextBlock.Text = "-";
                ContentPageReduceMeshPatchesCountTextBlock.Text = "-";

                mStartButton.IsEnabled = false;
                // With no usable input there is nothing to name the output after, so the suggested
                // path is cleared.
                OutPutFilePath = "";
                this.mInputModelViewPanel.SetMesh((Mesh3d)null, true);
            }

            // Output statistics and the output preview are reset in both branches, because any
            // earlier result belongs to a previous input.
            ContentPageReduceMeshOutputFileSizeTextBlock.Text = "-";
            ContentPageReduceMeshOutputPatchesCountTextBlock.Text = "-";
            ContentPageReduceMeshOutputDataReductionTextBlock.Value = (double)0.0f;

            mOutputModelViewPanel.SetMesh((Mesh3d)null, true);
        }

        protected bool FileOutChangedByUser
        {
            get { return mFileOutChangedByUser; }
            set { mFileOutChangedByUser = value; }
        }

        /// <summary>
        /// Stops early when the user has chosen the output path by typing or through the dialog;
        /// otherwise it rebuilds the path from the input path and the current parameters.
        /// </summary>
        private void RefreshFileOutput()
        {
            if (this.FileOutChangedByUser)
                return;

            double tolerance = (double)ContentPageReduceMeshToleranceUpDown.Value.Value;
            uint angle = (uint)ContentPageReduceMeshAngleUpDown.Value.Value;
            OutPutFilePath = ReducedMeshFile.BuildPath(mInputFilePath, tolerance, angle);
        }

        /// <summary>
        /// Clears the output preview, then replaces any earlier worker with a new WaitForProcess
        /// attached to the controls grid. The closures capture eps, angle and filePathTo from this
        /// call, so later edits to the page do not affect a run already started.
        /// </summary>
        private void CallMeshReducer(string filePathFrom, string filePathTo, double eps, uint angle)
        {
            mOutputModelViewPanel.SetMesh((Mesh3d)null, true);
            if (mInputMesh != null)
            {
                // Cleared so that a failed reduction leaves null behind instead of the previous
                // result.
                this.mOutputMesh = null;
                // The old handlers are removed before disposal so that a worker from an earlier
                // run can no longer update this page.
                if (mProcess != null)
                {
                    if (doWorkDelegate != null)
                        mProcess.DoWork -= doWorkDelegate;
                    if (runWorkerCompletedDelegate != null)
                        mProcess.RunWorkerCompleted -= runWorkerCompletedDelegate;

                    mProcess.Dispose();
                }
                mProcess = new WaitForProcess(ContentPageReduceMeshControlsGrid);
                doWorkDelegate = (sender, e) =>
                {
                    try
                    {
                        mOutputMesh = mInputMesh.GetReducedMesh(eps, angle);
                    }
                    catch (Exception eDoWork)
                    {
                        mProcess.ProcessMessage.SetInfo(false,
                            MultiLanguageUtil.TranslateStringID("MeshReducer_Process_ProcessFailed", "Error while processing mesh reducing.")
                            + "\n" + eDoWork.Message);
                    }
                };
                mProcess.DoWork += doWorkDelegate;
                runWorkerCompletedDelegate = (sender, e) =>
                {
                    // Success decides between showing the result and showing the stored
                    // ProcessMessage.Message in red.
                    if (mProcess.ProcessMessage.Success)
                    {
                        if (mOutputMesh != null)
                        {
                            // The preview is set before writing, so the reduced mesh can still be
                            // shown when the write fails.
                            mOutputModelViewPanel.SetMesh(this.PreviewOutputCheckBox.IsChecked.Value ? mOutputMesh : null, true);
                            try
                            {
                                // write file
                                Sylenix.Geo.MeshLoader.Write(filePathTo, mOutputMesh);

                                FileInfo fi = new FileInfo(filePathTo);
                                double valSize = landaRex.MathUtil.Floor((double)fi.Length / Math.Pow(2, 20), 2);
                                int nrOfPatchesOri = mInputMesh.NrOfPatches;
                                int nrOfPatches = mOutputMesh.NrOfPatches;
                                double valReduction = 0;
                                // The guard avoids division by zero for an input with no patches,
                                // leaving 0. For example, 10,000 patches reduced to 2,500 gives
                                // (7,500 / 10,000) * 100 = 75.
                                if (nrOfPatchesOri > 0)
                                    valReduction = (((double)(nrOfPatchesOri - nrOfPatches)) / ((double)nrOfPatchesOri)) * 100;
                                ContentPageReduceMeshOutputFileSizeTextBlock.Text = valSize.ToString();
                                ContentPageReduceMeshOutputPatchesCountTextBlock.Text = nrOfPatches.ToString();
                                ContentPageReduceMeshOutputDataReductionTextBlock.Value = valReduction;

                                LocString loc = new LocString("MeshReducer_Process_SuccessMsg", "Mesh reducing was successful.");
                                ContentPageReduceMeshStatusBar.SetContent(loc.GetString(), StatusColor.BLACK);
                            }
                            catch (Exception eWrite)
                            {
                                // Write and size errors are shown in red together with the
                                // exception text; the statistics keep their earlier values.
                                ContentPageReduceMeshStatusBar.SetContent(
                                    MultiLanguageUtil.TranslateStringID("MeshReducer_Process_ProcessFailed", "Error while writing mesh file.")
                                    + "\n" + eWrite.Message, StatusColor.RED);
                            }
                        }
                        else
                        {
                            ContentPageReduceMeshStatusBar.SetContent(
                                MultiLanguageUtil.TranslateStringID("MeshReducer_Process_InvalidOutput", "Invalid output mesh."),
                                StatusColor.RED);
                        }
                    }
                    else
                    {
                        ContentPageReduceMeshStatusBar.SetContent(mProcess.ProcessMessage.Message, StatusColor.RED);
                    }
                };
                mProcess.RunWorkerCompleted += runWorkerCompletedDelegate;
                mProcess.StartWorker();
            }
            else
            {
                // Start is enabled only after a successful load, so this branch is reached when no
                // mesh was ever loaded.
                ContentPageReduceMeshStatusBar.SetContent(
                    MultiLanguageUtil.TranslateStringID("MeshReducer_Process_InvalidInput", "Invalid input mesh."),
                    StatusColor.RED);
            }
        }

        /// <summary>
        /// Takes a dropped file path the same way as a typed path committed with Enter. A null or
        /// empty path is ignored and leaves the current input in place.
        /// </summary>
        public void OnDrop(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            mInputFilePath = filePath;
            ContentPageReduceMeshInputFileTextBox.Text = mInputFilePath;
            RefreshFileInput();
        }

        /// <summary>
        /// Handles both Checked and Unchecked by reading IsChecked. The ?. makes the call a no-op
        /// if the panel has not yet been created by InitializeModelViews.
        /// </summary>
        private void PreviewInputCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this.mInputModelViewPanel?.SetMesh(this.PreviewInputCheckBox.IsChecked.Value ? this.mInputMesh : null, true);
        }

        private void PreviewOutputCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this.mOutputModelViewPanel?.SetMesh(this.PreviewOutputCheckBox.IsChecked.Value ? this.mOutputMesh : null, true);
        }

        /// <summary>
        /// Removes the parameter and preview handlers while saved values are restored, so that
        /// setting them does not rebuild the output path or redraw previews. The finally block
        /// attaches them again even if reading a setting throws.
        /// </summary>
        public void InitUserActionRecordings()
        {
            try
            {
                this.ContentPageReduceMeshToleranceUpDown.ValueChangedEvent -= Parameters_ValueChangedEvent;
                this.ContentPageReduceMeshAngleUpDown.ValueChangedEvent -= Parameters_ValueChangedEvent;
                this.PreviewInputCheckBox.Checked -= this.PreviewInputCheckBox_Checked;
                this.PreviewInputCheckBox.Unchecked -= this.PreviewInputCheckBox_Checked;
                this.PreviewOutputCheckBox.Checked -= this.PreviewOutputCheckBox_Checked;
                this.PreviewOutputCheckBox.Unchecked -= this.PreviewOutputCheckBox_Checked;

                // The saved value is a folder ending in a backslash. Path.GetDirectoryName of, for
                // example, "C:\data\" returns "C:\data", so the next open dialog starts there with
                // an empty file name.
                mInputFilePath = UserActionRecordings.GetAsString("inputDirectory", string.Empty, true);
                // Missing settings fall back to a tolerance of 0.05, an angle of 20 and both
                // previews on.
                ContentPageReduceMeshToleranceUpDown.Value = (decimal)UserActionRecordings.GetAsFloating("paramTolerance", 0.05);
                ContentPageReduceMeshAngleUpDown.Value = (decimal)UserActionRecordings.GetAsInt("paramAngle", 20);
                this.PreviewInputCheckBox.IsChecked = UserActionRecordings.GetAsBool("inputMeshPreview", true);
                this.PreviewOutputCheckBox.IsChecked = UserActionRecordings.GetAsBool("outputMeshPreview", true);
            }
            finally
            {
                this.ContentPageReduceMeshToleranceUpDown.ValueChangedEvent += Parameters_ValueChangedEvent;
                this.ContentPageReduceMeshAngleUpDown.ValueChangedEvent += Parameters_ValueChangedEvent;
                this.PreviewInputCheckBox.Checked += this.PreviewInputCheckBox_Checked;
                this.PreviewInputCheckBox.Unchecked += this.PreviewInputCheckBox_Checked;
                this.PreviewOutputCheckBox.Checked += this.PreviewOutputCheckBox_Checked;
                this.PreviewOutputCheckBox.Unchecked += this.PreviewOutputCheckBox_Checked;
            }
        }

        /// <summary>
        /// Saves the input folder, the parameters and the preview choices, then disposes both
        /// preview panels, so the panels must not be used afterwards.
        /// </summary>
        public void ReleaseUserActionRecordings()
        {
            string dirPath = !string.IsNullOrEmpty(mInputFilePath) ? Path.GetDirectoryName(mInputFilePath) : string.Empty;
            // The backslash is appended so that InitUserActionRecordings can recover the folder.
            // For example, "C:\data\part.stl" is saved as "C:\data\", and with no input only "\"
            // is saved.
            UserActionRecordings.SetFromString("inputDirectory", dirPath + "\\");
            UserActionRecordings.SetFromFloating("paramTolerance", (double)ContentPageReduceMeshToleranceUpDown.Value.Value,
                ContentPageReduceMeshToleranceUpDown.DecimalPlaces);
            UserActionRecordings.SetFromInt("paramAngle", (int)ContentPageReduceMeshAngleUpDown.Value.Value);
            UserActionRecordings.SetFromBool("inputMeshPreview", this.PreviewInputCheckBox.IsChecked.Value);
            UserActionRecordings.SetFromBool("outputMeshPreview", this.PreviewOutputCheckBox.IsChecked.Value);
            mInputModelViewPanel?.Dispose();
            mOutputModelViewPanel?.Dispose();
        }
    }
}
