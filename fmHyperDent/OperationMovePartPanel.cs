/*
 * Provides a docked WinForms panel that drives a MovePart command. Its arrow buttons translate,
 * rotate and tilt the selected parts by a step the user sets, which a X10 box can multiply by ten.
 * The constructor builds the layout, the step inputs and a view toolbar, sizes the panel through
 * BasisHeight and subscribes to the command's events; InitializePartControl then hooks the model
 * view's SceneDraw, so the enabled state of every button is recomputed from the current view plane
 * and the parts' locks. Each button press first switches off dependent updates on the command and
 * enables Apply; Apply switches them back on and triggers the applied notification. An optional
 * information group, governed by one static flag shared by all instances, shows the height and
 * insertion-direction angles of a single selected part.
 */
using Sylenix.Dental;
using Sylenix.Geo;
using fmHyperDent.Commands;
using fmHyperDent.AppLogic;
using fmHyperDentAPI.AppLogic;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Toolbars;
using landaRex;
using fmUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Color = System.Drawing.Color;
using ApplicationCommand = fmInterfaceBase.Commands;

namespace fmHyperDent
{
  /// <summary>
  /// Builds on OperationBasePanel, which supplies panelDerivedEditable, buttonAccept, mModelView,
  /// the base BasisHeight and the accept and close-down plumbing that this class extends.
  /// </summary>
  public class OperationMovePartPanel : OperationBasePanel
  {
    /// <summary>
    /// Shared by every instance because it is static. BasisHeight reads it to show or collapse row
    /// 5 of the parameters table, and AttachToPart and OnMovePartModificationApplied read it to
    /// decide whether UpdateInfo runs. A change takes effect only at the next read, so flipping it
    /// while a panel is open leaves that panel's layout as it is until BasisHeight is read again.
    /// </summary>
    public static bool sShowPartInfoInPanel = false;

    /// <summary>
    /// The builder, bit array and fallback strip are static, so all panels share them.
    /// InitializeViewToolbar creates each of them at most once, and a strip built here is reused
    /// rather than rebuilt.
    /// </summary>
    private static UIToolBuilder mUIToolBuilder = null;
    private static BitArray mItemBitArray = null;
    /// <summary>
    /// Used only when the application form offers no "moveToolbar" strip. The single instance is
    /// moved between panels by Controls.Add, because a WinForms control can have only one parent at
    /// a time.
    /// </summary>
    private static ToolStrip mToolStripStaticView = null;
    /// <summary>
    /// Per-instance tooltip provider for the rotate buttons and the angle labels. Dispose clears
    /// and disposes it.
    /// </summary>
    private ToolTip mToolTip = null;

    /// <summary>
    /// Owner name passed to every ItemGroup that makes up the fallback view toolbar.
    /// </summary>
    private const string sToolStrip = "ToolStrip";
    /// <summary>
    /// Whichever strip this panel currently hosts in the view group, either the application's own
    /// or the shared fallback. CloseDown takes it out of the view table again.
    /// </summary>
    private ToolStrip mToolStripView = null;

    /// <summary>
    /// Backing field for Command. Once a MovePart is found it stays cached for the life of the
    /// panel.
    /// </summary>
    private MovePart mCommand = null;

    /// <summary>
    /// Outer grid placed in panelDerivedEditable: row 0 holds the operation image, rows 1 to 5 hold
    /// the View, Translate, Rotate, Tilt and Information groups, and row 6 is a 4-pixel spacer.
    /// </summary>
    private CustomTableLayoutPanel CustomTableLayoutPanelParameters;
    private PictureBox pictureBoxMovePart;
    private GroupBox groupBoxView;
    private CustomTableLayoutPanel CustomTableLayoutPanelView;
    private PictureBox pictureBoxView;
    private Label labelView;

    private GroupBox groupBoxInfo;
    private CustomTableLayoutPanel CustomTableLayoutPanelInfo;
    private CustomTableLayoutPanel CustomTableLayoutPanel_AngleInsertDirAxis;
    private Label label_PartHeight;
    private Label value_PartHeight;
    private Label unit_PartHeight;
    private Label label_AngleInsertDirTitle;
    private Label label_AngleInsertDirX;
    private Label label_AngleInsertDirY;
    private Label label_AngleInsertDirZ;
    private Label value_AngleInsertDirX;
    private Label value_AngleInsertDirY;
    private Label value_AngleInsertDirZ;
    private Label degree_AngleInsertDir;

    private GroupBox groupBoxTranslate;
    private CustomTableLayoutPanel CustomTableLayoutPanelTranslate;
    private CustomTableLayoutPanel CustomTableLayoutPanelTranslate_Navigation;
    private CustomButton buttonTranslateUp;
    private CustomButton buttonTranslateLeft;
    private CustomButton buttonTranslateRight;
    private CustomButton buttonTranslateDown;
    private CustomTableLayoutPanel CustomTableLayoutPanelTranslate_Parametrization;
    private Label labelTranslate_OffsetIncrement;
    private CheckBox checkBoxTranslate_10Offset;
    /// <summary>
    /// The control placed in the layout is the one InitializeNumericUpDown creates, which replaces
    /// the instance assigned in OnCreateInstances.
    /// </summary>
    private CustomNumericUpDownControl mCustomUpDownTranslate_OffsetIncrement;
    private Label labelTranslate_OffsetIncrementMM;

    private GroupBox groupBoxRotate;
    private CustomTableLayoutPanel CustomTableLayoutPanelRotate;
    private CustomTableLayoutPanel CustomTableLayoutPanelRotate_Navigation;
    private CustomButton buttonRotateCW;
    private CustomButton buttonRotateCCW;
    private CustomTableLayoutPanel CustomTableLayoutPanelRotate_Parametrization;
    private Label labelRotate_AngleIncrement;
    private CheckBox checkBoxRotate_10Angle;
    private CustomNumericUpDownControl mCustomUpDownRotate_AngleIncrement;
    private Label labelRotate_AngleIncrementMM;

    private GroupBox groupBoxTilt;
    private CustomTableLayoutPanel CustomTableLayoutPanelTilt;
    private CustomTableLayoutPanel CustomTableLayoutPanelTilt_Navigation;
    private CustomButton buttonTiltUp;
    private CustomButton buttonTiltLeft;
    private CustomButton buttonTiltUpLeft;
    private CustomButton buttonTiltUpRight;
    private CustomButton buttonTiltRight;
    private CustomButton buttonTiltDown;
    private CustomButton buttonTiltDownRight;
    private CustomButton buttonTiltDownLeft;
    private CustomTableLayoutPanel CustomTableLayoutPanelTilt_Parametrization;
    private Label labelTilt_AngleIncrement;
    private CheckBox checkBoxTilt_10Angle;
    private CustomNumericUpDownControl mCustomUpDownTilt_AngleIncrement;
    private Label labelTilt_AngleIncrementMM;

    /// <summary>
    /// Copies of the command's view-plane state. CheckIsViewMainPlane refreshes them before it
    /// recomputes the button states.
    /// </summary>
    private bool IsViewMainPlane = false;
    private bool IsViewXYPlane = false;
    private bool IsViewXZPlane = false;
    private bool IsViewYZPlane = false;

    /// <summary>
    /// Each flag is true when at least one selected part carries that lock. CheckPartLock fills
    /// them when the panel is bound, and the CanExecute methods read them.
    /// </summary>
    private bool IsPositionLockXY = false;
    private bool IsPositionLockZ = false;
    private bool IsRotationLock = false;
    private bool IsTiltLock = false;

    /// <summary>
    /// Disposed in Dispose together with the tooltip.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// The order of the calls matters. Controls must exist before images, numeric inputs and the
    /// toolbar are added to them, and every table must be complete before BasisHeight measures
    /// them. Settings can only be written once the numeric inputs exist, and event subscription
    /// comes last.
    /// </summary>
    public OperationMovePartPanel()
    {
      // Set before the layout is built, so the font-based autoscaling set at the end of
      // OnCreateLayout works from the message-box font.
      this.Font = System.Drawing.SystemFonts.MessageBoxFont;

      InitializeComponent();

      // Needs the buttons from InitializeComponent, because it only attaches images and tooltips
      // to existing controls.
      InitializeButtonImages();

      // Must precede LoadSettings, which writes into these controls through the GUI value
      // properties.
      InitializeNumericUpDown();

      // Needs CustomTableLayoutPanelView from InitializeComponent to host the strip in column 1,
      // row 1.
      InitializeViewToolbar();

      fmInterfaceBase.Globals.SetLabelFont(this);
      ControlUtil.InitializeOperationImage(CustomTableLayoutPanelParameters, pictureBoxMovePart);

      // Reading BasisHeight also rewrites the row heights of the nested tables as a side effect,
      // so this line both lays out the rows and sizes the panel.
      Height = BasisHeight;
      // The global minimum width is rounded to whole pixels: a value of 300.6 gives a width of
      // 301.
      Width = (int)Math.Round((double)fmInterfaceBase.Globals.OperationSmallPanelMinWidth);
      SetLockedSize();

      // Resets every step input to 1.0 and clears every X10 box, so each newly built panel starts
      // from the same defaults.
      LoadSettings();

      showAcceptButton = true;
      // Apply stays disabled until the first move button is pressed, because only OnTrafoChanging
      // enables it.
      EnableAcceptButton(false);
      buttonAccept.Tag = "General_Apply";
      buttonAccept.Text = "Apply";

      // If the current command is not a MovePart at this point, Command is null, no events are
      // attached and the info group is not filled.
      AttachToPart();
    }

    /// <summary>
    /// Loads the arrow images by key into the twelve move buttons. Only the two rotate buttons get
    /// a translated tooltip here.
    /// </summary>
    private void InitializeButtonImages()
    {
      ControlUtil.InsertButtonImage(buttonTranslateUp, fmInterfaceBase.Globals.GetImage("arrowUp_16px"));
      ControlUtil.InsertButtonImage(buttonTranslateLeft, fmInterfaceBase.Globals.GetImage("arrowLeft_16px"));
      ControlUtil.InsertButtonImage(buttonTranslateRight, fmInterfaceBase.Globals.GetImage("arrowRight_16px"));
      ControlUtil.InsertButtonImage(buttonTranslateDown, fmInterfaceBase.Globals.GetImage("arrowDown_16px"));

      ControlUtil.InsertButtonImage(buttonRotateCW, fmInterfaceBase.Globals.GetImage("arrowCw_24px"));
      ControlUtil.InsertButtonImage(buttonRotateCCW, fmInterfaceBase.Globals.GetImage("arrowCcw_24px"));

      ControlUtil.InsertButtonImage(buttonTiltUp, fmInterfaceBase.Globals.GetImage("arrowUp_16px"));
      ControlUtil.InsertButtonImage(buttonTiltLeft, fmInterfaceBase.Globals.GetImage("arrowLeft_16px"));
      ControlUtil.InsertButtonImage(buttonTiltUpLeft, fmInterfaceBase.Globals.GetImage("arrowUpLeft_16px"));
      ControlUtil.InsertButtonImage(buttonTiltUpRight, fmInterfaceBase.Globals.GetImage("arrowUpRight_16px"));
      ControlUtil.InsertButtonImage(buttonTiltRight, fmInterfaceBase.Globals.GetImage("arrowRight_16px"));
      ControlUtil.InsertButtonImage(buttonTiltDown, fmInterfaceBase.Globals.GetImage("arrowDown_16px"));
      ControlUtil.InsertButtonImage(buttonTiltDownRight, fmInterfaceBase.Globals.GetImage("arrowDownRight_16px"));
      ControlUtil.InsertButtonImage(buttonTiltDownLeft, fmInterfaceBase.Globals.GetImage("arrowDownLeft_16px"));

      mToolTip = CustomToolTip.CreateCommonToolTip();

      mToolTip.SetToolTip(buttonRotateCW, MultiLanguageUtil.TranslateStringID("General_RotateCW", "Rotate clockwise"));
      mToolTip.SetToolTip(buttonRotateCCW, MultiLanguageUtil.TranslateStringID("General_RotateCCW", "Rotate counterclockwise"));
    }

