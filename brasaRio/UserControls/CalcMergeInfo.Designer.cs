namespace brasaRio.UserControls
{
    #region Using directives

    using fmCalculationInfo;
    using fmHyperDent.Calculation;
    using fmInterfaceBase;
    using fmInterfaceBase.Components;
    using fmInterfaceBase.AppLogic;
    using Sylenix.Dental;
    using BrightIdeasSoftware;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion Using directives

    public class CalcMergeInfo : UserControl
    {

        #region Variables

        private ImageList mImageList;
        private ProfileObjectListView OLVparts;
        private OLVColumn OLVpartsName;
        private OLVColumn OLVpartsType;
        private OLVColumn OLVpartsStrategyName;
        private OLVColumn OLVpartsFilePath;
        private ProfileObjectListView OLVtools;
        private OLVColumn OLVtoolsName;
        private OLVColumn OLVtoolsType;
        private OLVColumn OLVtoolsID;
        private OLVColumn OLVtoolsDiameter;
        private OLVColumn OLVtoolsLength;
        private ProfileObjectListView OLVslotBlanks;
        private OLVColumn OLVslotBlanks_SlotName;
        private OLVColumn OLVslotBlanks_BlankName;
        private OLVColumn OLVslotBlanks_ExternalID;
        private OLVColumn OLVslotBlanks_Charge;
        private OLVColumn OLVslotBlanks_TypeName;
        private OLVColumn OLVslotBlanks_MaterialName;
        private OLVColumn OLVslotBlanks_Height;

        // array of all fixture types in the currently loaded config
        private FixtureType[] fixtureTypes;

        private IContainer components;
        private CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private CustomSplitContainer splitContainerMerge;
        private CustomTableLayoutPanel CustomTableLayoutPanelPictureBox;
        private PictureBox pictureBoxMerge;
        private CustomTableLayoutPanel CustomTableLayoutPanelData;

        #endregion Variables



        #region Initialization

        /// <summary>
        /// loads this form from designer
        /// ATTENTION: do not edit the source of this code using the designer,
        /// or your changes will be lost!
        /// </summary>
        public CalcMergeInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// initialize all additional controls that have been added programmatically,
        /// since they sometimes differ according to the system settings and user choices
        /// </summary>
        private void InitializeAdditionalControls()
        {
            // get the icon list which is used by OLVpart controls
            this.mImageList = fmHyperDent.AppLogic.ImageOperations.GetPartTypeIcons(
                new Size(Globals.StandardListIconSize, Globals.StandardListIconSize));

            this.InitializePartOLV();
            this.InitializeToolOLV();
            this.InitializeSlotBlanksOLV();

            AppGlobals globals = AppGlobals.Instance();

            if (globals != null)
            {
                if (this.OLVparts != null)
                {
                    this.OLVparts.RestoreStateFromString((string)globals.GetValue("user_mergePartListState"));
                }
                if (this.OLVtools != null)
                {
                    this.OLVtools.RestoreStateFromString((string)globals.GetValue("user_mergeToolListState"));
                }
            }
        }

        private void InitializePartOLV()
        {
            this.OLVparts = new ProfileObjectListView();
            this.OLVparts.HeaderStyle = ColumnHeaderStyle.Clickable;

            // show highlighting across all columns, even if the user has not
            // selected "Select All Columns" from the list's header context menu
            this.OLVparts.ShowHeaderInAllViews = true;

            this.CustomTableLayoutPanelData.Controls.Add(this.OLVparts, 0, 0);
            this.OLVparts.Dock = DockStyle.Fill;

            // freeze the ObjectListView while the columns are initializes -
            // resolves various issues between the ObjectListView and the Windows Forms designer;
            // also ensure that no clicks on the empty header leads to empty widht/height exceptions
            this.OLVparts.Frozen = true;

            // column TYPE
            this.OLVpartsType = new BrightIdeasSoftware.OLVColumn();

            // column NAME
            this.OLVpartsName = new BrightIdeasSoftware.OLVColumn();

            // column STRATEGY
            this.OLVpartsStrategyName = new BrightIdeasSoftware.OLVColumn();

            // column FILEPATH
            this.OLVpartsFilePath = new BrightIdeasSoftware.OLVColumn();

            this.OLVparts.Columns.Clear();
            this.OLVparts.AllColumns.Clear();

            // add all columns in the correct order
            this.OLVparts.AllColumns.Add(this.OLVpartsType);
            this.OLVparts.AllColumns.Add(this.OLVpartsName);
            this.OLVparts.AllColumns.Add(this.OLVpartsStrategyName);
            this.OLVparts.AllColumns.Add(this.OLVpartsFilePath);

            this.OLVparts.Columns.Add(this.OLVpartsType);
            this.OLVparts.Columns.Add(this.OLVpartsName);
            this.OLVparts.Columns.Add(this.OLVpartsStrategyName);
            this.OLVparts.Columns.Add(this.OLVpartsFilePath);

            // set column properties

            this.OLVparts.EmptyListMsg = MultiLanguageUtil.TranslateStringID(
                "CalcMerge_EmptyListMessage_MergeParts", "No combined parts to show");

            this.OLVpartsType.AspectName = "";
            this.OLVpartsType.HeaderTextAlign = HorizontalAlignment.Center;
            this.OLVpartsType.Groupable = false;
            this.OLVpartsType.Sortable = false;
            this.OLVpartsType.Text = string.Empty;
            this.OLVpartsType.TextAlign = HorizontalAlignment.Center;
            this.OLVpartsType.Width = 20;
            this.OLVpartsType.MinimumWidth = 20;
            this.OLVpartsType.MaximumWidth = 20;

            this.OLVpartsType.AspectToStringConverter = delegate (object x)
            {
                return string.Empty;
            };

            this.OLVpartsType.AspectGetter = delegate (object x)
            {
                if (x == null)
                {
                    return null;
                }

                return CalculationUtilities.GetPartTypeIcon(x as PartCalcInfo);
            };

            this.OLVpartsType.ImageGetter = delegate (object row)
            {
                if (row == null)
                {
                    return null;
                }

                return CalculationUtilities.GetPartTypeIcon(row as PartCalcInfo);
            };

            this.OLVpartsName.AspectName = "Name";
            this.OLVpartsName.Text = MultiLanguageUtil.TranslateStringID(
                "CalcMerge_MainListMessage_MergeParts", "Combined parts");
            this.OLVpartsName.TextAlign = HorizontalAlignment.Left;
            this.OLVpartsName.MinimumWidth = 50;
            this.OLVpartsName.Width = 140;

            this.OLVpartsStrategyName.AspectName = "StrategyName";
            this.OLVpartsStrategyName.Text = MultiLanguageUtil.TranslateStringID("Milling_MillStrategy", "Milling strategy");
            this.OLVpartsStrategyName.TextAlign = HorizontalAlignment.Left;
            this.OLVpartsStrategyName.MinimumWidth = 50;
            this.OLVpartsStrategyName.Width = 140;

            this.OLVpartsFilePath.AspectName = "FilePath";
            this.OLVpartsFilePath.Text = MultiLanguageUtil.TranslateStringID("General_Path", "Path");
            this.OLVpartsFilePath.TextAlign = HorizontalAlignment.Left;
            this.OLVpartsFilePath.MinimumWidth = 50;
            this.OLVpartsFilePath.FillsFreeSpace = true;
            this.OLVpartsFilePath.FillsFreeLastColumnSpace = true;

            this.OLVparts.Frozen = false;
        }

        private void InitializeToolOLV()
        {
            this.OLVtools = new ProfileObjectListView();
            this.OLVtools.HeaderStyle = ColumnHeaderStyle.Clickable;

            // show highlighting across all columns, even if the user has not
            // selected "Select All Columns" from the list's header context menu
            this.OLVtools.ShowHeaderInAllViews = true;

            this.CustomTableLayoutPanelData.Controls.Add(this.OLVtools, 0, 1);
            this.OLVtools.Dock = DockStyle.Fill;

            // freeze the ObjectListView while the columns are initializes -
            // resolves various issues between the ObjectListView and the Windows Forms designer;
            // also ensure that no clicks on the empty header leads to empty widht/height exceptions
            this.OLVtools.Frozen = true;

            // column TYPE
            this.OLVtoolsType = new BrightIdeasSoftware.OLVColumn();

            // column ID
            this.OLVtoolsID = new BrightIdeasSoftware.OLVColumn();

            // column NAME
            this.OLVtoolsName = new BrightIdeasSoftware.OLVColumn();

            // column DIAMETER
            this.OLVtoolsDiameter = new BrightIdeasSoftware.OLVColumn();

            // column LENGTH
            this.OLVtoolsLength = new BrightIdeasSoftware.OLVColumn();

            this.OLVtools.Columns.Clear();
            this.OLVtools.AllColumns.Clear();

            // add all columns in the correct order
            this.OLVtools.AllColumns.Add(this.OLVtoolsType);
            this.OLVtools.AllColumns.Add(this.OLVtoolsID);
            this.OLVtools.AllColumns.Add(this.OLVtoolsName);
            this.OLVtools.AllColumns.Add(this.OLVtoolsDiameter);
            this.OLVtools.AllColumns.Add(this.OLVtoolsLength);

            this.OLVtools.Columns.Add(this.OLVtoolsType);
            this.OLVtools.Columns.Add(this.OLVtoolsID);
            this.OLVtools.Columns.Add(this.OLVtoolsName);
            this.OLVtools.Columns.Add(this.OLVtoolsDiameter);
            this.OLVtools.Columns.Add(this.OLVtoolsLength);

            // set column properties

            this.OLVtools.EmptyListMsg = MultiLanguageUtil.TranslateStringID(
                "CalcMerge_EmptyListMessage_MergeTools", "No combined tools to show");

            this.OLVtoolsType.AspectName = "";
            this.OLVtoolsType.HeaderTextAlign = HorizontalAlignment.Center;
            this.OLVtoolsType.Groupable = false;
            this.OLVtoolsType.Sortable = false;
            this.OLVtoolsType.Text = string.Empty;
            this.OLVtoolsType.TextAlign = HorizontalAlignment.Center;
            this.OLVtoolsType.Width = 20;
            this.OLVtoolsType.MinimumWidth = 20;
            this.OLVtoolsType.MaximumWidth = 20;

            this.OLVtoolsType.AspectToStringConverter = delegate (object x)
            {
                return string.Empty;
            };

            this.OLVtoolsType.AspectGetter = delegate (object x)
            {
                if (x == null)
                {
                    return null;
                }

                return CalculationUtilities.GetToolTypeIcon(x as ToolCalcInfo);
            };

            this.OLVtoolsType.ImageGetter = delegate (object row)
            {
                if (row == null)
                {
                    return null;
                }

                return CalculationUtilities.GetToolTypeIcon(row as ToolCalcInfo);
            };

            this.OLVtoolsID.AspectName = "ID";
            this.OLVtoolsID.Text = MultiLanguageUtil.TranslateStringID("General_Number", "Number");
            this.OLVtoolsID.TextAlign = HorizontalAlignment.Right;
            this.OLVtoolsID.MinimumWidth = 20;
            this.OLVtoolsID.Width = 50;

            this.OLVtoolsName.AspectName = "Name";
            this.OLVtoolsName.Text = MultiLanguageUtil.TranslateStringID(
                "CalcMerge_MainListMessage_MergeTools", "Combined tools");
            this.OLVtoolsName.TextAlign = HorizontalAlignment.Left;
            this.OLVtoolsName.MinimumWidth = 50;
            this.OLVtoolsName.Width = 100;
            this.OLVtoolsName.FillsFreeSpace = true;
            this.OLVtoolsName.FillsFreeLastColumnSpace = true;

            this.OLVtoolsDiameter.AspectName = "DiameterFormatted";
            this.OLVtoolsDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Diameter", "Diameter");
            this.OLVtoolsDiameter.TextAlign = HorizontalAlignment.Right;
            this.OLVtoolsDiameter.MinimumWidth = 20;
            this.OLVtoolsDiameter.Width = 50;

            this.OLVtoolsLength.AspectName = "LengthFormatted";
            this.OLVtoolsLength.Text = MultiLanguageUtil.TranslateStringID("Math_Length", "Length");
            this.OLVtoolsLength.TextAlign = HorizontalAlignment.Right;
            this.OLVtoolsLength.MinimumWidth = 20;
            this.OLVtoolsLength.Width = 50;

            this.OLVtools.Frozen = false;
        }

        /// <summary>
        /// initializes controls for displaying slot blank information
        /// </summary>
        private void InitializeSlotBlanksOLV()
        {
            this.OLVslotBlanks = new ProfileObjectListView();
            this.OLVslotBlanks.HeaderStyle = ColumnHeaderStyle.Clickable;

            // show highlighting across all columns, even if the user has not
            // selected "Select All Columns" from the list's header context menu
            this.OLVslotBlanks.ShowHeaderInAllViews = true;

            this.CustomTableLayoutPanelData.Controls.Add(this.OLVslotBlanks, 0, 2);
            this.OLVslotBlanks.Dock = DockStyle.Fill;

            // predefine some values that are required to set up the columns below
            bool showExtID = true;
            bool showCharge = true;
            bool showType = true;
            bool showMaterial = true;
            bool showHeight = true;

            AppGlobals globals = AppGlobals.Instance();

            if (globals != null)
            {
                showExtID = (bool)globals.GetValue("savedBlanks_BlankIDParams_ExtID");
                showCharge = (bool)globals.GetValue("savedBlanks_BlankIDParams_Charge");
                showType = (bool)globals.GetValue("savedBlanks_DisplayedData_BlankType");
                showMaterial = (bool)globals.GetValue("savedBlanks_DisplayedData_Material");
                showHeight = (bool)globals.GetValue("savedBlanks_DisplayedData_Height");
            }

            // freeze the ObjectListView while the columns are initializes -
            // resolves various issues between the ObjectListView and the Windows Forms designer;
            // also ensure that no clicks on the empty header leads to empty widht/height exceptions
            this.OLVslotBlanks.Frozen = true;

            this.OLVslotBlanks_SlotName = new OLVColumn();
            this.OLVslotBlanks_BlankName = new OLVColumn();
            this.OLVslotBlanks_Charge = new OLVColumn();
            this.OLVslotBlanks_ExternalID = new OLVColumn();
            this.OLVslotBlanks_TypeName = new OLVColumn();
            this.OLVslotBlanks_MaterialName = new OLVColumn();
            this.OLVslotBlanks_Height = new OLVColumn();

            this.OLVslotBlanks.Columns.Clear();
            this.OLVslotBlanks.AllColumns.Clear();

            // add all columns in the correct order
            this.OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_SlotName);
            this.OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_BlankName);

            if (showExtID == true)
            {
                this.OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_ExternalID);
            }
            if (showCharge == true)
            {
                this.OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_Charge);
            }
            if (showType == true)
            {
                this.OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_TypeName);
            }
            if (showMaterial == true)
            {
                this.OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_MaterialName);
            }
            if (showHeight == true)
            {
                this.OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_Height);
            }

            this.OLVslotBlanks.Columns.Add(this.OLVslotBlanks_SlotName);
            this.OLVslotBlanks.Columns.Add(this.OLVslotBlanks_BlankName);

            if (showExtID == true)
            {
                this.OLVslotBlanks.Columns.Add(this.OLVslotBlanks_ExternalID);
            }
            if (showCharge == true)
            {
                this.OLVslotBlanks.Columns.Add(this.OLVslotBlanks_Charge);
            }
            if (showType == true)
            {
                this.OLVslotBlanks.Columns.Add(this.OLVslotBlanks_TypeName);
            }
            if (showMaterial == true)
            {
                this.OLVslotBlanks.Columns.Add(this.OLVslotBlanks_MaterialName);
            }
            if (showHeight == true)
            {
                this.OLVslotBlanks.Columns.Add(this.OLVslotBlanks_Height);
            }

            // set column properties

            this.OLVslotBlanks.EmptyListMsg = MultiLanguageUtil.TranslateStringID("General_Empty", "Empty");

            this.OLVslotBlanks_SlotName.AspectName = "SlotName";
            this.OLVslotBlanks_SlotName.Text = MultiLanguageUtil.TranslateStringID("Milling_Slot", "Slot");
            this.OLVslotBlanks_SlotName.TextAlign = HorizontalAlignment.Left;
            this.OLVslotBlanks_SlotName.MinimumWidth = 50;
            this.OLVslotBlanks_SlotName.Width = 100;

            this.OLVslotBlanks_BlankName.AspectName = "BlankName";
            this.OLVslotBlanks_BlankName.Text = MultiLanguageUtil.TranslateStringID("Milling_Blank", "Blank");
            this.OLVslotBlanks_BlankName.TextAlign = HorizontalAlignment.Left;
            this.OLVslotBlanks_BlankName.MinimumWidth = 50;
            this.OLVslotBlanks_BlankName.Width = 120;

            this.OLVslotBlanks_ExternalID.AspectName = "ExternalID";
            this.OLVslotBlanks_ExternalID.Text = MultiLanguageUtil.TranslateStringID("General_ExternalID", "External ID");
            this.OLVslotBlanks_ExternalID.TextAlign = HorizontalAlignment.Left;
            this.OLVslotBlanks_ExternalID.MinimumWidth = 50;
            this.OLVslotBlanks_ExternalID.Width = 100;

            this.OLVslotBlanks_Charge.AspectName = "Charge";
            this.OLVslotBlanks_Charge.Text = MultiLanguageUtil.TranslateStringID("General_Charge", "Charge");
            this.OLVslotBlanks_Charge.TextAlign = HorizontalAlignment.Left;
            this.OLVslotBlanks_Charge.MinimumWidth = 50;
            this.OLVslotBlanks_Charge.Width = 100;

            this.OLVslotBlanks_TypeName.AspectName = "TypeName";
            this.OLVslotBlanks_TypeName.Text = MultiLanguageUtil.TranslateStringID("Milling_BlankType", "Blank type");
            this.OLVslotBlanks_TypeName.TextAlign = HorizontalAlignment.Left;
            this.OLVslotBlanks_TypeName.MinimumWidth = 50;
            this.OLVslotBlanks_TypeName.Width = 100;

            this.OLVslotBlanks_MaterialName.AspectName = "MaterialName";
            this.OLVslotBlanks_MaterialName.Text = MultiLanguageUtil.TranslateStringID("General_Material", "Material");
            this.OLVslotBlanks_MaterialName.TextAlign = HorizontalAlignment.Left;
            this.OLVslotBlanks_MaterialName.MinimumWidth = 50;
            this.OLVslotBlanks_MaterialName.Width = 100;

            this.OLVslotBlanks_Height.AspectName = "Height";
            this.OLVslotBlanks_Height.Text = MultiLanguageUtil.TranslateStringID("Math_Height", "Height");
            this.OLVslotBlanks_Height.TextAlign = HorizontalAlignment.Right;
            this.OLVslotBlanks_Height.MinimumWidth = 20;
            this.OLVslotBlanks_Height.Width = 50;

            this.OLVslotBlanks.Frozen = false;
        }
        #endregion Initialization

        #region Interface


        /// <summary>
        /// returns the splitter between the merged drawing and the list views,
        /// so that the position can be saved from outside of the control
        /// </summary>
        public SplitContainer MergeInfoSplitter
        {
            get
            {
                return this.splitContainerMerge;
            }
        }

        public void ObjectsChecked(List<CalculationInstance> checkedCalcInstances)
        {
            try
            {
                // clear merged drawing from previous selections
                if (this.pictureBoxMerge.Image != null)
                {
                    this.pictureBoxMerge.Image = null;
                }

                // freeze and clear the list views of parts, tools, and slot blanks
                // so that we can add the new combined data

                if (this.OLVparts != null)
                {
                    this.OLVparts.Freeze();
                    this.OLVparts.ClearObjects();
                }

                if (this.OLVtools != null)
                {
                    this.OLVtools.Freeze();
                    this.OLVtools.ClearObjects();
                }

                if (this.OLVslotBlanks != null)
                {
                    this.OLVslotBlanks.Freeze();
                    this.OLVslotBlanks.ClearObjects();
                }

                bool isMultiSelection = false;

                // only update information when a selection exists
                if (checkedCalcInstances != null && checkedCalcInstances.Count > 0)
                {
                    // check for a merged drawing
                    Image imgMerge = brasaRio.DataModels.CalculationMerger.GetMergedImage(checkedCalcInstances);
                    if (imgMerge != null)
                    {
                        this.pictureBoxMerge.Image = imgMerge;
                    }

                    // get merged parts information in a new list
                    List<PartCalcInfo> mergedParts = brasaRio.DataModels.CalculationMerger.GetMergedParts(checkedCalcInstances);
                    // get merged tools information in a new list
                    List<ToolCalcInfo> mergedTools = brasaRio.DataModels.CalculationMerger.GetMergedTools(checkedCalcInstances);
                    // get merged slot blanks information in a new list
                    List<SlotBlankCalcInfo> mergedSlots = brasaRio.DataModels.CalculationMerger.GetMergedSlotBlanks(checkedCalcInstances);

                    if (this.OLVparts != null && mergedParts != null)
                    {
                        // add objects to the view
                        this.OLVparts.SetObjects(mergedParts);
                    }

                    if (this.OLVtools != null && mergedTools != null)
                    {
                        // add objects to the view
                        this.OLVtools.SetObjects(mergedTools);
                    }

                    // determine if at least one calculation instance in the selection is from a multi-part: 
                    // if the selection is from only one part in each case, slot blanks are not relevant anymore
                    foreach (CalculationInstance ci in checkedCalcInstances)
                    {
                        if (ci != null && this.IsMultiHolder(ci.Fixture) == true)
                        {
                            isMultiSelection = true;
                            break;
                        }
                    }

                    // for multi selections, also add the slot blanks
                    if (isMultiSelection == true)
                    {
                        this.OLVslotBlanks.SetObjects(mergedSlots);
                    }
                }

                // hide/show slot blank information
                if (isMultiSelection == true)
                {
                    this.CustomTableLayoutPanelData.RowStyles[2] = new RowStyle(SizeType.Percent, 100);
                }
                else
                {
                    this.CustomTableLayoutPanelData.RowStyles[2] = new RowStyle(SizeType.Absolute, 0);
                }
            }
            finally
            {
                if (this.OLVparts != null)
                {
                    this.OLVparts.Unfreeze();
                }
                if (this.OLVtools != null)
                {
                    this.OLVtools.Unfreeze();
                }
                if (this.OLVslotBlanks != null)
                {
                    this.OLVslotBlanks.Unfreeze();
                }
            }
        }

        /// <summary>
        /// Determines whether the given fixture is a multi holder
        /// </summary>
        /// <param name="fixtureCalcInfo">The current fixture of the calculation.</param>
        /// <returns>True if the fixture is a multi holder</returns>
        private bool IsMultiHolder(FixtureCalcInfo fixtureCalcInfo)
        {
            // use a cached version even if this is not updated during multiple calc instance selections
            if (this.fixtureTypes == null)
            {
                this.fixtureTypes = FixtureTypeSet.GetAll();
            }

            if (fixtureTypes != null && fixtureCalcInfo != null)
            {
                foreach (FixtureType type in this.fixtureTypes)
                {
                    // match the names
                    if (type != null && type.Name == fixtureCalcInfo.Name)
                    {
                        // more than one slot at this fixture type means multi
                        return type.NrOfSlots > 1;
                    }
                }
            }

            return false;
        }

        public void EnableUIManipulation(bool enable)
        {
        }

        /// <summary>
        /// Stores the persistent OLV user settings
        /// </summary>
        public void OnClosing()
        {
            AppGlobals globals = AppGlobals.Instance();

            if ( globals != null )
            {
                if (this.OLVparts != null)
                {
                    globals.SetValue("user_mergePartListState", this.OLVparts.SaveStateAsString());
                }
                if (this.OLVtools != null)
                {
                    globals.SetValue("user_mergeToolListState", this.OLVtools.SaveStateAsString());
                }
            }
        }

        #endregion Interface

        #region Disposing
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
                if ( this.mImageList != null )
                {
                    this.mImageList.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Disposing

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.splitContainerMerge = new fmInterfaceBase.Components.CustomSplitContainer();
            this.CustomTableLayoutPanelPictureBox = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.pictureBoxMerge = new System.Windows.Forms.PictureBox();
            this.CustomTableLayoutPanelData = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelPictureBox.SuspendLayout();
            this.CustomTableLayoutPanelData.SuspendLayout();
            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomTableLayoutPanelContent
            // 
            this.CustomTableLayoutPanelContent.ColumnCount = 1;
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelContent.Controls.Add(this.splitContainerMerge, 0, 0);
            this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            this.CustomTableLayoutPanelContent.RowCount = 1;
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.TabIndex = 0;
            // 
            // splitContainerMerge
            // 
            this.splitContainerMerge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMerge.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerMerge.SplitterWidth = 8;
            this.splitContainerMerge.Panel1.Controls.Add(this.CustomTableLayoutPanelPictureBox);
            this.splitContainerMerge.Panel1MinSize = 40;
            this.splitContainerMerge.Panel2.Controls.Add(this.CustomTableLayoutPanelData);
            this.splitContainerMerge.Panel2MinSize = 40;
            this.splitContainerMerge.FixedPanel = System.Windows.Forms.FixedPanel.None;
            // 
            // CustomTableLayoutPanelPictureBox
            // 
            this.CustomTableLayoutPanelPictureBox.ColumnCount = 1;
            this.CustomTableLayoutPanelPictureBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelPictureBox.Controls.Add(this.pictureBoxMerge, 0, 0);
            this.CustomTableLayoutPanelPictureBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.CustomTableLayoutPanelPictureBox.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.CustomTableLayoutPanelPictureBox.Name = "CustomTableLayoutPanelPictureBox";
            this.CustomTableLayoutPanelPictureBox.RowCount = 1;
            this.CustomTableLayoutPanelPictureBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPictureBox.TabIndex = 0;
            // 
            // pictureBoxMerge
            // 
            this.pictureBoxMerge.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pictureBoxMerge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxMerge.Name = "pictureBoxMerge";
            this.pictureBoxMerge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMerge.TabIndex = 3;
            this.pictureBoxMerge.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxMerge.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // CustomTableLayoutPanelData
            // 
            this.CustomTableLayoutPanelData.ColumnCount = 1;
            this.CustomTableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelData.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.CustomTableLayoutPanelData.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.CustomTableLayoutPanelData.Name = "CustomTableLayoutPanelData";
            this.CustomTableLayoutPanelData.RowCount = 3;
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelData.TabIndex = 0;
            // 
            // CalcSelectionInfo
            // 
            this.InitializeAdditionalControls();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CustomTableLayoutPanelContent);
            this.Name = "CalcSelectionInfo";
            this.CustomTableLayoutPanelPictureBox.ResumeLayout(false);
            this.CustomTableLayoutPanelData.ResumeLayout(false);
            this.CustomTableLayoutPanelContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Component Designer generated code
    }
}
