/*
 * Declares the controls of the connector operation panel and creates its connector number fields
 * and cut depth track bar in code. The constructor sets the font, runs InitializeComponent, then
 * InitializeNumericUpDownConnector, and only then GetShapeTypes and
 * InitializeSinterFrameParameter. InitializeNumericUpDownConnector calls NewNumericUpDown once per
 * value table. Each call configures one CustomNumericUpDownControl from its limits, step and
 * decimal places and places it in cell (0,0) of the given table, so that call alone pairs each
 * field with its table. Until this runs, the number fields and the track bar are null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Dialogs;
using InfoBox;
using landaRex;
using System.Diagnostics.CodeAnalysis;
using fmGraphics;
using fmGeo;
using fmUtils;
using fmCompute;
using fmHyperDentAPI;
using fmHyperDentBase;
using System.Collections;
using System.Linq;
using Microsoft.Win32;
using Sylenix.fmPlatform;
using Sylenix.fmAppBase;
using Sylenix.fmGeo3;
using Sylenix.fmUtils;
using Sylenix.fmIPC;
using fmInterfaceBase.Controllers;
using fmInterfaceBase.Databases;
using fmHyperDentBase.Databases;

namespace fmHyperDent
{
    partial class OperationConnectorPanel
    {
        public OperationConnectorPanel()
        {
            // Set before the child controls are built, so that those which take the panel's font
            // inherit the message box font.
            Font = System.Drawing.SystemFonts.MessageBoxFont;
            InitializeComponent();
            // Must follow InitializeComponent, because it adds controls to the layout tables,
            // which have to exist by then.
            InitializeNumericUpDownConnector();
            GetShapeTypes();
            InitializeSinterFrameParameter();
        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxMode;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelMode;
        private System.Windows.Forms.RadioButton radioButtonManualMode;
        private System.Windows.Forms.RadioButton radioButtonTraverse;
        private System.Windows.Forms.RadioButton radioButtonAutomaticMode;
        private System.Windows.Forms.RadioButton radioButtonScrewchannel;
        private System.Windows.Forms.Button buttonSetAllConnectors;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSetAllConnectorsButton;
        private System.Windows.Forms.GroupBox groupBoxGenerals;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelGenerals;
        private System.Windows.Forms.Label labelShapeType;
        private System.Windows.Forms.ComboBox comboBoxShapeType;
        private System.Windows.Forms.Label labelAngle;
        /// <summary>
        /// Receives mCustomUpDownAngle in cell (0,0), a whole number from 0 to 360.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelAngle;
        private System.Windows.Forms.Label labelAngleDeg;
        private System.Windows.Forms.Label labelDiameter;
        /// <summary>
        /// Receives mCustomUpDownSupportPinSize in cell (0,0), from 0.01 to 100 in steps of 0.01
        /// with two decimals.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSize;
        private System.Windows.Forms.Label labelDiameterMM;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.Label labelWidth;
        /// <summary>
        /// Receives mCustomUpDownSupportPinWidth in cell (0,0), with the same limits as the size
        /// field.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelWidth;
        private System.Windows.Forms.Label labelWidthMM;
        private System.Windows.Forms.Label labelDistToPrep;
        /// <summary>
        /// Receives mCustomUpDownDistToPrep in cell (0,0); unlike size and width, this value may be
        /// 0.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelDistToPrep;
        private System.Windows.Forms.Label labelDistToPrepMM;
        private System.Windows.Forms.Label labelIgnoreEquator;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelIgnoreEquator;
        private System.Windows.Forms.CheckBox checkBoxIgnoreEquator;
        private System.Windows.Forms.GroupBox groupBoxSingleObjects;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSingleObjects;
        private System.Windows.Forms.Label labelGroupSize;
        /// <summary>
        /// Receives mCustomUpDownGroupSize in cell (0,0), a whole number of at least 1.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelGroupSize;
        private System.Windows.Forms.Label labelGroupSizePcs;
        private System.Windows.Forms.GroupBox groupBoxBridges;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelBridges;
        private System.Windows.Forms.Label labelPontics;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelPontics;
        private System.Windows.Forms.CheckBox checkBoxPontics;
        private System.Windows.Forms.GroupBox groupBoxMillingCut;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelMillingCut;
        private System.Windows.Forms.Label labelSeparatorLine;
        private System.Windows.Forms.Label labelCutDepth;
        /// <summary>
        /// Receives mCustomUpDownMillCut in cell (0,0); its range of 0 to 100 matches the cut depth
        /// track bar's.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelCutDepth;
        private System.Windows.Forms.Label labelCutDepthPercentage;
        private System.Windows.Forms.Label labelCutSafetyDist;
        /// <summary>
        /// Receives mCustomUpDownCutDist in cell (0,0), from 0 to 100 with two decimals.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelCutSafetyDist;
        private System.Windows.Forms.Label labelCutSafetyDistMM;
        private System.Windows.Forms.PictureBox pictureBoxConnectors;
        private System.Windows.Forms.CustomTabControl tabControlConnector;
        private System.Windows.Forms.TabPage tabPageConnector;
        private System.Windows.Forms.TabPage tabPageSinterFrame;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameParam;
        private System.Windows.Forms.PictureBox pictureBoxSinterFrame;
        /// <summary>
        /// Each sinter frame parameter has a table ending in Description and a value table with the
        /// same name without that suffix. They are declared in two runs, and the pairs for wall top
        /// align and wall top offset follow further down.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallHeightDescription;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallThicknessDescription;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseThicknessDescription;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallHeight;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallCenterOffset;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallThickness;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseThickness;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseExtendedWidth;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameSupportPlateThickness;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameAddBaseConnectors;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallTopAlignPart;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallTopOffsetDescription;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallTopOffset;
        /// <summary>
        /// Three sinter frame check boxes: reduced height, base and support plate.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSinterFrameUsesReducedHeight;
        private System.Windows.Forms.CheckBox checkBoxSinterFrameUsesBase;
        private System.Windows.Forms.CheckBox checkBoxSinterFrameUsesSupportPlate;
        private System.Windows.Forms.Label labelSinterFrameWallHeight;
        private System.Windows.Forms.Label labelSinterFrameWallHeightParameter;
        private System.Windows.Forms.Label labelSinterFrameWallHeightMM;
        private System.Windows.Forms.Label labelSinterFrameWallTopAlignPart;
        private System.Windows.Forms.Label labelSinterFrameWallTopAlignPartParameter;
        private System.Windows.Forms.Label labelSinterFrameWallTopOffset;
        private System.Windows.Forms.Label labelSinterFrameWallTopOffsetParameter;
        private System.Windows.Forms.Label labelSinterFrameWallTopOffsetMM;
        private System.Windows.Forms.Label labelSinterFrameWallCenterOffset;
        private System.Windows.Forms.Label labelSinterFrameWallCenterOffsetParameter;
        private System.Windows.Forms.Label labelSinterFrameWallCenterOffsetMM;
        private System.Windows.Forms.Label labelSinterFrameWallThickness;
        private System.Windows.Forms.Label labelSinterFrameWallThicknessParameter;
        private System.Windows.Forms.Label labelSinterFrameWallThicknessMM;
        private System.Windows.Forms.Label labelSinterFrameBaseWidth;
        private System.Windows.Forms.Label labelSinterFrameBaseWidthParameter;
        private System.Windows.Forms.Label labelSinterFrameBaseWidthMM;
        private System.Windows.Forms.Label labelSinterFrameBaseExtendedWidth;
        private System.Windows.Forms.Label labelSinterFrameBaseExtendedWidthParameter;
        private System.Windows.Forms.Label labelSinterFrameBaseExtendedWidthMM;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateThickness;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateThicknessParameter;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateThicknessMM;
        private System.Windows.Forms.Label labelSinterFrameAddBaseConnectors;
        private System.Windows.Forms.Label labelSinterFrameAddBaseConnectorsParameter;
        private System.Windows.Forms.CheckBox checkBoxSinterFrameAddBaseConnectors;
        private System.Windows.Forms.CheckBox checkBoxSinterFrameWallTopAlignPart;
        /// <summary>
        /// Seven sinter frame number fields, one for each of wall height, top offset, center
        /// offset, wall thickness, base thickness, extended width and support plate thickness.
        /// InitializeNumericUpDownConnector does not create these; it fills only the connector
        /// tables.
        /// </summary>
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownSinterFrameWallHeight;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownSinterFrameWallTopOffset;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownSinterFrameWallCenterOffset;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownSinterFrameWallThickness;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownSinterFrameBaseThickness;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownSinterFrameBaseExtendedWidth;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownSinterFrameSupportPlateThickness;
        /// <summary>
        /// Four group tables (wall, base, support plate and additional), each matched by a heading
        /// label and a separator label declared below.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallGroup;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseGroup;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameSupportPlateGroup;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameAdditionalGroup;
        private System.Windows.Forms.Label labelSinterFrameWallGroup;
        private System.Windows.Forms.Label labelSinterFrameWallGroupSeparator;
        private System.Windows.Forms.Label labelSinterFrameBaseGroup;
        private System.Windows.Forms.Label labelSinterFrameBaseGroupSeparator;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateGroup;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateGroupSeparator;
        private System.Windows.Forms.Label labelSinterFrameAdditionalGroup;
        private System.Windows.Forms.Label labelSinterFrameAdditionalGroupSeparator;
        private System.Windows.Forms.PictureBox pictureBoxSinterFrameParameters;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelConnectorParam;

        // Declared here with the controls; used by the other halves of the class.
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownAngle;
        /// <summary>
        /// mCustomUpDownAngle and the fields below, through mTrackBarCutDepth, are each assigned
        /// exactly once, in InitializeNumericUpDownConnector.
        /// </summary>
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownSupportPinSize;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownSupportPinWidth;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownDistToPrep;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownGroupSize;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownMillCut;
        private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownCutDist;
        /// <summary>
        /// A wrapper whose inner TrackBar holds the range and raises the ValueChanged event.
        /// </summary>
        private fmInterfaceBase.Components.CustomTrackBar mTrackBarCutDepth;
        private bool trackBarValueChanging;
        private bool mUseProfileAuto;
        private Sylenix.Dental.ConnectorProfile[] mConnectorProfiles;
        private Sylenix.Dental.SinterFrameProfile[] mSinterFrameProfiles;
        private Sylenix.Dental.SinterFrameProfile mDefaultSinterFrameProfile;
        private Sylenix.Dental.ConnectorProfile mDefaultConnectorProfile;

        /// <summary>
        /// Creates the connector number fields and the cut depth track bar in the value column of
        /// their tables; the limits are set before the handlers are attached.
        /// </summary>
        private void InitializeNumericUpDownConnector()
        {
            // The arguments are table, minimum, maximum, step and decimal places; zero decimal
            // places, as here, selects integer validation.
            mCustomUpDownAngle = NewNumericUpDown(CustomTableLayoutPanelAngle, 0, 360, 1, 0);
            // A minimum of 0.01 keeps the size above zero, and two decimals select decimal
            // validation.
            mCustomUpDownSupportPinSize = NewNumericUpDown(CustomTableLayoutPanelSize, 0.01M, 100, 0.01M, 2);
            mCustomUpDownSupportPinWidth = NewNumericUpDown(CustomTableLayoutPanelWidth, 0.01M, 100, 0.01M, 2);
            mCustomUpDownDistToPrep = NewNumericUpDown(CustomTableLayoutPanelDistToPrep, 0, 100, 0.01M, 2);
            // The minimum of 1 rules out a group size of 0.
            mCustomUpDownGroupSize = NewNumericUpDown(CustomTableLayoutPanelGroupSize, 1, 100, 1, 0);
            // Whole steps from 0 to 100, the same range the track bar gets below, so a value set
            // on one always fits the other.
            mCustomUpDownMillCut = NewNumericUpDown(CustomTableLayoutPanelCutDepth, 0, 100, 1, 0);
            mCustomUpDownCutDist = NewNumericUpDown(CustomTableLayoutPanelCutSafetyDist, 0, 100, 0.01M, 2);
            // Built by hand, because NewNumericUpDown only makes number fields.
            mTrackBarCutDepth = new fmInterfaceBase.Components.CustomTrackBar();
            mTrackBarCutDepth.Dock = System.Windows.Forms.DockStyle.Fill;
            mTrackBarCutDepth.TrackBar.Minimum = 0;
            mTrackBarCutDepth.TrackBar.Maximum = 100;
            // Placed at column 1, row 0 of the milling cut table, unlike the number fields, which
            // go into cell (0,0) of their own tables.
            CustomTableLayoutPanelMillingCut.Controls.Add(mTrackBarCutDepth, 1, 0);

            // Subscribed only now, so any change event raised while the limits above were being
            // set reached no handler during construction.
            mCustomUpDownAngle.ValueChangedEvent += mCustomUpDownAngle_ValueChanged;
            mCustomUpDownSupportPinSize.ValueChangedEvent += mCustomUpDownSupportPinSize_ValueChanged;
            mCustomUpDownSupportPinWidth.ValueChangedEvent += mCustomUpDownSupportPinWidth_ValueChanged;
            mCustomUpDownDistToPrep.ValueChangedEvent += mCustomUpDownDistToPrep_ValueChanged;
            mCustomUpDownGroupSize.ValueChangedEvent += mCustomUpDownGroupSize_ValueChanged;
            mCustomUpDownMillCut.ValueChangedEvent += mCustomUpDownMillCut_ValueChanged;
            mCustomUpDownCutDist.ValueChangedEvent += mCustomUpDownCutDist_ValueChanged;
            // The track bar's event comes from its inner TrackBar, not from a ValueChangedEvent on
            // the wrapper as with the number fields.
            mTrackBarCutDepth.TrackBar.ValueChanged += mTrackBarCutDepth_ValueChanged;
        }

        /// <summary>
        /// Builds one number field, places it in cell (0,0) of the given table and returns it so
        /// the caller keeps a reference. For example, (CustomTableLayoutPanelDistToPrep, 0, 100,
        /// 0.01, 2) gives a field from 0 to 100 in steps of 0.01, with two decimals and decimal
        /// validation.
        /// </summary>
        private fmInterfaceBase.Components.CustomNumericUpDownControl NewNumericUpDown(
            fmInterfaceBase.Components.CustomTableLayoutPanel table, decimal minimum, decimal maximum, decimal increment, int decimalPlaces)
        {
            var control = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            // The width is fixed at 100 pixels; the height is the control's default height plus
            // one.
            control.Size = new System.Drawing.Size(100, control.Size.Height + 1);
            control.Margin = new System.Windows.Forms.Padding(fmInterfaceBase.Globals.StandardControlMarginSize);
            // Anchored left and right, so the field stretches with the width of its cell.
            control.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            control.Minimum = minimum;
            control.Maximum = maximum;
            control.Increment = increment;
            control.DecimalPlaces = decimalPlaces;
            // Zero decimal places selects integer validation, and any other count selects decimal
            // validation.
            control.ValMode = decimalPlaces == 0
                ? fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Integers
                : fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            // Every field goes into column 0, row 0 of its own table, so each table passed here
            // receives one field.
            table.Controls.Add(control, 0, 0);
            return control;
        }
    }
}
