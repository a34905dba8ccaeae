/*
 * Loads a mesh file into a page that lets the user reduce it with a tolerance and an angle, and
 * writes the result to a second file. Picking, typing or dropping an input path goes through
 * RefreshFileInput, which loads the mesh, fills the input statistics and preview, and suggests an
 * output path through RefreshFileOutput unless the user has already chosen one. The Start button
 * passes both paths and both parameters to CallMeshReducer, which runs the reduction through a
 * WaitForProcess and, on completion, writes the file, shows the output statistics and reports the
 * outcome in the status bar. InitUserActionRecordings and ReleaseUserActionRecordings restore and
 * save the parameters, preview flags and last input directory, while OnClosing unhooks the buttons
 * and the process.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Drawing;
using System.ComponentModel;
using Microsoft.Win32;
using CustomControls.Controls;

using Sylenix.Utils;
using Sylenix.Geo;

using zalviNor;
using zalviNor.Controls;
using zalviNor.Controls.CustomControls;
using zalviNor.Controls.UserControls;
using zalviNor.Settings;
using zalviNor.Converter;
using zalviNor.Process;
using zalviNor.Utilities;
using fmInterfaceBase;
using fmInterfaceBase.Windows.Panels;
using fmInterfaceBase.Windows.Dialogs;
using landaRex;

namespace fmMeshReducer.Controls
{
    /// <summary>
    /// Interaction logic for ContentPageReduceMesh.xaml
    /// </summary>
    public partial class ContentPageReduceMesh : UserControl
    {

        #region Members

        /// <summary>
        /// The loaded input mesh; CallMeshReducer only runs when this is non-null, and the preview
        /// check boxes show or hide it.
        /// </summary>
        private Mesh3d mInputMesh = null;
        /// <summary>
        /// Result of the last reduction; reset to null before each run so a failed run never shows
        /// or writes an earlier result.
        /// </summary>
        private Mesh3d mOutputMesh = null;

        private CommandButton mInputFileButton = null;
        private CommandButton mOutputFileButton = null;
        private CommandButton mStartButton = null;

        private ModelViewPanel mInputModelViewPanel = null;
        private ModelViewPanel mOutputModelViewPanel = null;

        /// <summary>
        /// Once true, RefreshFileOutput stops regenerating the output path so a path the user typed
        /// or picked is kept; RefreshFileInput resets it to false.
        /// </summary>
        private bool mFileOutChangedByUser = false;

        /// <summary>
        /// The current background run; it is replaced on each Start and disposed in OnClosing.
        /// </summary>
        private WaitForProcess mProcess = null;
        /// <summary>
        /// The two handlers are kept in fields because they are lambdas, and a lambda can only be
        /// removed from an event through the same delegate instance.
        /// </summary>
        private DoWorkEventHandler doWorkDelegate = null;
        private RunWorkerCompletedEventHandler runWorkerCompletedDelegate = null;
        #endregion

        #region Properties

        /// <summary>
        /// Full path of the input file as last committed by the dialog, Return key, drag and drop,
        /// startup path or restored recording.
        /// </summary>
        private string mInputFilePath = string.Empty;

        /// <summary>
        /// Path the reduced mesh is written to: the input path itself when the overwrite box is
        /// checked, otherwise the text of the output box; setting it only changes the text box.
        /// </summary>
        private string OutPutFilePath
        {
            get
            {
                // IsChecked is a nullable bool, so an indeterminate box falls through to the text
                // box path just like an unchecked one.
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

        #endregion

        #region Constructor / Destructor

        public ContentPageReduceMesh()
        {
            // Order matters here: the buttons must exist before InitDefaults disables Start, and
            // both model views must exist before HandleInitFilePath, because RefreshFileInput sets
            // meshes on both panels.
            InitializeComponent();

            // The control is its own binding source so the XAML can bind to LabelWidth, UnitWidth
            // and ButtonHeight.
            this.DataContext = this;

            InitializeButtons();
            InitializeNumericUpDowns();
            InitializeModelViews();
            InitDefaults();
            HandleInitFilePath();

            // Copies the application's merged resource dictionaries into this control's own
            // resources so styles defined at application level can also be resolved from here.
            if (Application.Current.Resources != null &&
                Application.Current.Resources.MergedDictionaries != null)
            {
                foreach (ResourceDictionary resource in Application.Current.Resources.MergedDictionaries)
                {
                    if (resource != null)
                    {
                        this.Resources.MergedDictionaries.Add(resource);
                    }
                }
            }
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Removes the button handlers and the process handlers and disposes the process; the model
        /// view panels are disposed separately in ReleaseUserActionRecordings.
        /// </summary>
        public void OnClosing()
        {
            if (mInputFileButton != null)
            {
                mInputFileButton.Click -= new RoutedEventHandler(inputFileButton_Click);
            }
            if (mOutputFileButton != null)
            {
                mOutputFileButton.Click -= new RoutedEventHandler(outputFileButton_Click);
            }
            if (mStartButton != null)
            {
                mStartButton.Click -= new RoutedEventHandler(startButton_Click);
            }
            
            if(mProcess != null)
            {
                if (doWorkDelegate != null)
                {
                    mProcess.DoWork -= doWorkDelegate;
                }
                if (runWorkerCompletedDelegate != null)
                {
                    mProcess.RunWorkerCompleted -= runWorkerCompletedDelegate;
                }

                mProcess.Dispose();
            }
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Builds the three command buttons in code, places them in their grid cells and binds the
        /// output button's enabled state to the overwrite box.
        /// </summary>
        private void InitializeButtons()
        {
            // Open Input File Button
            mInputFileButton = new CommandButton(new LocString("General_Open", "Open"),
                                                  new LocString("General_Open", "Open"),
                                                  new LocString("MeshReducer_ReduceMesh_OpenInput", "Open input file."),
                                                  "folder_24",
                                                  Globals.GetInstance().GetResource("LightGreyButtonStyle") as Style);
            mInputFileButton.ButtonTextVisible = false;
            mInputFileButton.ImageDynamicSizing = false;
            mInputFileButton.UseImageBackground = false;
            // Width and height both use ButtonHeight, so the icon-only file buttons are square and
            // match the configured image row height.
            mInputFileButton.Width = ButtonHeight;
            mInputFileButton.Height = ButtonHeight;
            mInputFileButton.ImageWidth = 24;
            mInputFileButton.ImageHeight = 24;
            mInputFileButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            mInputFileButton.Click += new RoutedEventHandler(inputFileButton_Click);

            // Column 2 of the input file grid, next to the path text box.
            ContentPageReduceMeshInputFileGrid.Children.Add(mInputFileButton);
            Grid.SetColumn(mInputFileButton, 2);
            Grid.SetRow(mInputFileButton, 0);

            // Open Output File Button
            mOutputFileButton = new CommandButton(new LocString("General_Open", "Open"),
                                                  new LocString("General_Open", "Open"),
                                                  new LocString("MeshReducer_ReduceMesh_SetOutput", "Set output file path."),
                                                  "SaveProject_24",
                                                  Globals.GetInstance().GetResource("LightGreyButtonStyle") as Style);
            mOutputFileButton.ButtonTextVisible = false;
            mOutputFileButton.ImageDynamicSizing = false;
            mOutputFileButton.UseImageBackground = false;
            mOutputFileButton.Width = ButtonHeight;
            mOutputFileButton.Height = ButtonHeight;
            mOutputFileButton.ImageWidth = 24;
            mOutputFileButton.ImageHeight = 24;
            mOutputFileButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            mOutputFileButton.Click += new RoutedEventHandler(outputFileButton_Click);

            ContentPageReduceMeshOutputFileGrid.Children.Add(mOutputFileButton);
            Grid.SetColumn(mOutputFileButton, 2);
            Grid.SetRow(mOutputFileButton, 2);


            // Bind IsEnabled Property of Output File Button
            Binding binding = new Binding("IsChecked");
            binding.Converter = new NegateConverter();
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Source = ContentPageReduceMeshOverwriteCheckBox;
            mOutputFileButton.SetBinding(System.Windows.UIElement.IsEnabledProperty, binding);


            // Start Button
            mStartButton = new CommandButton(new LocString("General_Start", "Start"),
                                            new LocString("General_Start", "Start"),
                                            new LocString("MeshReducer_ReduceMesh_StartProcess", "Start the process."),
                                            "arrowRight_48",
                                            Globals.GetInstance().GetResource("LightGreyButtonStyle") as Style);
            mStartButton.Margin = new System.Windows.Thickness(0, 0, 0, 5);
            mStartButton.UseImageBackground = false;
            mStartButton.Click += new RoutedEventHandler(startButton_Click);

            ContentPageReduceMeshStartGrid.Children.Add(mStartButton);
            Grid.SetColumn(mStartButton, 0);
            Grid.SetRow(mStartButton, 0);
        }

        /// <summary>
        /// Tolerance accepts decimals from 0 to 100 in steps of 0.001 with five decimal places; the
        /// angle accepts whole numbers from 0 to 180, which keeps the later uint cast in range.
        /// </summary>
        private void InitializeNumericUpDowns()
        {
            ContentPageReduceMeshToleranceUpDown.ValMode = CustomNumericUpDown.ValidationMode.Double;
            ContentPageReduceMeshToleranceUpDown.Increment = 0.001M;
            ContentPageReduceMeshToleranceUpDown.DecimalPlaces = 5;
            ContentPageReduceMeshToleranceUpDown.Minimum = 0;
            ContentPageReduceMeshToleranceUpDown.Maximum = 100;

            ContentPageReduceMeshAngleUpDown.ValMode = CustomNumericUpDown.ValidationMode.Integer;
            ContentPageReduceMeshAngleUpDown.Increment = 1;
            ContentPageReduceMeshAngleUpDown.DecimalPlaces = 0;
            ContentPageReduceMeshAngleUpDown.Minimum = 0;
            ContentPageReduceMeshAngleUpDown.Maximum = 180;
        }

        /// <summary>
        /// Each ModelViewPanel is a Windows Forms control, so it is hosted through the
        /// WindowsFormsHost elements InputWFHost and OutputWFHost and filled to their size.
        /// </summary>
        private void InitializeModelViews()
        {
            // ModelView
            mInputModelViewPanel = new ModelViewPanel();
            mInputModelViewPanel.IsGroupOfViewPanels = true;
            mInputModelViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            InputWFHost.Child = mInputModelViewPanel;

            mOutputModelViewPanel = new ModelViewPanel();
            mOutputModelViewPanel.IsGroupOfViewPanels = true;
            mOutputModelViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            OutputWFHost.Child = mOutputModelViewPanel;
        }

        /// <summary>
        /// Puts the page into its empty state: no path, a dash for every statistic, zero reduction
        /// and Start disabled until a valid mesh is loaded.
        /// </summary>
        private void InitDefaults()
        {
            FileOutChangedByUser = false;
            mStartButton.IsEnabled = false;

            ContentPageReduceMeshInputFileTextBox.Text = "";
            ContentPageReduceMeshFileNameTextBlock.Text = "-";
            ContentPageReduceMeshFileSizeTextBlock.Text = "-";
            ContentPageReduceMeshPatchesCountTextBlock.Text = "-";

            ContentPageReduceMeshOutputFileSizeTextBlock.Text = "-";
            ContentPageReduceMeshOutputPatchesCountTextBlock.Text = "-";
            ContentPageReduceMeshOutputDataReductionTextBlock.Value = 0;
        }

        /// <summary>
        /// When a start-up file path is set globally, it is loaded at once as if the user had
        /// chosen it.
        /// </summary>
        private void HandleInitFilePath()
        {
            if (!String.IsNullOrEmpty(Globals.GetInstance().InitFilePath))
            {
                mInputFilePath = Globals.GetInstance().InitFilePath;
                ContentPageReduceMeshInputFileTextBox.Text = mInputFilePath;

                RefreshFileInput();
            }
        }

        #region Properties
        public decimal LabelWidth
        {
            get { return 105; }
        }

        public decimal UnitWidth
        {
            get { return 55; }
        }

        /// <summary>
        /// Read from the global settings on every access rather than cached.
        /// </summary>
        public double ButtonHeight
        {
            get { return Globals.GetInstance().Size_ImageRowHeight; }
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// Typing in the input box does nothing until Return is pressed; only then is the text
        /// taken as the input path and loaded.
        /// </summary>
        private void InputFileTextBlock_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                mInputFilePath = ContentPageReduceMeshInputFileTextBox.Text;
                RefreshFileInput();
            }
        }

        /// <summary>
        /// Shows the open dialog with preview, starting in the folder of the current input when
        /// that folder exists and preselecting the current file name.
        /// </summary>
        private void inputFileButton_Click(object sender, RoutedEventArgs e)
        {
            using (OpenFilePreviewDialogCheck dialog = new OpenFilePreviewDialogCheck())
            {
                using (System.Drawing.Icon icon = GraphicsUtil.ImageToIcon(global::fmInterfaceBase.Globals.GetOverlayBitmap("folder", true)))
                {
                    dialog.Icon = icon;
                    dialog.OpenDialog.CheckFileExists = true;
                    // The dialog's preview option starts from the page's input preview box and is
                    // copied back only when a file is accepted.
                    dialog.GroupBoxPreviewChecked = PreviewInputCheckBox.IsChecked.Value;

                    // An empty input path yields an empty dir, which Directory.Exists rejects, so
                    // no initial folder is set in that case.
                    string dir = !string.IsNullOrEmpty(mInputFilePath) ? Path.GetDirectoryName(mInputFilePath) : string.Empty;
                    if (Directory.Exists(dir))
                    {
                        dialog.OpenDialog.InitialDirectory = dir;
                    }

                    dialog.OpenDialog.FileName = System.IO.Path.GetFileName(mInputFilePath);
                    dialog.OpenDialog.AddExtension = true;
                    dialog.OpenDialog.Title = MultiLanguageUtil.TranslateStringID("MeshReducer_ReduceMesh_OpenInput", "Open input file.");
                    dialog.OpenDialog.Filter = Globals.GetInstance().PartFileFilter();

                    DialogUtil.ShowModalDialog(dialog);

                    // The input is changed only when the dialog was confirmed and the chosen file
                    // exists; a cancel leaves the current mesh in place.
                    if (dialog.FileOK && File.Exists(dialog.OpenDialog.FileName))
                    {
                        PreviewInputCheckBox.IsChecked = dialog.GroupBoxPreviewChecked;

                        mInputFilePath = dialog.OpenDialog.FileName;
                        ContentPageReduceMeshInputFileTextBox.Text = mInputFilePath;

                        RefreshFileInput();
                    }
                }
            }

            
        }

        /// <summary>
        /// Any key released in the output box marks the output path as user-chosen, which stops
        /// RefreshFileOutput from replacing it when parameters change.
        /// </summary>
        private void OutputFileTextBlock_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            FileOutChangedByUser = true;
        }

        /// <summary>
        /// Lets the user pick the output path; a file need not exist yet, since the mesh is written
        /// there later.
        /// </summary>
        private void outputFileButton_Click(object sender, RoutedEventArgs e)
        {
            // Configure save file dialog box
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.CheckFileExists = false;

            // Configure Directory
            string dir = !String.IsNullOrEmpty(OutPutFilePath) ? System.IO.Path.GetDirectoryName(OutPutFilePath) : string.Empty;
            if (Directory.Exists(dir))
            {
                dlg.InitialDirectory = dir;
            }
            else
            {
                dir = !String.IsNullOrEmpty(mInputFilePath) ? System.IO.Path.GetDirectoryName(mInputFilePath) : string.Empty;
                if (Directory.Exists(dir))
                {
                    dlg.InitialDirectory = dir;
                }
            }

            dlg.FileName = System.IO.Path.GetFileName(OutPutFilePath); ;
            dlg.Title = MultiLanguageUtil.TranslateStringID("MeshReducer_ReduceMesh_SetOutput", "Set output file path.");
            dlg.Filter = Globals.GetInstance().PartFileFilter();

            // Show save file dialog box
            Nullable<bool> result = dlg.ShowDialog(Globals.GetInstance().GetMainAppWindow());

            // Process save file dialog box results
            if (result.HasValue && result.Value == true)
            {
                // Marking the choice as user-made before setting the path keeps later parameter
                // changes from overwriting it.
                FileOutChangedByUser = true;
                OutPutFilePath = dlg.FileName;
            }
        }

        /// <summary>
        /// Tolerance and angle changes regenerate the suggested output name, which embeds both
        /// values.
        /// </summary>
        private void Parameters_ValueChangedEvent(object sender, decimal? oldValue, decimal? newValue)
        {
            RefreshFileOutput();
        }

        private void overwriteCheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The decimal values of the two spinners are cast to the double and uint CallMeshReducer
        /// expects.
        /// </summary>
        private void startButton_Click(object sender, RoutedEventArgs e)
        {
            CallMeshReducer(mInputFilePath, OutPutFilePath, (double)ContentPageReduceMeshToleranceUpDown.Value.Value, (uint)ContentPageReduceMeshAngleUpDown.Value.Value);
        }

        #endregion

        #region File Handling

        /// <summary>
        /// Loads the mesh at mInputFilePath and updates the input statistics, Start button,
        /// suggested output path and input preview; output statistics and preview are always
        /// cleared because they no longer match the input.
        /// </summary>
        private void RefreshFileInput()
        {
            // Set user action interaction to false
            FileOutChangedByUser = false;

            // Despite its name, errorOccured is true on success: first when the file exists, then
            // when the loaded mesh is non-null and not empty.
            bool errorOccured = File.Exists(mInputFilePath);

            if(errorOccured)
            {
                mInputMesh = MeshLoader.Load(mInputFilePath, 0.01);
                errorOccured = (mInputMesh != null && !mInputMesh.Empty);
            }


            if (errorOccured)
            {
                ContentPageReduceMeshFileNameTextBlock.Text = Path.GetFileName(mInputFilePath);
                FileInfo fileInfo = new FileInfo(mInputFilePath);
                // Bytes divided by 2^20 give mebibytes, floored to two decimals; for example
                // 3,145,728 bytes give 3.
                double sizeInMB = MathUtil.Floor(fileInfo.Length / Math.Pow(2, 20), 2);
                ContentPageReduceMeshFileSizeTextBlock.Text = sizeInMB.ToString();
                ContentPageReduceMeshPatchesCountTextBlock.Text = mInputMesh.NrOfPatches.ToString();
                mStartButton.IsEnabled = true;

                // Called after Start is enabled so the suggested output path follows the newly
                // loaded input.
                RefreshFileOutput();

                // The mesh is handed to the view only when the input preview box is checked;
                // otherwise the view is cleared.
                mInputModelViewPanel.SetMesh(PreviewInputCheckBox.IsChecked.Value ? mInputMesh : null, true);
            }
            else
            {
                ContentPageReduceMeshFileNameTextBlock.Text = "-";
                ContentPageReduceMeshFileSizeTextBlock.Text = "-";
                ContentPageReduceMeshPatchesCountTextBlock.Text = "-";
                mStartButton.IsEnabled = false;

                // Without a valid input there is nothing to write, so the output path box is
                // emptied.
                OutPutFilePath = "";

                mInputModelViewPanel.SetMesh(null, true);
            }

            // Output Info Reset
            ContentPageReduceMeshOutputFileSizeTextBlock.Text = "-";
            ContentPageReduceMeshOutputPatchesCountTextBlock.Text = "-";
            ContentPageReduceMeshOutputDataReductionTextBlock.Value = 0;

            mOutputModelViewPanel.SetMesh(null, true);
        }

        protected bool FileOutChangedByUser
        {
            get { return mFileOutChangedByUser; }
            set { mFileOutChangedByUser = value; }
        }

        /// <summary>
        /// Builds the suggested output path next to the input file, adding the tolerance and angle
        /// to the file name; it does nothing once the user has chosen an output path.
        /// </summary>
        private void RefreshFileOutput()
        {
            if (FileOutChangedByUser)
            {
                return;
            }

            double tol = (double)ContentPageReduceMeshToleranceUpDown.Value.Value;
            uint ang = (uint)ContentPageReduceMeshAngleUpDown.Value.Value;

            string dir = !String.IsNullOrEmpty(mInputFilePath) ? System.IO.Path.GetDirectoryName(mInputFilePath) : string.Empty;
            // For example input C:\data\part.stl with tolerance 0.05 and angle 20 gives
            // C:\data\part_tol_0.05_ang_20.stl; the tolerance is formatted with the current
            // culture, so the decimal separator may differ.
            string path = dir + @"\" + System.IO.Path.GetFileNameWithoutExtension(mInputFilePath) + string.Format("_tol_{0}_ang_{1}", tol, ang) + System.IO.Path.GetExtension(mInputFilePath);

            OutPutFilePath = path;
        }

        #endregion

        /// <summary>
        /// Runs the reduction of mInputMesh with eps and angle through a WaitForProcess and, on
        /// completion, writes the result to filePathTo; the filePathFrom argument is not read in
        /// this method.
        /// </summary>
        private void CallMeshReducer(string filePathFrom, string filePathTo, double eps, uint angle)
        {
            // Clear Output ModelView
            mOutputModelViewPanel.SetMesh(null, true);

            // Without a loaded input mesh nothing runs and only an error is shown in the status
            // bar.
            if (mInputMesh != null)
            {
                mOutputMesh = null;

                // Process
                if (mProcess != null)
                {
                    if (doWorkDelegate != null)
                    {
                        mProcess.DoWork -= doWorkDelegate;
                    }
                    if (runWorkerCompletedDelegate != null)
                    {
                        mProcess.RunWorkerCompleted -= runWorkerCompletedDelegate;
                    }

                    mProcess.Dispose();
                }

                // Init Waiting Page
                mProcess = new WaitForProcess(ContentPageReduceMeshControlsGrid);

                // DoWork Delegate
                doWorkDelegate = (sender, e) =>
                {
                    try
                    {
                        mOutputMesh = mInputMesh.GetReducedMesh(eps, angle);
                    }
                    catch (Exception excep)
                    {
                        mProcess.ProcessMessage.SetInfo(false, MultiLanguageUtil.TranslateStringID("MeshReducer_Process_ProcessFailed", "Error while processing mesh reducing.") + "\n" + excep.Message);
                    }
                };

                mProcess.DoWork += doWorkDelegate;

                // Finish Delegate
                runWorkerCompletedDelegate = (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    if (mProcess.ProcessMessage.Success)
                    {
                        // A successful run can still give a null mesh, which is reported as an
                        // invalid output rather than written.
                        if (mOutputMesh != null)
                        {
                            // The output preview follows the preview box, and it is shown before
                            // writing, so it remains visible even if writing fails.
                            mOutputModelViewPanel.SetMesh(PreviewOutputCheckBox.IsChecked.Value ? mOutputMesh : null, true);

                            try
                            {
                                // The file size read below is that of the file just written, so
                                // the write must come first.
                                MeshLoader.Write(filePathTo, mOutputMesh);

                                FileInfo fileInfo = new FileInfo(filePathTo);
                                double sizeInMB = MathUtil.Floor(fileInfo.Length / Math.Pow(2, 20), 2);

                                int patchesIn = mInputMesh.NrOfPatches;
                                int patchesOut = mOutputMesh.NrOfPatches;

                                double percent = 0;
                                // Guards against division by zero; for example 1000 input patches
                                // and 250 output patches give (1000 - 250) / 1000 * 100 = 75
                                // percent.
                                if (patchesIn > 0)
                                {
                                    percent = (((double)(patchesIn - patchesOut)) / patchesIn) * 100;
                                }

                                ContentPageReduceMeshOutputFileSizeTextBlock.Text = sizeInMB.ToString();
                                ContentPageReduceMeshOutputPatchesCountTextBlock.Text = patchesOut.ToString();
                                ContentPageReduceMeshOutputDataReductionTextBlock.Value = percent;


                                LocString locStrSucc = new LocString("MeshReducer_Process_SuccessMsg", "Mesh reducing was successful.");
                                ContentPageReduceMeshStatusBar.SetContent(locStrSucc.GetString(),
                                                                         Globals.GetInstance().Color_Success);
                            }
                            catch (Exception excep)
                            {
                                ContentPageReduceMeshStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("MeshReducer_Process_ProcessFailed", "Error while writing mesh file.") + "\n" + excep.Message,
                                                                         Globals.GetInstance().Color_Error);
                            }
                        }
                        else
                        {
                            ContentPageReduceMeshStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("MeshReducer_Process_InvalidOutput", "Invalid output mesh."),
                                                                     Globals.GetInstance().Color_Error);
                        }
                    }
                    else
                    {
                        ContentPageReduceMeshStatusBar.SetContent(mProcess.ProcessMessage.Message,
                                                                    Globals.GetInstance().Color_Error);
                    }
                };

                mProcess.RunWorkerCompleted += runWorkerCompletedDelegate;

                // Start Process
                mProcess.StartWorker();
            }
            else
            {
                ContentPageReduceMeshStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("MeshReducer_Process_InvalidInput", "Invalid input mesh."),
                                                         Globals.GetInstance().Color_Error);
            }
        }

        #endregion

        #region Drag And Drop

        /// <summary>
        /// Dropping a file has the same effect as choosing it in the open dialog; a null or empty
        /// path is ignored.
        /// </summary>
        public void OnDrop(string filePath)
        {
            if (String.IsNullOrEmpty(filePath))
            {
                return;
            }

            mInputFilePath = filePath;
            ContentPageReduceMeshInputFileTextBox.Text = mInputFilePath;

            RefreshFileInput();
        }

        #endregion

        /// <summary>
        /// Handles both Checked and Unchecked; the null check skips the call when the panel has not
        /// been created yet.
        /// </summary>
        private void PreviewInputCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (mInputModelViewPanel != null)
            {
                mInputModelViewPanel.SetMesh(PreviewInputCheckBox.IsChecked.Value ? mInputMesh : null, true);
            }
        }

        /// <summary>
        /// Same as the input preview handler, showing mOutputMesh, which is null until a run has
        /// produced a result.
        /// </summary>
        private void PreviewOutputCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (mOutputModelViewPanel != null)
            {
                mOutputModelViewPanel.SetMesh(PreviewOutputCheckBox.IsChecked.Value ? mOutputMesh : null, true);
            }
        }

        #region UserActions

        /// <summary>
        /// Restores the saved input directory, parameters and preview flags; the handlers are
        /// removed first so that setting these values neither regenerates the output path nor
        /// changes the previews, and finally re-adds them.
        /// </summary>
        public void InitUserActionRecordings()
        {
            try
            {
                // Hook/Unhook Methods
                ContentPageReduceMeshToleranceUpDown.ValueChangedEvent -= new zalviNor.Controls.CustomControls.CustomNumericUpDown.ValueChanged(Parameters_ValueChangedEvent);
                ContentPageReduceMeshAngleUpDown.ValueChangedEvent -= new zalviNor.Controls.CustomControls.CustomNumericUpDown.ValueChanged(Parameters_ValueChangedEvent);
                PreviewInputCheckBox.Checked -= new RoutedEventHandler(PreviewInputCheckBox_Checked);
                PreviewInputCheckBox.Unchecked -= new RoutedEventHandler(PreviewInputCheckBox_Checked);
                PreviewOutputCheckBox.Checked -= new RoutedEventHandler(PreviewOutputCheckBox_Checked);
                PreviewOutputCheckBox.Unchecked -= new RoutedEventHandler(PreviewOutputCheckBox_Checked);

                // Get User Action
                mInputFilePath = UserActionRecordings.GetAsString("inputDirectory", string.Empty, true);

                // Defaults of 0.05 for tolerance and 20 for angle apply when nothing has been
                // recorded.
                ContentPageReduceMeshToleranceUpDown.Value = (decimal)UserActionRecordings.GetAsFloating("paramTolerance", 0.05);
                ContentPageReduceMeshAngleUpDown.Value = (decimal)UserActionRecordings.GetAsInt("paramAngle", 20);
                PreviewInputCheckBox.IsChecked = UserActionRecordings.GetAsBool("inputMeshPreview", true);
                PreviewOutputCheckBox.IsChecked = UserActionRecordings.GetAsBool("outputMeshPreview", true);
            }
            finally
            {
                ContentPageReduceMeshToleranceUpDown.ValueChangedEvent += new zalviNor.Controls.CustomControls.CustomNumericUpDown.ValueChanged(Parameters_ValueChangedEvent);
                ContentPageReduceMeshAngleUpDown.ValueChangedEvent += new zalviNor.Controls.CustomControls.CustomNumericUpDown.ValueChanged(Parameters_ValueChangedEvent);
                PreviewInputCheckBox.Checked += new RoutedEventHandler(PreviewInputCheckBox_Checked);
                PreviewInputCheckBox.Unchecked += new RoutedEventHandler(PreviewInputCheckBox_Checked);
                PreviewOutputCheckBox.Checked += new RoutedEventHandler(PreviewOutputCheckBox_Checked);
                PreviewOutputCheckBox.Unchecked += new RoutedEventHandler(PreviewOutputCheckBox_Checked);
            }
        }

        /// <summary>
        /// Saves the state that InitUserActionRecordings restores and then disposes both model view
        /// panels, so the previews cannot be used after this call.
        /// </summary>
        public void ReleaseUserActionRecordings()
        {
            // Only the folder of the input path is saved; for example C:\data\part.stl is stored
            // as C:\data\ with the trailing backslash added here.
            string dirIn = !String.IsNullOrEmpty(mInputFilePath) ? System.IO.Path.GetDirectoryName(mInputFilePath) : string.Empty;
            UserActionRecordings.SetFromString("inputDirectory", dirIn + "\\");

            // The tolerance is stored with the spinner's five decimal places.
            UserActionRecordings.SetFromFloating("paramTolerance", (double)ContentPageReduceMeshToleranceUpDown.Value.Value, ContentPageReduceMeshToleranceUpDown.DecimalPlaces);
            UserActionRecordings.SetFromInt("paramAngle", (int)ContentPageReduceMeshAngleUpDown.Value.Value);
            UserActionRecordings.SetFromBool("inputMeshPreview", PreviewInputCheckBox.IsChecked.Value);
            UserActionRecordings.SetFromBool("outputMeshPreview", PreviewOutputCheckBox.IsChecked.Value);

            // Dispose ModelViewPanels
            if(mInputModelViewPanel != null)
            {
                mInputModelViewPanel.Dispose();
            }
            if (mOutputModelViewPanel != null)
            {
                mOutputModelViewPanel.Dispose();
            }

        }

        #endregion
    }
}
