/*
 * Edits the parameters of a bar placement command on a selected nested part: the cross-section
 * shape (circle diameter, or ellipse width, height and angle) and the cap type with its intrusion
 * distance and cone height. InitializePartControl ends running commands and starts one SetBar
 * command, held in mCurSetBarCmd. Each later value or type change reaches
 * UpdateBarObjectParameters, which copies all panel values onto that command. Stored profiles from
 * a lazily created BarProfileSet fill comboBoxProfile in sorted order, and SelectProfile and
 * SaveProfile depend on combo indexes matching that array. The Param_ setters detach change
 * handlers while writing, so callers push the whole set once afterwards.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using WeifenLuo.WinFormsUI.Docking;
using Sylenix.Dental;
using Sylenix.Utils;
using fmHyperDent.Commands;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Components;
using landaRex;


namespace fmHyperDent
{
	#region A-tool panel for operation: Bar
	/// <summary>
	/// Keeps the live SetBar command plus the profile state that the profile and save code share:
	/// selected part, its material, sorted profiles and the chosen default. Every UI row is built
	/// in code by InitializeComponent and the Init helpers, and the numeric fields are added
	/// afterwards.
	/// </summary>
	public class OperationBarPanel : OperationBasePanel
	{
		#region member variables
        /// <summary>
        /// Set from the first selected object when it is a NestedPart. Its blank's material narrows
        /// which profiles are listed and which materials the save dialog offers.
        /// </summary>
        NestedPart mSelectedPart = null;
		/// <summary>
		/// Created on first access and then reused, so every profile lookup, save and default
		/// change in this panel works on one BarProfileSet instance.
		/// </summary>
		private BarProfileSet ProfileSet { get { if (mProfileSet == null) { mProfileSet = new BarProfileSet(); } return mProfileSet; } }
        BarProfileSet mProfileSet = null;
        /// <summary>
        /// Profiles as last loaded by GetProfiles, in sorted order. Index i matches item i of
        /// comboBoxProfile, which SelectProfile and SaveProfile rely on.
        /// </summary>
        BarProfile[] mProfiles = null;
        /// <summary>
        /// Default profile chosen during the latest GetProfiles run, or null when none was found
        /// for the selected material.
        /// </summary>
        BarProfile mDefaultProfile = null;
        /// <summary>
        /// Material of the selected part's blank. While it is null, profiles of all materials are
        /// listed and the save dialog offers every material.
        /// </summary>
        Material mSelectedMaterial = null;
        /// <summary>
        /// The one bar command this panel feeds. It is null before InitializePartControl succeeds
        /// and after CurrentCommandEnd, and UpdateBarObjectParameters does nothing while it is
        /// null.
        /// </summary>
        SetBar mCurSetBarCmd = null;
		//-----
		CustomTableLayoutPanel CustomTableLayoutPanelParameters;
		PictureBox pictureBoxBar;
		CustomTableLayoutPanel CustomTableLayoutPanelProfileType;
		Label labelProfileType;
		ComboBox comboBoxProfileType;
		CustomTableLayoutPanel CustomTableLayoutPanelDiameter;
		Label labelDiameter;
		Label labelDiameterMM;
		/// <summary>
		/// The numeric fields are created in InitializeNumericUpDown, not InitializeComponent. Each
		/// is placed in column 0 of its row's sub-table, beside the unit label.
		/// </summary>
		CustomNumericUpDownControl mCustomUpDownDiameter = null;
		CustomTableLayoutPanel CustomTableLayoutPanelWidth;
		Label labelWidth;
		Label labelWidthMM;
		CustomNumericUpDownControl mCustomUpDownWidth = null;
        CustomTableLayoutPanel CustomTableLayoutPanelHeight;
        Label labelHeight;
        Label labelHeightMM;
        CustomNumericUpDownControl mCustomUpDownHeight = null;
		CustomTableLayoutPanel CustomTableLayoutPanelAngle;
		Label labelAngle;
		Label labelAngleDeg;
		CustomNumericUpDownControl mCustomUpDownAngle = null;
		Label labelEndsType;
		CustomTableLayoutPanel CustomTableLayoutPanelEndsType;
		ComboBox comboBoxEndsType;
		CustomTableLayoutPanel CustomTableLayoutPanelIntrusionDistance;
		Label labelIntrusionDistance;
		Label labelIntrusionDistanceMM;
		CustomNumericUpDownControl mCustomUpDownIntrusionDistance = null;
		CustomTableLayoutPanel CustomTableLayoutPanelConeHeight;
		Label labelConeHeight;
		Label labelConeHeightMM;
		CustomNumericUpDownControl mCustomUpDownConeHeight = null;
		CustomTableLayoutPanel CustomTableLayoutPanelProfileGroup;
		CustomTableLayoutPanel CustomTableLayoutPanelEndsGroup;
		Label labelProfileGroup;
		Label labelProfileGroupSeparator;
		Label labelEndsGroup;
		Label labelEndsGroupSeparator;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Ctor
		/// <summary>
		/// Order matters here. The controls must exist before the numeric fields are placed in
		/// their tables, and the combo boxes must be filled before their Param_ setters pick the
		/// initial types (ellipse and cone), which also set row visibility. The height is fixed
		/// only after that, so BasisHeight reads the table with its rows already shown or hidden.
		/// </summary>
		public OperationBarPanel()
		{
			this.Font = SystemFonts.MessageBoxFont;
			InitializeComponent();
			InitializeNumericUpDown();
			// Starts with Ellipse selected, so rows 4 to 6 are shown and the diameter row is
			// hidden.
			InitProfileTypeBox();
			// Starts with Cone selected, so the cone height row 10 is visible from the start.
			InitEndsTypeBox();
			Globals.SetLabelFont(this);
			ControlUtil.InitializeOperationImage(CustomTableLayoutPanelParameters, pictureBoxBar);
			ShowSelectProfile(true);
			// Read after the row visibility calls above, which set hidden rows to height 0.
			this.Height = BasisHeight;
			this.Width = (int)Math.Round(Globals.OperationPanelMinWidth);
			SetLockedSize();
			// Each numeric field is also passed to ApplyChangedValueEvent, in addition to the
			// OnValueChanged handler that InitializeNumericUpDown attached.
			ApplyChangedValueEvent(mCustomUpDownDiameter);
			ApplyChangedValueEvent(mCustomUpDownWidth);
			ApplyChangedValueEvent(mCustomUpDownHeight);
			ApplyChangedValueEvent(mCustomUpDownAngle);
			ApplyChangedValueEvent(mCustomUpDownIntrusionDistance);
			ApplyChangedValueEvent(mCustomUpDownConeHeight);
		}

		/// <summary>
		/// Creates the six numeric fields with identical layout settings and differing ranges.
		/// Diameter, width and height run from 0.1 to 100 in steps of 0.1, the angle from 0 to 30
		/// in whole steps, and intrusion distance and cone height from 0 to 50. All share
		/// OnValueChanged, so any edit pushes the full parameter set to the bar command.
		/// </summary>
		private void InitializeNumericUpDown()
		{
			// The decimal place count is read from Globals once and reused for every field except
			// the angle, which is fixed at 0 places.
			int nrDigit = Globals.NrDecimalDigits();

			mCustomUpDownDiameter = new CustomNumericUpDownControl();
			// The width is fixed at 100 and the height is one pixel over the control's own
			// default. The left and right anchors then stretch the field across its cell.
			mCustomUpDownDiameter.Size = new Size(100, mCustomUpDownDiameter.Size.Height + 1);
			// Goes into column 0 of the row's sub-table; column 1 already holds the unit label
			// added by InitDiameter.
			CustomTableLayoutPanelDiameter.Controls.Add(mCustomUpDownDiameter, 0, 0);
			mCustomUpDownDiameter.Margin = new Padding(Globals.StandardControlMarginSize);
			mCustomUpDownDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			// The minimum of 0.1 keeps the diameter positive. With the halving in
			// UpdateBarObjectParameters, the smallest radius sent is 0.05.
			mCustomUpDownDiameter.Minimum = 0.1M;
			mCustomUpDownDiameter.Maximum = 100.0M;
			mCustomUpDownDiameter.Increment = 0.1M;
			mCustomUpDownDiameter.DecimalPlaces = nrDigit;
			mCustomUpDownDiameter.ValMode = CustomNumericUpDownControl.ValidationMode.UserAllowed;
			mCustomUpDownDiameter.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);

			mCustomUpDownWidth = new CustomNumericUpDownControl();
			mCustomUpDownWidth.Size = new Size(100, mCustomUpDownWidth.Size.Height + 1);
			CustomTableLayoutPanelWidth.Controls.Add(mCustomUpDownWidth, 0, 0);
			mCustomUpDownWidth.Margin = new Padding(Globals.StandardControlMarginSize);
			mCustomUpDownWidth.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			mCustomUpDownWidth.Minimum = 0.1M;
			mCustomUpDownWidth.Maximum = 100.0M;
			mCustomUpDownWidth.Increment = 0.1M;
			mCustomUpDownWidth.DecimalPlaces = nrDigit;
			mCustomUpDownWidth.ValMode = CustomNumericUpDownControl.ValidationMode.UserAllowed;
			mCustomUpDownWidth.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);

			mCustomUpDownHeight = new CustomNumericUpDownControl();
			mCustomUpDownHeight.Size = new Size(100, mCustomUpDownHeight.Size.Height + 1);
			CustomTableLayoutPanelHeight.Controls.Add(mCustomUpDownHeight, 0, 0);
			mCustomUpDownHeight.Margin = new Padding(Globals.StandardControlMarginSize);
			mCustomUpDownHeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			mCustomUpDownHeight.Minimum = 0.1M;
			mCustomUpDownHeight.Maximum = 100.0M;
			mCustomUpDownHeight.Increment = 0.1M;
			mCustomUpDownHeight.DecimalPlaces = nrDigit;
			mCustomUpDownHeight.ValMode = CustomNumericUpDownControl.ValidationMode.UserAllowed;
			mCustomUpDownHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);

			mCustomUpDownAngle = new CustomNumericUpDownControl();
			mCustomUpDownAngle.Size = new Size(100, mCustomUpDownAngle.Size.Height + 1);
			CustomTableLayoutPanelAngle.Controls.Add(mCustomUpDownAngle, 0, 0);
			mCustomUpDownAngle.Margin = new Padding(Globals.StandardControlMarginSize);
			mCustomUpDownAngle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			// The angle takes whole degrees only, and Param_Angle converts it to uint, so a value
			// of 30 reaches the command as 30u.
			mCustomUpDownAngle.Minimum = 0.0M;
			mCustomUpDownAngle.Maximum = 30.0M;
			mCustomUpDownAngle.Increment = 1.0M;
			mCustomUpDownAngle.DecimalPlaces = 0;
			// Restricted mode here, where the length fields use UserAllowed.
			mCustomUpDownAngle.ValMode = CustomNumericUpDownControl.ValidationMode.Restricted;
			mCustomUpDownAngle.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);

			mCustomUpDownIntrusionDistance = new CustomNumericUpDownControl();
			mCustomUpDownIntrusionDistance.Size = new Size(100, mCustomUpDownIntrusionDistance.Size.Height + 1);
			CustomTableLayoutPanelIntrusionDistance.Controls.Add(mCustomUpDownIntrusionDistance, 0, 0);
			mCustomUpDownIntrusionDistance.Margin = new Padding(Globals.StandardControlMarginSize);
			mCustomUpDownIntrusionDistance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			// Zero is allowed for intrusion distance and cone height, unlike the cross-section
			// sizes.
			mCustomUpDownIntrusionDistance.Minimum = 0.0M;
			mCustomUpDownIntrusionDistance.Maximum = 50.0M;
			mCustomUpDownIntrusionDistance.Increment = 0.1M;
			mCustomUpDownIntrusionDistance.DecimalPlaces = nrDigit;
			mCustomUpDownIntrusionDistance.ValMode = CustomNumericUpDownControl.ValidationMode.UserAllowed;
			mCustomUpDownIntrusionDistance.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);

			mCustomUpDownConeHeight = new CustomNumericUpDownControl();
			mCustomUpDownConeHeight.Size = new Size(100, mCustomUpDownConeHeight.Size.Height + 1);
			CustomTableLayoutPanelConeHeight.Controls.Add(mCustomUpDownConeHeight, 0, 0);
			mCustomUpDownConeHeight.Margin = new Padding(Globals.StandardControlMarginSize);
			mCustomUpDownConeHeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			mCustomUpDownConeHeight.Minimum = 0.0M;
			mCustomUpDownConeHeight.Maximum = 50.0M;
			mCustomUpDownConeHeight.Increment = 0.1M;
			mCustomUpDownConeHeight.DecimalPlaces = nrDigit;
			mCustomUpDownConeHeight.ValMode = CustomNumericUpDownControl.ValidationMode.UserAllowed;
			mCustomUpDownConeHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
			}
		#endregion

		#region Base operation panel

		/// <summary>
		/// The panel height grows with the parameter table: the base height plus the absolute
		/// height ControlUtil reports for CustomTableLayoutPanelParameters, cast to int.
		/// </summary>
		protected override int BasisHeight
            {
            get
                {
                return (int)(base.BasisHeight + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelParameters));
                }
            }

		/// <summary>
		/// Returns true only when the base call succeeds, a model view and a selection are given,
		/// and the first selected object is a NestedPart with a Part. In that case any running
		/// command is ended and a fresh SetBar command is started with the current panel values.
		/// </summary>
		public override bool InitializePartControl(DockPanel dockPanel, IModelView modelView, ObjectSelection selection, bool saveRestoreView)
		{
			if (base.InitializePartControl(dockPanel, modelView, selection, saveRestoreView))
			{
                if (modelView != null && selection != null)
					{
                    // Only the first selected object is used, and the selection is expected to
                    // hold at least one object. Any object that is not a NestedPart gives null
                    // here.
                    mSelectedPart = selection.GetObjects()[0] as NestedPart;
                    // Profiles are loaded before the part check, so the profile list is refreshed
                    // even when this method then returns false.
                    LoadProfileSettings();
                    if (mSelectedPart != null && mSelectedPart.Part != null)
						{
						// Ending first guarantees mCurSetBarCmd is null, so SetBarCommandExe below
						// creates a new command rather than keeping an old one.
						CurrentCommandEnd();
						SetBarCommandExe();
						return true;
						}
					}
				}
            return false;
		}

		/// <summary>
		/// Ends every command through CommandHandler when an instance exists. It then disposes and
		/// forgets this panel's own SetBar command, so later value changes stop reaching it.
		/// </summary>
		protected void CurrentCommandEnd()
        {
			// The null-conditional call skips the ending step when GetInstance returns null; the
			// panel's own command is still disposed below.
			CommandHandler.GetInstance()?.EndAllCommands();
			if (mCurSetBarCmd != null)
                {
                mCurSetBarCmd.Dispose();
                // Clearing the field lets SetBarCommandExe start a new command and turns
                // UpdateBarObjectParameters into a no-op.
                mCurSetBarCmd = null;
                }
        }

        /// <summary>
        /// Starts a SetBar command only when none is held. The new command is stored before it is
        /// handed to CommandHandler, and the current panel values are copied onto it right after.
        /// </summary>
        private void SetBarCommandExe()
        {
            if (mCurSetBarCmd == null)
                {
				mCurSetBarCmd = new SetBar();
				// If CommandHandler has no instance, the command is still kept and receives values
				// but is not handed to CommandExe.
				CommandHandler.GetInstance()?.CommandExe(mCurSetBarCmd);
				UpdateBarObjectParameters();
				}
        }
		#endregion

		#region Profile Type
		/// <summary>
		/// Maps a profile type to its translated display text. The same call builds the combo items
		/// and is used again by ProfileTypeFromString, so both sides compare identical strings. Any
		/// value other than Ellipse shows as Circle.
		/// </summary>
		private string ProfileTypeToString(BarProfileType type)
		{
			switch (type)
			{
				case BarProfileType.Ellipse:
					return MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Ellipse", "Ellipse");

				case BarProfileType.Circle:
				default:
					return MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Circle", "Circle");
			}
		}

		/// <summary>
		/// Reverses ProfileTypeToString by comparing against the translated Ellipse text. Null or
		/// empty text (no selection) and any unmatched text give Circle.
		/// </summary>
		private BarProfileType ProfileTypeFromString(string type)
		{
			if (string.IsNullOrEmpty(type) == true)
				return BarProfileType.Circle;
			if (ProfileTypeToString(BarProfileType.Ellipse) == type)
				return BarProfileType.Ellipse;
			else
				return BarProfileType.Circle;
		}

		/// <summary>
		/// Items are added as Circle then Ellipse, the handler is attached, and then the setter
		/// selects Ellipse. The setter detaches the handler while selecting, so this start-up
		/// choice does not call UpdateBarObjectParameters.
		/// </summary>
		private void InitProfileTypeBox()
		{
			comboBoxProfileType.Items.Add(ProfileTypeToString(BarProfileType.Circle));
			comboBoxProfileType.Items.Add(ProfileTypeToString(BarProfileType.Ellipse));
			comboBoxProfileType.SelectedIndexChanged += new EventHandler(OnProfileType_SelectedValueChanged);
			Param_ProfileType = BarProfileType.Ellipse;
		}

		/// <summary>
		/// Shows the rows for the current profile type and hides the others. Ellipse hides row 3
		/// (diameter) and shows rows 4 to 6 (width, height, angle) at 35 pixels; Circle does the
		/// reverse. These indexes must match the row order set in InitializeComponent.
		/// </summary>
		private void HandleProfileTypeRows()
		{
			try
			{
				// Window updates are locked while rows change, and the finally block unlocks them
				// even if a row change throws.
				Globals.LockWindowUpdate(this.Handle);
				switch (Param_ProfileType)
				{
					case BarProfileType.Ellipse:
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 3, 0.0F, false);	//diameter
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 4, 35.0F, true);	//width
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 5, 35.0F, true);	// height
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 6, 35.0F, true);	// angle
						break;
					case BarProfileType.Circle:
					default:
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 3, 35.0F, true);		// diameter
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 4, 0.0F, false);	// width
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 5, 0.0F, false);	// height
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 6, 0.0F, false);	// angle
						break;
				}
			}
			finally
			{
				Globals.LockWindowUpdate(IntPtr.Zero);
			}
		}
		#endregion		

		#region Ends type
		/// <summary>
		/// Translated display text for a cap type; unlisted values fall back to Flat.
		/// EndsTypeFromString compares against these same strings.
		/// </summary>
		private string EndsTypeToString(BarEndsType type)
		{
			switch (type)
			{
				case BarEndsType.Sphere:
					return MultiLanguageUtil.TranslateStringID("Geometry_Sphere", "Sphere");

				case BarEndsType.Cone:
					return MultiLanguageUtil.TranslateStringID("Geometry_Cone", "Cone");

				case BarEndsType.Flat:
				default:
					return MultiLanguageUtil.TranslateStringID("Geometry_Flat", "Flat");
			}
		}

		/// <summary>
		/// Matches the selected text against the translated Cone and Sphere strings. No selection,
		/// or any other text, gives Flat.
		/// </summary>
		private BarEndsType EndsTypeFromString(string type)
		{
			if (string.IsNullOrEmpty(type) == true)
				return BarEndsType.Flat;
			if (EndsTypeToString(BarEndsType.Cone) == type)
				return BarEndsType.Cone;
			else if (EndsTypeToString(BarEndsType.Sphere) == type)
				return BarEndsType.Sphere;
			else
				return BarEndsType.Flat;
		}

		/// <summary>
		/// Items are added as Flat, Sphere, Cone. Cone is selected at start, which shows the cone
		/// height row without firing OnEndsType_SelectedValueChanged.
		/// </summary>
		private void InitEndsTypeBox()
		{
			comboBoxEndsType.Items.Add(EndsTypeToString(BarEndsType.Flat));
			comboBoxEndsType.Items.Add(EndsTypeToString(BarEndsType.Sphere));
			comboBoxEndsType.Items.Add(EndsTypeToString(BarEndsType.Cone));
			comboBoxEndsType.SelectedIndexChanged += new EventHandler(OnEndsType_SelectedValueChanged);
			Param_EndsType = BarEndsType.Cone;
		}

		/// <summary>
		/// Only Cone shows row 10 (cone height); Flat, Sphere and any other value hide it. The
		/// intrusion distance row 9 stays visible for every cap type.
		/// </summary>
		private void HandleEndsTypeRows()
		{
			try
			{
				Globals.LockWindowUpdate(this.Handle);
				switch (Param_EndsType)
				{
					case BarEndsType.Cone:
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 10, 35.0F, true);	// connecter ends heigth
						break;
					case BarEndsType.Flat:
					case BarEndsType.Sphere:
					default:
						ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelParameters, 10, 0.0F, false);		// connecter ends height
						break;
				}
			}
			finally
			{
				Globals.LockWindowUpdate(IntPtr.Zero);
			}
		}
		#endregion

		#region Bar object paramters
		/// <summary>
		/// Copies every panel value onto the running SetBar command in one go, and does nothing
		/// when no command is held. The command takes a radius, so the diameter is halved: 2.4 mm
		/// in the panel becomes Radius 1.2. Decimals are converted to double; the angle stays uint.
		/// </summary>
		private void UpdateBarObjectParameters()
		{
			if (mCurSetBarCmd != null)
				{
				mCurSetBarCmd.ProfileType = Param_ProfileType;
				mCurSetBarCmd.Radius      = (double)Param_Diameter / 2;
				mCurSetBarCmd.Width       = (double)Param_Width;
				mCurSetBarCmd.Height      = (double)Param_Height;
				mCurSetBarCmd.Angle       = Param_Angle;
				mCurSetBarCmd.EndsType    = Param_EndsType;
				mCurSetBarCmd.IntrusionDistance = (double)Param_IntrusionDistance;
				mCurSetBarCmd.ConeHeight  = (double)Param_ConeHeight;
				}
		}
		#endregion

		#region ClosingDown
        /// <summary>
        /// Runs the base close-down first, then ends all commands and disposes the SetBar command,
        /// so the closed panel feeds nothing.
        /// </summary>
        public override void CloseDown()
        {
            base.CloseDown();
            CurrentCommandEnd();
        }

        #endregion

        #region Parameters
        /// <summary>
        /// Reads the type from the selected combo text. The setter removes the change handler,
        /// selects the matching text, updates row visibility directly in place of the handler, and
        /// reattaches it. A new EventHandler for the same method on the same object compares equal
        /// to the attached one, so the removal takes effect.
        /// </summary>
        public BarProfileType Param_ProfileType
            {
            get
                {
				return ProfileTypeFromString(comboBoxProfileType.SelectedItem as string);
				}
            set
                {
                comboBoxProfileType.SelectedIndexChanged -= new EventHandler(OnProfileType_SelectedValueChanged);
                comboBoxProfileType.SelectedItem = ProfileTypeToString(value);
				HandleProfileTypeRows();
                comboBoxProfileType.SelectedIndexChanged += new EventHandler(OnProfileType_SelectedValueChanged);
                }
            }

        /// <summary>
        /// The setter writes the control with OnValueChanged detached, so no command update happens
        /// per field. Callers that change values follow up with one UpdateBarObjectParameters call.
        /// </summary>
        public decimal Param_Diameter
            {
            get
                {
				return mCustomUpDownDiameter.Value;
				}
            set
                {
				mCustomUpDownDiameter.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
				mCustomUpDownDiameter.Value = value;
				mCustomUpDownDiameter.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                }
            }

		public decimal Param_Width
			{
			get
				{
				return mCustomUpDownWidth.Value;
				}
			set
				{
                mCustomUpDownWidth.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                mCustomUpDownWidth.Value = value;
                mCustomUpDownWidth.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                }
			}
		
		public decimal Param_Height
		{
			get 
				{
				return mCustomUpDownHeight.Value;
				}

			set
				{
                mCustomUpDownHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                mCustomUpDownHeight.Value = value;
                mCustomUpDownHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                }
        }

		/// <summary>
		/// Convert.ToUInt32 rounds the decimal to the nearest whole number, with ties going to the
		/// even value. The control allows 0 decimal places, so 15 reads back as 15u. The setter
		/// widens the uint to decimal implicitly.
		/// </summary>
		public uint Param_Angle
			{
			get
				{
				return Convert.ToUInt32(mCustomUpDownAngle.Value);
				}
			set
				{
                mCustomUpDownAngle.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                mCustomUpDownAngle.Value = value;
                mCustomUpDownAngle.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                }
			}

		/// <summary>
		/// Same pattern as Param_ProfileType: the handler is detached, the item is selected by its
		/// translated text, the cone height row is toggled directly, and the handler is reattached.
		/// </summary>
		public BarEndsType Param_EndsType
            {
            get
                {
				return EndsTypeFromString(comboBoxEndsType.SelectedItem as string);
				}

			set
                {
                comboBoxEndsType.SelectedIndexChanged -= new EventHandler(OnEndsType_SelectedValueChanged);
                comboBoxEndsType.SelectedItem = EndsTypeToString(value);
				HandleEndsTypeRows();
                comboBoxEndsType.SelectedIndexChanged += new EventHandler(OnEndsType_SelectedValueChanged);
                }
            }

		public decimal Param_IntrusionDistance
			{
			get
				{
				return mCustomUpDownIntrusionDistance.Value;
				}

			set
				{
                mCustomUpDownIntrusionDistance.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                mCustomUpDownIntrusionDistance.Value = value;
                mCustomUpDownIntrusionDistance.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                }
			}

		/// <summary>
		/// Sent to the command by UpdateBarObjectParameters even when the cap is not Cone and this
		/// row is hidden.
		/// </summary>
		public decimal Param_ConeHeight
			{
			get
				{
				return mCustomUpDownConeHeight.Value;
				}

			set
				{
                mCustomUpDownConeHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                mCustomUpDownConeHeight.Value = value;
                mCustomUpDownConeHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                }
			}
		#endregion
		
		#region Parameter ValueChanged-Events
		/// <summary>
		/// Shared handler for all six numeric fields. Any user edit resends the whole parameter
		/// set, not just the changed value.
		/// </summary>
		private void OnValueChanged()
			{
			UpdateBarObjectParameters();
			}
		
		/// <summary>
		/// When the user picks a profile type, rows are shown or hidden first and then the command
		/// is updated.
		/// </summary>
		private void OnProfileType_SelectedValueChanged(Object sender, EventArgs e)
		{
			HandleProfileTypeRows();
			UpdateBarObjectParameters();
        }

        /// <summary>
        /// When the user picks a cap type, the cone height row is toggled and then all values are
        /// resent.
        /// </summary>
        private void OnEndsType_SelectedValueChanged(Object sender, EventArgs e)
        {
            HandleEndsTypeRows();
            UpdateBarObjectParameters();
        }

        #region operation
        #region Profile settings/search
        /// <summary>
        /// Takes the material from the selected part's blank when there is one, then reloads
        /// profiles. mSelectedMaterial keeps its previous value when the part or its blank is null.
        /// </summary>
        private void LoadProfileSettings()
        {
            Blank mSelectedBlank = mSelectedPart?.Blank;
            if (mSelectedBlank != null)
            {
                mSelectedMaterial = mSelectedBlank.Mat;
            }
            GetProfiles(); 
        }
        
        /// <summary>
        /// Refills comboBoxProfile from the profile set, filtered by the selected material when one
        /// is set and sorted so combo index i is mProfiles[i]. With a material, a profile marked as
        /// default is chosen; among several defaults, one whose material is not a group replaces
        /// one whose material is a group. Without any profiles, the set's default bar profile is
        /// written straight to the controls and the command.
        /// </summary>
        private void GetProfiles()
        {
            comboBoxProfile.Items.Clear();
            // Clearing the text as well as the items leaves no stale name showing when the new
            // list is empty.
            comboBoxProfile.Text = "";
            // mDefaultProfile is reset here, so only a default found in this load is selected.
            mDefaultProfile = null;
            // With no material, every stored profile is listed.
            mProfiles = mSelectedMaterial != null ? ProfileSet?.GetAll(mSelectedMaterial) :  ProfileSet?.GetAll();

            // An empty list and a null list both go to the default-profile branch.
            if (mProfiles != null && mProfiles.Length > 0)
            {
                // Sorting before filling the combo keeps array and combo indexes aligned.
                Array.Sort(mProfiles);
                foreach (BarProfile mProfile in mProfiles)
                {
                    comboBoxProfile.Items.Add(mProfile.Name);

                    if (mSelectedMaterial != null)
                    {
                        // Default choice, traced. Sorted defaults A (group material) then B (plain
                        // material) give B, because B replaces A. B then C, both plain, keep B. If
                        // either material is null, the later default wins.
                        if (ProfileSet?.IsADefault(mProfile) == true)
                        {
                            if (mDefaultProfile != null && mDefaultProfile.Mat !=  null && mProfile.Mat != null)
                            {
                                if (mDefaultProfile.Mat.IsAGroup == true && mProfile.Mat.IsAGroup == false)
                                {
                                    mDefaultProfile = mProfile;
                                }
                            }
                            else
                            {
                                mDefaultProfile = mProfile;
                            }
                        }
                    }                    
                }
                // Without a default, the first sorted profile is selected.
                if (mDefaultProfile != null)
                    comboBoxProfile.SelectedItem = mDefaultProfile.Name;
                else
                    comboBoxProfile.SelectedIndex = 0;
            }
            else
            {
                // With no listed profiles the combo stays empty, so values come from the set's
                // default bar profile instead, when it returns one.
                BarProfile mDefaultBarProfile = ProfileSet?.GetDefaultBarProfile();
                if(mDefaultBarProfile != null)
                {
                    Param_ProfileType = mDefaultBarProfile.ProfileType;
                    Param_Diameter = (decimal)mDefaultBarProfile.Diameter;
                    Param_Width = (decimal)mDefaultBarProfile.Width;
                    Param_Height = (decimal)mDefaultBarProfile.Height;
                    Param_Angle = Convert.ToUInt32(mDefaultBarProfile.Angle);
                    Param_EndsType = mDefaultBarProfile.EndsType;
                    Param_IntrusionDistance = (decimal)mDefaultBarProfile.IntrusionDistance;
                    Param_ConeHeight = (decimal)mDefaultBarProfile.ConeHeight;
                    // The Param_ setters above do not notify the command, so this single call
                    // pushes all values at once.
                    UpdateBarObjectParameters();
                }
			}
        }

        /// <summary>
        /// Returns the names of user-defined profiles for the current material (or for all
        /// materials), in the order the set returns them, or an empty array when there are none.
        /// SaveProfile passes these to the dialog when editing an existing profile.
        /// </summary>
        private String[] GetUserDefinedProfiles()
        {
            BarProfile[] profiles = null;
            ArrayList ret = new ArrayList();

            if (mSelectedMaterial != null)
                profiles = ProfileSet?.GetAll(mSelectedMaterial);
            else
                profiles = ProfileSet?.GetAll();

            if (profiles != null)
            {
                for (int i = 0; i < profiles.Length; i++)
                {
                    if (profiles[i].IsUserdefined == true)
                        ret.Add(profiles[i]);
                }
            }

            // The names are copied in the same order as the filtered list.
            String[] names = new String[ret.Count];
            for (int i = 0; i < ret.Count; i++)
            {
                BarProfile profile = ret[i] as BarProfile;
                names[i] = profile.Name;
            }
            return (names);
        }

        #endregion

       /// <summary>
       /// Loads the profile at the combo's selected index into the controls, then updates the
       /// command once. It needs both a selection and a loaded list; the index is valid because
       /// GetProfiles filled the combo from the same sorted array.
       /// </summary>
       protected override void SelectProfile()
       {
            if (mProfiles != null && mProfiles.Length > 0 && comboBoxProfile.SelectedIndex > -1)
                {
                BarProfile mCurProfile = mProfiles[comboBoxProfile.SelectedIndex];
				Param_ProfileType = mCurProfile.ProfileType;
				Param_Diameter = (decimal)mCurProfile.Diameter;
				Param_Width = (decimal)mCurProfile.Width;
				Param_Height = (decimal)mCurProfile.Height;
				Param_Angle = Convert.ToUInt32(mCurProfile.Angle);
				Param_EndsType = mCurProfile.EndsType;
				Param_IntrusionDistance = (decimal)mCurProfile.IntrusionDistance;
				Param_ConeHeight = (decimal)mCurProfile.ConeHeight;
				UpdateBarObjectParameters();
				}
		}

		/// <summary>
		/// These controls are set only while the save dialog is open. SaveProfile links them, and
		/// its finally block disposes and clears the two material controls.
		/// </summary>
		private ComboBox mComboboxMaterials = null;
		private TextBox mTextBoxSelectedMaterial = null;
		private CheckBox mCheckBoxDefault = null;
		/// <summary>
		/// Mirrors the chosen material name into the read-only text box. It is attached only when
		/// more than one material can be chosen.
		/// </summary>
		private void mComboboxMaterials_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mTextBoxSelectedMaterial != null && mComboboxMaterials.SelectedItem != null)
            {
                mTextBoxSelectedMaterial.Text = mComboboxMaterials.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// When the dialog reports a profile name pick, this ticks the default box when the profile
        /// at that index of mProfiles is a default in the set, and clears it otherwise.
        /// </summary>
        void paramDialog_ComboBoxProfileNameSelectedEvent(int selectedIndex)
        {
            BarProfile mSelProfile = mProfiles[selectedIndex];
            if (mSelProfile == null)
                return;
            if (mCheckBoxDefault != null)
            {
                mCheckBoxDefault.Checked = false;
                if (ProfileSet?.IsADefault(mSelProfile) == true)
                {
                    mCheckBoxDefault.Checked = true;
                }
            }
        }

        /// <summary>
        /// Saves the current panel values as a profile through ParameterProfileDialog and returns
        /// true only after SaveAll succeeds. The target is the profile selected in comboBoxProfile,
        /// or a temporary new profile built from the current values with the first sorted material,
        /// removed again if the dialog is cancelled. On OK the user either saves under a new name
        /// as a separate profile or overwrites the target. A failing SaveAll shows the error,
        /// undoes the change and returns false.
        /// </summary>
        protected override bool SaveProfile()
        {
            BarProfile mProfile = null;
            bool newProfile = false, saved = false;

            try
            {
                Material[] materials = null;
                // Only the part's material is offered when one is known. Otherwise every material
                // comes from a MaterialSet, which is disposed once its list is read.
                if (mSelectedMaterial != null)
                {
                    materials = new Material[1];
                    materials[0] = mSelectedMaterial;
                }
                else
                {
                    using (MaterialSet materialSet = new MaterialSet())
                    {
                        materials = materialSet.GetAll();
                    }
                }

                // With no material there is nothing to attach a profile to, so the method stops
                // with an error message and returns false.
                if (materials.Length == 0)
                {
                    Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_NoMaterial", "Cannot create profile: No materials have been defined."),
                                  MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                  InfoBox.InformationBoxButtons.OK,
                                  InfoBox.InformationBoxIcon.Error);
                    return false;
                }

                // Sorted so materials[0] is the first material in sort order, and so the dialog's
                // material combo, filled in this order, maps back to this array by index.
                Array.Sort(materials);

                // Editing an existing profile needs both a loaded list and a selection; otherwise
                // a new profile is made.
                if (mProfiles != null && mProfiles.Length > 0 && comboBoxProfile.SelectedIndex > -1)
                    mProfile = mProfiles[comboBoxProfile.SelectedIndex];
                else
                {
                    // The new profile is created through the set right away with a translated
                    // default name. newProfile marks it for removal from the set if the dialog is
                    // cancelled.
                    mProfile = ProfileSet?.CreateNewBarProfile(MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_DefName", "NewProfile"),
												 Param_ProfileType,
												 (double)Param_Diameter,
												 (double)Param_Width,
                                                 (double)Param_Height,
												 Param_Angle,
												 Param_EndsType,
												 (double)Param_IntrusionDistance,
                                                 (double)Param_ConeHeight,
												 materials[0]);
                    newProfile = true;
                }

                String[] otherNames = null;
                // Other user-defined names go to the dialog only when editing an existing profile;
                // for a new profile null is passed.
                if (!newProfile)
                {
                    otherNames = GetUserDefinedProfiles();
                }

                using (ParameterProfileDialog paramDialog = new ParameterProfileDialog(mProfile.Name, otherNames, (int)Math.Round(Globals.StandardDataPanelWidth), (int)Math.Round(Globals.StandardDataPanelLabelColumnWidth), 0))
                {
                    using (Icon ic = Globals.SetFormIcon(paramDialog, "save"))
                    {
                        paramDialog.ComboBoxProfileNameSelectedEvent += new ParameterProfileDialog.ComboBoxProfileNameSelected(paramDialog_ComboBoxProfileNameSelectedEvent);
                        // Held in a field so paramDialog_ComboBoxProfileNameSelectedEvent can tick
                        // or clear it while the dialog is open.
                        mCheckBoxDefault = paramDialog.CheckBoxDefault;

                        String[] names = new String[materials.Length];
                        for (int i = 0; i < materials.Length; i++)
                        {
                            names[i] = materials[i].Name;
                        }

                        // Names are listed in the order of the sorted materials, so SelectedIndex
                        // later indexes materials directly.
                        mComboboxMaterials = (ComboBox)paramDialog.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("General_Material", "Material"), "", typeof(ComboBox), names, Globals.StandardCustomTableLayoutPanelRowHeight, true);
                        // Preselects the target profile's material.
                        mComboboxMaterials.SelectedItem = mProfile.Mat.Name;
                        // With a single material the combo is disabled and no change handler is
                        // attached.
                        if (materials.Length == 1)
                            mComboboxMaterials.Enabled = false;
                        else
                            mComboboxMaterials.SelectedIndexChanged += new EventHandler(mComboboxMaterials_SelectedIndexChanged);

                        // Read-only text showing the chosen material name, kept in step by
                        // mComboboxMaterials_SelectedIndexChanged.
                        mTextBoxSelectedMaterial = (TextBox)paramDialog.FilteringPanel.CreateDataRow("", "", typeof(TextBox), mProfile.Mat.Name, Globals.StandardCustomTableLayoutPanelRowHeight, true);
                        mTextBoxSelectedMaterial.ReadOnly = true;


                        // Shown modally with this panel as its owner.
                        DialogResult DR = DialogUtil.ShowModalDialog(paramDialog, this);
                        if (DR == DialogResult.OK)
                        {
                            // The chosen material, read by index from the sorted array the combo
                            // was filled from.
                            Material mMaterial = materials[mComboboxMaterials.SelectedIndex];

                            // Save as new applies only to an existing profile when the dialog
                            // reports a new name. A fresh profile is made from the current values
                            // and the chosen material, and the edited target stays unchanged.
                            if (!newProfile && paramDialog.NewName)
                            {
                                BarProfile mNewProfile = ProfileSet?.CreateNewBarProfile(paramDialog.ProfileName,
																		  Param_ProfileType,
                                                                          (double)Param_Diameter,
                                                                          (double)Param_Width,
                                                                          (double)Param_Height,
																		  Param_Angle,
																		  Param_EndsType,
                                                                          (double)Param_IntrusionDistance,
                                                                          (double)Param_ConeHeight,
																		  mMaterial);
                                try
                                {
                                    ProfileSet?.SaveAll();
                                }
                                catch (Exception ex)
                                {
                                    Globals.ShowMessageBox(ex.Message,
                                                 MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                                 InfoBox.InformationBoxButtons.OK,
                                                 InfoBox.InformationBoxIcon.Error);

                                    // A failed save removes the just-created profile; saved is
                                    // still false at this point.
                                    ProfileSet?.RemoveBarProfile(mNewProfile);
                                    return (saved);
                                }

                                saved = true;

                                // The default flag is applied only after a successful save.
                                if (paramDialog.SetProfileAsDefault)
                                {
                                    ProfileSet?.SetAsDefault(mNewProfile);
                                }
                            }
                            else
                            {                                
                                // A new profile has nothing to overwrite, so no confirmation is
                                // asked.
                                bool overwrite = true;
                                if (!newProfile)
                                {
                                    // The English text is the fallback passed to LocString, and p1
                                    // is filled with the dialog's profile name.
                                    String mOverwriteMsg = String.Format("Overwrite bar profile '{0}' with the selected parameters?", paramDialog.ProfileName);
                                    InfoBox.InformationBoxResult ret;
                                    using (LocString locstr = new LocString("Form_Operation_SetBars_SaveProf", mOverwriteMsg))
                                    {
                                        locstr.InsertParameter("p1", paramDialog.ProfileName);
                                        using (LocString caption = new LocString("Msg_Title_Warning", "Warning"))
                                        {
                                            ret = Globals.ShowMessageBox(locstr.GetString(),
                                                                           caption.GetString(),
                                                                           InfoBox.InformationBoxButtons.YesNo,
                                                                           InfoBox.InformationBoxIcon.Warning);
                                        }
                                    }

                                    // Any answer other than Yes keeps the stored profile
                                    // unchanged. The list is still reloaded below, and saved stays
                                    // false.
                                    if (ret != InfoBox.InformationBoxResult.Yes)
                                    {
                                        overwrite = false;
                                    }
                                }

                                if (overwrite == true)
                                {
                                    // If the name typed in the dialog belongs to another loaded
                                    // profile, that profile becomes the one overwritten. If no
                                    // loaded profile has that name, the target is simply renamed.
                                    if (paramDialog.ProfileName != mProfile.Name)
                                    {
                                        foreach (BarProfile mAProfile in mProfiles)
                                        {
                                            if (mAProfile.Name == paramDialog.ProfileName)
                                            {
                                                mProfile = mAProfile;
                                                break;
                                            }
                                        }
                                    }
                                    bool defaultRemoved = false;
                                    // The default mark is dropped when the material changes or the
                                    // user did not ask for default. defaultRemoved lets the
                                    // failure path restore it.
                                    if (mProfile.Mat != mMaterial || paramDialog.SetProfileAsDefault == false)
                                    {
                                        ProfileSet?.RemoveAsDefault(mProfile);
										defaultRemoved = true;
									}

									// Each old value is captured just before its new value is
									// written, so the catch block can restore the profile field by
									// field.
									String OldName = mProfile.Name;
									mProfile.Name = paramDialog.ProfileName;
									BarProfileType OldParamType = mProfile.ProfileType;
									// Apart from the name and the material, the new values come
									// from the panel controls, not from the dialog.
									mProfile.ProfileType = Param_ProfileType;
                                    double OldDiameter = mProfile.Diameter;
                                    mProfile.Diameter = (double)Param_Diameter;
                                    double oldWidth = mProfile.Width;
                                    mProfile.Width = (double)Param_Width;
                                    double oldHeight = mProfile.Height;
                                    mProfile.Height = (double)Param_Height;
                                    double OldSectionAngle = mProfile.Angle;
									mProfile.Angle = Param_Angle;
									BarEndsType OldParamEndsType = mProfile.EndsType;
									mProfile.EndsType = Param_EndsType;
                                    double oldIntrusionDistance = mProfile.IntrusionDistance;
                                    mProfile.IntrusionDistance = (double)Param_IntrusionDistance;
                                    double oldConeHeight = mProfile.ConeHeight;
                                    mProfile.ConeHeight = (double)Param_ConeHeight;
                                    Material OldMaterial = mProfile.Mat;
									mProfile.Mat = mMaterial;

                                    try
                                    {
                                        // SaveAll writes the whole set; on failure the in-memory
                                        // profile is put back as it was.
                                        ProfileSet?.SaveAll();
                                    }
                                    catch (Exception ex)
                                    {
                                        Globals.ShowMessageBox(ex.Message,
                                                     MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                                     InfoBox.InformationBoxButtons.OK,
                                                     InfoBox.InformationBoxIcon.Error);

                                        // Restores every field written above.
                                        mProfile.Name = OldName;
                                        mProfile.ProfileType = OldParamType;
                                        mProfile.Diameter = OldDiameter;
                                        mProfile.Width = oldWidth;
                                        mProfile.Height = oldHeight;
                                        mProfile.Angle = OldSectionAngle;
										mProfile.EndsType = OldParamEndsType;
                                        mProfile.IntrusionDistance = oldIntrusionDistance;
                                        mProfile.ConeHeight = oldConeHeight;
                                        mProfile.Mat = OldMaterial;

                                        // Marks the profile as default again only if this call
                                        // removed the mark.
                                        if (defaultRemoved)
										{
                                            ProfileSet.SetAsDefault(mProfile);
                                        }
                                        // saved is still false here, so the caller sees the save
                                        // as failed.
                                        return (saved);
                                    }

                                    saved = true;

                                    // The default flag is applied only after a successful save.
                                    if (paramDialog.SetProfileAsDefault)
                                    {
                                        ProfileSet.SetAsDefault(mProfile);
                                    }
                                }
                            }

                            // Reloading picks up renames and new profiles and re-sorts the list.
                            // The dialog's name is then selected so the saved profile becomes
                            // current.
                            GetProfiles();
                            comboBoxProfile.SelectedItem = paramDialog.ProfileName;
                        }
						else
						{
							// On cancel, a profile created only for this dialog is removed again,
							// and an existing target is left untouched.
							if (newProfile)
							{							
                                ProfileSet.RemoveBarProfile(mProfile);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns after a failed save. It
                // releases the dialog-created material controls and clears the fields that the
                // event handlers test for null.
                if (mComboboxMaterials != null)
                {
                    mComboboxMaterials.Dispose();
                    mComboboxMaterials = null;
                }
                if (mTextBoxSelectedMaterial != null)
                {
                    mTextBoxSelectedMaterial.Dispose();
                    mTextBoxSelectedMaterial = null;
                }
            }
            return (saved);
        }
        #endregion

        #endregion


        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the parameter table in code. It has two columns (labels at a fixed width, editors
		/// filling the rest) and 13 rows: picture, cross-section heading, type, diameter, width,
		/// height, angle, cap heading, cap type, intrusion distance, cone height, an 8-pixel spacer
		/// and a filler row. HandleProfileTypeRows and HandleEndsTypeRows address rows 3 to 6 and
		/// row 10 by these positions, so inserting or reordering rows means updating those indexes.
		/// The heading rows span both columns.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationBarPanel));

			CustomTableLayoutPanelParameters = new CustomTableLayoutPanel();
			pictureBoxBar = new PictureBox();
			CustomTableLayoutPanelDiameter = new CustomTableLayoutPanel();
			labelDiameter = new Label();
			labelDiameterMM = new Label();
			CustomTableLayoutPanelAngle = new CustomTableLayoutPanel();
			labelAngleDeg = new Label();
			labelAngle = new Label();
			labelProfileType = new Label();
			CustomTableLayoutPanelProfileType = new CustomTableLayoutPanel();
			comboBoxProfileType = new ComboBox();
			CustomTableLayoutPanelWidth = new CustomTableLayoutPanel();
			labelWidth = new Label();
			labelWidthMM = new Label();
            CustomTableLayoutPanelHeight = new CustomTableLayoutPanel();
            labelHeight = new Label();
            labelHeightMM = new Label();
			labelEndsType = new Label();
			CustomTableLayoutPanelEndsType = new CustomTableLayoutPanel();
			comboBoxEndsType = new ComboBox();
			CustomTableLayoutPanelIntrusionDistance = new CustomTableLayoutPanel();
			labelIntrusionDistance = new Label();
			labelIntrusionDistanceMM = new Label();
			CustomTableLayoutPanelConeHeight = new CustomTableLayoutPanel();
			labelConeHeight = new Label();
			labelConeHeightMM = new Label();
			CustomTableLayoutPanelProfileGroup = new CustomTableLayoutPanel();
			CustomTableLayoutPanelEndsGroup = new CustomTableLayoutPanel();
			labelProfileGroup = new Label();
			labelProfileGroupSeparator = new Label();
			labelEndsGroup = new Label();
			labelEndsGroupSeparator = new Label();

			SetSuspendLayout();

			// panelDerivedEditable
			this.panelDerivedEditable.Controls.Add(CustomTableLayoutPanelParameters);

			// CustomTableLayoutPanelParameters
			CustomTableLayoutPanelParameters.ColumnCount = 2;
			CustomTableLayoutPanelParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
			CustomTableLayoutPanelParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelParameters.Controls.Add(pictureBoxBar, 1, 0);
			CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelProfileGroup, 0, 1);
			CustomTableLayoutPanelParameters.Controls.Add(labelProfileType, 0, 2);
			CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelProfileType, 1, 2);
			CustomTableLayoutPanelParameters.Controls.Add(labelDiameter, 0, 3);
			CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelDiameter, 1, 3);
			CustomTableLayoutPanelParameters.Controls.Add(labelWidth, 0, 4);
			CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelWidth, 1, 4);
			CustomTableLayoutPanelParameters.Controls.Add(labelHeight, 0, 5);
            CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelHeight, 1, 5);
			CustomTableLayoutPanelParameters.Controls.Add(labelAngle, 0, 6);
			CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelAngle, 1, 6);
			CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelEndsGroup, 0, 7);
			CustomTableLayoutPanelParameters.Controls.Add(labelEndsType, 0, 8);
			CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelEndsType, 1, 8);
			CustomTableLayoutPanelParameters.Controls.Add(labelIntrusionDistance, 0, 9);
			CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelIntrusionDistance, 1, 9);
			CustomTableLayoutPanelParameters.Controls.Add(labelConeHeight, 0, 10);
			CustomTableLayoutPanelParameters.Controls.Add(CustomTableLayoutPanelConeHeight, 1, 10);
			CustomTableLayoutPanelParameters.Dock = DockStyle.Fill;
			CustomTableLayoutPanelParameters.Name = "CustomTableLayoutPanelParameters";
			CustomTableLayoutPanelParameters.RowCount = 13;
			CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));  // picture operation bar
			CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));  // profile group (done as sperate level)
            CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));	// profile type
            CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));	// diameter
			CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));	// width
            CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));	// height
            CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));	// angle
			CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));   // end group (done as sperate level)
			CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));	// ends type
			CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));	// intrusion distance
            CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));	// cone height
            CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));	// space
			CustomTableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));	// align for rest panel
			CustomTableLayoutPanelParameters.TabIndex = 1;
			// 
			// pictureBoxBar
			// 
			pictureBoxBar.BorderStyle = BorderStyle.FixedSingle;
			pictureBoxBar.Anchor = AnchorStyles.Left;
			if (Globals.imBmpOperationBars != null)
				pictureBoxBar.Image = (Image)Globals.imBmpOperationBars;
			pictureBoxBar.Margin = new Padding(3, 0, 0, 0);
			pictureBoxBar.Name = "pictureBoxBar";
			pictureBoxBar.SizeMode = PictureBoxSizeMode.CenterImage;
			pictureBoxBar.TabIndex = 24;
			pictureBoxBar.TabStop = false;
			
			InitProfileGroup();
			InitProfileType();
			InitDiameter();
			InitWidth();
			InitHeight();
			InitAngle();
			InitEndsGroup();
			InitEndsType();
			InitIntrusionDistance();
			InitConeHeight();
				
			// OperationBarPanel
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "OperationBarPanel";
			this.Tag = "Form_Operation_SetBars";
			this.windowText = "Set bars";

			SetResumeLayout();
		}

		/// <summary>
		/// Suspends layout on the main panels and on each sub-table that receives children, so
		/// adding controls does not trigger repeated layout passes. SetResumeLayout resumes the
		/// same set.
		/// </summary>
		private void SetSuspendLayout()
		{
			((ISupportInitialize)(this.pictureBoxBar)).BeginInit();
			this.panelDerivedEditable.SuspendLayout();
			this.CustomTableLayoutPanelParameters.SuspendLayout();
			this.CustomTableLayoutPanelDiameter.SuspendLayout();
			this.CustomTableLayoutPanelAngle.SuspendLayout();
			this.CustomTableLayoutPanelProfileType.SuspendLayout();
			this.CustomTableLayoutPanelWidth.SuspendLayout();
            this.CustomTableLayoutPanelHeight.SuspendLayout();
            this.CustomTableLayoutPanelEndsType.SuspendLayout();
			this.CustomTableLayoutPanelIntrusionDistance.SuspendLayout();
			this.CustomTableLayoutPanelConeHeight.SuspendLayout();
			this.SuspendLayout();
		}

		/// <summary>
		/// Resumes each suspended panel without an immediate layout, then runs one PerformLayout
		/// for the whole panel.
		/// </summary>
		private void SetResumeLayout()
		{
			this.panelDerivedEditable.ResumeLayout(false);
			this.CustomTableLayoutPanelParameters.ResumeLayout(false);
			this.CustomTableLayoutPanelDiameter.ResumeLayout(false);
			this.CustomTableLayoutPanelAngle.ResumeLayout(false);
			this.CustomTableLayoutPanelProfileType.ResumeLayout(false);
			this.CustomTableLayoutPanelWidth.ResumeLayout(false);
            this.CustomTableLayoutPanelHeight.ResumeLayout(false);
            this.CustomTableLayoutPanelEndsType.ResumeLayout(false);
			this.CustomTableLayoutPanelIntrusionDistance.ResumeLayout(false);
			this.CustomTableLayoutPanelConeHeight.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Heading row "Cross section". An auto-sized caption sits in column 0, and a one-pixel
		/// bordered label stretched across column 1 serves as a rule line. The row spans both
		/// columns of the parameter table.
		/// </summary>
		private void InitProfileGroup()
		{
			// CustomTableLayoutPanelProfileGroup
			CustomTableLayoutPanelProfileGroup.Dock = DockStyle.Fill;
			CustomTableLayoutPanelProfileGroup.ColumnCount = 2;
			CustomTableLayoutPanelProfileGroup.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 1F));
            CustomTableLayoutPanelProfileGroup.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelProfileGroup.Controls.Add(labelProfileGroup, 0, 0);
			CustomTableLayoutPanelProfileGroup.Controls.Add(labelProfileGroupSeparator, 1, 0);
			CustomTableLayoutPanelProfileGroup.Name = "CustomTableLayoutPanelProfileGroup";
			CustomTableLayoutPanelProfileGroup.Margin = new Padding(0);
			CustomTableLayoutPanelProfileGroup.RowCount = 1;
            CustomTableLayoutPanelProfileGroup.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			// Spanning both columns lets the heading start at the label column and the rule run to
			// the right edge.
			CustomTableLayoutPanelParameters.SetColumnSpan(CustomTableLayoutPanelProfileGroup, 2);

			// labelProfileGroup
			labelProfileGroup.Anchor = AnchorStyles.Left;
			labelProfileGroup.AutoSize = true;
			labelProfileGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			labelProfileGroup.Margin = new Padding(2, 0, 2, 0);
			labelProfileGroup.Name = "labelProfileGroup";
			labelProfileGroup.TabIndex = 2;
			// The Tag holds a string ID of the same form as those given to
			// MultiLanguageUtil.TranslateStringID, next to the English default text.
			labelProfileGroup.Tag = "Geometry_CrossSection";
			labelProfileGroup.Text = "Cross section";

			// labelProfileGroupSeparator
			labelProfileGroupSeparator.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			// AutoSize is off so the 1-pixel height holds, and the left and right anchors stretch
			// the label into a line.
			labelProfileGroupSeparator.AutoSize = false;
			labelProfileGroupSeparator.BorderStyle = BorderStyle.FixedSingle;
			labelProfileGroupSeparator.Height = 1;
			labelProfileGroupSeparator.Margin = new Padding(2, 0, 2, 0);
			labelProfileGroupSeparator.Name = "labelProfileGroupSeparator";
			labelProfileGroupSeparator.TabIndex = 2;
		}

		/// <summary>
		/// Type row for the cross section: a bold caption and a combo that InitProfileTypeBox
		/// fills.
		/// </summary>
		private void InitProfileType()
		{
			// labelProfileType
			labelProfileType.Anchor = AnchorStyles.Left;
			labelProfileType.AutoSize = true;
			labelProfileType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelProfileType.Name = "labelProfileType";
			labelProfileType.Tag = "General_Type";
			labelProfileType.Text = "Type";
			labelProfileType.TextAlign = ContentAlignment.TopCenter;

			// CustomTableLayoutPanelProfileType
			CustomTableLayoutPanelProfileType.ColumnCount = 1;
			CustomTableLayoutPanelProfileType.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelProfileType.Controls.Add(comboBoxProfileType, 0, 0);
			CustomTableLayoutPanelProfileType.Dock = DockStyle.Fill;
			CustomTableLayoutPanelProfileType.Margin = new Padding(0);
			CustomTableLayoutPanelProfileType.Name = "CustomTableLayoutPanelProfileType";
			CustomTableLayoutPanelProfileType.RowCount = 1;
			CustomTableLayoutPanelProfileType.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelProfileType.TabIndex = 8;

			// comboBoxProfileType
			comboBoxProfileType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			// DropDownList prevents free text, so ProfileTypeFromString only ever sees an item's
			// text or no selection.
			comboBoxProfileType.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxProfileType.FormattingEnabled = true;
			comboBoxProfileType.Name = "comboBoxProfileType";
			comboBoxProfileType.TabIndex = 3;
		}

		/// <summary>
		/// Diameter row: a two-column sub-table with the unit label in a fixed-width column 1. The
		/// numeric field is put into column 0 later by InitializeNumericUpDown.
		/// </summary>
		private void InitDiameter()
		{
			// CustomTableLayoutPanelDiameter
			CustomTableLayoutPanelDiameter.ColumnCount = 2;
			CustomTableLayoutPanelDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
			CustomTableLayoutPanelDiameter.Controls.Add(labelDiameterMM, 1, 0);
			CustomTableLayoutPanelDiameter.Dock = DockStyle.Fill;
			CustomTableLayoutPanelDiameter.Margin = new Padding(0);
			CustomTableLayoutPanelDiameter.Name = "CustomTableLayoutPanelDiameter";
			CustomTableLayoutPanelDiameter.RowCount = 1;
			CustomTableLayoutPanelDiameter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelDiameter.TabIndex = 8;

			// labelDiameter
			labelDiameter.Anchor = AnchorStyles.Left;
			labelDiameter.AutoSize = true;
			labelDiameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelDiameter.Name = "labelDiameter";
			labelDiameter.TabIndex = 5;
            labelDiameter.Tag = "Math_Diameter";
            labelDiameter.Text = "Diameter";
			labelDiameter.TextAlign = ContentAlignment.TopCenter;

			// labelDiameterMM
			labelDiameterMM.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			labelDiameterMM.AutoSize = true;
			labelDiameterMM.Name = "labelDiameterMM";
			// RightToLeft on the unit label places its text against the right edge of the unit
			// column.
			labelDiameterMM.RightToLeft = RightToLeft.Yes;
			labelDiameterMM.TabIndex = 0;
			labelDiameterMM.Tag = "Math_Millimeter_Short";
			labelDiameterMM.Text = "mm";
		}

		/// <summary>
		/// Width row, built like the diameter row; it is shown only for ellipse profiles.
		/// </summary>
		private void InitWidth()
		{
			// CustomTableLayoutPanelWidth
			CustomTableLayoutPanelWidth.ColumnCount = 2;
			CustomTableLayoutPanelWidth.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelWidth.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
			CustomTableLayoutPanelWidth.Controls.Add(labelWidthMM, 1, 0);
			CustomTableLayoutPanelWidth.Dock = DockStyle.Fill;
			CustomTableLayoutPanelWidth.Margin = new Padding(0);
			CustomTableLayoutPanelWidth.Name = "CustomTableLayoutPanelWidth";
			CustomTableLayoutPanelWidth.RowCount = 1;
			CustomTableLayoutPanelWidth.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelWidth.TabIndex = 8;

			// labelWidth
			labelWidth.Anchor = AnchorStyles.Left;
			labelWidth.AutoSize = true;
			labelWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelWidth.Name = "labelWidth";
			labelWidth.TabIndex = 5;
            labelWidth.Tag = "Math_Width";
            labelWidth.Text = "Width";
            labelWidth.TextAlign = ContentAlignment.TopCenter;

			// labelWidthMM
			labelWidthMM.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			labelWidthMM.AutoSize = true;
			labelWidthMM.Name = "labelWidthMM";
			labelWidthMM.RightToLeft = RightToLeft.Yes;
			labelWidthMM.TabIndex = 0;
			labelWidthMM.Tag = "Math_Millimeter_Short";
			labelWidthMM.Text = "mm";

		}

		/// <summary>
		/// Height row, with the same layout; it is shown only for ellipse profiles.
		/// </summary>
		private void InitHeight()
		{
			// CustomTableLayoutPanelHeight
			CustomTableLayoutPanelHeight.ColumnCount = 2;
			CustomTableLayoutPanelHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
			CustomTableLayoutPanelHeight.Controls.Add(labelHeightMM, 1, 0);
			CustomTableLayoutPanelHeight.Dock = DockStyle.Fill;
			CustomTableLayoutPanelHeight.Margin = new Padding(0);
			CustomTableLayoutPanelHeight.Name = "CustomTableLayoutPanelHeight";
			CustomTableLayoutPanelHeight.RowCount = 1;
			CustomTableLayoutPanelHeight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelHeight.TabIndex = 8;

			// labelHeight
			labelHeight.Anchor = AnchorStyles.Left;
			labelHeight.AutoSize = true;
			labelHeight.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelHeight.Name = "labelHeight";
			labelHeight.TabIndex = 5;
            labelHeight.Tag = "Math_Height";
            labelHeight.Text = "Height";
            labelHeight.TextAlign = ContentAlignment.TopCenter;

			// labelHeightMM
			labelHeightMM.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			labelHeightMM.AutoSize = true;
			labelHeightMM.Name = "labelHeightMM";
			labelHeightMM.RightToLeft = RightToLeft.Yes;
			labelHeightMM.TabIndex = 0;
			labelHeightMM.Tag = "Math_Millimeter_Short";
			labelHeightMM.Text = "mm";
		}

		/// <summary>
		/// Angle row with a degrees unit label; it is shown only for ellipse profiles.
		/// </summary>
		private void InitAngle()
		{
			// CustomTableLayoutPanelAngle
			CustomTableLayoutPanelAngle.ColumnCount = 2;
			CustomTableLayoutPanelAngle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelAngle.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
			CustomTableLayoutPanelAngle.Controls.Add(labelAngleDeg, 1, 0);
			CustomTableLayoutPanelAngle.Dock = DockStyle.Fill;
			CustomTableLayoutPanelAngle.Margin = new Padding(0);
			CustomTableLayoutPanelAngle.Name = "CustomTableLayoutPanelAngle";
			CustomTableLayoutPanelAngle.RowCount = 1;
			CustomTableLayoutPanelAngle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelAngle.TabIndex = 7;

			// labelAngle
			labelAngle.Anchor = AnchorStyles.Left;
			labelAngle.AutoSize = true;
			labelAngle.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelAngle.Name = "labelAngle";
			labelAngle.TabIndex = 4;
            labelAngle.Tag = "Math_Angle";
            labelAngle.Text = "Angle";

			// labelAngleDeg
			labelAngleDeg.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			labelAngleDeg.AutoSize = true;
			labelAngleDeg.Name = "labelAngleDeg";
			labelAngleDeg.RightToLeft = RightToLeft.Yes;
			labelAngleDeg.TabIndex = 0;
            labelAngleDeg.Tag = "Math_Degrees_Short";
            labelAngleDeg.Text = "deg";
		}

		/// <summary>
		/// The "Cap" heading row, built like the cross-section heading.
		/// </summary>
		private void InitEndsGroup()
		{
			// CustomTableLayoutPanelEndsGroup
			CustomTableLayoutPanelEndsGroup.Dock = DockStyle.Fill;
			CustomTableLayoutPanelEndsGroup.ColumnCount = 2;
			CustomTableLayoutPanelEndsGroup.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 1F));
            CustomTableLayoutPanelEndsGroup.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelEndsGroup.Controls.Add(labelEndsGroup, 0, 0);
			CustomTableLayoutPanelEndsGroup.Controls.Add(labelEndsGroupSeparator, 1, 0);
			CustomTableLayoutPanelEndsGroup.Name = "CustomTableLayoutPanelEndsGroup";
			CustomTableLayoutPanelEndsGroup.Margin = new Padding(0);
			CustomTableLayoutPanelEndsGroup.RowCount = 1;
            CustomTableLayoutPanelEndsGroup.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelParameters.SetColumnSpan(CustomTableLayoutPanelEndsGroup, 2);

			// labelEndsGroup
			labelEndsGroup.Anchor = AnchorStyles.Left;
			labelEndsGroup.AutoSize = true;
			labelEndsGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			labelEndsGroup.Margin = new Padding(2, 0, 2, 0);
			labelEndsGroup.Name = "labelEndsGroup";
			labelEndsGroup.TabIndex = 2;
			labelEndsGroup.Tag = "Geometry_Cap";
			labelEndsGroup.Text = "Cap";

			// labelEndsGroupSeparator
			labelEndsGroupSeparator.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			labelEndsGroupSeparator.AutoSize = false;
			labelEndsGroupSeparator.BorderStyle = BorderStyle.FixedSingle;
			labelEndsGroupSeparator.Height = 1;
			labelEndsGroupSeparator.Margin = new Padding(2, 0, 2, 0);
			labelEndsGroupSeparator.Name = "labelEndsGroupSeparator";
			labelEndsGroupSeparator.TabIndex = 2;
		}

		/// <summary>
		/// Cap type row: a bold caption and a drop-down-list combo filled by InitEndsTypeBox, so
		/// EndsTypeFromString only sees item text.
		/// </summary>
		private void InitEndsType()
		{
			// labelEndsType
			labelEndsType.Anchor = AnchorStyles.Left;
			labelEndsType.AutoSize = true;
			labelEndsType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelEndsType.Name = "labelProfileType";
			labelEndsType.Tag = "General_Type";
			labelEndsType.Text = "Type";
			labelEndsType.TextAlign = ContentAlignment.TopCenter;

			// CustomTableLayoutPanelEndsType
			CustomTableLayoutPanelEndsType.ColumnCount = 1;
			CustomTableLayoutPanelEndsType.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelEndsType.Controls.Add(comboBoxEndsType, 0, 0);
			CustomTableLayoutPanelEndsType.Dock = DockStyle.Fill;
			CustomTableLayoutPanelEndsType.Margin = new Padding(0);
			CustomTableLayoutPanelEndsType.Name = "CustomTableLayoutPanelEndsType";
			CustomTableLayoutPanelEndsType.RowCount = 1;
			CustomTableLayoutPanelEndsType.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelEndsType.TabIndex = 8;

			// comboBoxEndsType
			comboBoxEndsType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			comboBoxEndsType.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxEndsType.FormattingEnabled = true;
			comboBoxEndsType.Name = "comboBoxEndsType";
			comboBoxEndsType.TabIndex = 3;
		}

		/// <summary>
		/// Intrusion distance row, which stays visible whatever the cap type.
		/// </summary>
		private void InitIntrusionDistance()
		{
			// CustomTableLayoutPanelIntrusionDistance
			CustomTableLayoutPanelIntrusionDistance.ColumnCount = 2;
			CustomTableLayoutPanelIntrusionDistance.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelIntrusionDistance.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
			CustomTableLayoutPanelIntrusionDistance.Controls.Add(labelIntrusionDistanceMM, 1, 0);
			CustomTableLayoutPanelIntrusionDistance.Dock = DockStyle.Fill;
			CustomTableLayoutPanelIntrusionDistance.Margin = new Padding(0);
			CustomTableLayoutPanelIntrusionDistance.Name = "CustomTableLayoutPanelIntrusionDistance";
			CustomTableLayoutPanelIntrusionDistance.RowCount = 1;
			CustomTableLayoutPanelIntrusionDistance.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelIntrusionDistance.TabIndex = 8;

			// labelIntrusionDistance
			labelIntrusionDistance.Anchor = AnchorStyles.Left;
			labelIntrusionDistance.AutoSize = true;
			labelIntrusionDistance.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelIntrusionDistance.Name = "labelIntrusionDistance";
			labelIntrusionDistance.TabIndex = 5;
			labelIntrusionDistance.Tag = "Geometry_IntrusionDistance";
			labelIntrusionDistance.Text = "Intrusion distance";
			labelIntrusionDistance.TextAlign = ContentAlignment.TopCenter;

			// labelIntrusionDistanceMM
			labelIntrusionDistanceMM.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			labelIntrusionDistanceMM.AutoSize = true;
			labelIntrusionDistanceMM.Name = "labelIntrusionDistanceMM";
			labelIntrusionDistanceMM.RightToLeft = RightToLeft.Yes;
			labelIntrusionDistanceMM.TabIndex = 0;
			labelIntrusionDistanceMM.Tag = "Math_Millimeter_Short";
			labelIntrusionDistanceMM.Text = "mm";

		}

		/// <summary>
		/// Cone height row; HandleEndsTypeRows shows it only for the Cone cap.
		/// </summary>
		private void InitConeHeight()
		{
			// CustomTableLayoutPanelConeHeight
			CustomTableLayoutPanelConeHeight.ColumnCount = 2;
			CustomTableLayoutPanelConeHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelConeHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
			CustomTableLayoutPanelConeHeight.Controls.Add(labelConeHeightMM, 1, 0);
			CustomTableLayoutPanelConeHeight.Dock = DockStyle.Fill;
			CustomTableLayoutPanelConeHeight.Margin = new Padding(0);
			CustomTableLayoutPanelConeHeight.Name = "CustomTableLayoutPanelConeHeight";
			CustomTableLayoutPanelConeHeight.RowCount = 1;
			CustomTableLayoutPanelConeHeight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			CustomTableLayoutPanelConeHeight.TabIndex = 8;

			// labelConeHeight
			labelConeHeight.Anchor = AnchorStyles.Left;
			labelConeHeight.AutoSize = true;
			labelConeHeight.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelConeHeight.Name = "labelConeHeight";
			labelConeHeight.TabIndex = 5;
            labelConeHeight.Tag = "Geometry_ConeHeight";
            labelConeHeight.Text = "Cone height";
			labelConeHeight.TextAlign = ContentAlignment.TopCenter;

			// labelConeHeightMM
			labelConeHeightMM.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			labelConeHeightMM.AutoSize = true;
			labelConeHeightMM.Name = "labelConeHeightMM";
			labelConeHeightMM.RightToLeft = RightToLeft.Yes;
			labelConeHeightMM.TabIndex = 0;
			labelConeHeightMM.Tag = "Math_Millimeter_Short";
			labelConeHeightMM.Text = "mm";
		}
		#endregion
	}
	#endregion
}