    /// <summary>
    /// Creates the three step inputs and puts each one into column 1, row 2 of its parametrization
    /// table, between the X10 box in column 0 and the unit label in column 2. All three reject
    /// zero, have a 0.01 lower bound and start at 1.0; they differ only in the upper bound.
    /// </summary>
    private void InitializeNumericUpDown()
    {
      mCustomUpDownTranslate_OffsetIncrement = new CustomNumericUpDownControl();

      // Keeps the default height plus one pixel and fixes the width at 100, which the Left|Right
      // anchor below then stretches to the column width.
      mCustomUpDownTranslate_OffsetIncrement.Size = new Size(100, mCustomUpDownTranslate_OffsetIncrement.Size.Height + 1);
      CustomTableLayoutPanelTranslate_Parametrization.Controls.Add(mCustomUpDownTranslate_OffsetIncrement, 1, 2);

      mCustomUpDownTranslate_OffsetIncrement.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      mCustomUpDownTranslate_OffsetIncrement.ValMode = CustomNumericUpDownControl.ValidationMode.LargerZero;
      mCustomUpDownTranslate_OffsetIncrement.DecimalPlaces = Globals.NrDecimalDigits();
      // With a minimum of 0.01 and a 0.1 increment, one step up from the minimum gives 0.11, not
      // 0.1.
      mCustomUpDownTranslate_OffsetIncrement.Minimum = (decimal)0.01;
      // Caps a single translation step at 1000 mm, or 10000 mm once X10 is checked.
      mCustomUpDownTranslate_OffsetIncrement.Maximum = (decimal)1000;
      mCustomUpDownTranslate_OffsetIncrement.Increment = (decimal)0.1;
      mCustomUpDownTranslate_OffsetIncrement.Value = (decimal)1.0;

      mCustomUpDownRotate_AngleIncrement = new CustomNumericUpDownControl();

      mCustomUpDownRotate_AngleIncrement.Size = new Size(100, mCustomUpDownRotate_AngleIncrement.Size.Height + 1);
      CustomTableLayoutPanelRotate_Parametrization.Controls.Add(mCustomUpDownRotate_AngleIncrement, 1, 2);

      mCustomUpDownRotate_AngleIncrement.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      mCustomUpDownRotate_AngleIncrement.ValMode = CustomNumericUpDownControl.ValidationMode.LargerZero;
      mCustomUpDownRotate_AngleIncrement.DecimalPlaces = Globals.NrDecimalDigits();
      mCustomUpDownRotate_AngleIncrement.Minimum = (decimal)0.01;
      // Caps a single rotation step at 360 degrees; with X10 checked the evaluated step can reach
      // 3600.
      mCustomUpDownRotate_AngleIncrement.Maximum = (decimal)360;
      mCustomUpDownRotate_AngleIncrement.Increment = (decimal)0.1;
      mCustomUpDownRotate_AngleIncrement.Value = (decimal)1.0;


      mCustomUpDownTilt_AngleIncrement = new CustomNumericUpDownControl();

      mCustomUpDownTilt_AngleIncrement.Size = new Size(100, mCustomUpDownTilt_AngleIncrement.Size.Height + 1);
      CustomTableLayoutPanelTilt_Parametrization.Controls.Add(mCustomUpDownTilt_AngleIncrement, 1, 2);

      mCustomUpDownTilt_AngleIncrement.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      mCustomUpDownTilt_AngleIncrement.ValMode = CustomNumericUpDownControl.ValidationMode.LargerZero;
      mCustomUpDownTilt_AngleIncrement.DecimalPlaces = Globals.NrDecimalDigits();
      mCustomUpDownTilt_AngleIncrement.Minimum = (decimal)0.01;
      // The same 360-degree cap applies to the tilt step.
      mCustomUpDownTilt_AngleIncrement.Maximum = (decimal)360;
      mCustomUpDownTilt_AngleIncrement.Increment = (decimal)0.1;
      mCustomUpDownTilt_AngleIncrement.Value = (decimal)1.0;
    }

    /// <summary>
    /// Prefers the application's own "moveToolbar" strip; otherwise it uses a shared fallback strip
    /// that is built once with six view buttons. Both kinds get the same grip, margin and layout
    /// settings and go into column 1, row 1 of the view table.
    /// </summary>
    private void InitializeViewToolbar()
    {
      // Any null link in this chain, whether the form, its tool builder or a missing strip, yields
      // null and leads to the fallback below.
      mToolStripView = Globals.GetApplicationForm()?.UIToolBuilder?.GetToolStrip("moveToolbar");
      if (mToolStripView == null)
      {
        // The fallback is built only on first use. Later panels reuse the same populated strip.
        if (mToolStripStaticView == null)
        {
          mToolStripStaticView = new CustomToolStrip();
          mToolStripStaticView.RenderMode = ToolStripRenderMode.Professional;
          mToolStripStaticView.Renderer = new OmniGuiDentalToolStripRenderer();
          mToolStripStaticView.BackColor = Color.Transparent;

          if (mItemBitArray == null)
          {
            // One empty BitArray is shared by all the item groups below.
            mItemBitArray = new BitArray(0);
          }

          // nameof on the alias ApplicationCommand yields only the simple type name, for example
          // "SetViewTop", which is what ItemGroup receives.
          List<ItemGroup> itemGroup = new List<ItemGroup>(8);
          itemGroup.Add(new ItemGroup(sToolStrip, nameof(ApplicationCommand.SetViewTop), mItemBitArray));
          itemGroup.Add(new ItemGroup(sToolStrip, nameof(ApplicationCommand.SetViewBottom), mItemBitArray));
          itemGroup.Add(new ItemGroup(sToolStrip, nameof(ApplicationCommand.SetViewFront), mItemBitArray));
          itemGroup.Add(new ItemGroup(sToolStrip, nameof(ApplicationCommand.SetViewBack), mItemBitArray));
          itemGroup.Add(new ItemGroup(sToolStrip, nameof(ApplicationCommand.SetViewLeft), mItemBitArray));
          itemGroup.Add(new ItemGroup(sToolStrip, nameof(ApplicationCommand.SetViewRight), mItemBitArray));

          if (mUIToolBuilder == null)
          {
            mUIToolBuilder = new UIToolBuilder();
          }
          // Fills the strip from a parent group that wraps the six view-command groups.
          mUIToolBuilder.BuildToolStrip(mToolStripStaticView, new ItemGroup(itemGroup));
        }
        mToolStripView = mToolStripStaticView;
      }
      // Always true here, since the fallback replaces a null strip. The settings below also
      // restyle the application's own strip when that one is used.
      if (mToolStripView != null)
      {
        mToolStripView.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
        mToolStripView.GripStyle = ToolStripGripStyle.Hidden;
        mToolStripView.GripMargin = new Padding(0);
        mToolStripView.Margin = new Padding(5, 0, 5, 0);

        // Adding the control to this table takes it away from any previous parent, so the shared
        // strip moves into whichever panel was built last.
        CustomTableLayoutPanelView.Controls.Add(mToolStripView, 1, 1);
      }
    }

    /// <summary>
    /// Fixed defaults, not stored values: each offset or angle step becomes 1.0 and each X10 box is
    /// cleared.
    /// </summary>
    private void LoadSettings()
    {
      Translate_10X = false;
      Translate_Offset = 1.0;

      Rotate_10X = false;
      Rotate_Angle = 1.0;

      Tilt_10X = false;
      Tilt_Angle = 1.0;
    }

