/*
 * Holds the constructor and fields of the interface geometry feature detection panel. These are
 * the controls of its screw channel, plane, corner, thread and external geometry sections, plus
 * the selection, command, font and flag state that the panel's other partial declarations read and
 * write. The constructor sets the panel's font, then runs InitializeComponent, then
 * InitializeThreadData. Most controls form rows of caption label and table panel, and where a
 * length or angle is entered, a numeric control followed by a unit label. Besides the constructor,
 * the one method here creates the shared button tool tip.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using fmHyperDent.Commands;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Settings.Panels;
using fmTable;
using landaRex;
using Sylenix.FmDentalNet;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics3d.PreviewWindow;
using Sylenix.Operation;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.External.Components;
using CustomOpenFileDialog;
using Sylenix.Utils;
using velteZo;
using fmGeo3d;
using fmHyperDent.Components;
using fmHyperDent.Forms;

namespace fmHyperDent.Operations
{
    partial class OperationFeatureDetection_InterfaceGeometryPanel
    {
        public OperationFeatureDetection_InterfaceGeometryPanel()
        {
            // WinForms child controls that set no font of their own inherit this system
            // message-box font from their parent.
            Font = System.Drawing.SystemFonts.MessageBoxFont;
            InitializeComponent();
            InitializeThreadData();
        }

        /// <summary>
        /// Container for components to be disposed with the panel; it stays null unless something
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>The operation panel hosting this one; its state gates the commands started here.</summary>
        private OperationBasePanel mPanelParent;

        /// <summary>
        /// The control fields below are grouped by section, and by their names most input rows pair
        /// a caption Label with a CustomTableLayoutPanel that holds the row's controls.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelOperationImage;
        private System.Windows.Forms.PictureBox pictureBoxScrewChannelImage;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelScrewChannelContent;
        private System.Windows.Forms.Label labelXYOffset;
        private System.Windows.Forms.Label labelPlaneBoundaryType;
        /// <summary>
        /// Screw channel navigator: previous and next buttons, a selected label and a count label
        /// joined by an 'of' label, and a SplitButton, which has a main click area plus a drop-down
        /// arrow.
        /// </summary>
        private System.Windows.Forms.Label labelScrewChannelCount;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelCount;
        private System.Windows.Forms.Label labelContentChannelsSelected;
        private System.Windows.Forms.Label labelContentChannelsCount;
        private System.Windows.Forms.Label labelChannelsOf;
        private System.Windows.Forms.Button buttonChannelsPrev;
        private System.Windows.Forms.Button buttonChannelsNext;
        private fmInterfaceBase.External.Components.SplitButton buttonChannelsAll;
        /// <summary>
        /// Max diameter row: a label for the detected value, a numeric control for the nominal
        /// value, a label for the scaled value and an mm unit label; the min diameter row below
        /// repeats this layout.
        /// </summary>
        private System.Windows.Forms.Label labelMaxDiameter;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelMaxDiameter;
        private System.Windows.Forms.ComboBox comboBoxThread;
        private System.Windows.Forms.CheckBox checkBoxThread;
        private System.Windows.Forms.Label labelContentMaxDiameterDetected;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customNumericUpDownMaxDiameterNominal;
        private System.Windows.Forms.Label labelContentMaxDiameterScaled;
        private System.Windows.Forms.Label labelMaxDiameterMM;
        private System.Windows.Forms.Label labelMinDiameter;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelMinDiameter;
        private System.Windows.Forms.Label labelContentMinDiameterDetected;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customNumericUpDownMinDiameterNominal;
        private System.Windows.Forms.Label labelContentMinDiameterScaled;
        private System.Windows.Forms.Label labelMinDiameterMM;
        /// <summary>
        /// Plane navigator, laid out like the screw channel one but without a SplitButton.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelPlanes;
        private System.Windows.Forms.Label labelPlanesSelected;
        private System.Windows.Forms.Button buttonPlanesPrev;
        private System.Windows.Forms.Button buttonPlanesNext;
        private System.Windows.Forms.Label labelPlanesCount;
        private System.Windows.Forms.Label labelPlanesOf;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelPlaneBoundaryType;
        private System.Windows.Forms.ComboBox comboBoxBoundaryType;
        private System.Windows.Forms.Label labelPlanes;
        private System.Windows.Forms.Label labelCorners;
        /// <summary>
        /// Corner navigator with the same previous, next, selected, count and 'of' controls as the
        /// plane navigator.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelCorners;
        private System.Windows.Forms.Label labelCornersSelected;
        private System.Windows.Forms.Button buttonCornersPrev;
        private System.Windows.Forms.Button buttonCornersNext;
        private System.Windows.Forms.Label labelCornersCount;
        private System.Windows.Forms.Label labelCornersOf;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelXYOffset;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label labelCategory;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelCategory;
        /// <summary>
        /// Search parameter group: a roughness track bar between Rough and Fine end labels, and a
        /// minimum cylinder length row ending in an mm unit label.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxFindScrewChannelParameters;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelFindScrewChannelParameters;
        private fmInterfaceBase.Components.CustomTrackBar trackBarMeshRoughness;
        private System.Windows.Forms.Label labelMeshRoughness;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelRoughness;
        private System.Windows.Forms.Label labelRough;
        private System.Windows.Forms.Label labelFine;
        private System.Windows.Forms.Label labelMinCylinderLength;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelMinCylinderLength;
        private System.Windows.Forms.Label labelMinCylinderLengthMM;
        /// <summary>
        /// Selected channel group; its category can be entered both as a number and through a combo
        /// box, the same pairing the plane category uses further down.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxSelectedScrewChannel;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSelectedScrewChannel;
        private System.Windows.Forms.Label labelHoleCategory;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customUpDownScrewChannelCategory;
        private System.Windows.Forms.ComboBox comboBoxScrewChannelCategory;
        /// <summary>
        /// Interface type section: Explicit and External radio buttons, each matched by a content
        /// table of the same name; the explicit one holds a tab control with plane, corner and
        /// thread pages.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelInterfaceType;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelInterfaceTypeMode;
        private System.Windows.Forms.Label labelInterfaceTypeLine;
        private System.Windows.Forms.Label labelInterfaceType;
        private System.Windows.Forms.RadioButton radioButtonExplicit;
        private System.Windows.Forms.RadioButton radioButtonExternal;
        /// <summary>
        /// Screw channel name hint row, whose value is shown in a CustomCenteredLabel.
        /// </summary>
        private System.Windows.Forms.Label labelScrewChannelNameHintField;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelScrewChannelNameHint;
        private fmInterfaceBase.Components.CustomCenteredLabel labelScrewChannelNameHintValue;
        private System.Windows.Forms.CustomTabControl tabControlExplicit;
        private System.Windows.Forms.TabPage tabPageExplicitPlane;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelExplicitPlane;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customUpDownPlaneCategory;
        private System.Windows.Forms.ComboBox comboBoxPlaneCategory;
        private System.Windows.Forms.TabPage tabPageExplicitCorner;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelExplicitCorner;
        private System.Windows.Forms.TabPage tabPageExplicitThread;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelExplicitThread;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelInterfaceGeometryExplicit;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelInterfaceGeometryExternal;
        /// <summary>
        /// External geometry file row: a CustomTextBox for the file, plus buttons to remove it,
        /// view it and pick it.
        /// </summary>
        private System.Windows.Forms.Label labelInterfaceGeometryExternalFile;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelInterfaceGeometryExternalFile;
        private fmInterfaceBase.Components.CustomTextBox textBoxInterfaceGeometryExternalFile;
        private System.Windows.Forms.Button buttonInterfaceGeometryExternalRemove;
        private System.Windows.Forms.Button buttonInterfaceGeometryExternalView;
        private System.Windows.Forms.Button buttonInterfaceGeometryExternalFile;
        /// <summary>
        /// Positioning of the external geometry: a NavigationPanel, a translation button and a
        /// rotation SplitButton.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxInterfaceGeometryExternalPosition;
        private fmHyperDent.Components.NavigationPanel navigationPanel;
        private System.Windows.Forms.Button buttonAOATranslation;
        private fmInterfaceBase.External.Components.SplitButton buttonAOARotation;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customUpDownXYOffset;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customUpDownShortestCylinder;
        /// <summary>
        /// Thread offset rows for the begin and the end, each a numeric control followed by an mm
        /// unit label.
        /// </summary>
        private System.Windows.Forms.Label labelThreadOffsetBegin;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelThreadOffsetBegin;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customNumericUpDownControlThreadOffsetBegin;
        private System.Windows.Forms.Label labelThreadOffsetBeginMM;
        private System.Windows.Forms.Label labelThreadOffsetEnd;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelThreadOffsetEnd;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customNumericUpDownControlThreadOffsetEnd;
        private System.Windows.Forms.Label labelThreadOffsetEndMM;
        /// <summary>
        /// External geometry XY offset row, with its own numeric control and mm label, separate
        /// from customUpDownXYOffset.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelInterfaceGeometryExternalGeo;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelInterfaceGeometryExternalXYOffset;
        private System.Windows.Forms.Label labelInterfaceGeometryExternalGeoXYOffset;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customUpDownExtGeoXYOffset;
        private System.Windows.Forms.Label labelInterfaceGeometryExternalGeoXYOffsetMM;
        /// <summary>
        /// Angled screw channel options: a check box for the angled channel with an angle shown in
        /// degrees, and two check boxes with labels about the cavity cylinder.
        /// </summary>
        private System.Windows.Forms.Label labelIsAngledScrewChannel;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelAngledScrewChannel;
        private System.Windows.Forms.CheckBox checkboxAngledScrewChannel;
        private System.Windows.Forms.Label labelAngledScrewChannelAngle;
        private System.Windows.Forms.Label labelAngledScrewChannelAngleDeg;
        private System.Windows.Forms.CheckBox checkboxAngledScrewChannelWithoutCavityCylinderParam;
        private System.Windows.Forms.Label labelAngledScrewChannelWithoutCavityCylinderParam;
        private System.Windows.Forms.CheckBox checkboxAngledScrewChannelWithoutCavityCylinder;
        private System.Windows.Forms.Label labelAngledScrewChannelWithoutCavityCylinder;
        /// <summary>
        /// Deflection rows: inner and outer heights in mm and a maximum deflection angle in
        /// degrees, each a numeric control with its unit label.
        /// </summary>
        private System.Windows.Forms.Label labelInnerDeflectionHeight;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelInnerDeflectionHeight;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customNumericUpDownControlInnerDeflectionHeight;
        private System.Windows.Forms.Label labelInnerDeflectionHeightMM;
        private System.Windows.Forms.Label labelOuterDeflectionHeight;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelOuterDeflectionHeight;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customNumericUpDownControlOuterDeflectionHeight;
        private System.Windows.Forms.Label labelOuterDeflectionHeightMM;
        private System.Windows.Forms.Label labelMaxDeflectionAngle;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelMaxDeflectionAngle;
        private fmInterfaceBase.Components.CustomNumericUpDownControl customNumericUpDownControlMaxDeflectionAngle;
        private System.Windows.Forms.Label labelMaxDeflectionAngleDeg;
        /// <summary>
        /// Minimized hole row, holding a single check box.
        /// </summary>
        private System.Windows.Forms.Label labelMinimizedHole;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelMinimizedHole;
        private System.Windows.Forms.CheckBox checkboxMinimizedHole;

        // Declared here with the controls; used by the other halves of the class.
        private Sylenix.Dental.NestedPart mSelectedPart;
        /// <summary>
        /// The current screw channel and the list of selected ones are separate fields; both start
        /// null.
        /// </summary>
        private Sylenix.Dental.ScrewChannel mSelectedScrewChannel;
        private System.Collections.Generic.List<Sylenix.Dental.ScrewChannel> mSelectedScrewChannels;
        /// <summary>
        /// The Command object the panel works with; null until assigned.
        /// </summary>
        private fmInterfaceBase.Commands.Command mCmd;
        /// <summary>
        /// mToolTip is created in InitializeAdditionalButtons; toolTipTextbox is a second, separate
        /// ToolTip field.
        /// </summary>
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.ToolTip toolTipTextbox;
        /// <summary>
        /// Regular and italic fonts, null until assigned; Font objects hold GDI handles and are
        /// disposable.
        /// </summary>
        private System.Drawing.Font mRegularFont;
        private System.Drawing.Font mItalFont;
        /// <summary>
        /// These flags start false: plane detection is not allowed, and the panel is neither active
        /// nor in build mode until code sets them.
        /// </summary>
        private bool mAllowPlaneDetectFunctionality;
        private bool isActive;
        private bool isInBuildMode;
        // set while the panel fills these controls from the model, so their handlers write nothing back
        private bool mDisableXYOffset_ValueChanged;
        private bool mDisablePlaneCategory_ValueChanged;
        private bool mComboBoxBoundaryType_ValueChanged;

        /// <summary>
        /// Creates the tool tip of the panel's buttons.
        /// </summary>
        private void InitializeAdditionalButtons()
        {
            // mToolTip stays null until this runs, so code that sets button tips through it must
            // run after this call.
            mToolTip = CustomToolTip.CreateCommonToolTip();
        }
    }
}
