/*
 * A settings dialog for editing connector parameters across four layouts (single object, bridge
 * object, upper denture and lower denture), each with its own table of numeric spin boxes and
 * combo boxes. The constructor fixes the order of the work. First the designer controls are built
 * and the spin boxes are inserted into their table cells. Then the table heights are measured and
 * the form height is computed from them. After that the part-type, strategy and shape combo boxes
 * are filled, text is translated, and rows of the middle panel are hidden. The part-type combo box
 * shows an ObjectTypeListView as its drop-down, which is built from the mFilteredPartTypes list.
 * Its items follow that view's AllPartTypes order, so a combo index and a list-view index refer to
 * the same part type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CustomComboBox;

using fmHyperDent.Dialogs.Object;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;

using Sylenix.Dental;

namespace fmHyperDent.Settings.Dialogs
{
	public partial class ElementTypeConnectorEditingDialog : Form
	{
		#region construction 

		/// <summary>
		/// The steps below depend on their order: later steps read the layout and controls that
		/// earlier steps create, and the height is computed before any rows are hidden.
		/// </summary>
		public ElementTypeConnectorEditingDialog()
		{
			// The system message-box font is assigned before InitializeComponent, so the
			// designer-built controls are laid out with it from the start.
			Font = SystemFonts.MessageBoxFont;

			InitializeComponent();
			// This must follow InitializeComponent because it adds controls into table panels
			// created there; before that call those panel fields are still null.
			InitializeNumericUpDown();

			Globals.SetLabelFont(this);

			// Each layout's height is measured after its spin boxes were inserted, so the stored
			// values include those controls, and it is kept in a field.
			height_UpperDenture = landaRex.ControlUtil.GetTableAbsoluteHeight(this.CustomTableLayoutPanelUpperDenture);
			height_LowerDenture = landaRex.ControlUtil.GetTableAbsoluteHeight(this.CustomTableLayoutPanelLowerDenture);
			height_SingleObject = landaRex.ControlUtil.GetTableAbsoluteHeight(this.CustomTableLayoutPanelSingleObject);
			height_BridgeObject = landaRex.ControlUtil.GetTableAbsoluteHeight(this.CustomTableLayoutPanelBridgeObject);

			// Row 1 of the main panel is pinned to the bridge layout's height, so the main-panel
			// height measured next reserves exactly that much for the layout area.
			this.CustomTableLayoutPanelMain.RowStyles[1] = new RowStyle(SizeType.Absolute, height_BridgeObject);

			// The form height is the sum of the title bar, the main table and the vertical margin
			// and padding, e.g. 23 + 410 + 6 + 0 = 439 pixels.
			int heightMainPanel = (int)Math.Round(landaRex.ControlUtil.GetTableAbsoluteHeight(this.CustomTableLayoutPanelMain));
			int heightTitleBar = landaRex.ControlUtil.GetTitleBarHeight(this);
			int heightMargin = this.Margin.Vertical + this.Padding.Vertical;

			int height = heightTitleBar + heightMainPanel + heightMargin;

			this.Height = height;

			// A fixed tool-window border keeps the user from resizing the computed height.
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			
			// The list must exist before GetPartTypes, which hands this same instance to the
			// ObjectTypeListView constructor.
			mFilteredPartTypes = new List<IPartType>();

			GetPartTypes();
			GetStrategyTypes();
			GetShapeTypes();

			MultiLanguageUtil.TranslateCtrl(this);

			//attention: has to be after MultiLanguageUtil.TranslateCtrl because of tooltip translation 
			TranslateDynamicDisplayedText();

			// Rows 0 to 3 of the middle panel start hidden; the form height above was already
			// computed with them present.
			landaRex.ControlUtil.SetTableRowVisibility(this.CustomTableLayoutPanelMiddle, 0, 0, false);
			landaRex.ControlUtil.SetTableRowVisibility(this.CustomTableLayoutPanelMiddle, 1, 0, false);
			landaRex.ControlUtil.SetTableRowVisibility(this.CustomTableLayoutPanelMiddle, 2, 0, false);
			landaRex.ControlUtil.SetTableRowVisibility(this.CustomTableLayoutPanelMiddle, 3, 0, false);
		}

		/// <summary>
		/// Translates the four layout panels and the group-size and pin-distance labels and panels
		/// explicitly, in addition to the whole-form pass made in the constructor.
		/// </summary>
		void TranslateDynamicDisplayedText()
		{
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelSingleObject);
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelBridgeObject);
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelUpperDenture);
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelLowerDenture);

			MultiLanguageUtil.TranslateCtrl(this.labelSingleObjectGroupSize);
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelSingleObjectGroupSize);
			MultiLanguageUtil.TranslateCtrl(this.labelSingleObjectPinDistance);
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelSingleObjectPinDistance);

			MultiLanguageUtil.TranslateCtrl(this.labelUpperDentureGroupSize);
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelUpperDentureGroupSize);
			MultiLanguageUtil.TranslateCtrl(this.labelUpperDenturePinDistance);
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelUpperDenturePinDistance);

			MultiLanguageUtil.TranslateCtrl(this.labelLowerDentureGroupSize);
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelLowerDentureGroupSize);
			MultiLanguageUtil.TranslateCtrl(this.labelLowerDenturePinDistance);
			MultiLanguageUtil.TranslateCtrl(this.CustomTableLayoutPanelLowerDenturePinDistance);
		}

		/// <summary>
		/// Builds one spin box 100 pixels wide and one pixel taller than its default, and places it
		/// in cell (0,0) of the given panel when the panel is not null. It applies the standard
		/// numeric defaults and stores the identifier in Tag. The control is returned even when it
		/// was not placed anywhere, and being virtual, a subclass can change how spin boxes are
		/// made.
		/// </summary>
		protected virtual CustomNumericUpDownControl CreateNumericUpDown(CustomTableLayoutPanel tableLayoutPanel, string identifier)
		{
			CustomNumericUpDownControl upDownCtrl = new CustomNumericUpDownControl();
			
			const int smallestWidth = 100;

			// 100 is only the starting width; the left-right anchor set below stretches the
			// control to the width of its column.
			upDownCtrl.Size = new Size(smallestWidth, upDownCtrl.Size.Height + 1);

			if(tableLayoutPanel != null)
			{
				tableLayoutPanel.Controls.Add(upDownCtrl, 0, 0);
			}

			upDownCtrl.Anchor = AnchorStyles.Left | AnchorStyles.Right;

			// The defaults are applied here and callers override only what differs, so any
			// property a caller leaves alone keeps these values.
			InitializeStdNumericUpDown(upDownCtrl);

			upDownCtrl.Tag = identifier;

			return upDownCtrl;
		}

		/// <summary>
		/// Standard settings are a range of 0 to 9999999999 with a step of 1, two decimal places
		/// and float validation; a null control is ignored.
		/// </summary>
		protected virtual void InitializeStdNumericUpDown(CustomNumericUpDownControl upDownCtrl)
		{
			if(upDownCtrl != null)
			{
				upDownCtrl.Minimum = 0.00M;
				upDownCtrl.Maximum = 9999999999.00M;
				upDownCtrl.Increment = 1.00M;
				upDownCtrl.DecimalPlaces = 2;
				upDownCtrl.ValMode = CustomNumericUpDownControl.ValidationMode.Float;
			}
		}

		/// <summary>
		/// Creates every spin box, each with an empty tag, and narrows its range. Angles are
		/// integers from 0 to 40, and group sizes are integers of at least 1. Sizes, widths and pin
		/// distances start at 0.1 with a step of 0.1. Distances to the preparation may go down to
		/// -10. Every maximum except the angles is raised to decimal.MaxValue.
		/// </summary>
		void InitializeNumericUpDown()
		{
			mCustomUpDownSingleObjectAngle = CreateNumericUpDown(this.CustomTableLayoutPanelSingleObjectAngle, String.Empty);
			// Angle spin boxes switch to whole numbers (zero decimals, integer validation), so for
			// example 12.5 cannot be entered; the limit is 40.
			mCustomUpDownSingleObjectAngle.Minimum = 0;
			mCustomUpDownSingleObjectAngle.Maximum = 40;
			mCustomUpDownSingleObjectAngle.Increment = 1;
			mCustomUpDownSingleObjectAngle.DecimalPlaces = 0;
			mCustomUpDownSingleObjectAngle.ValMode = CustomNumericUpDownControl.ValidationMode.Integer;

			mCustomUpDownSingleObjectSize = CreateNumericUpDown(this.CustomTableLayoutPanelSingleObjectDiameter, String.Empty);
			// The size keeps the two decimal places and float validation from the standard
			// defaults; only the range and step change, so 0.1, 0.2, and so on are reachable with
			// the arrows.
			mCustomUpDownSingleObjectSize.Minimum = 0.1M;
			mCustomUpDownSingleObjectSize.Maximum = decimal.MaxValue;
			mCustomUpDownSingleObjectSize.Increment = 0.1M;

			mCustomUpDownSingleObjectWidth = CreateNumericUpDown(this.CustomTableLayoutPanelSingleObjectWidth, String.Empty);
			mCustomUpDownSingleObjectWidth.Minimum = 0.1M;
			mCustomUpDownSingleObjectWidth.Maximum = decimal.MaxValue;
			mCustomUpDownSingleObjectWidth.Increment = 0.1M;

			mCustomUpDownSingleObjectDistToPrep = CreateNumericUpDown(this.CustomTableLayoutPanelSingleObjectDistToPrep, String.Empty);
			// The distance to the preparation is the only value allowed below zero, down to -10,
			// stepping by 0.1.
			mCustomUpDownSingleObjectDistToPrep.Minimum = -10;
			mCustomUpDownSingleObjectDistToPrep.Maximum = decimal.MaxValue;
			mCustomUpDownSingleObjectDistToPrep.Increment = 0.1M;

			mCustomUpDownSingleObjectGroupSize = CreateNumericUpDown(this.CustomTableLayoutPanelSingleObjectGroupSize, String.Empty);
			// A group size is a whole count starting at 1, so zero groups cannot be entered.
			mCustomUpDownSingleObjectGroupSize.Minimum = 1;
			mCustomUpDownSingleObjectGroupSize.Maximum = decimal.MaxValue;
			mCustomUpDownSingleObjectGroupSize.Increment = 1;
			mCustomUpDownSingleObjectGroupSize.DecimalPlaces = 0;
			mCustomUpDownSingleObjectGroupSize.ValMode = CustomNumericUpDownControl.ValidationMode.Integer;

			mCustomUpDownSingleObjectPinDistance = CreateNumericUpDown(this.CustomTableLayoutPanelSingleObjectPinDistance, String.Empty);
			mCustomUpDownSingleObjectPinDistance.Minimum = 0.1M;
			mCustomUpDownSingleObjectPinDistance.Maximum = decimal.MaxValue;
			mCustomUpDownSingleObjectPinDistance.Increment = 0.1M;

			mCustomUpDownBridgeObjectAngle = CreateNumericUpDown(this.CustomTableLayoutPanelBridgeObjectAngle, String.Empty);
			mCustomUpDownBridgeObjectAngle.Minimum = 0;
			mCustomUpDownBridgeObjectAngle.Maximum = 40;
			mCustomUpDownBridgeObjectAngle.Increment = 1;
			mCustomUpDownBridgeObjectAngle.DecimalPlaces = 0;
			mCustomUpDownBridgeObjectAngle.ValMode = CustomNumericUpDownControl.ValidationMode.Integer;

			mCustomUpDownBridgeObjectSize = CreateNumericUpDown(this.CustomTableLayoutPanelBridgeObjectDiameter, String.Empty);
			mCustomUpDownBridgeObjectSize.Minimum = 0.1M;
			mCustomUpDownBridgeObjectSize.Maximum = decimal.MaxValue;
			mCustomUpDownBridgeObjectSize.Increment = 0.1M;

			mCustomUpDownBridgeObjectWidth = CreateNumericUpDown(this.CustomTableLayoutPanelBridgeObjectWidth, String.Empty);
			mCustomUpDownBridgeObjectWidth.Minimum = 0.1M;
			mCustomUpDownBridgeObjectWidth.Maximum = decimal.MaxValue;
			mCustomUpDownBridgeObjectWidth.Increment = 0.1M;

			mCustomUpDownBridgeObjectDistToPrep = CreateNumericUpDown(this.CustomTableLayoutPanelBridgeObjectDistToPrep, String.Empty);
			mCustomUpDownBridgeObjectDistToPrep.Minimum = -10;
			mCustomUpDownBridgeObjectDistToPrep.Maximum = decimal.MaxValue;
			mCustomUpDownBridgeObjectDistToPrep.Increment = 0.1M;

			// The bridge layout has four pin-distance boxes (inner, outer and their S variants),
			// all with the same 0.1 minimum and step.
			mCustomUpDownBridgeObjectPinDistanceInner = CreateNumericUpDown(this.CustomTableLayoutPanelBridgeObjectPinDistanceInner, String.Empty);
			mCustomUpDownBridgeObjectPinDistanceInner.Minimum = 0.1M;
			mCustomUpDownBridgeObjectPinDistanceInner.Maximum = decimal.MaxValue;
			mCustomUpDownBridgeObjectPinDistanceInner.Increment = 0.1M;

			mCustomUpDownBridgeObjectPinDistanceOuter = CreateNumericUpDown(this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter, String.Empty);
			mCustomUpDownBridgeObjectPinDistanceOuter.Minimum = 0.1M;
			mCustomUpDownBridgeObjectPinDistanceOuter.Maximum = decimal.MaxValue;
			mCustomUpDownBridgeObjectPinDistanceOuter.Increment = 0.1M;

			mCustomUpDownBridgeObjectPinDistanceInnerS = CreateNumericUpDown(this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS, String.Empty);
			mCustomUpDownBridgeObjectPinDistanceInnerS.Minimum = 0.1M;
			mCustomUpDownBridgeObjectPinDistanceInnerS.Maximum = decimal.MaxValue;
			mCustomUpDownBridgeObjectPinDistanceInnerS.Increment = 0.1M;

			mCustomUpDownBridgeObjectPinDistanceOuterS = CreateNumericUpDown(this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS, String.Empty);
			mCustomUpDownBridgeObjectPinDistanceOuterS.Minimum = 0.1M;
			mCustomUpDownBridgeObjectPinDistanceOuterS.Maximum = decimal.MaxValue;
			mCustomUpDownBridgeObjectPinDistanceOuterS.Increment = 0.1M;

			mCustomUpDownUpperDentureAngle = CreateNumericUpDown(this.CustomTableLayoutPanelUpperDentureAngle, String.Empty);
			mCustomUpDownUpperDentureAngle.Minimum = 0;
			mCustomUpDownUpperDentureAngle.Maximum = 40;
			mCustomUpDownUpperDentureAngle.Increment = 1;
			mCustomUpDownUpperDentureAngle.DecimalPlaces = 0;
			mCustomUpDownUpperDentureAngle.ValMode = CustomNumericUpDownControl.ValidationMode.Integer;

			mCustomUpDownUpperDentureSize = CreateNumericUpDown(this.CustomTableLayoutPanelUpperDentureDiameter, String.Empty);
			mCustomUpDownUpperDentureSize.Minimum = 0.1M;
			mCustomUpDownUpperDentureSize.Maximum = decimal.MaxValue;
			mCustomUpDownUpperDentureSize.Increment = 0.1M;

			mCustomUpDownUpperDentureWidth = CreateNumericUpDown(this.CustomTableLayoutPanelUpperDentureWidth, String.Empty);
			mCustomUpDownUpperDentureWidth.Minimum = 0.1M;
			mCustomUpDownUpperDentureWidth.Maximum = decimal.MaxValue;
			mCustomUpDownUpperDentureWidth.Increment = 0.1M;

			mCustomUpDownUpperDentureDistToPrep = CreateNumericUpDown(this.CustomTableLayoutPanelUpperDentureDistToPrep, String.Empty);
			mCustomUpDownUpperDentureDistToPrep.Minimum = -10;
			mCustomUpDownUpperDentureDistToPrep.Maximum = decimal.MaxValue;
			mCustomUpDownUpperDentureDistToPrep.Increment = 0.1M;

			mCustomUpDownUpperDentureGroupSize = CreateNumericUpDown(this.CustomTableLayoutPanelUpperDentureGroupSize, String.Empty);
			mCustomUpDownUpperDentureGroupSize.Minimum = 1;
			mCustomUpDownUpperDentureGroupSize.Maximum = decimal.MaxValue;
			mCustomUpDownUpperDentureGroupSize.Increment = 1;
			mCustomUpDownUpperDentureGroupSize.DecimalPlaces = 0;
			mCustomUpDownUpperDentureGroupSize.ValMode = CustomNumericUpDownControl.ValidationMode.Integer;

			mCustomUpDownUpperDenturePinDistance = CreateNumericUpDown(this.CustomTableLayoutPanelUpperDenturePinDistance, String.Empty);
			mCustomUpDownUpperDenturePinDistance.Minimum = 0.1M;
			mCustomUpDownUpperDenturePinDistance.Maximum = decimal.MaxValue;
			mCustomUpDownUpperDenturePinDistance.Increment = 0.1M;

			mCustomUpDownLowerDentureAngle = CreateNumericUpDown(this.CustomTableLayoutPanelLowerDentureAngle, String.Empty);
			mCustomUpDownLowerDentureAngle.Minimum = 0;
			mCustomUpDownLowerDentureAngle.Maximum = 40;
			mCustomUpDownLowerDentureAngle.Increment = 1;
			mCustomUpDownLowerDentureAngle.DecimalPlaces = 0;
			mCustomUpDownLowerDentureAngle.ValMode = CustomNumericUpDownControl.ValidationMode.Integer;

			mCustomUpDownLowerDentureSize = CreateNumericUpDown(this.CustomTableLayoutPanelLowerDentureDiameter, String.Empty);
			mCustomUpDownLowerDentureSize.Minimum = 0.1M;
			mCustomUpDownLowerDentureSize.Maximum = decimal.MaxValue;
			mCustomUpDownLowerDentureSize.Increment = 0.1M;

			mCustomUpDownLowerDentureWidth = CreateNumericUpDown(this.CustomTableLayoutPanelLowerDentureWidth, String.Empty);
			mCustomUpDownLowerDentureWidth.Minimum = 0.1M;
			mCustomUpDownLowerDentureWidth.Maximum = decimal.MaxValue;
			mCustomUpDownLowerDentureWidth.Increment = 0.1M;

			mCustomUpDownLowerDentureDistToPrep = CreateNumericUpDown(this.CustomTableLayoutPanelLowerDentureDistToPrep, String.Empty);
			mCustomUpDownLowerDentureDistToPrep.Minimum = -10;
			mCustomUpDownLowerDentureDistToPrep.Maximum = decimal.MaxValue;
			mCustomUpDownLowerDentureDistToPrep.Increment = 0.1M;

			// Unlike the upper denture, the lower denture has a separate inner group size in
			// addition to its plain group size.
			mCustomUpDownLowerDentureGroupSizeInner = CreateNumericUpDown(this.CustomTableLayoutPanelLowerDentureGroupSizeInner, String.Empty);
			mCustomUpDownLowerDentureGroupSizeInner.Minimum = 1;
			mCustomUpDownLowerDentureGroupSizeInner.Maximum = decimal.MaxValue;
			mCustomUpDownLowerDentureGroupSizeInner.Increment = 1;
			mCustomUpDownLowerDentureGroupSizeInner.DecimalPlaces = 0;
			mCustomUpDownLowerDentureGroupSizeInner.ValMode = CustomNumericUpDownControl.ValidationMode.Integer;

			mCustomUpDownLowerDentureGroupSize = CreateNumericUpDown(this.CustomTableLayoutPanelLowerDentureGroupSize, String.Empty);
			mCustomUpDownLowerDentureGroupSize.Minimum = 1;
			mCustomUpDownLowerDentureGroupSize.Maximum = decimal.MaxValue;
			mCustomUpDownLowerDentureGroupSize.Increment = 1;
			mCustomUpDownLowerDentureGroupSize.DecimalPlaces = 0;
			mCustomUpDownLowerDentureGroupSize.ValMode = CustomNumericUpDownControl.ValidationMode.Integer;

			mCustomUpDownLowerDenturePinDistanceInner = CreateNumericUpDown(this.CustomTableLayoutPanelLowerDenturePinDistanceInner, String.Empty);
			mCustomUpDownLowerDenturePinDistanceInner.Minimum = 0.1M;
			mCustomUpDownLowerDenturePinDistanceInner.Maximum = decimal.MaxValue;
			mCustomUpDownLowerDenturePinDistanceInner.Increment = 0.1M;

			mCustomUpDownLowerDenturePinDistance = CreateNumericUpDown(this.CustomTableLayoutPanelLowerDenturePinDistance, String.Empty);
			mCustomUpDownLowerDenturePinDistance.Minimum = 0.1M;
			mCustomUpDownLowerDenturePinDistance.Maximum = decimal.MaxValue;
			mCustomUpDownLowerDenturePinDistance.Increment = 0.1M;
		}

		/// <summary>
		/// Appends to the same list instance that was passed to the ObjectTypeListView during
		/// construction; repeated calls add duplicates, and a null argument makes AddRange throw
		/// ArgumentNullException.
		/// </summary>
		public void SetFilteredPartTypes(List<IPartType> filteredPartTypes)
		{
			mFilteredPartTypes.AddRange(filteredPartTypes);
		}

		void GetPartTypes()
		{
			comboBoxPartType.AllowResizeDropDown = true;
			comboBoxPartType.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.FixedStandard;
			// The drop-down is half the combo box's current width by 200 pixels tall; for example,
			// a 300-pixel combo gives a 150 × 200 drop-down.
			comboBoxPartType.DropSize = new Size((comboBoxPartType.Width / 2), 200);

			this.comboBoxPartType.TabIndex = 0;
			this.comboBoxPartType.FormattingEnabled = true;
			this.comboBoxPartType.Name = "comboBoxType";

			// Opening the combo box syncs the list view's selection to the combo's current index.
			this.comboBoxPartType.DropDown += new EventHandler(comboBoxPartType_DropDown);

			mObjectTypeListView = new ObjectTypeListView(mFilteredPartTypes);

			mObjectTypeListView.Dock = DockStyle.Fill;

			// -1 starts the list view with no selection.
			mObjectTypeListView.SetSelectedIndex(-1);

			mObjectTypeListView.ObjectListView.CellToolTipShowing += olv_CellToolTipShowing;
			mObjectTypeListView.ObjectListView.SelectedIndexChanged += olv_SelectedIndexChanged;

			comboBoxPartType.DropDownControl = mObjectTypeListView;

			// Removing before adding keeps the handler subscribed once, even if this method runs
			// more than once.
			comboBoxPartType.SelectedIndexChanged -= cb_SelectedIndexChanged;
			comboBoxPartType.SelectedIndexChanged += cb_SelectedIndexChanged;

			// Items are added in AllPartTypes order, so combo index i shows mPartTypes[i]; a null
			// or empty array leaves the combo box empty.
			mPartTypes = mObjectTypeListView.AllPartTypes;

			if (mPartTypes != null && mPartTypes.Length > 0)
			{
				foreach (IPartType objectType in mPartTypes)
				{
					comboBoxPartType.Items.Add(objectType.DisplayString);
				}
			}
		}

		/// <summary>
		/// Each strategy combo box holds index 0 = count of connectors and index 1 = distance
		/// between connectors, in the same order on every layout. The selection is cleared before
		/// the handler is attached, so setting -1 does not raise it.
		/// </summary>
		void GetStrategyTypes()
		{
			comboBoxSingleObjectStrategyType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_CountOfConnectors", "count of connectors"));
			comboBoxSingleObjectStrategyType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_DistanceBetweenConnectors", "distance between connectors"));
			comboBoxSingleObjectStrategyType.SelectedIndex = -1;
			comboBoxSingleObjectStrategyType.SelectedIndexChanged += ComboBoxSingleObjectStrategyTypes_SelectedIndexChanged;

			comboBoxUpperDentureStrategyType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_CountOfConnectors", "count of connectors"));
			comboBoxUpperDentureStrategyType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_DistanceBetweenConnectors", "distance between connectors"));
			comboBoxUpperDentureStrategyType.SelectedIndex = -1;
			comboBoxUpperDentureStrategyType.SelectedIndexChanged += ComboBoxUpperDentureStrategyTypes_SelectedIndexChanged;

			comboBoxLowerDentureStrategyType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_CountOfConnectors", "count of connectors"));
			comboBoxLowerDentureStrategyType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_DistanceBetweenConnectors", "distance between connectors"));
			comboBoxLowerDentureStrategyType.SelectedIndex = -1;
			comboBoxLowerDentureStrategyType.SelectedIndexChanged += ComboBoxLowerDentureStrategyTypes_SelectedIndexChanged;
		}

		/// <summary>
		/// Each shape combo box holds index 0 = circle, 1 = ellipse and 2 = oval, in the same order
		/// on all four layouts. As with the strategies, -1 is set before subscribing, so no handler
		/// runs during setup.
		/// </summary>
		void GetShapeTypes()
		{
			comboBoxSingleObjectShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Circle", "circle"));
			comboBoxSingleObjectShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Ellipse", "ellipse"));
			comboBoxSingleObjectShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Oval", "oval"));
			comboBoxSingleObjectShapeType.SelectedIndex = -1;
			comboBoxSingleObjectShapeType.SelectedIndexChanged += ComboBoxSingleObjectShapeTypes_SelectedIndexChanged;

			comboBoxBridgeObjectShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Circle", "circle"));
			comboBoxBridgeObjectShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Ellipse", "ellipse"));
			comboBoxBridgeObjectShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Oval", "oval"));
			comboBoxBridgeObjectShapeType.SelectedIndex = -1;
			comboBoxBridgeObjectShapeType.SelectedIndexChanged += ComboBoxBridgeObjectShapeTypes_SelectedIndexChanged;

			comboBoxUpperDentureShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Circle", "circle"));
			comboBoxUpperDentureShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Ellipse", "ellipse"));
			comboBoxUpperDentureShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Oval", "oval"));
			comboBoxUpperDentureShapeType.SelectedIndex = -1;
			comboBoxUpperDentureShapeType.SelectedIndexChanged += ComboBoxUpperDentureShapeTypes_SelectedIndexChanged;

			comboBoxLowerDentureShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Circle", "circle"));
			comboBoxLowerDentureShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Ellipse", "ellipse"));
			comboBoxLowerDentureShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Oval", "oval"));
			comboBoxLowerDentureShapeType.SelectedIndex = -1;
			comboBoxLowerDentureShapeType.SelectedIndexChanged += ComboBoxLowerDentureShapeTypes_SelectedIndexChanged;
		}

		/// <summary>
		/// This relies on combo items and list-view rows sharing one order, so the opened list
		/// highlights the current part type; -1 clears the highlight.
		/// </summary>
		void comboBoxPartType_DropDown(object sender, EventArgs e)
		{
			mObjectTypeListView.SetSelectedIndex(comboBoxPartType.SelectedIndex);
		}

		#endregion

		#region eventhandling

		/// <summary>
		/// Every cell of the drop-down list shows the same translated tooltip, whatever row or
		/// column is hovered.
		/// </summary>
		void olv_CellToolTipShowing(object sender, BrightIdeasSoftware.ToolTipShowingEventArgs e)
		{
			e.Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_PartMessages_ClickToolTip", "Click to assign preselection part type");
		}

		#endregion
	}
}