    /// <summary>
    /// Lays out the info grid. Columns are 52 px, flexible, then three 45 px columns for X, Y and
    /// Z, then flexible. The two percent rows around the 28 px rows 1 and 2 centre the content
    /// vertically. Row 1 holds the captions and row 2 the values: height value in column 0 with its
    /// unit in column 1, angle values in columns 2 to 4, and the degree unit in column 5.
    /// </summary>
    private void InitializeAngleInsertDirAxis()
    {
      CustomTableLayoutPanel_AngleInsertDirAxis.ColumnCount = 6;
      CustomTableLayoutPanel_AngleInsertDirAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52F));
      CustomTableLayoutPanel_AngleInsertDirAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanel_AngleInsertDirAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
      CustomTableLayoutPanel_AngleInsertDirAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
      CustomTableLayoutPanel_AngleInsertDirAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
      CustomTableLayoutPanel_AngleInsertDirAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      // The Controls.Add order does not set the position; the column and row arguments place each
      // label.
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.label_PartHeight, 0, 1);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.value_PartHeight, 0, 2);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.unit_PartHeight, 1, 2);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.label_AngleInsertDirX, 2, 1);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.label_AngleInsertDirY, 3, 1);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.label_AngleInsertDirZ, 4, 1);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.label_AngleInsertDirTitle, 5, 1);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.value_AngleInsertDirX, 2, 2);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.value_AngleInsertDirY, 3, 2);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.value_AngleInsertDirZ, 4, 2);
      CustomTableLayoutPanel_AngleInsertDirAxis.Controls.Add(this.degree_AngleInsertDir, 5, 2);
      CustomTableLayoutPanel_AngleInsertDirAxis.Dock = DockStyle.Fill;
      CustomTableLayoutPanel_AngleInsertDirAxis.Margin = new Padding(0);
      CustomTableLayoutPanel_AngleInsertDirAxis.Name = "CustomTableLayoutPanel_AngleInsertDirAxis";
      CustomTableLayoutPanel_AngleInsertDirAxis.RowCount = 4;
      CustomTableLayoutPanel_AngleInsertDirAxis.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
      CustomTableLayoutPanel_AngleInsertDirAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      CustomTableLayoutPanel_AngleInsertDirAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      CustomTableLayoutPanel_AngleInsertDirAxis.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));

      this.label_PartHeight.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.label_PartHeight.AutoSize = true;
      this.label_PartHeight.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.label_PartHeight.Name = "label_PartHeight";
      this.label_PartHeight.TabIndex = 24;
      this.label_PartHeight.Tag = "Form_Operation_TiltPart_PartHeight";
      this.label_PartHeight.Text = "Part height";
      // The height caption spans columns 0 and 1, the width of the value and unit below it.
      CustomTableLayoutPanel_AngleInsertDirAxis.SetColumnSpan(this.label_PartHeight, 2);

      // The value labels have a border and centred text and are not AutoSize, so they keep a fixed
      // box even when UpdateInfo clears them.
      this.value_PartHeight.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.value_PartHeight.Margin = new Padding(6, 1, 1, 1);
      this.value_PartHeight.Name = "value_PartHeight";
      this.value_PartHeight.TextAlign = ContentAlignment.MiddleCenter;
      this.value_PartHeight.BorderStyle = BorderStyle.FixedSingle;

      this.unit_PartHeight.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.unit_PartHeight.AutoSize = true;
      this.unit_PartHeight.Name = "degree_AngleInsertDir";
      this.unit_PartHeight.TabIndex = 1;
      this.unit_PartHeight.TextAlign = ContentAlignment.MiddleLeft;
      this.unit_PartHeight.Tag = "Math_Millimeter_Short";
      this.unit_PartHeight.Text = "mm";

      this.label_AngleInsertDirTitle.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.label_AngleInsertDirTitle.AutoSize = true;
      this.label_AngleInsertDirTitle.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.label_AngleInsertDirTitle.Name = "label_AngleInsertDirTitle";
      this.label_AngleInsertDirTitle.TabIndex = 24;
      this.label_AngleInsertDirTitle.TextAlign = ContentAlignment.MiddleLeft;
      this.label_AngleInsertDirTitle.Tag = "Math_Angles";
      this.label_AngleInsertDirTitle.Text = "Angles";

      this.label_AngleInsertDirX.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.label_AngleInsertDirX.AutoSize = true;
      this.label_AngleInsertDirX.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.label_AngleInsertDirX.Name = "label_AngleInsertDirX";
      this.label_AngleInsertDirX.TabIndex = 24;
      this.label_AngleInsertDirX.TextAlign = ContentAlignment.MiddleCenter;
      this.label_AngleInsertDirX.Tag = "Math_X";
      this.label_AngleInsertDirX.Text = "X";

      this.label_AngleInsertDirY.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.label_AngleInsertDirY.AutoSize = true;
      this.label_AngleInsertDirY.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.label_AngleInsertDirY.Name = "label_AngleInsertDirY";
      this.label_AngleInsertDirY.TabIndex = 24;
      this.label_AngleInsertDirY.TextAlign = ContentAlignment.MiddleCenter;
      this.label_AngleInsertDirY.Tag = "Math_Y";
      this.label_AngleInsertDirY.Text = "Y";

      this.label_AngleInsertDirZ.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.label_AngleInsertDirZ.AutoSize = true;
      this.label_AngleInsertDirZ.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.label_AngleInsertDirZ.Name = "label_AngleInsertDirZ";
      this.label_AngleInsertDirZ.TabIndex = 24;
      this.label_AngleInsertDirZ.TextAlign = ContentAlignment.MiddleCenter;
      this.label_AngleInsertDirZ.Tag = "Math_Z";
      this.label_AngleInsertDirZ.Text = "Z";

      this.value_AngleInsertDirX.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.value_AngleInsertDirX.Margin = new Padding(1);
      this.value_AngleInsertDirX.Name = "value_AngleInsertDirX";
      this.value_AngleInsertDirX.TextAlign = ContentAlignment.MiddleCenter;
      this.value_AngleInsertDirX.BorderStyle = BorderStyle.FixedSingle;

      this.value_AngleInsertDirY.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.value_AngleInsertDirY.Margin = new Padding(1);
      this.value_AngleInsertDirY.Name = "value_AngleInsertDirY";
      this.value_AngleInsertDirY.TextAlign = ContentAlignment.MiddleCenter;
      this.value_AngleInsertDirY.BorderStyle = BorderStyle.FixedSingle;

      this.value_AngleInsertDirZ.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.value_AngleInsertDirZ.Margin = new Padding(1);
      this.value_AngleInsertDirZ.Name = "value_AngleInsertDirZ";
      this.value_AngleInsertDirZ.TextAlign = ContentAlignment.MiddleCenter;
      this.value_AngleInsertDirZ.BorderStyle = BorderStyle.FixedSingle;

      this.degree_AngleInsertDir.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
      this.degree_AngleInsertDir.AutoSize = true;
      this.degree_AngleInsertDir.Name = "degree_AngleInsertDir";
      this.degree_AngleInsertDir.TabIndex = 1;
      this.degree_AngleInsertDir.TextAlign = ContentAlignment.MiddleLeft;
      this.degree_AngleInsertDir.Tag = "Math_Degrees_Short";
      this.degree_AngleInsertDir.Text = "deg";

      // Creates the tooltip only if none exists, because this runs from InitializeComponent before
      // InitializeButtonImages.
      if (mToolTip == null) mToolTip = CustomToolTip.CreateCommonToolTip();
      mToolTip.SetToolTip(label_AngleInsertDirX, MultiLanguageUtil.TranslateStringID("Math_AngleX", "Angle around x-axis"));
      mToolTip.SetToolTip(label_AngleInsertDirY, MultiLanguageUtil.TranslateStringID("Math_AngleY", "Angle around y-axis"));
      // The Z tooltip describes an absolute angle to the z-axis, unlike X and Y, which are angles
      // around their axes.
      mToolTip.SetToolTip(label_AngleInsertDirZ, MultiLanguageUtil.TranslateStringID("Math_AngleZAbs", "Angle absolute to the z-axis"));

      mToolTip.SetToolTip(value_AngleInsertDirX, MultiLanguageUtil.TranslateStringID("Math_AngleX", "Angle around x-axis"));
      mToolTip.SetToolTip(value_AngleInsertDirY, MultiLanguageUtil.TranslateStringID("Math_AngleY", "Angle around y-axis"));
      mToolTip.SetToolTip(value_AngleInsertDirZ, MultiLanguageUtil.TranslateStringID("Math_AngleZAbs", "Angle absolute to the z-axis"));
    }

    /// <summary>
    /// Computes the panel height and, as a side effect, writes the absolute heights of the nested
    /// rows. Each move group's row 0 takes the taller of its navigation and parametrization tables,
    /// and each outer row adds the group-box frame height to it. Callers get a layout change just
    /// by reading this property.
    /// </summary>
    protected override int BasisHeight
    {
      get
      {
        // Replaces the 150 px placeholder set in OnCreateLayout with the measured height of the
        // angle grid.
        CustomTableLayoutPanelInfo.RowStyles[0] = new RowStyle(SizeType.Absolute, ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanel_AngleInsertDirAxis));
        // Uses the taller of the button grid and the input grid, so neither is clipped. If
        // navigation measures 78 and parametrization 53, the row gets 78.
        CustomTableLayoutPanelTranslate.RowStyles[0] = new RowStyle(SizeType.Absolute, Math.Max(ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelTranslate_Navigation),
                                                                           ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelTranslate_Parametrization)));
        CustomTableLayoutPanelRotate.RowStyles[0] = new RowStyle(SizeType.Absolute, Math.Max(ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelRotate_Navigation),
                                                                           ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelRotate_Parametrization)));
        CustomTableLayoutPanelTilt.RowStyles[0] = new RowStyle(SizeType.Absolute, Math.Max(ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelTilt_Navigation),
                                                                           ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelTilt_Parametrization)));

        // Outer row 1 is the view group frame plus the view table height.
        CustomTableLayoutPanelParameters.RowStyles[1] = new RowStyle(SizeType.Absolute, ControlUtil.GetGroupBoxHeight(groupBoxView) + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelView));

        // Reads back the row 0 height just written above, so these lines must stay after the
        // nested updates.
        CustomTableLayoutPanelParameters.RowStyles[2] = new RowStyle(SizeType.Absolute, ControlUtil.GetGroupBoxHeight(groupBoxTranslate) + CustomTableLayoutPanelTranslate.RowStyles[0].Height);
        CustomTableLayoutPanelParameters.RowStyles[3] = new RowStyle(SizeType.Absolute, ControlUtil.GetGroupBoxHeight(groupBoxRotate) + CustomTableLayoutPanelRotate.RowStyles[0].Height);
        CustomTableLayoutPanelParameters.RowStyles[4] = new RowStyle(SizeType.Absolute, ControlUtil.GetGroupBoxHeight(groupBoxTilt) + CustomTableLayoutPanelTilt.RowStyles[0].Height);

        if (sShowPartInfoInPanel)
        {
          CustomTableLayoutPanelParameters.RowStyles[5] = new RowStyle(SizeType.Absolute, ControlUtil.GetGroupBoxHeight(groupBoxInfo) + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelInfo));
        }
        else
        {
          // Collapses row 5 when the info group is disabled, so the panel does not reserve space
          // for it.
          ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 5, 0, false);
        }

        // The total is the base class height plus the summed absolute rows of the parameters
        // table, truncated to an int.
        return (int)(base.BasisHeight + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelParameters));
      }
    }

    /// <summary>
    /// Returns false without hooking anything when the base class rejects the binding. On success
    /// it subscribes to scene draws and then computes the locks and button states once.
    /// </summary>
    public override bool InitializePartControl(DockPanel dockPanel, IModelView modelView, Sylenix.Dental.ObjectSelection selection, bool saveRestoreView)
    {
      if (base.InitializePartControl(dockPanel, modelView, selection, saveRestoreView))
      {
        var smoothController = mModelView?.Controller;
        if (smoothController != null)
        {
          // Paired with the removal in CloseDown. Without that removal the controller would keep
          // calling into a closed panel.
          smoothController.SceneDraw += OnControllerSceneDraw;
        }

        // Must run before CheckIsViewMainPlane, because the enablement computed there reads the
        // lock flags set here.
        CheckPartLock();
        CheckIsViewMainPlane();

        return true;
      }

      return false;
    }

    /// <summary>
    /// Unhooks the scene draw, releases the hosted toolbar, detaches from the command and then lets
    /// the base class finish.
    /// </summary>
    public override void CloseDown()
    {
      var smoothController = mModelView?.Controller;
      if (smoothController != null)
      {
        smoothController.SceneDraw -= OnControllerSceneDraw;
      }

      if (mToolStripView != null)
      {
        // Frees the shared strip from this panel, so another instance can host it.
        CustomTableLayoutPanelView.Controls.Remove(mToolStripView);
      }

      DetachFromPart();

      base.CloseDown();
    }

    /// <summary>
    /// Sends the press to the command by the sender's Name, so a renamed button would match no
    /// case. OnTrafoChanging runs before the switch, so Apply is enabled and dependent updates are
    /// switched off even when Command is null or no case matches.
    /// </summary>
    protected void OnTranslate_Click(object sender, EventArgs e)
    {
      OnTrafoChanging();

      switch ((sender as Button).Name)
      {
        case "buttonTranslateUp":
          // Passes the evaluated step: with 2.5 mm entered and X10 checked, TranslateUp receives
          // 25.0.
          Command?.TranslateUp(Translate_OffsetEvaluated);
          break;
        case "buttonTranslateLeft":
          Command?.TranslateLeft(Translate_OffsetEvaluated);
          break;
        case "buttonTranslateRight":
          Command?.TranslateRight(Translate_OffsetEvaluated);
          break;
        case "buttonTranslateDown":
          Command?.TranslateDown(Translate_OffsetEvaluated);
          break;
      }
    }

    /// <summary>
    /// Same pattern as OnTranslate_Click with the rotation step. With 1.0 entered and X10 checked,
    /// Rotate_CW receives 10.0 degrees.
    /// </summary>
    protected void OnRotate_Click(object sender, EventArgs e)
    {
      OnTrafoChanging();
      switch ((sender as Button).Name)
      {
        case "buttonRotateCW":
          Command?.Rotate_CW(Rotate_AngleEvaluated);
          break;
        case "buttonRotateCCW":
          Command?.Rotate_CCW(Rotate_AngleEvaluated);
          break;
      }
    }

    /// <summary>
    /// Same pattern for the eight tilt directions. Each case forwards Tilt_AngleEvaluated to the
    /// matching command method.
    /// </summary>
    protected void OnTilt_Click(object sender, EventArgs e)
    {
      OnTrafoChanging();

      switch ((sender as Button).Name)
      {
        case "buttonTiltUp":
          Command?.TiltUp(Tilt_AngleEvaluated);
          break;
        case "buttonTiltLeft":
          Command?.TiltLeft(Tilt_AngleEvaluated);
          break;
        case "buttonTiltUpLeft":
          Command?.TiltUpLeft(Tilt_AngleEvaluated);
          break;
        case "buttonTiltUpRight":
          Command?.TiltUpRight(Tilt_AngleEvaluated);
          break;
        case "buttonTiltRight":
          Command?.TiltRight(Tilt_AngleEvaluated);
          break;
        case "buttonTiltDown":
          Command?.TiltDown(Tilt_AngleEvaluated);
          break;
        case "buttonTiltDownRight":
          Command?.TiltDownRight(Tilt_AngleEvaluated);
          break;
        case "buttonTiltDownLeft":
          Command?.TiltDownLeft(Tilt_AngleEvaluated);
          break;
      }
    }

    #region GUI Values...
    // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
    //   GUI Values...

    private bool Translate_10X
    {
      get
      {
        // Reads the live checkbox state. No separate field is kept.
        return checkBoxTranslate_10Offset.Checked;
      }
      set
      {
        checkBoxTranslate_10Offset.Checked = value;
      }
    }

    private double Translate_Offset
    {
      get
      {
        // Converts the decimal value to double, so what the command receives is the step exactly
        // as the input holds it.
        return (double)mCustomUpDownTranslate_OffsetIncrement.Value;
      }
      set
      {
        mCustomUpDownTranslate_OffsetIncrement.Value = (decimal)value;
      }
    }

    private double Translate_OffsetEvaluated
    {
      get
      {
        // Multiplies by ten only when the box is checked: 0.5 becomes 5.0, while unchecked it
        // stays 0.5.
        return Translate_10X ? Translate_Offset * 10.0 : Translate_Offset;
      }
    }

    private bool Rotate_10X
    {
      get
      {
        return checkBoxRotate_10Angle.Checked;
      }
      set
      {
        checkBoxRotate_10Angle.Checked = value;
      }
    }

    private double Rotate_Angle
    {
      get
      {
        // The angle is in degrees, as the unit label beside the input shows.
        return (double)mCustomUpDownRotate_AngleIncrement.Value;
      }
      set
      {
        mCustomUpDownRotate_AngleIncrement.Value = (decimal)value;
      }
    }

    private double Rotate_AngleEvaluated
    {
      get
      {
        // An angle of 15 with X10 checked evaluates to 150 degrees.
        return Rotate_10X ? Rotate_Angle * 10.0 : Rotate_Angle;
      }
    }

    private bool Tilt_10X
    {
      get
      {
        return checkBoxTilt_10Angle.Checked;
      }
      set
      {
        checkBoxTilt_10Angle.Checked = value;
      }
    }

    private double Tilt_Angle
    {
      get
      {
        return (double)mCustomUpDownTilt_AngleIncrement.Value;
      }
      set
      {
        mCustomUpDownTilt_AngleIncrement.Value = (decimal)value;
      }
    }

    private double Tilt_AngleEvaluated
    {
      get
      {
        // Same rule for tilt: 3.0 with X10 checked evaluates to 30.0.
        return Tilt_10X ? Tilt_Angle * 10.0 : Tilt_Angle;
      }
    }
    // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
    #endregion

    public MovePart Command
    {
      // Resolves lazily. While the handler's current command is not a MovePart, the cast yields
      // null and the lookup runs again on the next access; once found, that instance is cached and
      // returned from then on.
      get
      {
        if (mCommand == null)
        {
          mCommand = CommandHandler.GetInstance()?.CurrentCommand as MovePart;
        }
        return mCommand;
      }
    }

    /// <summary>
    /// Recomputes button states only when the draw reports smoothViewActive as false. Draws that
    /// report it as true leave the enablement untouched.
    /// </summary>
    private void OnControllerSceneDraw(IController sender, bool smoothViewActive)
    {
      if (!smoothViewActive)
      {
        CheckIsViewMainPlane();
      }
    }

    /// <summary>
    /// Combines the locks of all parts with OR: if one of two parts has an XY position lock,
    /// translation is limited as if both had it. Null entries are skipped, and a null part list
    /// leaves every flag false.
    /// </summary>
    private void CheckPartLock()
    {
      bool isPositionLockXY = false;
      bool isPositionLockZ = false;
      bool isRotationLock = false;
      bool isTiltLock = false;

      List<NestedPart> parts = Command?.Parts;

      if (parts != null)
      {
        foreach (var nestedPart in parts)
        {
          if (nestedPart == null)
            continue;

          if (nestedPart.XYPositionUserLock)
          {
            isPositionLockXY = true;
          }
          if (nestedPart.ZPositionUserLock)
          {
            isPositionLockZ = true;
          }
          // Both the fixed rotation lock and the user rotation lock block rotation.
          if (nestedPart.RotationLock || nestedPart.RotationUserLock)
          {
            isRotationLock = true;
          }
          // The tilt lock is collected here and checked in CanExecute_Tilt.
          if (nestedPart.TiltAxisLocked)
          {
            isTiltLock = true;
          }
        }
      }

      // Assigned only after the loop, so the fields change in one step from the locals.
      IsPositionLockXY = isPositionLockXY;
      IsPositionLockZ = isPositionLockZ;
      IsRotationLock = isRotationLock;
      IsTiltLock = isTiltLock;
    }

    /// <summary>
    /// Copies the view-plane state from the command, treating a null command as no main view, and
    /// then sets every move button's Enabled from the CanExecute rules. Without a main view, all
    /// twelve buttons are disabled.
    /// </summary>
    private void CheckIsViewMainPlane()
    {
      IsViewMainPlane = Command?.IsViewMainPlane ?? false;

      IsViewXYPlane = Command?.IsViewXYPlane ?? false;
      IsViewXZPlane = Command?.IsViewXZPlane ?? false;
      IsViewYZPlane = Command?.IsViewYZPlane ?? false;

      // Up and Down share one rule, and so do Left and Right, so each pair is always enabled or
      // disabled together.
      buttonTranslateUp.Enabled = CanExecute_TranslateUpDown();
      buttonTranslateDown.Enabled = CanExecute_TranslateUpDown();

      buttonTranslateLeft.Enabled = CanExecute_TranslateLeftRight();
      buttonTranslateRight.Enabled = CanExecute_TranslateLeftRight();

      buttonRotateCW.Enabled = CanExecute_Rotate();
      buttonRotateCCW.Enabled = CanExecute_Rotate();

      buttonTiltUp.Enabled = CanExecute_Tilt();
      buttonTiltLeft.Enabled = CanExecute_Tilt();
      buttonTiltUpLeft.Enabled = CanExecute_Tilt();
      buttonTiltUpRight.Enabled = CanExecute_Tilt();
      buttonTiltRight.Enabled = CanExecute_Tilt();
      buttonTiltDown.Enabled = CanExecute_Tilt();
      buttonTiltDownRight.Enabled = CanExecute_Tilt();
      buttonTiltDownLeft.Enabled = CanExecute_Tilt();
    }

    /// <summary>
    /// Up and Down need a main view. In the XY view, an XY position lock blocks them; in the XZ or
    /// YZ view, a Z lock blocks them. For example, a Z lock with the XZ view disables Up and Down,
    /// while the same lock with the XY view leaves them enabled.
    /// </summary>
    private bool CanExecute_TranslateUpDown()
    {
      if (!IsViewMainPlane)
      {
        return false;
      }
      else
      {
        if (IsPositionLockXY)
        {
          if (IsViewXYPlane)
          {
            return false;
          }
        }
        if (IsPositionLockZ)
        {
          if (IsViewXZPlane ||
              IsViewYZPlane)
          {
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Left and Right need a main view and are blocked by an XY position lock in any of the three
    /// plane views. A Z lock alone never affects them.
    /// </summary>
    private bool CanExecute_TranslateLeftRight()
    {
      if (!IsViewMainPlane)
      {
        return false;
      }
      else
      {
        if (IsPositionLockXY)
        {
          if (IsViewYZPlane ||
              IsViewXZPlane ||
              IsViewXYPlane)
          {
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Rotation needs a main view and is blocked whenever any selected part is rotation-locked.
    /// </summary>
    private bool CanExecute_Rotate()
    {
      if (!IsViewMainPlane)
      {
        return false;
      }
      else if (IsRotationLock)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Tilting needs a main view and no tilt lock on any selected part.
    /// </summary>
    private bool CanExecute_Tilt()
    {
      if (!IsViewMainPlane)
      {
        return false;
      }
      else if (IsTiltLock)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Subscribes to the command's events and fills the info group once when it is shown. Does
    /// nothing if no MovePart is current.
    /// </summary>
    private void AttachToPart()
    {
      if (Command != null)
      {
        // Paired with DetachFromPart. Because Command caches its instance, both use the same
        // object once one was found at attach time.
        Command.MovePartModificationUpdateDependents += OnMovePartModificationUpdateDependents;
        Command.MovePartModificationApplied += OnMovePartModificationApplied;
      }

      if (sShowPartInfoInPanel)
      {
        UpdateInfo();
      }
    }

    /// <summary>
    /// Called from CloseDown, so the command no longer notifies a closed panel.
    /// </summary>
    private void DetachFromPart()
    {
      if (Command != null)
      {
        Command.MovePartModificationUpdateDependents -= OnMovePartModificationUpdateDependents;
        Command.MovePartModificationApplied -= OnMovePartModificationApplied;
      }
    }

    private void OnPartFieldChanged(object sender, string fieldname)
    {
      if ((fieldname == "requiredheight") ||
          (fieldname == "tilttransformation"))
      {
      }
    }

    /// <summary>
    /// When the command reports that dependents were updated, there is nothing left to apply, so
    /// Apply is disabled.
    /// </summary>
    private void OnMovePartModificationUpdateDependents(Command moveCmd)
    {
      EnableAcceptButton(false);
    }

    /// <summary>
    /// Refreshes the height and angle readout only when the info group is enabled.
    /// </summary>
    private void OnMovePartModificationApplied(Command moveCmd)
    {
      if (sShowPartInfoInPanel)
      {
        UpdateInfo();
      }
    }

    /// <summary>
    /// Runs before every move. It switches off dependent updates on the command and enables Apply,
    /// so the accumulated moves stay pending until Apply is pressed.
    /// </summary>
    private void OnTrafoChanging()
    {
      Command?.SetUpdateDependents(false);

      EnableAcceptButton(true);
    }

    /// <summary>
    /// The base handling runs first. Dependent updates are then switched back on before the applied
    /// notification is triggered, and Apply is disabled last, so the button only becomes active
    /// again after the next move.
    /// </summary>
    protected override void OnAccept_Click(object sender, EventArgs e)
    {
      base.OnAccept_Click(sender, e);

      Command?.SetUpdateDependents(true);
      Command?.TriggerModificationApplied();

      EnableAcceptButton(false);
    }

    /// <summary>
    /// Fills the info group for exactly one selected part. It shows the required height and, for
    /// each axis, the largest insertion angle found over the occlusal direction, every prep line
    /// and every screw channel. Zero or several parts clear the fields. A single entry with a null
    /// part leaves the previous text in place.
    /// </summary>
    private void UpdateInfo()
    {
      // Dereferences Command directly, so it is called only from AttachToPart and the applied
      // event, where a command exists.
      var parts = Command.Parts;
      if (parts == null || parts.Count == 0)
      {
        value_PartHeight.Text = String.Empty;

        value_AngleInsertDirX.Text = String.Empty;
        value_AngleInsertDirY.Text = String.Empty;
        value_AngleInsertDirZ.Text = String.Empty;
      }
      else if (parts.Count > 1)
      {
        // With several parts there is no single height or angle to show, so the fields are cleared
        // just as with none.
        value_PartHeight.Text = String.Empty;

        value_AngleInsertDirX.Text = String.Empty;
        value_AngleInsertDirY.Text = String.Empty;
        value_AngleInsertDirZ.Text = String.Empty;
      }
      else
      {
        NestedPart nestedPart = parts[0];
        if (nestedPart != null && nestedPart.Part != null)
        {
          // Formats with the same number of decimal places as the step inputs.
          value_PartHeight.Text = MultiLanguageUtil.FormatDecimalNumber(nestedPart.RequiredHeight, Globals.NrDecimalDigits());

          // Starts the per-axis maximum. Each direction below can only raise a component, never
          // lower it.
          Vector3d angles3d = new Vector3d();

          // The base transform provides a fallback direction for zero-length axes; the
          // part-to-world transform maps every direction into world space.
          Matrix3d baseTrafo = nestedPart.Part.BaseTransformation;
          Matrix3d nestedPartTrafo = nestedPart.PartToWorldTransformation;

          // occlusal insertion direction
          Vector3d occDir = nestedPart.Part.OcclusalInsertionDirection;
          // A zero-length occlusal direction counts as unset. It is replaced by the part-frame
          // vector that the base transformation maps onto +Z.
          if (occDir.Length == 0)
          {
            occDir = baseTrafo.Inverse() * new Vector3d(0, 0, 1);
          }
          // Converts the part-frame direction into world space, so the angles reflect the current
          // move and tilt state.
          Vector3d dir = nestedPartTrafo * occDir;

          // Produces one angle per axis for this direction, in the order the X, Y and Z labels
          // show them.
          Vector3d angles = GeometricUtilities.CalculateInsertDirAnglesAroundAxis(dir);

          // Keeps the largest value per component: if the occlusal direction gives 4.0 around X
          // and a prep line later gives 6.5, X ends at 6.5.
          angles3d.X = Math.Max(angles3d.X, angles.X);
          angles3d.Y = Math.Max(angles3d.Y, angles.Y);
          angles3d.Z = Math.Max(angles3d.Z, angles.Z);

          // prep lines
          PrepLine[] allPrepLines = nestedPart.Part.GetPrepLines();
          // A null array skips the prep lines, and null entries inside it are passed over.
          if (allPrepLines != null)
          {
            foreach (var prepLine in allPrepLines)
            {
              if (prepLine == null)
                continue;

              // Reuses dir for each prep line. Every iteration overwrites it, so the value left
              // from the occlusal step has no effect.
              dir = prepLine.InsertionDirection;
              if (dir.Length == 0)
              {
                // Uses the same +Z fallback as the occlusal direction when a prep line has no
                // direction.
                dir = baseTrafo.Inverse() * new Vector3d(0, 0, 1);
              }
              dir = nestedPartTrafo * dir;

              Vector3d prepLineAngles = GeometricUtilities.CalculateInsertDirAnglesAroundAxis(dir);

              angles3d.X = Math.Max(angles3d.X, prepLineAngles.X);
              angles3d.Y = Math.Max(angles3d.Y, prepLineAngles.Y);
              angles3d.Z = Math.Max(angles3d.Z, prepLineAngles.Z);
            }
          }

          // screw channels
          ScrewChannel[] allScrewChannels = nestedPart.Part.GetAllScrewChannels();
          // Screw channel axes feed the same per-axis maximum. A null array or null channel is
          // skipped.
          if (allScrewChannels != null)
          {
            foreach (var scInfo in allScrewChannels)
            {
              if (scInfo == null)
                continue;

              dir = scInfo.MainAxis;
              if (dir.Length == 0)
              {
                // A channel with a zero-length main axis also falls back to the base +Z direction.
                dir = baseTrafo.Inverse() * new Vector3d(0, 0, 1);
              }
              dir = nestedPartTrafo * dir;

              Vector3d scAngles = GeometricUtilities.CalculateInsertDirAnglesAroundAxis(dir);

              angles3d.X = Math.Max(angles3d.X, scAngles.X);
              angles3d.Y = Math.Max(angles3d.Y, scAngles.Y);
              angles3d.Z = Math.Max(angles3d.Z, scAngles.Z);
            }
          }

          // Right-aligns to a width of four with one decimal: 7.26 becomes " 7.3" and 45 becomes
          // "45.0".
          value_AngleInsertDirX.Text = String.Format("{0,4:0.0}", angles3d.X);
          value_AngleInsertDirY.Text = String.Format("{0,4:0.0}", angles3d.Y);
          value_AngleInsertDirZ.Text = String.Format("{0,4:0.0}", angles3d.Z);
        }
      }
    }

    #region Dispose...

    /// <summary>
    /// On an explicit dispose, releases the container and tooltip and removes the click handlers
    /// wired in OnCreateLayout, then defers to the base class. The shared static toolbar is not
    /// disposed here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();

        if (mToolTip != null)
        {
          // Clears every tooltip association before disposing the provider.
          mToolTip.RemoveAll();
          mToolTip.Dispose();
        }

        // Each button is checked for null first, so disposal does not throw if layout creation
        // stopped partway.
        if (buttonTranslateUp != null) buttonTranslateUp.Click -= OnTranslate_Click;
        if (buttonTranslateLeft != null) buttonTranslateLeft.Click -= OnTranslate_Click;
        if (buttonTranslateRight != null) buttonTranslateRight.Click -= OnTranslate_Click;
        if (buttonTranslateDown != null) buttonTranslateDown.Click -= OnTranslate_Click;

        if (buttonRotateCW != null) buttonRotateCW.Click -= OnRotate_Click;
        if (buttonRotateCCW != null) buttonRotateCCW.Click -= OnRotate_Click;

        if (buttonTiltUp != null) buttonTiltUp.Click -= OnTilt_Click;
        if (buttonTiltLeft != null) buttonTiltLeft.Click -= OnTilt_Click;
        if (buttonTiltUpLeft != null) buttonTiltUpLeft.Click -= OnTilt_Click;
        if (buttonTiltUpRight != null) buttonTiltUpRight.Click -= OnTilt_Click;
        if (buttonTiltRight != null) buttonTiltRight.Click -= OnTilt_Click;
        if (buttonTiltDown != null) buttonTiltDown.Click -= OnTilt_Click;
        if (buttonTiltDownRight != null) buttonTiltDownRight.Click -= OnTilt_Click;
        if (buttonTiltDownLeft != null) buttonTiltDownLeft.Click -= OnTilt_Click;
      }

      // Runs on both the disposing and the finalizing path.
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Builds the UI in four phases: create every control, suspend layout, configure and nest them,
    /// then resume and lay out once.
    /// </summary>
    private void InitializeComponent()
    {
      OnCreateInstances();
      OnSuspendLayout();
      OnCreateLayout();
      OnResumeLayout();
    }

    /// <summary>
    /// Only constructs the instances. Placement and properties are set in OnCreateLayout, and the
    /// step inputs made here are later replaced by InitializeNumericUpDown.
    /// </summary>
    private void OnCreateInstances()
    {
      this.CustomTableLayoutPanelParameters = new CustomTableLayoutPanel();
      this.pictureBoxMovePart = new System.Windows.Forms.PictureBox();
      this.groupBoxView = new System.Windows.Forms.GroupBox();
      this.CustomTableLayoutPanelView = new CustomTableLayoutPanel();
      this.pictureBoxView = new System.Windows.Forms.PictureBox();
      this.labelView = new System.Windows.Forms.Label();
      this.groupBoxInfo = new System.Windows.Forms.GroupBox();
      this.CustomTableLayoutPanelInfo = new CustomTableLayoutPanel();
      this.CustomTableLayoutPanel_AngleInsertDirAxis = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.label_PartHeight = new System.Windows.Forms.Label();
      this.value_PartHeight = new System.Windows.Forms.Label();
      this.unit_PartHeight = new System.Windows.Forms.Label();
      this.label_AngleInsertDirTitle = new System.Windows.Forms.Label();
      this.label_AngleInsertDirX = new System.Windows.Forms.Label();
      this.label_AngleInsertDirY = new System.Windows.Forms.Label();
      this.label_AngleInsertDirZ = new System.Windows.Forms.Label();
      this.value_AngleInsertDirX = new System.Windows.Forms.Label();
      this.value_AngleInsertDirY = new System.Windows.Forms.Label();
      this.value_AngleInsertDirZ = new System.Windows.Forms.Label();
      this.degree_AngleInsertDir = new System.Windows.Forms.Label();
      this.groupBoxTranslate = new System.Windows.Forms.GroupBox();
      this.CustomTableLayoutPanelTranslate = new CustomTableLayoutPanel();
      this.CustomTableLayoutPanelTranslate = new CustomTableLayoutPanel();
      this.CustomTableLayoutPanelTranslate_Navigation = new CustomTableLayoutPanel();
      this.buttonTranslateUp = new fmInterfaceBase.Components.CustomButton();
      this.buttonTranslateLeft = new fmInterfaceBase.Components.CustomButton();
      this.buttonTranslateRight = new fmInterfaceBase.Components.CustomButton();
      this.buttonTranslateDown = new fmInterfaceBase.Components.CustomButton();
      this.CustomTableLayoutPanelTranslate_Parametrization = new CustomTableLayoutPanel();
      this.labelTranslate_OffsetIncrement = new System.Windows.Forms.Label();
      this.checkBoxTranslate_10Offset = new System.Windows.Forms.CheckBox();
      this.mCustomUpDownTranslate_OffsetIncrement = new fmInterfaceBase.Components.CustomNumericUpDownControl();
      this.labelTranslate_OffsetIncrementMM = new System.Windows.Forms.Label();
      this.groupBoxRotate = new System.Windows.Forms.GroupBox();
      this.CustomTableLayoutPanelRotate = new CustomTableLayoutPanel();
      this.CustomTableLayoutPanelRotate_Navigation = new CustomTableLayoutPanel();
      this.buttonRotateCW = new fmInterfaceBase.Components.CustomButton();
      this.buttonRotateCCW = new fmInterfaceBase.Components.CustomButton();
      this.CustomTableLayoutPanelRotate_Parametrization = new CustomTableLayoutPanel();
      this.labelRotate_AngleIncrement = new System.Windows.Forms.Label();
      this.checkBoxRotate_10Angle = new System.Windows.Forms.CheckBox();
      this.mCustomUpDownRotate_AngleIncrement = new fmInterfaceBase.Components.CustomNumericUpDownControl();
      this.labelRotate_AngleIncrementMM = new System.Windows.Forms.Label();
      this.groupBoxTilt = new System.Windows.Forms.GroupBox();
      this.CustomTableLayoutPanelTilt = new CustomTableLayoutPanel();
      this.CustomTableLayoutPanelTilt_Navigation = new CustomTableLayoutPanel();
      this.buttonTiltUp = new fmInterfaceBase.Components.CustomButton();
      this.buttonTiltLeft = new fmInterfaceBase.Components.CustomButton();
      this.buttonTiltUpLeft = new fmInterfaceBase.Components.CustomButton();
      this.buttonTiltUpRight = new fmInterfaceBase.Components.CustomButton();
      this.buttonTiltRight = new fmInterfaceBase.Components.CustomButton();
      this.buttonTiltDown = new fmInterfaceBase.Components.CustomButton();
      this.buttonTiltDownRight = new fmInterfaceBase.Components.CustomButton();
      this.buttonTiltDownLeft = new fmInterfaceBase.Components.CustomButton();
      this.CustomTableLayoutPanelTilt_Parametrization = new CustomTableLayoutPanel();
      this.labelTilt_AngleIncrement = new System.Windows.Forms.Label();
      this.checkBoxTilt_10Angle = new System.Windows.Forms.CheckBox();
      this.mCustomUpDownTilt_AngleIncrement = new fmInterfaceBase.Components.CustomNumericUpDownControl();
      this.labelTilt_AngleIncrementMM = new System.Windows.Forms.Label();
    }

    /// <summary>
    /// Suspends every container before the bulk configuration, so adding rows and controls does not
    /// trigger repeated layout passes.
    /// </summary>
    private void OnSuspendLayout()
    {
      this.panelDerivedEditable.SuspendLayout();
      this.CustomTableLayoutPanelParameters.SuspendLayout();
      this.groupBoxView.SuspendLayout();
      this.CustomTableLayoutPanelView.SuspendLayout();
      this.groupBoxInfo.SuspendLayout();
      this.CustomTableLayoutPanelInfo.SuspendLayout();
      this.CustomTableLayoutPanel_AngleInsertDirAxis.SuspendLayout();
      this.groupBoxTranslate.SuspendLayout();
      this.CustomTableLayoutPanelTranslate.SuspendLayout();
      this.CustomTableLayoutPanelTranslate_Navigation.SuspendLayout();
      this.CustomTableLayoutPanelTranslate_Parametrization.SuspendLayout();
      this.groupBoxRotate.SuspendLayout();
      this.CustomTableLayoutPanelRotate.SuspendLayout();
      this.CustomTableLayoutPanelRotate_Navigation.SuspendLayout();
      this.CustomTableLayoutPanelRotate_Parametrization.SuspendLayout();
      this.groupBoxTilt.SuspendLayout();
      this.CustomTableLayoutPanelTilt.SuspendLayout();
      this.CustomTableLayoutPanelTilt_Navigation.SuspendLayout();
      this.CustomTableLayoutPanelTilt_Parametrization.SuspendLayout();
      this.SuspendLayout();
    }

    /// <summary>
    /// Resumes every container without an immediate layout, then runs one PerformLayout for the
    /// whole panel.
    /// </summary>
    private void OnResumeLayout()
    {
      this.panelDerivedEditable.ResumeLayout(false);
      this.CustomTableLayoutPanelParameters.ResumeLayout(false);
      this.groupBoxView.ResumeLayout(false);
      this.CustomTableLayoutPanelView.ResumeLayout(false);
      this.groupBoxInfo.ResumeLayout(false);
      this.CustomTableLayoutPanelInfo.ResumeLayout(false);
      this.CustomTableLayoutPanel_AngleInsertDirAxis.ResumeLayout(false);
      this.groupBoxTranslate.ResumeLayout(false);
      this.CustomTableLayoutPanelTranslate.ResumeLayout(false);
      this.CustomTableLayoutPanelTranslate_Navigation.ResumeLayout(false);
      this.CustomTableLayoutPanelTranslate_Parametrization.ResumeLayout(false);
      this.groupBoxRotate.ResumeLayout(false);
      this.CustomTableLayoutPanelRotate.ResumeLayout(false);
      this.CustomTableLayoutPanelRotate_Navigation.ResumeLayout(false);
      this.CustomTableLayoutPanelRotate_Parametrization.ResumeLayout(false);
      this.groupBoxTilt.ResumeLayout(false);
      this.CustomTableLayoutPanelTilt.ResumeLayout(false);
      this.CustomTableLayoutPanelTilt_Navigation.ResumeLayout(false);
      this.CustomTableLayoutPanelTilt_Parametrization.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Configures the outer grid and each group, nests the tables and wires the move-button click
    /// handlers. The absolute row heights set here are placeholders that BasisHeight later
    /// overwrites with measured values.
    /// </summary>
    private void OnCreateLayout()
    {
      // The parameters table fills the editable area supplied by the base panel.
      this.panelDerivedEditable.Controls.Add(this.CustomTableLayoutPanelParameters);

      this.CustomTableLayoutPanelParameters.ColumnCount = 2;
      // The first column is the shared label-column width plus half of the group-box frame width
      // returned for null.
      this.CustomTableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth + landaRex.ControlUtil.GetGroupBoxWidth(null) / 2));
      this.CustomTableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelParameters.Controls.Add(this.pictureBoxMovePart, 1, 0);
      this.CustomTableLayoutPanelParameters.Controls.Add(this.groupBoxView, 0, 1);
      this.CustomTableLayoutPanelParameters.Controls.Add(this.groupBoxTranslate, 0, 2);
      this.CustomTableLayoutPanelParameters.Controls.Add(this.groupBoxRotate, 0, 3);
      this.CustomTableLayoutPanelParameters.Controls.Add(this.groupBoxTilt, 0, 4);
      this.CustomTableLayoutPanelParameters.Controls.Add(this.groupBoxInfo, 0, 5);
      this.CustomTableLayoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelParameters.Name = "CustomTableLayoutPanelParameters";
      // Seven rows: 90 px for the image, five rows at 0 that BasisHeight sizes, and a 4 px bottom
      // spacer.
      this.CustomTableLayoutPanelParameters.RowCount = 7;
      this.CustomTableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
      this.CustomTableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
      this.CustomTableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
      this.CustomTableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
      this.CustomTableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
      this.CustomTableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
      this.CustomTableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
      this.CustomTableLayoutPanelParameters.TabIndex = 1;

      this.pictureBoxMovePart.Anchor = System.Windows.Forms.AnchorStyles.Left;
      // The image sits in column 1 of row 0, beside the first column.
      this.pictureBoxMovePart.Image = (System.Drawing.Image)fmInterfaceBase.Globals.GetImage("operation_movePart");
      this.pictureBoxMovePart.Name = "pictureBoxMovePart";
      this.pictureBoxMovePart.TabIndex = 12;

      // Every group spans both columns, so it uses the full panel width.
      this.CustomTableLayoutPanelParameters.SetColumnSpan(this.groupBoxView, 2);
      this.groupBoxView.Controls.Add(this.CustomTableLayoutPanelView);
      this.groupBoxView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxView.Name = "groupBoxView";
      this.groupBoxView.TabIndex = 17;
      this.groupBoxView.TabStop = false;
      this.groupBoxView.Tag = "General_View";
      this.groupBoxView.Text = "View";

      // A 26 px icon column with a flexible text column. Row 0 holds the hint and row 1 the view
      // toolbar that InitializeViewToolbar adds.
      this.CustomTableLayoutPanelView.ColumnCount = 2;
      this.CustomTableLayoutPanelView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelView.Controls.Add(this.pictureBoxView, 0, 0);
      this.CustomTableLayoutPanelView.Controls.Add(this.labelView, 1, 0);
      this.CustomTableLayoutPanelView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelView.Name = "CustomTableLayoutPanelView";
      this.CustomTableLayoutPanelView.RowCount = 2;
      this.CustomTableLayoutPanelView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this.CustomTableLayoutPanelView.TabIndex = 0;

      this.pictureBoxView.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.pictureBoxView.Image = (System.Drawing.Image)fmInterfaceBase.Globals.GetImage("menu_infoIcon");
      this.pictureBoxView.Name = "pictureBoxView";
      this.pictureBoxView.TabIndex = 12;

      this.labelView.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
      this.labelView.AutoSize = true;
      this.labelView.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelView.Name = "labelView";
      this.labelView.TabIndex = 20;
      this.labelView.Tag = "Form_Operation_TiltPart_MainViewHint";
      // The hint asks for one of the main views, which matches the rule that move buttons are
      // disabled outside a main view.
      this.labelView.Text = "Please rotate to one of the main views.";

      this.CustomTableLayoutPanelParameters.SetColumnSpan(this.groupBoxInfo, 2);
      this.groupBoxInfo.Controls.Add(this.CustomTableLayoutPanelInfo);
      this.groupBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxInfo.Name = "groupBoxInfo";
      this.groupBoxInfo.TabIndex = 17;
      this.groupBoxInfo.TabStop = false;
      this.groupBoxInfo.Tag = "General_Information";
      this.groupBoxInfo.Text = "Information";

      this.CustomTableLayoutPanelInfo.ColumnCount = 1;
      this.CustomTableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelInfo.Controls.Add(this.CustomTableLayoutPanel_AngleInsertDirAxis, 0, 0);
      this.CustomTableLayoutPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelInfo.Name = "CustomTableLayoutPanelInfo";
      this.CustomTableLayoutPanelInfo.RowCount = 1;
      // Placeholder height, replaced in BasisHeight by the measured height of the angle grid.
      this.CustomTableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
      this.CustomTableLayoutPanelInfo.TabIndex = 0;

      // Adds and configures the height and angle labels inside the info table.
      InitializeAngleInsertDirAxis();

      this.CustomTableLayoutPanelParameters.SetColumnSpan(this.groupBoxTranslate, 2);
      this.groupBoxTranslate.Controls.Add(this.CustomTableLayoutPanelTranslate);
      this.groupBoxTranslate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxTranslate.Name = "groupBoxTranslate";
      this.groupBoxTranslate.TabIndex = 17;
      this.groupBoxTranslate.TabStop = false;
      this.groupBoxTranslate.Tag = "General_Translate";
      this.groupBoxTranslate.Text = "Translate";
      this.CustomTableLayoutPanelTranslate.ColumnCount = 2;
      // The Translate group splits into a 125 px button column and a flexible column for the step
      // inputs.
      this.CustomTableLayoutPanelTranslate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
      this.CustomTableLayoutPanelTranslate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTranslate.Controls.Add(this.CustomTableLayoutPanelTranslate_Navigation, 0, 0);
      this.CustomTableLayoutPanelTranslate.Controls.Add(this.CustomTableLayoutPanelTranslate_Parametrization, 1, 0);
      this.CustomTableLayoutPanelTranslate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelTranslate.Name = "CustomTableLayoutPanelTranslate";
      this.CustomTableLayoutPanelTranslate.RowCount = 1;
      // This 125 px row height is a placeholder; BasisHeight sets it to the taller nested table.
      this.CustomTableLayoutPanelTranslate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 125F));
      this.CustomTableLayoutPanelTranslate.TabIndex = 0;

      ////// CustomTableLayoutPanelTranslate_Navigation
      this.CustomTableLayoutPanelTranslate_Navigation.ColumnCount = 5;
      // Four 26 px columns and three 26 px rows form the arrow grid; the last column and last row
      // take up the remaining space.
      this.CustomTableLayoutPanelTranslate_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTranslate_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTranslate_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTranslate_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTranslate_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      // The four arrows form a cross: Up at (1,0), Left at (0,1), Right at (2,1) and Down at
      // (1,2), leaving the centre cell empty.
      this.CustomTableLayoutPanelTranslate_Navigation.Controls.Add(this.buttonTranslateUp, 1, 0);
      this.CustomTableLayoutPanelTranslate_Navigation.Controls.Add(this.buttonTranslateLeft, 0, 1);
      this.CustomTableLayoutPanelTranslate_Navigation.Controls.Add(this.buttonTranslateRight, 2, 1);
      this.CustomTableLayoutPanelTranslate_Navigation.Controls.Add(this.buttonTranslateDown, 1, 2);
      this.CustomTableLayoutPanelTranslate_Navigation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelTranslate_Navigation.Name = "CustomTableLayoutPanelTranslate_Navigation";
      this.CustomTableLayoutPanelTranslate_Navigation.RowCount = 4;
      this.CustomTableLayoutPanelTranslate_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTranslate_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTranslate_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTranslate_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTranslate_Navigation.TabIndex = 0;
      ////// buttonTranslateUp
      this.buttonTranslateUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      // Equal minimum and maximum sizes fix each arrow button at 24 by 24 inside its 26 px cell.
      this.buttonTranslateUp.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTranslateUp.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTranslateUp.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTranslateUp.Name = "buttonTranslateUp";
      this.buttonTranslateUp.TabIndex = 0;
      this.buttonTranslateUp.UseVisualStyleBackColor = true;
      // All four translate buttons share OnTranslate_Click, which tells them apart by Name.
      this.buttonTranslateUp.Click += new System.EventHandler(this.OnTranslate_Click);
      ////// buttonTranslateLeft
      this.buttonTranslateLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTranslateLeft.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTranslateLeft.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTranslateLeft.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTranslateLeft.Name = "buttonTranslateLeft";
      this.buttonTranslateLeft.TabIndex = 1;
      this.buttonTranslateLeft.UseVisualStyleBackColor = true;
      this.buttonTranslateLeft.Click += new System.EventHandler(this.OnTranslate_Click);
      ////// buttonTranslateRight
      this.buttonTranslateRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTranslateRight.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTranslateRight.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTranslateRight.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTranslateRight.Name = "buttonTranslateRight";
      this.buttonTranslateRight.TabIndex = 4;
      this.buttonTranslateRight.UseVisualStyleBackColor = true;
      this.buttonTranslateRight.Click += new System.EventHandler(this.OnTranslate_Click);
      ////// buttonTranslateDown
      this.buttonTranslateDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTranslateDown.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTranslateDown.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTranslateDown.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTranslateDown.Name = "buttonTranslateDown";
      this.buttonTranslateDown.TabIndex = 5;
      this.buttonTranslateDown.UseVisualStyleBackColor = true;
      this.buttonTranslateDown.Click += new System.EventHandler(this.OnTranslate_Click);
      ////// CustomTableLayoutPanelTranslate_Parametrization
      this.CustomTableLayoutPanelTranslate_Parametrization.ColumnCount = 3;
      // Unit-width columns on both sides with a flexible middle, where InitializeNumericUpDown
      // later puts the input.
      this.CustomTableLayoutPanelTranslate_Parametrization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelTranslate_Parametrization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTranslate_Parametrization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelTranslate_Parametrization.Controls.Add(this.labelTranslate_OffsetIncrement, 0, 1);
      this.CustomTableLayoutPanelTranslate_Parametrization.Controls.Add(this.checkBoxTranslate_10Offset, 0, 2);
      this.CustomTableLayoutPanelTranslate_Parametrization.Controls.Add(this.labelTranslate_OffsetIncrementMM, 2, 2);
      this.CustomTableLayoutPanelTranslate_Parametrization.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelTranslate_Parametrization.Name = "CustomTableLayoutPanelTranslate_Parametrization";
      // Percent rows above and below centre the caption row (25 px) and the input row (28 px)
      // vertically.
      this.CustomTableLayoutPanelTranslate_Parametrization.RowCount = 4;
      this.CustomTableLayoutPanelTranslate_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTranslate_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.CustomTableLayoutPanelTranslate_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
      this.CustomTableLayoutPanelTranslate_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTranslate_Parametrization.TabIndex = 0;
      ////// labelTranslate_OffsetIncrement
      this.CustomTableLayoutPanelTranslate_Parametrization.SetColumnSpan(this.labelTranslate_OffsetIncrement, 3);
      this.labelTranslate_OffsetIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelTranslate_OffsetIncrement.AutoSize = true;
      this.labelTranslate_OffsetIncrement.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTranslate_OffsetIncrement.Name = "labelTranslate_OffsetIncrement";
      this.labelTranslate_OffsetIncrement.TabIndex = 20;
      this.labelTranslate_OffsetIncrement.Tag = "Form_Operation_FeatureDetect_InterfaceTypeExternalOffsetIncrement";
      this.labelTranslate_OffsetIncrement.Text = "Offset increment";
      ////// checkBoxTranslate_10Offset
      this.checkBoxTranslate_10Offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBoxTranslate_10Offset.AutoSize = true;
      this.checkBoxTranslate_10Offset.Name = "checkBoxTranslate_10Offset";
      this.checkBoxTranslate_10Offset.TabIndex = 3;
      // Checking this box multiplies the offset step by ten in Translate_OffsetEvaluated.
      this.checkBoxTranslate_10Offset.Text = "X10";
      this.checkBoxTranslate_10Offset.Margin = new Padding(6, 0, 0, 0);
      this.checkBoxTranslate_10Offset.UseVisualStyleBackColor = true;
      ////// labelTranslate_OffsetIncrementMM
      this.labelTranslate_OffsetIncrementMM.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.labelTranslate_OffsetIncrementMM.AutoSize = true;
      this.labelTranslate_OffsetIncrementMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTranslate_OffsetIncrementMM.Name = "labelTranslate_OffsetIncrementMM";
      this.labelTranslate_OffsetIncrementMM.TabIndex = 20;
      this.labelTranslate_OffsetIncrementMM.Tag = "Math_Millimeter_short";
      this.labelTranslate_OffsetIncrementMM.Text = "mm";

      this.CustomTableLayoutPanelParameters.SetColumnSpan(this.groupBoxRotate, 2);
      this.groupBoxRotate.Controls.Add(this.CustomTableLayoutPanelRotate);
      this.groupBoxRotate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxRotate.Name = "groupBoxRotate";
      this.groupBoxRotate.TabIndex = 17;
      this.groupBoxRotate.TabStop = false;
      this.groupBoxRotate.Tag = "Form_Operation_TiltPart_Rotate";
      this.groupBoxRotate.Text = "Rotate";
      this.CustomTableLayoutPanelRotate.ColumnCount = 2;
      this.CustomTableLayoutPanelRotate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
      this.CustomTableLayoutPanelRotate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelRotate.Controls.Add(this.CustomTableLayoutPanelRotate_Navigation, 0, 0);
      this.CustomTableLayoutPanelRotate.Controls.Add(this.CustomTableLayoutPanelRotate_Parametrization, 1, 0);
      this.CustomTableLayoutPanelRotate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelRotate.Name = "CustomTableLayoutPanelRotate";
      this.CustomTableLayoutPanelRotate.RowCount = 1;
      this.CustomTableLayoutPanelRotate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 125F));
      this.CustomTableLayoutPanelRotate.TabIndex = 0;

      ////// CustomTableLayoutPanelRotate_Navigation
      this.CustomTableLayoutPanelRotate_Navigation.ColumnCount = 4;
      // Two 39 px columns hold the 37 px rotate buttons, CCW on the left and CW on the right.
      this.CustomTableLayoutPanelRotate_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
      this.CustomTableLayoutPanelRotate_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
      this.CustomTableLayoutPanelRotate_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelRotate_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelRotate_Navigation.Controls.Add(this.buttonRotateCCW, 0, 0);
      this.CustomTableLayoutPanelRotate_Navigation.Controls.Add(this.buttonRotateCW, 1, 0);
      this.CustomTableLayoutPanelRotate_Navigation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelRotate_Navigation.Name = "CustomTableLayoutPanelRotate_Navigation";
      this.CustomTableLayoutPanelRotate_Navigation.RowCount = 2;
      this.CustomTableLayoutPanelRotate_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
      this.CustomTableLayoutPanelRotate_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelRotate_Navigation.TabIndex = 0;
      ////// buttonRotateCW
      this.buttonRotateCW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonRotateCW.MinimumSize = new System.Drawing.Size(37, 37);
      this.buttonRotateCW.MaximumSize = new System.Drawing.Size(37, 37);
      this.buttonRotateCW.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonRotateCW.Name = "buttonRotateCW";
      this.buttonRotateCW.TabIndex = 0;
      this.buttonRotateCW.UseVisualStyleBackColor = true;
      // Both rotate buttons share OnRotate_Click.
      this.buttonRotateCW.Click += new System.EventHandler(this.OnRotate_Click);
      ////// buttonRotateCCW
      this.buttonRotateCCW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonRotateCCW.MinimumSize = new System.Drawing.Size(37, 37);
      this.buttonRotateCCW.MaximumSize = new System.Drawing.Size(37, 37);
      this.buttonRotateCCW.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonRotateCCW.Name = "buttonRotateCCW";
      this.buttonRotateCCW.TabIndex = 1;
      this.buttonRotateCCW.UseVisualStyleBackColor = true;
      this.buttonRotateCCW.Click += new System.EventHandler(this.OnRotate_Click);
      ////// CustomTableLayoutPanelRotate_Parametrization
      this.CustomTableLayoutPanelRotate_Parametrization.ColumnCount = 3;
      this.CustomTableLayoutPanelRotate_Parametrization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelRotate_Parametrization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelRotate_Parametrization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelRotate_Parametrization.Controls.Add(this.labelRotate_AngleIncrement, 0, 1);
      this.CustomTableLayoutPanelRotate_Parametrization.Controls.Add(this.checkBoxRotate_10Angle, 0, 2);
      this.CustomTableLayoutPanelRotate_Parametrization.Controls.Add(this.labelRotate_AngleIncrementMM, 2, 2);
      this.CustomTableLayoutPanelRotate_Parametrization.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelRotate_Parametrization.Name = "CustomTableLayoutPanelRotate_Parametrization";
      this.CustomTableLayoutPanelRotate_Parametrization.RowCount = 4;
      this.CustomTableLayoutPanelRotate_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelRotate_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.CustomTableLayoutPanelRotate_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
      this.CustomTableLayoutPanelRotate_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelRotate_Parametrization.TabIndex = 0;
      ////// labelRotate_AngleIncrement
      this.CustomTableLayoutPanelRotate_Parametrization.SetColumnSpan(this.labelRotate_AngleIncrement, 3);
      this.labelRotate_AngleIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelRotate_AngleIncrement.AutoSize = true;
      this.labelRotate_AngleIncrement.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelRotate_AngleIncrement.Name = "labelRotate_AngleIncrement";
      this.labelRotate_AngleIncrement.TabIndex = 20;
      this.labelRotate_AngleIncrement.Tag = "Form_Operation_FeatureDetect_InterfaceTypeExternalAngleIncrement";
      this.labelRotate_AngleIncrement.Text = "Angle increment";
      ////// checkBoxRotate_10Angle
      this.checkBoxRotate_10Angle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBoxRotate_10Angle.AutoSize = true;
      this.checkBoxRotate_10Angle.Name = "checkBoxRotate_10Angle";
      this.checkBoxRotate_10Angle.TabIndex = 3;
      this.checkBoxRotate_10Angle.Text = "X10";
      this.checkBoxRotate_10Angle.Margin = new Padding(6, 0, 0, 0);
      this.checkBoxRotate_10Angle.UseVisualStyleBackColor = true;
      ////// labelRotate_AngleIncrementMM
      this.labelRotate_AngleIncrementMM.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.labelRotate_AngleIncrementMM.AutoSize = true;
      this.labelRotate_AngleIncrementMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelRotate_AngleIncrementMM.Name = "labelRotate_AngleIncrementMM";
      this.labelRotate_AngleIncrementMM.TabIndex = 20;
      // The rotate step is in degrees, so this unit label shows "deg".
      this.labelRotate_AngleIncrementMM.Tag = "Math_Degrees_Short";
      this.labelRotate_AngleIncrementMM.Text = "deg";

      this.CustomTableLayoutPanelParameters.SetColumnSpan(this.groupBoxTilt, 2);
      this.groupBoxTilt.Controls.Add(this.CustomTableLayoutPanelTilt);
      this.groupBoxTilt.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxTilt.Name = "groupBoxTilt";
      this.groupBoxTilt.TabIndex = 17;
      this.groupBoxTilt.TabStop = false;
      this.groupBoxTilt.Tag = "Form_Operation_TiltPart_Tilt";
      this.groupBoxTilt.Text = "Tilt";

      this.CustomTableLayoutPanelTilt.ColumnCount = 3;
      this.CustomTableLayoutPanelTilt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
      this.CustomTableLayoutPanelTilt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTilt.Controls.Add(this.CustomTableLayoutPanelTilt_Navigation, 0, 0);
      this.CustomTableLayoutPanelTilt.Controls.Add(this.CustomTableLayoutPanelTilt_Parametrization, 1, 0);
      this.CustomTableLayoutPanelTilt.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelTilt.Name = "CustomTableLayoutPanelTilt";
      this.CustomTableLayoutPanelTilt.RowCount = 1;
      this.CustomTableLayoutPanelTilt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 125F));
      this.CustomTableLayoutPanelTilt.TabIndex = 0;

      ////// CustomTableLayoutPanelTilt_Navigation
      this.CustomTableLayoutPanelTilt_Navigation.ColumnCount = 5;
      this.CustomTableLayoutPanelTilt_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTilt_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTilt_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTilt_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTilt_Navigation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      // The eight tilt buttons fill a 3 by 3 grid around an empty centre, with the diagonals in
      // the corner cells.
      this.CustomTableLayoutPanelTilt_Navigation.Controls.Add(this.buttonTiltUp, 1, 0);
      this.CustomTableLayoutPanelTilt_Navigation.Controls.Add(this.buttonTiltLeft, 0, 1);
      this.CustomTableLayoutPanelTilt_Navigation.Controls.Add(this.buttonTiltUpLeft, 0, 0);
      this.CustomTableLayoutPanelTilt_Navigation.Controls.Add(this.buttonTiltUpRight, 2, 0);
      this.CustomTableLayoutPanelTilt_Navigation.Controls.Add(this.buttonTiltRight, 2, 1);
      this.CustomTableLayoutPanelTilt_Navigation.Controls.Add(this.buttonTiltDown, 1, 2);
      this.CustomTableLayoutPanelTilt_Navigation.Controls.Add(this.buttonTiltDownRight, 2, 2);
      this.CustomTableLayoutPanelTilt_Navigation.Controls.Add(this.buttonTiltDownLeft, 0, 2);
      this.CustomTableLayoutPanelTilt_Navigation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelTilt_Navigation.Name = "CustomTableLayoutPanelTilt_Navigation";
      this.CustomTableLayoutPanelTilt_Navigation.RowCount = 4;
      this.CustomTableLayoutPanelTilt_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTilt_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTilt_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.CustomTableLayoutPanelTilt_Navigation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTilt_Navigation.TabIndex = 0;
      ////// buttonTiltUp
      this.buttonTiltUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTiltUp.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltUp.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltUp.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTiltUp.Name = "buttonTiltUp";
      this.buttonTiltUp.TabIndex = 0;
      this.buttonTiltUp.UseVisualStyleBackColor = true;
      // All eight tilt buttons share OnTilt_Click, which maps each Name to its tilt direction.
      this.buttonTiltUp.Click += new System.EventHandler(this.OnTilt_Click);
      ////// buttonTiltLeft
      this.buttonTiltLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTiltLeft.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltLeft.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltLeft.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTiltLeft.Name = "buttonTiltLeft";
      this.buttonTiltLeft.TabIndex = 1;
      this.buttonTiltLeft.UseVisualStyleBackColor = true;
      this.buttonTiltLeft.Click += new System.EventHandler(this.OnTilt_Click);
      ////// buttonTiltUpLeft
      this.buttonTiltUpLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTiltUpLeft.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltUpLeft.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltUpLeft.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTiltUpLeft.Name = "buttonTiltUpLeft";
      this.buttonTiltUpLeft.TabIndex = 2;
      this.buttonTiltUpLeft.UseVisualStyleBackColor = true;
      this.buttonTiltUpLeft.Click += new System.EventHandler(this.OnTilt_Click);
      ////// buttonTiltUpRight
      this.buttonTiltUpRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTiltUpRight.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltUpRight.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltUpRight.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTiltUpRight.Name = "buttonTiltUpRight";
      this.buttonTiltUpRight.TabIndex = 3;
      this.buttonTiltUpRight.UseVisualStyleBackColor = true;
      this.buttonTiltUpRight.Click += new System.EventHandler(this.OnTilt_Click);
      ////// buttonTiltRight
      this.buttonTiltRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTiltRight.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltRight.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltRight.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTiltRight.Name = "buttonTiltRight";
      this.buttonTiltRight.TabIndex = 4;
      this.buttonTiltRight.UseVisualStyleBackColor = true;
      this.buttonTiltRight.Click += new System.EventHandler(this.OnTilt_Click);
      ////// buttonTiltDown
      this.buttonTiltDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTiltDown.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltDown.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltDown.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTiltDown.Name = "buttonTiltDown";
      this.buttonTiltDown.TabIndex = 5;
      this.buttonTiltDown.UseVisualStyleBackColor = true;
      this.buttonTiltDown.Click += new System.EventHandler(this.OnTilt_Click);
      ////// buttonTiltDownRight
      this.buttonTiltDownRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTiltDownRight.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltDownRight.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltDownRight.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTiltDownRight.Name = "buttonTiltDownRight";
      this.buttonTiltDownRight.TabIndex = 6;
      this.buttonTiltDownRight.UseVisualStyleBackColor = true;
      this.buttonTiltDownRight.Click += new System.EventHandler(this.OnTilt_Click);
      ////// buttonTiltDownLeft
      this.buttonTiltDownLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonTiltDownLeft.MinimumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltDownLeft.MaximumSize = new System.Drawing.Size(24, 24);
      this.buttonTiltDownLeft.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonTiltDownLeft.Name = "buttonTiltDownLeft";
      this.buttonTiltDownLeft.TabIndex = 7;
      this.buttonTiltDownLeft.UseVisualStyleBackColor = true;
      this.buttonTiltDownLeft.Click += new System.EventHandler(this.OnTilt_Click);
      ////// CustomTableLayoutPanelTilt_Parametrization
      this.CustomTableLayoutPanelTilt_Parametrization.ColumnCount = 3;
      this.CustomTableLayoutPanelTilt_Parametrization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelTilt_Parametrization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTilt_Parametrization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelTilt_Parametrization.Controls.Add(this.labelTilt_AngleIncrement, 0, 1);
      this.CustomTableLayoutPanelTilt_Parametrization.Controls.Add(this.checkBoxTilt_10Angle, 0, 2);
      this.CustomTableLayoutPanelTilt_Parametrization.Controls.Add(this.labelTilt_AngleIncrementMM, 2, 2);
      this.CustomTableLayoutPanelTilt_Parametrization.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelTilt_Parametrization.Name = "CustomTableLayoutPanelTilt_Parametrization";
      this.CustomTableLayoutPanelTilt_Parametrization.RowCount = 4;
      this.CustomTableLayoutPanelTilt_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTilt_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.CustomTableLayoutPanelTilt_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
      this.CustomTableLayoutPanelTilt_Parametrization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelTilt_Parametrization.TabIndex = 0;
      ////// labelTilt_AngleIncrement
      this.CustomTableLayoutPanelTilt_Parametrization.SetColumnSpan(this.labelTilt_AngleIncrement, 3);
      this.labelTilt_AngleIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelTilt_AngleIncrement.AutoSize = true;
      this.labelTilt_AngleIncrement.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTilt_AngleIncrement.Name = "labelTilt_AngleIncrement";
      this.labelTilt_AngleIncrement.TabIndex = 20;
      this.labelTilt_AngleIncrement.Tag = "Form_Operation_FeatureDetect_InterfaceTypeExternalAngleIncrement";
      this.labelTilt_AngleIncrement.Text = "Angle increment";
      ////// checkBoxTilt_10Angle
      this.checkBoxTilt_10Angle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBoxTilt_10Angle.AutoSize = true;
      this.checkBoxTilt_10Angle.Name = "checkBoxTilt_10Angle";
      this.checkBoxTilt_10Angle.TabIndex = 3;
      // Checking this box multiplies the tilt step by ten in Tilt_AngleEvaluated.
      this.checkBoxTilt_10Angle.Text = "X10";
      this.checkBoxTilt_10Angle.Margin = new Padding(6, 0, 0, 0);
      this.checkBoxTilt_10Angle.UseVisualStyleBackColor = true;
      ////// labelTilt_AngleIncrementMM
      this.labelTilt_AngleIncrementMM.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.labelTilt_AngleIncrementMM.AutoSize = true;
      this.labelTilt_AngleIncrementMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTilt_AngleIncrementMM.Name = "labelTilt_AngleIncrementMM";
      this.labelTilt_AngleIncrementMM.TabIndex = 20;
      this.labelTilt_AngleIncrementMM.Tag = "Math_Degrees_Short";
      this.labelTilt_AngleIncrementMM.Text = "deg";

      ////// OperationMovePartPanel
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      // Font-based autoscaling against a 6 by 13 base, which uses the message-box font set in the
      // constructor.
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "OperationMovePartPanel";
      this.Tag = "Menu_Part_Move";
    }
    #endregion
  }
}
