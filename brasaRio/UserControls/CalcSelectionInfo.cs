/*
 * Shows one selected calculation as a preview image beside three lists: parts, tools and slot
 * blanks. InitializeComponent builds an outer table with the picture in the left cell and an inner
 * 2x2 table in the right cell. InitializeAdditionalControls then creates the lists inside the
 * inner table and restores the saved layout state of the parts and tools lists from the
 * application globals. ObjectsSelected clears everything and refills only for exactly one
 * calculation, showing the slot blank row only when IsMultiHolder finds a fixture with several
 * slots. OnClosing writes the parts and tools list states back under the same global keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using fmHyperDent.Calculation;
using fmInterfaceBase.AppLogic;
using fmCalculationInfo;

namespace brasaRio.UserControls
{
    /// <summary>
    /// Shows informations about the selected HyperDent calculation for a
    /// job. Usually it should be displayed on the right side of the
    /// calculation selection GUI.
    /// </summary>
    public class CalcSelectionInfo : UserControl
    {
        #region Attributes

		/// <summary>
		/// The list views and their columns are built in code by the Initialize*OLV methods rather
		/// than by the designer method, so they stay null until InitializeAdditionalControls has
		/// run.
		/// </summary>
		private fmInterfaceBase.Components.ProfileObjectListView OLVparts;
		private BrightIdeasSoftware.OLVColumn OLVpartsStatus;
		private BrightIdeasSoftware.OLVColumn OLVpartsType;
		private BrightIdeasSoftware.OLVColumn OLVpartsName;
		private BrightIdeasSoftware.OLVColumn OLVpartsStrategyName;
		private BrightIdeasSoftware.OLVColumn OLVpartsFilePath;

		private fmInterfaceBase.Components.ProfileObjectListView OLVtools;
		private BrightIdeasSoftware.OLVColumn OLVtoolsType;
		private BrightIdeasSoftware.OLVColumn OLVtoolsID;
		private BrightIdeasSoftware.OLVColumn OLVtoolsName;
		private BrightIdeasSoftware.OLVColumn OLVtoolsDiameter;
		private BrightIdeasSoftware.OLVColumn OLVtoolsLength;

		private fmInterfaceBase.Components.ProfileObjectListView OLVslotBlanks;
		private BrightIdeasSoftware.OLVColumn OLVslotBlanks_SlotName;
		private BrightIdeasSoftware.OLVColumn OLVslotBlanks_BlankName;
		private BrightIdeasSoftware.OLVColumn OLVslotBlanks_ExternalID;
		private BrightIdeasSoftware.OLVColumn OLVslotBlanks_Charge;
		private BrightIdeasSoftware.OLVColumn OLVslotBlanks_TypeName;
		private BrightIdeasSoftware.OLVColumn OLVslotBlanks_MaterialName;
		private BrightIdeasSoftware.OLVColumn OLVslotBlanks_Height;

        /// <summary>
        /// Cache for IsMultiHolder. It is null until the first lookup and then holds the result of
        /// FixtureTypeSet.GetAll(); if that result is null, the load is attempted again on the next
        /// call.
        /// </summary>
        private Sylenix.Dental.FixtureType[] fixtureTypes = null;

        private IContainer components = null;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelLists;
        private PictureBox pictureBoxSelection;

		#endregion

		#region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public CalcSelectionInfo()
        {
            InitializeComponent();
        }

        #endregion

        #region Initialize UI components

        /// <summary>
        /// Called from InitializeComponent after CustomTableLayoutPanelLists has been created,
        /// because each Initialize*OLV method adds its list into that panel. State is restored only
        /// after the lists and their columns exist, so the saved state has columns to apply to.
        /// </summary>
        private void InitializeAdditionalControls()
        {
            this.InitializePartOLV();
            this.InitializeToolOLV();
			this.InitializeSlotBlanksOLV();

            Sylenix.Dental.AppGlobals globals = Sylenix.Dental.AppGlobals.Instance();

            if (globals != null)
            {
			    if (OLVparts != null)
			    {
				    // GetValue returns object and the cast expects the stored state to be a
				    // string.
				    OLVparts.RestoreStateFromString((string)globals.GetValue("user_selectionPartListState"));
			    }

			    if (OLVtools != null)
			    {
				    OLVtools.RestoreStateFromString((string)globals.GetValue("user_selectionToolListState"));
			    }
            }
        }

		private void InitializePartOLV()
		{
			// Frozen stays true while columns are configured and is reset to false at the end of
			// the method, so the list does not redraw for each intermediate change.
			OLVparts = new fmInterfaceBase.Components.ProfileObjectListView();
			OLVparts.HeaderStyle = ColumnHeaderStyle.Clickable;
			OLVparts.ShowHeaderInAllViews = true;
			// Parts go to column 0, row 0 of the inner table, tools to column 1, row 0, and slot
			// blanks to row 1 spanning both columns.
			CustomTableLayoutPanelLists.Controls.Add(OLVparts, 0, 0);
			OLVparts.Dock = DockStyle.Fill;
			OLVparts.Frozen = true;

			OLVpartsStatus = new BrightIdeasSoftware.OLVColumn();
			OLVpartsType = new BrightIdeasSoftware.OLVColumn();
			OLVpartsName = new BrightIdeasSoftware.OLVColumn();
			OLVpartsStrategyName = new BrightIdeasSoftware.OLVColumn();
			OLVpartsFilePath = new BrightIdeasSoftware.OLVColumn();

			OLVparts.Columns.Clear();
			
			// AllColumns holds every column the list knows, and Columns holds the ones currently
			// shown. Both receive the same five columns in the same order, so all of them start
			// visible.
			OLVparts.AllColumns.Clear();
			OLVparts.AllColumns.Add(this.OLVpartsStatus);
			OLVparts.AllColumns.Add(this.OLVpartsType);
			OLVparts.AllColumns.Add(this.OLVpartsName);
			OLVparts.AllColumns.Add(this.OLVpartsStrategyName);
			OLVparts.AllColumns.Add(this.OLVpartsFilePath);

			OLVparts.Columns.Add(this.OLVpartsStatus);
			OLVparts.Columns.Add(this.OLVpartsType);
			OLVparts.Columns.Add(this.OLVpartsName);
			OLVparts.Columns.Add(this.OLVpartsStrategyName);
			OLVparts.Columns.Add(this.OLVpartsFilePath);

			OLVparts.EmptyListMsg = MultiLanguageUtil.TranslateStringID("CalcMerge_EmptyListMessage_SelectionParts", "No parts to show");

			// An icon-only column with a fixed 20 pixel width, because the minimum and maximum
			// widths equal the width. The aspect is the icon itself, and the string converter
			// returns empty text so that no text is drawn next to the image.
			this.OLVpartsStatus.AspectName = "";
			this.OLVpartsStatus.HeaderTextAlign = HorizontalAlignment.Center;
			this.OLVpartsStatus.Groupable = false;
			this.OLVpartsStatus.Sortable = false;
			this.OLVpartsStatus.Text = "";
			this.OLVpartsStatus.TextAlign = HorizontalAlignment.Center;
			this.OLVpartsStatus.Width = 20;
			this.OLVpartsStatus.MinimumWidth = 20;
			this.OLVpartsStatus.MaximumWidth = 20;
			this.OLVpartsStatus.AspectToStringConverter = delegate(object x) { return string.Empty; };
			this.OLVpartsStatus.AspectGetter = delegate(object x)
			{
				if (x == null)
				{
					return null;
				}

				// The 'as' cast yields null for a row that is not a PartCalcInfo, and that null is
				// passed on to GetPartStatusIcon.
				return CalculationUtilities.GetPartStatusIcon(x as PartCalcInfo);
			};
			// Supplies the same status icon as the cell image. The aspect getter above only
			// provides a value, which the converter blanks.
			this.OLVpartsStatus.ImageGetter = delegate(object row)
			{
				if (row == null)
				{
					return null;
				}

                return CalculationUtilities.GetPartStatusIcon(row as PartCalcInfo);
            };


			this.OLVpartsType.AspectName = "";
			this.OLVpartsType.HeaderTextAlign = HorizontalAlignment.Center;
			this.OLVpartsType.Groupable = false;
			this.OLVpartsType.Sortable = false;
			this.OLVpartsType.Text = "";
			this.OLVpartsType.TextAlign = HorizontalAlignment.Center;
			this.OLVpartsType.Width = 20;
			this.OLVpartsType.MinimumWidth = 20;
			this.OLVpartsType.MaximumWidth = 20;
			this.OLVpartsType.AspectToStringConverter = delegate(object x) { return string.Empty; };
			this.OLVpartsType.AspectGetter = delegate(object x)
			{
				if (x == null)
				{
					return null;
				}

				return CalculationUtilities.GetPartTypeIcon(x as PartCalcInfo);
			};
			this.OLVpartsType.ImageGetter = delegate(object row)
			{
				if (row == null)
				{
					return null;
				}

				return CalculationUtilities.GetPartTypeIcon(row as PartCalcInfo);
			};

			// AspectName binds the column to the property of that name on each row object.
			this.OLVpartsName.AspectName = "Name";
			this.OLVpartsName.Text = MultiLanguageUtil.TranslateStringID("Milling_Parts", "Parts");
			this.OLVpartsName.TextAlign = HorizontalAlignment.Left;
			this.OLVpartsName.MinimumWidth = 50;
			this.OLVpartsName.Width = 140;

			this.OLVpartsStrategyName.AspectName = "StrategyName";
			this.OLVpartsStrategyName.Text = MultiLanguageUtil.TranslateStringID("Milling_MillStrategy", "Milling strategy");
			this.OLVpartsStrategyName.TextAlign = HorizontalAlignment.Left;
			this.OLVpartsStrategyName.MinimumWidth = 50;
			this.OLVpartsStrategyName.Width = 140;
			// The path column takes up any remaining width, so long paths get the most room.
			this.OLVpartsFilePath.AspectName = "FilePath";
			this.OLVpartsFilePath.Text = MultiLanguageUtil.TranslateStringID("General_Path", "Path");
			this.OLVpartsFilePath.TextAlign = HorizontalAlignment.Left;
			this.OLVpartsFilePath.MinimumWidth = 50;
			this.OLVpartsFilePath.FillsFreeSpace = true;
			this.OLVpartsFilePath.FillsFreeLastColumnSpace = true;

			OLVparts.Frozen = false;
		}

		private void InitializeToolOLV()
		{
			OLVtools = new fmInterfaceBase.Components.ProfileObjectListView();
			OLVtools.HeaderStyle = ColumnHeaderStyle.Clickable;
			OLVtools.ShowHeaderInAllViews = true;
			CustomTableLayoutPanelLists.Controls.Add(OLVtools, 1, 0);
			OLVtools.Dock = DockStyle.Fill;
			OLVtools.Frozen = true;

			OLVtoolsType = new BrightIdeasSoftware.OLVColumn();
			OLVtoolsID = new BrightIdeasSoftware.OLVColumn();
			OLVtoolsName = new BrightIdeasSoftware.OLVColumn();
			OLVtoolsDiameter = new BrightIdeasSoftware.OLVColumn();
			OLVtoolsLength = new BrightIdeasSoftware.OLVColumn();

			OLVtools.Columns.Clear();

			OLVtools.AllColumns.Clear();
			OLVtools.AllColumns.Add(this.OLVtoolsType);
			OLVtools.AllColumns.Add(this.OLVtoolsID);
			OLVtools.AllColumns.Add(this.OLVtoolsName);
			OLVtools.AllColumns.Add(this.OLVtoolsDiameter);
			OLVtools.AllColumns.Add(this.OLVtoolsLength);

			OLVtools.Columns.Add(this.OLVtoolsType);
			OLVtools.Columns.Add(this.OLVtoolsID);
			OLVtools.Columns.Add(this.OLVtoolsName);
			OLVtools.Columns.Add(this.OLVtoolsDiameter);
			OLVtools.Columns.Add(this.OLVtoolsLength);

			OLVtools.EmptyListMsg = MultiLanguageUtil.TranslateStringID("CalcMerge_EmptyListMessage_SelectionTools", "No tools to show");

			this.OLVtoolsType.AspectName = "";
			this.OLVtoolsType.HeaderTextAlign = HorizontalAlignment.Center;
			this.OLVtoolsType.Groupable = false;
			this.OLVtoolsType.Sortable = false;
			this.OLVtoolsType.Text = "";
			this.OLVtoolsType.TextAlign = HorizontalAlignment.Center;
			this.OLVtoolsType.Width = 20;
			this.OLVtoolsType.MinimumWidth = 20;
			this.OLVtoolsType.MaximumWidth = 20;
			this.OLVtoolsType.AspectToStringConverter = delegate(object x) { return string.Empty; };
			// Same icon-only pattern as the part columns, here using the tool type icon.
			this.OLVtoolsType.AspectGetter = delegate(object x)
			{
				if (x == null)
				{
					return null;
				}

				return CalculationUtilities.GetToolTypeIcon(x as ToolCalcInfo);
			};
			this.OLVtoolsType.ImageGetter = delegate(object row)
			{
				if (row == null)
				{
					return null;
				}

				return CalculationUtilities.GetToolTypeIcon(row as ToolCalcInfo);
			};

			// The number, diameter and length columns are right-aligned, and the name column fills
			// the free space in this list.
			this.OLVtoolsID.AspectName = "ID";
			this.OLVtoolsID.Text = MultiLanguageUtil.TranslateStringID("General_Number", "Number");
			this.OLVtoolsID.TextAlign = HorizontalAlignment.Right;
			this.OLVtoolsID.MinimumWidth = 20;
			this.OLVtoolsID.Width = 50;

			this.OLVtoolsName.AspectName = "Name";
			this.OLVtoolsName.Text = MultiLanguageUtil.TranslateStringID("Milling_Tools", "Tools");
			this.OLVtoolsName.TextAlign = HorizontalAlignment.Left;
			this.OLVtoolsName.MinimumWidth = 50;
			this.OLVtoolsName.Width = 100;
			this.OLVtoolsName.FillsFreeSpace = true;
			this.OLVtoolsName.FillsFreeLastColumnSpace = true;

			// The formatted properties are bound, so the text shown comes from the row object and
			// not from a format set on this column.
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

			OLVtools.Frozen = false;
		}

		private void InitializeSlotBlanksOLV()
		{
			OLVslotBlanks = new fmInterfaceBase.Components.ProfileObjectListView();
			OLVslotBlanks.HeaderStyle = ColumnHeaderStyle.Clickable;
			OLVslotBlanks.ShowHeaderInAllViews = true;
			CustomTableLayoutPanelLists.Controls.Add(OLVslotBlanks, 0, 1);
			CustomTableLayoutPanelLists.SetColumnSpan(OLVslotBlanks, 2);
			OLVslotBlanks.Dock = DockStyle.Fill;
			OLVslotBlanks.Frozen = true;


			// Column visibility comes from saved settings. Without globals, every optional column
			// is shown. With globals, each value is unboxed to bool, so every stored setting is
			// expected to be a bool.
			Sylenix.Dental.AppGlobals globals = Sylenix.Dental.AppGlobals.Instance();

			bool showBlankExternalID = globals != null ? (bool)globals.GetValue("savedBlanks_BlankIDParams_ExtID") : true;
			bool showBlankCharge = globals != null ? (bool)globals.GetValue("savedBlanks_BlankIDParams_Charge") : true;
			bool showBlankBlankType = globals != null ? (bool)globals.GetValue("savedBlanks_DisplayedData_BlankType") : true;
			bool showBlankMaterial = globals != null ? (bool)globals.GetValue("savedBlanks_DisplayedData_Material") : true;
			bool showBlankHeight = globals != null ? (bool)globals.GetValue("savedBlanks_DisplayedData_Height") : true;

			// All seven columns are created whatever the settings, so the property assignments
			// further down run for every column, including the hidden ones.
			OLVslotBlanks_SlotName = new BrightIdeasSoftware.OLVColumn();
			OLVslotBlanks_BlankName = new BrightIdeasSoftware.OLVColumn();
			OLVslotBlanks_Charge = new BrightIdeasSoftware.OLVColumn();
			OLVslotBlanks_ExternalID = new BrightIdeasSoftware.OLVColumn();
			OLVslotBlanks_TypeName = new BrightIdeasSoftware.OLVColumn();
			OLVslotBlanks_MaterialName = new BrightIdeasSoftware.OLVColumn();
			OLVslotBlanks_Height = new BrightIdeasSoftware.OLVColumn();

			OLVslotBlanks.Columns.Clear();

			OLVslotBlanks.AllColumns.Clear();
			// Slot and blank name are always present. The optional columns follow in a fixed
			// order, and the same conditions are repeated for Columns so both collections stay in
			// step. Example: external ID off, charge on, others off gives Slot, Blank, Charge.
			OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_SlotName);
			OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_BlankName);

            if(showBlankExternalID)
				OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_ExternalID);

			if (showBlankCharge)
				OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_Charge);

			if (showBlankBlankType)
				OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_TypeName);

			if (showBlankMaterial)
				OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_MaterialName);

            if (showBlankHeight)
                OLVslotBlanks.AllColumns.Add(this.OLVslotBlanks_Height);


            OLVslotBlanks.Columns.Add(this.OLVslotBlanks_SlotName);
			OLVslotBlanks.Columns.Add(this.OLVslotBlanks_BlankName);
			if (showBlankExternalID)
				OLVslotBlanks.Columns.Add(this.OLVslotBlanks_ExternalID);

			if (showBlankCharge)
				OLVslotBlanks.Columns.Add(this.OLVslotBlanks_Charge);

			if (showBlankBlankType)
				OLVslotBlanks.Columns.Add(this.OLVslotBlanks_TypeName);

			if (showBlankMaterial)
				OLVslotBlanks.Columns.Add(this.OLVslotBlanks_MaterialName);

			if (showBlankHeight)
				OLVslotBlanks.Columns.Add(this.OLVslotBlanks_Height);

			// The slot blank list is only filled for multi-slot fixtures; otherwise its row is
			// collapsed by ObjectsSelected.
			OLVslotBlanks.EmptyListMsg = MultiLanguageUtil.TranslateStringID("General_Empty", "Empty");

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

			OLVslotBlanks.Frozen = false;
		}

        #endregion

        /// <summary>
        /// Called when an HyperDent calculation is selected, to update
        /// the information.
        /// </summary>
        /// <param name="selObj">List of currently selected object(s)</param>
        public void ObjectsSelected(List<CalculationInstance> selObj)
        {
			// The picture and all lists are reset first, so a null, empty or multiple selection
			// leaves them empty and showing their empty-list messages. Example: two selected
			// calculations clear everything and add nothing, and the slot blank row keeps its
			// previous height.
			if (pictureBoxSelection != null)
			{
				pictureBoxSelection.Image = null;
			}

			if (OLVparts != null)
			{
				OLVparts.ClearObjects();
			}

			if (OLVtools != null)
			{
				OLVtools.ClearObjects();
			}

			if (OLVslotBlanks != null)
			{
				OLVslotBlanks.ClearObjects();
			}

            if (selObj != null && selObj.Count == 1)
            {
                // Shows the first non-null image found among the project images. If none is found,
                // the picture box stays empty after the reset above.
                foreach (Image image in selObj[0].ProjectImages.Values)
			    {
				    if (image != null)
				    {
					    this.pictureBoxSelection.Image = image;
					    break;
				    }
			    }

			    // The lists are used without null checks here because the constructor always
			    // creates them through InitializeComponent.
			    OLVparts.AddObjects(selObj[0].Parts);
			    OLVtools.AddObjects(selObj[0].Tools);

                // Row 1 of the inner table holds the slot blank list. A 50 percent style splits
                // the height with parts and tools, while an absolute 0 collapses the row so parts
                // and tools fill the whole height. Replacing index 1 relies on the two row styles
                // added in InitializeComponent.
                if (selObj[0].Fixture != null && this.IsMultiHolder(selObj[0].Fixture))
				{
					this.CustomTableLayoutPanelLists.RowStyles[1] = new RowStyle(SizeType.Percent, 50);
					OLVslotBlanks.AddObjects(selObj[0].SlotBlanks);
                }
                else
			    {
					this.CustomTableLayoutPanelLists.RowStyles[1] = new RowStyle(SizeType.Absolute, 0);
			    }
            }
        }

        /// <summary>
        /// Returns a value indicating whether a fixture is a multi holder.
        /// </summary>
        /// <param name="fixtureCalcInfo">FixtureCalcInfo object</param>
        /// <returns>True if fixture is multi holder, False if fixture is no multi holder</returns>
        private bool IsMultiHolder(FixtureCalcInfo fixtureCalcInfo)
        {
            #region Get fixtures

            // Fixture types are loaded once per control and reused for every later selection.
            if(this.fixtureTypes == null)
                this.fixtureTypes = Sylenix.Dental.FixtureTypeSet.GetAll();

            #endregion

            if(this.fixtureTypes != null && fixtureCalcInfo != null)
            {
                // Matches by name, and the first matching fixture type decides the result.
                // Example: a match with NrOfSlots 6 returns true, with 1 returns false; an unknown
                // name returns false, so the slot blank row is hidden.
                foreach(Sylenix.Dental.FixtureType fixture in this.fixtureTypes)
                {
                    if(fixture != null && fixture.Name == fixtureCalcInfo.Name)
                        return fixture.NrOfSlots > 1;
                }
            }

            return false;
        }

		/// <summary>
		/// Indicates if the UI should be changeable by mouse and keyboard or not.
		/// </summary>
		/// <param name="enable">Indicates if the UI should be locked or not</param>
		public void EnableUIManipulation(bool enable)
		{
		}

        #region event handlers

        /// <summary>
        /// Handles the SizeChanged event of the content panel.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void OnContentPanelSizeChanged(object sender, EventArgs e)
        {
            // Detached while the column width changes, so that any size change caused by this
            // update does not re-enter the handler. It is reattached afterwards. Example: a panel
            // 180 pixels high gets a 180 pixel wide picture column, giving a square image area.
            this.CustomTableLayoutPanelContent.SizeChanged -= this.OnContentPanelSizeChanged;

            //The width of the first column should be the same as the height of the content page
            this.CustomTableLayoutPanelContent.ColumnStyles[0].Width = this.CustomTableLayoutPanelContent.Height;
            
            this.CustomTableLayoutPanelContent.SizeChanged += this.OnContentPanelSizeChanged;
        }

		/// <summary>
		/// Detaches the size handler and saves the list states when the control is closed.
		/// </summary>
		public void OnClosing()
		{
			if (this.CustomTableLayoutPanelContent != null)
			{
                // A newly created delegate for the same method on the same instance compares
                // equal, so this removes the subscription made in InitializeComponent.
                this.CustomTableLayoutPanelContent.SizeChanged -= new EventHandler(this.OnContentPanelSizeChanged);
			}

			// Saves the current parts and tools list layouts under the keys read back in
			// InitializeAdditionalControls, so the next instance of this control starts with the
			// same layout.
			Sylenix.Dental.AppGlobals globals = Sylenix.Dental.AppGlobals.Instance();

            if (globals != null)
            {
			    if (OLVparts != null)
			    {
				    globals.SetValue("user_selectionPartListState", OLVparts.SaveStateAsString());
			    }

			    if (OLVtools != null)
			    {
				    globals.SetValue("user_selectionToolListState", OLVtools.SaveStateAsString());
			    }
            }
		}

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the component container when disposing, then defers to the base UserControl
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while both tables are built and the lists are added, then resumed
        /// once at the end. The picture column starts at an absolute 100 pixels until
        /// OnContentPanelSizeChanged replaces it with the panel height. The percent column holds
        /// the inner table, whose rows both start at 50 percent.
        /// </summary>
        private void InitializeComponent()
        {
            this.CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelLists = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.pictureBoxSelection = new PictureBox();
            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.CustomTableLayoutPanelLists.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomTableLayoutPanelContent
            // 
            this.CustomTableLayoutPanelContent.ColumnCount = 2;
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelContent.Controls.Add(this.pictureBoxSelection, 0, 0);
            this.CustomTableLayoutPanelContent.Controls.Add(this.CustomTableLayoutPanelLists, 1, 0);
            this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            this.CustomTableLayoutPanelContent.RowCount = 1;
            this.CustomTableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.TabIndex = 0;
            this.CustomTableLayoutPanelContent.SizeChanged += new EventHandler(this.OnContentPanelSizeChanged);
            // 
            // CustomTableLayoutPanelLists
            // 
            this.CustomTableLayoutPanelLists.ColumnCount = 2;
            this.CustomTableLayoutPanelLists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelLists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelLists.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLists.Name = "CustomTableLayoutPanelLists";
            this.CustomTableLayoutPanelLists.RowCount = 2;
            this.CustomTableLayoutPanelLists.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelLists.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelLists.TabIndex = 0;
            // 
            // pictureBoxSelection
            // 
            this.pictureBoxSelection.BorderStyle = BorderStyle.None;
            this.pictureBoxSelection.Dock = DockStyle.Fill;
            this.pictureBoxSelection.Name = "pictureBoxSelection";
            this.pictureBoxSelection.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxSelection.TabIndex = 3;
            this.pictureBoxSelection.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxSelection.BackColor = Color.WhiteSmoke;

            this.InitializeAdditionalControls();
            // 
            // CalcSelectionInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.CustomTableLayoutPanelContent);
            this.Name = "CalcSelectionInfo";
            this.CustomTableLayoutPanelLists.ResumeLayout(false);
            this.CustomTableLayoutPanelContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
