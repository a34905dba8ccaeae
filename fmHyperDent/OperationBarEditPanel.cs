/*
 * Edits the profile, size, angle and cap settings of every bar in the current model selection
 * through one EditBars command that stays open for as long as the panel is. InitializePartControl
 * loads the bars into the editors through the Param_ properties, starts the command and subscribes
 * to selection changes, after which OnSelectionChanged reloads the same way on each change. Each
 * setting row pairs an Edit check box with an editor that is enabled only while the box is ticked,
 * and OnAccept_Click writes just the ticked values into the command, applies them together and
 * reloads. The Param_ setters detach the change handlers while they write, so only user edits
 * enable Accept, and the two combo boxes decide which rows of the contents table are shown.
 * CloseDown ends the command and removes the selection handler before the base teardown.
 */
using Sylenix.Dental;
using fmAppBase;
using fmHyperDent.Commands;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Interaction.Graphics;
using landaRex;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace fmHyperDent
{
    /// <summary>
    /// This panel edits the bars in the current selection through one EditBars command. It shows
    /// the values of the first bar and marks with italics every value that differs between bars.
    /// Only the settings whose Edit box is ticked are applied.
    /// </summary>
    public class OperationBarEditPanel : OperationBasePanel
    {
        /// <summary>
        /// The six numeric editors are created in InitializeNumericUpDown, not in
        /// InitializeComponent, so they are null until the constructor reaches that call. After
        /// setup their Value is written only through the matching Param_ setter, which is what
        /// keeps a load from the selection from counting as a user edit. Their Enabled flag is
        /// driven by the Edit check box handlers further down, and their font by
        /// SetSelectionValues.
        /// </summary>
        CustomNumericUpDownControl mCustomUpDownDiameter = null;
        CustomNumericUpDownControl mCustomUpDownWidth = null;
        CustomNumericUpDownControl mCustomUpDownHeight = null;
        CustomNumericUpDownControl mCustomUpDownAngle = null;
        CustomNumericUpDownControl mCustomUpDownIntrusionDistance = null;
        CustomNumericUpDownControl mCustomUpDownConeHeight = null;

        /// <summary>
        /// Copies of the values shown after the latest SetSelectionValues call. They are rewritten
        /// at the end of every load, including the reload that follows each Apply, so they describe
        /// the last loaded state rather than the state when the panel opened.
        /// </summary>
        BarProfileType mProfileType;
        decimal mDiameterInitVal;
        decimal mWidthInitVal;
        decimal mHeightInitVal;
        decimal mAngleInitVal;
        BarEndsType mEndsType;
        decimal mIntrusionDistanceInitVal;
        decimal mConeHeightInitVal;

        /// <summary>
        /// The single command shared by InitializePartControl, OnAccept_Click and CloseDown. It
        /// stays null until InitializePartControl gets past its selection and scene checks, and
        /// from then on the same object is reused for every Apply.
        /// </summary>
        EditBars mCommand;

        /// <summary>
        /// Builds the panel in a fixed order: the designer controls and contents table first, then
        /// the numeric editors that go into the row tables, then the combo box items, and last the
        /// sizing that depends on the finished table. Accept and Reset start disabled because no
        /// Edit box is ticked yet; they are turned on by CheckApplyEnabledness or by a user edit.
        /// </summary>
        public OperationBarEditPanel()
        {
            // The font is set before InitializeComponent, so that the bold and italic fonts
            // derived later from Font use the system message-box font.
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;

            // InitializeComponent has to come first: InitializeNumericUpDown adds its editors into
            // row tables that InitializeComponent creates, and the combo box setup below shows and
            // hides rows of the contents table that it builds.
            InitializeComponent();

            InitializeNumericUpDown();
            // Each combo box setup selects a starting value through its Param_ setter, which also
            // lays out its rows, so before any selection is loaded the panel shows the width,
            // height and angle rows of an elliptical profile.
            InitProfileTypeBox();
            InitEndsTypeBox();

            fmInterfaceBase.Globals.SetLabelFont(this);

            // This replaces the label column width set in InitializeComponent with the global
            // label width. It runs after SetLabelFont, once the fonts are final.
            CustomTableLayoutPanelContents.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth);

            // The height is taken from BasisHeight after InitializeComponent has built the table;
            // before that, the table rows would not be counted.
            this.Height = BasisHeight; ;
            // The width is the global minimum for operation edit panels, rounded to whole pixels;
            // a value of 250.6, for example, would give 251. SetLockedSize is called only once
            // both Height and Width hold their final values.
            this.Width = (int)System.Math.Round((double)fmInterfaceBase.Globals.OperationEditPanelMinWidth);
            SetLockedSize();

            showAcceptButton = true;
            // Reset is disabled along with Accept; both come back together through
            // CheckApplyEnabledness once an Edit box is ticked.
            buttonAccept.Enabled = false;
            buttonReset.Enabled = false;

            // The Tag holds a string ID of the same form as those passed to
            // MultiLanguageUtil.TranslateStringID, with the English text set alongside it; every
            // label set up in the Init methods below follows the same pairing of Tag and Text.
            buttonAccept.Text = "Apply";
            buttonAccept.Tag = "General_Apply";
        }


        #region Widget help functions

        /// <summary>
        /// This creates the six numeric editors and places each at cell (0,0) of its row table,
        /// next to the unit label. They are created here rather than in InitializeComponent, so the
        /// tables must already exist.
        /// </summary>
        private void InitializeNumericUpDown()
        {
            // Read once and shared by the five length editors. The angle editor does not use it
            // and shows whole degrees, which matches Param_Angle holding an int.
            int decPlaces = Globals.NrDecimalDigits();

            //Diameter
            mCustomUpDownDiameter = new CustomNumericUpDownControl();
            // The width is fixed at 100 and the height is made one pixel taller than the control's
            // default. The anchor then stretches the control across its cell.
            mCustomUpDownDiameter.Size = new System.Drawing.Size(100,mCustomUpDownDiameter.Size.Height+1);
            // Column 0 of the row table is free for the editor because InitDiameter put the mm
            // label in column 1; the same holds for each of the other five row tables used below,
            // so the Init methods and this method must agree on which column is which.
            CustomTableLayoutPanelDiameter.Controls.Add(mCustomUpDownDiameter, 0, 0);
            mCustomUpDownDiameter.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            // A flags value of 65536 sets the scale to 1, so these mean 0.1. Diameter runs from
            // 0.1 to 100.0 in steps of 0.1, and a zero diameter cannot be entered. The number of
            // decimals shown comes from the global setting rather than from this scale.
            mCustomUpDownDiameter.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            mCustomUpDownDiameter.Maximum = new decimal(new int[] { 1000,0,0,65536 });
            mCustomUpDownDiameter.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            mCustomUpDownDiameter.DecimalPlaces = decPlaces;
            mCustomUpDownDiameter.ValMode = CustomNumericUpDownControl.ValidationMode.MinMax;
            // Every numeric control starts disabled. It becomes editable only when its Edit box is
            // ticked, so nothing changes without ticking.
            mCustomUpDownDiameter.Enabled = false;

            //Width
            mCustomUpDownWidth = new CustomNumericUpDownControl();
            // Same layout as the diameter editor: fixed width 100, one pixel taller than the
            // default, placed in column 0 beside the mm label and stretched left to right by its
            // anchor.
            mCustomUpDownWidth.Size = new System.Drawing.Size(100, mCustomUpDownWidth.Size.Height+1);
            CustomTableLayoutPanelWidth.Controls.Add(mCustomUpDownWidth, 0, 0);
            mCustomUpDownWidth.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            // Width and height use the same range as diameter: 0.1 to 100.0 in steps of 0.1.
            mCustomUpDownWidth.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            mCustomUpDownWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 65536 });
            mCustomUpDownWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            mCustomUpDownWidth.DecimalPlaces = decPlaces;
            mCustomUpDownWidth.ValMode = CustomNumericUpDownControl.ValidationMode.MinMax;
             mCustomUpDownWidth.Enabled = false;

            //Height
            mCustomUpDownHeight = new CustomNumericUpDownControl();
            // The height editor copies the width editor in size, range, decimals and validation,
            // so width and height can each take any value from 0.1 to 100.0 on their own.
            mCustomUpDownHeight.Size = new System.Drawing.Size(100, mCustomUpDownHeight.Size.Height+1);
            CustomTableLayoutPanelHeight.Controls.Add(mCustomUpDownHeight, 0, 0);
            mCustomUpDownHeight.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            mCustomUpDownHeight.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            mCustomUpDownHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 65536 });
            mCustomUpDownHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            mCustomUpDownHeight.DecimalPlaces = decPlaces;
            mCustomUpDownHeight.ValMode = CustomNumericUpDownControl.ValidationMode.MinMax;
             mCustomUpDownHeight.Enabled = false;

            //Angle
            mCustomUpDownAngle = new CustomNumericUpDownControl();
            mCustomUpDownAngle.Size = new System.Drawing.Size(100, mCustomUpDownAngle.Size.Height+1);
            CustomTableLayoutPanelAngle.Controls.Add(mCustomUpDownAngle, 0, 0);
            mCustomUpDownAngle.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            // The decimal array form is (low, mid, high, flags). A sign bit in flags with scale 0
            // gives -180, so the angle runs from -180 to 180 in whole degrees. MinMaxWrapped is
            // used for this control instead of the plain MinMax of the others.
            mCustomUpDownAngle.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648 });
            mCustomUpDownAngle.Maximum = new decimal(new int[] { 180, 0, 0, 0 });
            mCustomUpDownAngle.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            // Zero decimals keeps the shown value whole, in line with Param_Angle, which reads the
            // value back through Convert.ToInt32. That conversion rounds halves to even, so a held
            // value of 12.5 would read back as 12 and 13.5 as 14.
            mCustomUpDownAngle.DecimalPlaces = 0;
            mCustomUpDownAngle.ValMode = CustomNumericUpDownControl.ValidationMode.MinMaxWrapped;
             mCustomUpDownAngle.Enabled = false;

            //Intrusion distance
            mCustomUpDownIntrusionDistance = new CustomNumericUpDownControl();
            // Built like the length editors above, in the intrusion distance row table at row 9 of
            // the contents table.
            mCustomUpDownIntrusionDistance.Size = new System.Drawing.Size(100, mCustomUpDownIntrusionDistance.Size.Height + 1);
            CustomTableLayoutPanelIntrusionDistance.Controls.Add(mCustomUpDownIntrusionDistance, 0, 0);
            mCustomUpDownIntrusionDistance.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            // Intrusion distance runs from 0 to 50.0 in steps of 0.1. Unlike the sizes, zero is
            // allowed here.
            mCustomUpDownIntrusionDistance.Minimum = new decimal(new int[] { 0, 0, 0, 65536 });
            mCustomUpDownIntrusionDistance.Maximum = new decimal(new int[] { 500, 0, 0, 65536 });
            mCustomUpDownIntrusionDistance.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            mCustomUpDownIntrusionDistance.DecimalPlaces = decPlaces;
            mCustomUpDownIntrusionDistance.ValMode = CustomNumericUpDownControl.ValidationMode.MinMax;
            mCustomUpDownIntrusionDistance.Enabled = false;

            //Cone height
            mCustomUpDownConeHeight = new CustomNumericUpDownControl();
            // Built the same way, in the cone height row table at row 10, which HandleEndsTypeRows
            // hides unless the cap type reads as Cone.
            mCustomUpDownConeHeight.Size = new System.Drawing.Size(100, mCustomUpDownConeHeight.Size.Height + 1);
            CustomTableLayoutPanelConeHeight.Controls.Add(mCustomUpDownConeHeight, 0, 0);
            mCustomUpDownConeHeight.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            // Cone height uses the same range as intrusion distance: 0 to 50.0 in steps of 0.1.
            mCustomUpDownConeHeight.Minimum = new decimal(new int[] { 0, 0, 0, 65536 });
            mCustomUpDownConeHeight.Maximum = new decimal(new int[] { 500, 0, 0, 65536 });
            mCustomUpDownConeHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            mCustomUpDownConeHeight.DecimalPlaces = decPlaces;
            mCustomUpDownConeHeight.ValMode = CustomNumericUpDownControl.ValidationMode.MinMax;
            mCustomUpDownConeHeight.Enabled = false;

            // The handlers are attached only after all ranges and decimals are set, so the setup
            // above does not enable Accept.
            mCustomUpDownDiameter.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
            mCustomUpDownWidth.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
            mCustomUpDownHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
            mCustomUpDownAngle.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
            mCustomUpDownIntrusionDistance.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
            mCustomUpDownConeHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);

            // Both events are bound to the same parameterless OnValueChanged through two different
            // delegate types. That is why every Param_ setter detaches and re-attaches both of
            // them: leaving either one attached would let a programmatic write enable Accept.
            mCustomUpDownDiameter.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
            mCustomUpDownWidth.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
            mCustomUpDownHeight.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
            mCustomUpDownAngle.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
            mCustomUpDownIntrusionDistance.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
            mCustomUpDownConeHeight.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
        }


        /// <summary>
        /// Returns false, without creating the command or subscribing to the selection, when the
        /// base initialisation fails or when there is no selection or scene. Values are loaded from
        /// the selection before the command starts, so the controls show the state before any edit.
        /// </summary>
        public override bool InitializePartControl(WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel, IModelView modelView, Sylenix.Dental.ObjectSelection selection, bool saveRestoreView)
        {
            // The base initialisation runs first, and the view, scene and selection are stored
            // only if it succeeds. The scene is read from modelView.Controller without a null
            // check, so modelView must be set whenever the base call returns true.
            if (base.InitializePartControl(dockPanel, modelView, selection, saveRestoreView))
            {
                mModelView = modelView;
                mModelScene = mModelView.Controller.Scene;
                this.mSelection = selection;

                if (this.mSelection != null && this.mModelScene != null)
                {
                    // This first load runs before the selection handler is attached below, so it
                    // happens once here and no Changed event can trigger a second load during
                    // setup.
                    SetSelectionValues();

                    // One EditBars command lives for the whole time the panel is open.
                    // OnAccept_Click fills and applies it repeatedly, and CloseDown releases it.
                    // If no command handler exists, the command is created but never executed, and
                    // OnAccept_Click still calls into it.
                    mCommand = new EditBars();
                    // GetInstance may return null, and each use of the handler here and in
                    // CloseDown is guarded by a null check.
                    CommandHandler commandHandler = CommandHandler.GetInstance();
                    if (commandHandler != null)
                    {
                        //All other commands need to be cancelled before we start modifying the selection.
                        commandHandler.EndAllCommands();
                        // The command is started before any of its properties are set; its
                        // settings arrive only later, in OnAccept_Click, just before each
                        // ApplyChanges call.
                        commandHandler.CommandExe(mCommand);
                    }

                    // The panel follows selection changes so that the shown values and fonts
                    // always match the current bars. The matching unsubscribe is in CloseDown;
                    // without it a closed panel would keep being called.
                    mSelection.Changed += new ChangedHandler(this.OnSelectionChanged);

                    // Returning true means the values are loaded, the command has been started if
                    // a handler existed, and later selection changes will reload the panel.
                    return true;
                }
            }
            return false;
        }

        protected override int BasisHeight
        {
            get 
            {
                // Adds the absolute height of the contents table to the base height. With the rows
                // as built, that is eleven rows of 32 plus one of 8, which gives 360 before any
                // rows are hidden.
                return base.BasisHeight + (int)System.Math.Round(ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelContents));
            }
        }

        #endregion

        #region Set object values

        /// <summary>
        /// This loads the selected bars into the controls through the Param setters, without
        /// triggering the edit handlers.
        /// </summary>
        private void SetSelectionValues()
        { 
            // The loop keeps the order in which GetObjects returns the selected objects, so that
            // order decides which bar counts as the first one and supplies the values the editors
            // show.
            object[] array = mSelection.GetObjects();

            // Starts as true on every call, so each reload, whether from InitializePartControl, a
            // selection change or an Apply, begins again from a fresh first bar.
            Boolean first = true;

            // Each selected object is checked once. A mixed selection of bars and other objects is
            // handled by the type check below, which lets only plain Bar objects take part in
            // either the display or the comparison.
            foreach (object obj in array)
            {
                // This is an exact type match, so objects of types derived from Bar, and every
                // other selected object, are skipped without affecting any control. If the
                // selection holds no Bar at all, the controls keep their previous values and
                // fonts, and only the init copies and the Accept state below are refreshed.
                if (obj.GetType() == typeof(Bar))
                {
                    // The cast cannot give null here, because the exact type was checked just
                    // above.
                    Bar b = obj as Bar;

                    if (first) //First of selected
                    {
                        // The first Bar found sets every control and marks it bold. Every later
                        // bar is compared against the values now held in the controls. Any
                        // mismatch switches that control to italic, and it stays italic for the
                        // rest of this pass. Bold therefore means all selected bars agree, and
                        // italic means at least one differs while the control shows the first
                        // bar's value.
                        System.Drawing.Font boldFont = ObjectCache.GetFont(Font.FontFamily.Name, Font.Size, System.Drawing.FontStyle.Bold, Font.Unit, Font.GdiCharSet);

                        //ProfileType
                        Param_ProfileType = b.ProfileType;
                        // The profile setter above has already shown the diameter row, or the
                        // width, height and angle rows, for this bar's profile, because
                        // Param_ProfileType calls HandleProfileTypeRows. The bold font comes from
                        // ObjectCache with the panel's own family, size, unit and charset, so only
                        // its style differs from the panel font.
                        comboBoxProfileType.Font = boldFont;

                        //Diameter
                        Param_Diameter = (decimal)b.Radius * 2;
                        // The diameter is derived from the bar's radius: a radius of 1.25 is shown
                        // as 2.5.
                        mCustomUpDownDiameter.Font = boldFont;

                        //Width
                        Param_Width = (decimal)b.Width;
                        mCustomUpDownWidth.Font = boldFont;

                        //Height
                        Param_Height = (decimal)b.Height;
                        mCustomUpDownHeight.Font = boldFont;

                        //Angle
                        Param_Angle = Convert.ToInt32(b.Angle);
                        // The bar's angle is rounded to a whole degree before it is shown.
                        // Convert.ToInt32 rounds halves to even, so 45.5 becomes 46 and 44.5
                        // becomes 44.
                        mCustomUpDownAngle.Font = boldFont;

                        //End type
                        Param_EndsType = b.EndsType;
                        // As with the profile, the ends setter above also shows or hides the cone
                        // height row for this bar's cap type.
                        comboBoxEndsType.Font = boldFont;

                        //Intrusion distance
                        Param_IntrusionDistance = (decimal)b.IntrusionDistance;
                        mCustomUpDownIntrusionDistance.Font = boldFont;

                        //Cone height
                        Param_ConeHeight = (decimal)b.ConeHeight;
                        mCustomUpDownConeHeight.Font = boldFont;

                        // Cleared only after all eight values are written, so every later Bar in
                        // this pass goes to the comparison branch.
                        first = false;
                    }
                    else //All the others, compare values
                    {
                        // The same cached-font lookup as for the bold font, with Italic in place
                        // of Bold. It is looked up for every later bar, whether or not any of its
                        // values differ.
                        System.Drawing.Font stdFont = ObjectCache.GetFont(Font.FontFamily.Name, Font.Size, System.Drawing.FontStyle.Italic, Font.Unit, Font.GdiCharSet);

                        // The profile and cap types are compared as enum values, with the control
                        // side read back from the combo box text. For example, profiles Circle,
                        // Circle, Ellipse leave the combo box showing Circle in italic.
                        if (b.ProfileType != Param_ProfileType) comboBoxProfileType.Font = stdFont;
                        // The comparison goes through the control's value rather than the first
                        // bar directly. If the control held the first value in a changed form,
                        // bars with equal values could still be shown as differing.
                        if ((decimal)(b.Radius*2) != Param_Diameter) mCustomUpDownDiameter.Font = stdFont;
                        // Width, height, intrusion distance and cone height each go through the
                        // same double-to-decimal conversion that loaded the first bar. For
                        // example, widths 2.0, 2.0 and 3.0 leave the width editor at 2.0 in
                        // italic, while widths 2.0 and 2.0 keep it bold.
                        if ((decimal)b.Width != Param_Width) mCustomUpDownWidth.Font = stdFont;
                        if ((decimal)b.Height != Param_Height) mCustomUpDownHeight.Font = stdFont;
                        // Angles are compared after the same whole-degree rounding, so bars at
                        // 30.2 and 29.8 both count as 30 and keep the angle bold.
                        if (Convert.ToInt32(b.Angle) != Param_Angle) mCustomUpDownAngle.Font = stdFont;
                        if (b.EndsType != Param_EndsType) comboBoxEndsType.Font = stdFont;
                        if ((decimal)b.IntrusionDistance != Param_IntrusionDistance) mCustomUpDownIntrusionDistance.Font = stdFont;
                        if ((decimal)b.ConeHeight != Param_ConeHeight) mCustomUpDownConeHeight.Font = stdFont;
                    }
                }
            }

            //Take a copy to be able to revert initial values
            mProfileType = Param_ProfileType;
            mDiameterInitVal = Param_Diameter;
            mWidthInitVal = Param_Width;
            mHeightInitVal = Param_Height;
            mAngleInitVal = Param_Angle;
            mEndsType = Param_EndsType;
            mIntrusionDistanceInitVal = Param_IntrusionDistance;
            mConeHeightInitVal = Param_ConeHeight;

            // A freshly loaded selection has no pending edits, so Accept starts disabled until the
            // user changes a value or a combo box.
            EnableAcceptButton(false);
        }


        #endregion

        #region Profile Type

        /// <summary>
        /// Exposes the profile as an enum while the combo box holds only translated strings; reads
        /// and writes both pass through ProfileTypeToString and ProfileTypeFromString.
        /// </summary>
        public BarProfileType Param_ProfileType
        {
            // The profile type is read back from the translated text of the selected item. An
            // empty or null selection, and any text that does not match the Ellipse text, is read
            // as Circle.
            get { return ProfileTypeFromString(comboBoxProfileType.SelectedItem as String); }
            set
            {
                //Make sure any associated events that fire do not pollute the values in the control.
                comboBoxProfileType.SelectedIndexChanged -= new EventHandler(OnProfileType_SelectedValueChanged);
                // The handler is detached around this assignment so that loading values from the
                // selection does not reach OnProfileType_SelectedValueChanged and enable Accept.
                // Because the handler is detached, the row layout is refreshed by the direct
                // HandleProfileTypeRows call below. Re-attaching must come last, or the next user
                // pick would be missed.
                comboBoxProfileType.SelectedItem = ProfileTypeToString(value);
                //Execute the usual follow-up code that wants to live out one invocation at least from the initial invocation mess.
                HandleProfileTypeRows();
                comboBoxProfileType.SelectedIndexChanged += new EventHandler(OnProfileType_SelectedValueChanged);
            }
        }

        /// <summary>
        /// Gives the translated display text for a profile, with the English text as the fallback
        /// argument. The same strings fill the combo box, so assigning SelectedItem in the setter
        /// finds the matching item by string equality.
        /// </summary>
        private String ProfileTypeToString(BarProfileType type)
        {
            switch (type)
            {
                case BarProfileType.Ellipse:
                    return MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Ellipse", "Ellipse");
                case BarProfileType.Circle:
                // Unknown values fall through to Circle, and ProfileTypeFromString also defaults
                // to Circle, so the two stay consistent.
                default:
                    return MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Circle", "Circle");
            }
        }

        /// <summary>
        /// Reverses ProfileTypeToString by comparing with a freshly translated Ellipse text, so it
        /// depends on the translation giving the same text on every call. Only Ellipse is tested;
        /// anything else falls back to Circle.
        /// </summary>
        private BarProfileType ProfileTypeFromString(String type)
        {
            if (String.IsNullOrEmpty(type)) return BarProfileType.Circle;
            if (ProfileTypeToString(BarProfileType.Ellipse) == type) return BarProfileType.Ellipse;
            return BarProfileType.Circle;
        }

        /// <summary>
        /// Items are added as Circle, then Ellipse. Because values are selected and read back by
        /// text, this order only affects how the drop-down list looks.
        /// </summary>
        private void InitProfileTypeBox()
        {
            // Profile type
            comboBoxProfileType.Items.Add(ProfileTypeToString(BarProfileType.Circle));
            comboBoxProfileType.Items.Add(ProfileTypeToString(BarProfileType.Ellipse));
            comboBoxProfileType.Enabled = false;
            // Attached before the setter runs because the setter detaches and then re-attaches
            // this handler. If this line came after the setter, the handler would end up attached
            // twice and each user pick would run it twice.
            comboBoxProfileType.SelectedIndexChanged += new EventHandler(OnProfileType_SelectedValueChanged);
            // This is assigned after the items are added and the handler attached, so the setter
            // finds the Ellipse text and lays out the rows for it before any selection is loaded.
            Param_ProfileType = BarProfileType.Ellipse;
        }

        /// <summary>
        /// This shows or hides the size rows that match the profile currently selected in the combo
        /// box.
        /// </summary>
        private void HandleProfileTypeRows()
        {
            try
            {
                // Window updates are locked while several rows change, so the panel repaints once.
                // The finally block always unlocks, even if a row change throws.
                fmInterfaceBase.Globals.LockWindowUpdate(this.Handle);

                // Rows 3 to 6 of the contents table are diameter, width, height and angle. A
                // circular profile shows only the diameter row. An elliptical profile hides
                // diameter and shows width, height and angle, so the angle row is only reachable
                // for ellipses. These row indices must match the Controls.Add calls in
                // InitializeComponent; inserting a row there shifts every index here.
                switch (Param_ProfileType)
                {
                    // The case is chosen from the combo box's current text, not from a stored
                    // field, so a user pick and a setter write lead to the same layout.
                    case BarProfileType.Circle:
                    {
                        // A shown row gets back the 32-pixel height it was given in
                        // InitializeComponent, and a hidden row gets 0.
                        ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 3, 32f, true);
                        ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 4, 0, false);
                        ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 5, 0, false);
                        ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 6, 0, false);
                    }
                    break;
                    case BarProfileType.Ellipse:
                    {
                        ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 3, 0, false);
                        ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 4, 32f, true);
                        ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 5, 32f, true);
                        ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 6, 32f, true);
                    }
                    break;
                }
            }
            finally
            {
                fmInterfaceBase.Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }


        #endregion

        #region End Type

        /// <summary>
        /// Same text-based round trip as Param_ProfileType, through EndsTypeToString and
        /// EndsTypeFromString, for the three cap types.
        /// </summary>
        public BarEndsType Param_EndsType
        {
            get { return EndsTypeFromString(comboBoxEndsType.SelectedItem as String); }
            set
            {
                //Make sure any associated events that fire do not pollute the values in the control.
                comboBoxEndsType.SelectedIndexChanged -= new EventHandler(OnEndsType_SelectedValueChanged);
                // Same pattern as Param_ProfileType. The handler is detached so a programmatic
                // selection does not enable Accept, HandleEndsTypeRows is called directly instead,
                // and the handler is re-attached only after the rows are updated.
                comboBoxEndsType.SelectedItem = EndsTypeToString(value);
                //Execute the usual follow-up code that wants to live out one invocation at least from the initial invocation mess.
                HandleEndsTypeRows();
                comboBoxEndsType.SelectedIndexChanged += new EventHandler(OnEndsType_SelectedValueChanged);
            }
        }

        /// <summary>
        /// A user can only pick from the combo box while it is enabled, which needs its Edit box
        /// ticked, so Accept is enabled here only in a state where CheckApplyEnabledness would also
        /// allow it.
        /// </summary>
        private void OnProfileType_SelectedValueChanged(Object sender, System.EventArgs e)
        {
            HandleProfileTypeRows();
            // A profile chosen by the user enables Accept. Selections made through
            // Param_ProfileType never get here, because the handler is detached during those.
            EnableAcceptButton(true);
        }
        
        /// <summary>
        /// Gives the translated display text for a cap type with an English fallback, as
        /// ProfileTypeToString does for profiles; its strings fill the cap type combo box.
        /// </summary>
        private String EndsTypeToString(BarEndsType type)
        {
            switch (type)
            {
                case BarEndsType.Sphere:
                    return MultiLanguageUtil.TranslateStringID("Geometry_Sphere", "Sphere");
                case BarEndsType.Cone:
                    return MultiLanguageUtil.TranslateStringID("Geometry_Cone", "Cone");
                case BarEndsType.Flat:
                // Unknown values show as Flat, which matches the fallback in EndsTypeFromString.
                default:
                    return MultiLanguageUtil.TranslateStringID("Geometry_Flat", "Flat");
            }
        }

        private BarEndsType EndsTypeFromString(string type)
        {
            // A null or empty item, or text matching neither Cone nor Sphere, is read as Flat.
            if (String.IsNullOrEmpty(type)) return BarEndsType.Flat;
            // Cone is tested before Sphere, so if both ever translated to the same text, that text
            // would be read as Cone.
            if (EndsTypeToString(BarEndsType.Cone) == type) return BarEndsType.Cone;
            if (EndsTypeToString(BarEndsType.Sphere) == type) return BarEndsType.Sphere;
            return BarEndsType.Flat;
        }

        /// <summary>
        /// Items are added as Flat, Sphere, Cone. The handler is attached before the setter for the
        /// same reason as in InitProfileTypeBox: the setter removes and re-adds it, and attaching
        /// afterwards would leave it attached twice.
        /// </summary>
        private void InitEndsTypeBox()
        {
            // Ends type
            comboBoxEndsType.Items.Add(EndsTypeToString(BarEndsType.Flat));
            comboBoxEndsType.Items.Add(EndsTypeToString(BarEndsType.Sphere));
            comboBoxEndsType.Items.Add(EndsTypeToString(BarEndsType.Cone));
            comboBoxEndsType.Enabled = false;
            comboBoxEndsType.SelectedIndexChanged += new EventHandler(OnEndsType_SelectedValueChanged);
            // The initial Cone value makes the cone height row visible until a selection loads.
            Param_EndsType = BarEndsType.Cone;
        }

        /// <summary>
        /// This shows or hides the cone height row according to the cap type currently selected.
        /// </summary>
        private void HandleEndsTypeRows()
        {
            try
            {
                fmInterfaceBase.Globals.LockWindowUpdate(this.Handle);

                // The type is read once into a local, so the switch works from a single reading of
                // the combo box text.
                BarEndsType curType = Param_EndsType;
                // Row 10 holds the cone height and is shown only for Cone. Flat and Sphere both
                // hide it. The intrusion distance row 9 is never hidden here, so it stays visible
                // for every cap type.
                switch (curType)
                {
                    // Flat and Sphere are separate cases with the same effect. The getter only
                    // ever yields one of the three listed types, so one of the cases runs on every
                    // call.
                    case BarEndsType.Flat:
                        {
                            ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 10, 0, false);
                        }
                        break;
                    case BarEndsType.Sphere:
                        {
                            ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 10, 0, false); 
                        }
                        break;
                    case BarEndsType.Cone:
                        {
                            // Showing row 10 uses the same 32-pixel height as the other setting
                            // rows.
                            ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 10, 32f, true);
                        }
                        break;
                }
            }
            finally
            {
                fmInterfaceBase.Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }
                
        /// <summary>
        /// The cone row is updated first, so a switch to Cone shows the cone height editor before
        /// Accept is enabled.
        /// </summary>
        private void OnEndsType_SelectedValueChanged(Object sender, System.EventArgs e)
        {
            HandleEndsTypeRows();
            // As for the profile type, only a choice made by the user reaches this handler and
            // enables Accept.
            EnableAcceptButton(true);
        }
        
        #endregion

        #region Diameter

        /// <summary>
        /// Reads and writes the diameter editor's decimal Value directly. The getter returns
        /// whatever the editor holds, including an edit not yet applied to the bars, and it is what
        /// OnAccept_Click sends to the command.
        /// </summary>
        public decimal Param_Diameter
        {
            get { return mCustomUpDownDiameter.Value; }
            set {
                    // Both events are detached while the value is set, so loading a bar value does
                    // not count as a user edit. Both must be re-attached afterwards, or this
                    // control would stop enabling Accept.
                    mCustomUpDownDiameter.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                    mCustomUpDownDiameter.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                    mCustomUpDownDiameter.Value = value;
                    mCustomUpDownDiameter.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                    mCustomUpDownDiameter.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                }
        }

        #endregion

        #region Width

        /// <summary>
        /// Same detach, write and re-attach pattern as Param_Diameter, applied to the width editor,
        /// which is shown only for elliptical profiles.
        /// </summary>
        public decimal Param_Width
        {
            get { return mCustomUpDownWidth.Value; }
            set {
                    mCustomUpDownWidth.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                    mCustomUpDownWidth.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                    mCustomUpDownWidth.Value = value;
                    mCustomUpDownWidth.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                    mCustomUpDownWidth.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                }
        }

        #endregion

        #region Height

        /// <summary>
        /// Same pattern again for the height editor, which also appears only for elliptical
        /// profiles.
        /// </summary>
        public decimal Param_Height
        {
            get { return mCustomUpDownHeight.Value; }
            set {
                    mCustomUpDownHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                    mCustomUpDownHeight.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                    mCustomUpDownHeight.Value = value;
                    mCustomUpDownHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                    mCustomUpDownHeight.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                }
        }
        #endregion

        #region Angle

        /// <summary>
        /// Exposes the angle editor as an int. The editor's range of -180 to 180 is set in
        /// InitializeNumericUpDown.
        /// </summary>
        public int Param_Angle
        {
            // Convert.ToInt32 rounds a decimal half to even, so a held 2.5 would read back as 2.
            get { return Convert.ToInt32(mCustomUpDownAngle.Value); }
            set {
                    // The angle is stored as an int and widened to decimal for the control. The
                    // getter rounds back with Convert.ToInt32.
                    mCustomUpDownAngle.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                    mCustomUpDownAngle.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                    mCustomUpDownAngle.Value = (decimal)value;
                    mCustomUpDownAngle.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                    mCustomUpDownAngle.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                }
        }
        #endregion

        #region IntrusionDistance

        /// <summary>
        /// Same detach, write and re-attach pattern for the intrusion distance editor, whose row
        /// stays visible for every cap type.
        /// </summary>
        public decimal Param_IntrusionDistance
        {
            get { return mCustomUpDownIntrusionDistance.Value; }
            set
            {
                mCustomUpDownIntrusionDistance.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                mCustomUpDownIntrusionDistance.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                mCustomUpDownIntrusionDistance.Value = value;
                mCustomUpDownIntrusionDistance.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                mCustomUpDownIntrusionDistance.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
            }
        }
        #endregion

        #region ConeHeight

        /// <summary>
        /// Same pattern for the cone height editor, whose row is shown only when the cap type reads
        /// as Cone.
        /// </summary>
        public decimal Param_ConeHeight
        {
            get { return mCustomUpDownConeHeight.Value; }
            set
            {
                mCustomUpDownConeHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                mCustomUpDownConeHeight.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                mCustomUpDownConeHeight.Value = value;
                mCustomUpDownConeHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                mCustomUpDownConeHeight.ValueTextChangedEvent += new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
            }
        }
        #endregion

        #region Control logic

        /// <summary>
        /// All six numeric controls route both their value-changed event and their text-changed
        /// event here. Any edit, including typing that is not yet committed, enables Accept.
        /// </summary>
        private void OnValueChanged()
        {
            EnableAcceptButton(true);
        }

        /// <summary>
        /// Undoes what InitializePartControl set up, the running command and the selection
        /// subscription, and then runs the base teardown.
        /// </summary>
        public override void CloseDown()
        {
            //Release commands.
            CommandHandler commandHandler = CommandHandler.GetInstance();
            if (mCommand != null && commandHandler != null)
            {
                // This ends the command that was started in InitializePartControl. It is skipped
                // when there was no command, which happens when initialisation returned false
                // early.
                commandHandler.CommandEnded(mCommand);
            }

            if (mSelection != null)
            {
                // The handler is removed before base.CloseDown so a selection change during
                // teardown cannot reload values into controls that are being closed.
                mSelection.Changed -= new ChangedHandler(this.OnSelectionChanged);
            }
            
            // The base teardown runs only after this panel's own cleanup.
            base.CloseDown();
        }

        protected override void buttonClose_Click(object sender, EventArgs e)
        {
            base.buttonClose_Click(sender, e);
        }

        /// <summary>
        /// Only ticked settings are written to the command, so unticked values on each bar stay as
        /// they are even when they differ between bars. The decimal values are converted to double
        /// here, and the angle stays an integer.
        /// </summary>
        protected override void OnAccept_Click(object sender, EventArgs e)
        {
            // The profile is read back from the combo box text, so a user pick of Ellipse reaches
            // the command as BarProfileType.Ellipse.
            if (checkBoxEditParamProfileType.Checked)
            {
                mCommand.ProfileType = Param_ProfileType;
            }

            // Diameter and the three ellipse settings are each gated by their own box, not by the
            // chosen profile, so ticking Diameter while Ellipse is shown still sends a diameter.
            if (checkBoxEditParamDiameter.Checked)
            {
                // The value sent is a diameter, while the bars were loaded from radius times two.
                // The decimal-to-double conversion gives the nearest double, so a shown 0.1
                // reaches the command as the double closest to 0.1.
                mCommand.Diameter = (double)Param_Diameter;
            }

            if (checkBoxEditParamWidth.Checked)
            {
                mCommand.Width = (double)Param_Width;
            }

            if (checkBoxEditParamHeight.Checked)
            {
                mCommand.Height = (double)Param_Height;
            }

            if (checkBoxEditParamAngle.Checked)
            {
                // The angle reaches the command as the whole-degree int from Param_Angle, with no
                // conversion to double.
                mCommand.Angle = Param_Angle;
            }

            if (checkBoxEditParamEndsType.Checked)
            {
                // The cap type is converted from the combo box text like the profile. The cone
                // height below is sent whenever its own box is ticked, whatever cap type is
                // chosen.
                mCommand.EndsType = Param_EndsType;
            }

            if (checkBoxEditParamIntrusionDistance.Checked)
            {
                mCommand.IntrusionDistance = (double)Param_IntrusionDistance;
            }

            if (checkBoxEditParamConeHeight.Checked)
            {
                mCommand.ConeHeight = (double)Param_ConeHeight;
            }

            // All ticked settings are applied together in one call, so they form a single edit.
            mCommand.ApplyChanges();

            // The values are reloaded from the bars after applying. This resets the bold and
            // italic marking to the new shared values and disables Accept again. The ticked boxes
            // are left as they are.
            SetSelectionValues();
        }

        #endregion

        #region event handler
        private void OnEditParamProfileType_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the box enables the matching editor, and the Accept state is then recomputed
            // from all the boxes.
            comboBoxProfileType.Enabled = checkBoxEditParamProfileType.Checked;
            CheckApplyEnabledness();
        }

        /// <summary>
        /// Same as for the profile type: the box sets the editor's Enabled flag, and then the
        /// button state is recomputed from all eight boxes.
        /// </summary>
        private void OnEditParamDiameter_CheckedChanged(object sender, EventArgs e)
        {
            mCustomUpDownDiameter.Enabled = checkBoxEditParamDiameter.Checked;
            CheckApplyEnabledness();
        }
        
        private void OnEditParamWidth_CheckedChanged(object sender, EventArgs e)
        {
            mCustomUpDownWidth.Enabled = checkBoxEditParamWidth.Checked;
            CheckApplyEnabledness();
        }
        
        private void OnEditParamHeight_CheckedChanged(object sender, EventArgs e)
        {
            mCustomUpDownHeight.Enabled = checkBoxEditParamHeight.Checked;
            CheckApplyEnabledness();
        }
        
        private void OnEditParamAngle_CheckedChanged(object sender, EventArgs e)
        {
            mCustomUpDownAngle.Enabled = checkBoxEditParamAngle.Checked;
            CheckApplyEnabledness();
        }

        private void OnEditParamEndsType_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxEndsType.Enabled = checkBoxEditParamEndsType.Checked;
            CheckApplyEnabledness();
        }

        private void OnEditParamIntrusionDistance_CheckedChanged(object sender, EventArgs e)
        {
            mCustomUpDownIntrusionDistance.Enabled = checkBoxEditParamIntrusionDistance.Checked;
            CheckApplyEnabledness();
        }

        private void OnEditParamConeHeight_CheckedChanged(object sender, EventArgs e)
        {
            mCustomUpDownConeHeight.Enabled = checkBoxEditParamConeHeight.Checked;
            CheckApplyEnabledness();
        }

        /// <summary>
        /// Accept and Reset are enabled exactly when at least one setting is ticked. Unticking the
        /// last box disables both, even if values were edited.
        /// </summary>
        private void CheckApplyEnabledness()
        {
            // Tracing: ticking only Width enables both buttons and unticking it disables both
            // again; ticking Width and then Angle keeps them enabled until both are unticked.
            if (checkBoxEditParamProfileType.Checked ||
                checkBoxEditParamDiameter.Checked ||
                checkBoxEditParamWidth.Checked ||
                checkBoxEditParamHeight.Checked ||
                checkBoxEditParamAngle.Checked ||
                checkBoxEditParamEndsType.Checked ||
                checkBoxEditParamIntrusionDistance.Checked ||
                checkBoxEditParamConeHeight.Checked )
            {
                buttonReset.Enabled = true;
                buttonAccept.Enabled = true;
            }
            else
            {
                buttonReset.Enabled = false;
                buttonAccept.Enabled = false;
            }
        }

        /// <summary>
        /// Every selection change reloads all eight values and fonts from scratch, which also
        /// disables Accept again until the next edit; the Edit boxes keep their ticks.
        /// </summary>
        private void OnSelectionChanged(Object obj)
        {
            SetSelectionValues();
        }

        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The handlers attached in the InitializeComponent helpers and in
            // InitializeNumericUpDown are removed here. The null checks cover disposal before the
            // numeric controls were created.
            if (disposing && (components != null))
            {
                components.Dispose();

                checkBoxEditParamProfileType.CheckedChanged -= new EventHandler(OnEditParamProfileType_CheckedChanged);
                checkBoxEditParamDiameter.CheckedChanged -= new EventHandler(OnEditParamDiameter_CheckedChanged);
                checkBoxEditParamWidth.CheckedChanged -= new EventHandler(OnEditParamWidth_CheckedChanged);
                checkBoxEditParamHeight.CheckedChanged -= new EventHandler(OnEditParamHeight_CheckedChanged);
                checkBoxEditParamAngle.CheckedChanged -= new EventHandler(OnEditParamAngle_CheckedChanged);
                checkBoxEditParamEndsType.CheckedChanged -= new EventHandler(OnEditParamEndsType_CheckedChanged);
                checkBoxEditParamIntrusionDistance.CheckedChanged -= new EventHandler(OnEditParamIntrusionDistance_CheckedChanged);
                checkBoxEditParamConeHeight.CheckedChanged -= new EventHandler(OnEditParamConeHeight_CheckedChanged);

                if (mCustomUpDownDiameter != null) mCustomUpDownDiameter.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                if (mCustomUpDownWidth != null) mCustomUpDownWidth.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                if (mCustomUpDownHeight != null) mCustomUpDownHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                if (mCustomUpDownAngle != null) mCustomUpDownAngle.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                if (mCustomUpDownIntrusionDistance != null) mCustomUpDownIntrusionDistance.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);
                if (mCustomUpDownConeHeight != null) mCustomUpDownConeHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnValueChanged);

                if (mCustomUpDownDiameter != null) mCustomUpDownDiameter.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                if (mCustomUpDownWidth != null) mCustomUpDownWidth.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                if (mCustomUpDownHeight != null) mCustomUpDownHeight.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                if (mCustomUpDownAngle != null) mCustomUpDownAngle.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                if (mCustomUpDownIntrusionDistance != null) mCustomUpDownIntrusionDistance.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
                if (mCustomUpDownConeHeight != null) mCustomUpDownConeHeight.ValueTextChangedEvent -= new CustomNumericUpDownControl.ValueTextChanged(OnValueChanged);
            }

            base.Dispose(disposing);
        }

        #region Initialization

        /// <summary>
        /// Creates every control, then fills the contents table with three columns and twelve rows
        /// while layout is suspended. Row 0 holds the headings, 1 the cross-section group, 2 the
        /// profile type, 3 to 6 diameter, width, height and angle, 7 the cap group, 8 the cap type,
        /// 9 intrusion distance, 10 cone height, and 11 an 8-pixel spacer. Column 0 is 1.5 times
        /// the unit column width cut to an int, so a unit width of 35 gives 52; the constructor
        /// later replaces column 1, and column 2 takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            CreateControls();

            SetSuspendLayout();

            panelDerivedEditable.Controls.Add(CustomTableLayoutPanelContents);
            panelDerivedEditable.Size = new System.Drawing.Size(407, 136);

            this.CustomTableLayoutPanelContents.ColumnCount = 3;
            this.CustomTableLayoutPanelContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (int)(fmInterfaceBase.Globals.OperationPanelUnitColumnWidth * 1.5f)));
            this.CustomTableLayoutPanelContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
            this.CustomTableLayoutPanelContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelDescEdit, 0, 0);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelDescSetting, 1, 0);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelDescValue, 2, 0);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelProfileTypeGroup, 1, 1);
            this.CustomTableLayoutPanelContents.SetColumnSpan(this.CustomTableLayoutPanelProfileTypeGroup, 2);
            this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamProfileType, 0, 2);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelProfileType, 1, 2);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelProfileType, 2, 2);
            this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamDiameter, 0, 3);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelDiameter, 1, 3);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelDiameter, 2, 3);
            this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamWidth, 0, 4);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelWidth, 1, 4);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelWidth, 2, 4);
            this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamHeight, 0, 5);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelHeight, 1, 5);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelHeight, 2, 5);
            this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamAngle, 0, 6);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelAngle, 1, 6);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelAngle, 2, 6);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelEndsTypeGroup, 1, 7);
            this.CustomTableLayoutPanelContents.SetColumnSpan(this.CustomTableLayoutPanelEndsTypeGroup, 2);
            this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamEndsType, 0, 8);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelEndsType, 1, 8);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelEndsType, 2, 8);
            this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamIntrusionDistance, 0, 9);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelIntrusionDistance, 1, 9);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelIntrusionDistance, 2, 9);
            this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamConeHeight, 0, 10);
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelConeHeight, 1, 10);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelConeHeight, 2, 10);
            this.CustomTableLayoutPanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelContents.Name = "CustomTableLayoutPanelContents";
            this.CustomTableLayoutPanelContents.RowCount = 12;
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.CustomTableLayoutPanelContents.TabIndex = 1;

            InitHeader();
            InitGroups();
            InitProfileType();
            InitDiameter();
            InitWidth();
            InitHeight();
            InitAngle();
            InitEndsType();
            InitIntrusionDistance();
            InitConeHeight();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OperationBarEditPanel";
            this.Tag = "Form_Operation_EditBars";
            windowText = "Edit bars";

            SetResumeLayout();
        }

        /// <summary>
        /// Only instantiates the controls; every property is set later by the Init methods, which
        /// therefore must run after it. The six numeric editors are not created here but in
        /// InitializeNumericUpDown.
        /// </summary>
        private void CreateControls()
        {
            this.CustomTableLayoutPanelContents = new CustomTableLayoutPanel();
            this.labelDescEdit = new System.Windows.Forms.Label();
            this.labelDescSetting = new System.Windows.Forms.Label();
            this.labelDescValue = new System.Windows.Forms.Label();
            this.checkBoxEditParamProfileType = new System.Windows.Forms.CheckBox();
            this.labelProfileType = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelProfileType = new CustomTableLayoutPanel();
            this.comboBoxProfileType = new System.Windows.Forms.ComboBox();
            this.checkBoxEditParamDiameter = new System.Windows.Forms.CheckBox();
            this.CustomTableLayoutPanelDiameter = new CustomTableLayoutPanel();
            this.labelDiameter = new System.Windows.Forms.Label();
            this.labelDiameterMM = new System.Windows.Forms.Label();
            this.checkBoxEditParamWidth = new System.Windows.Forms.CheckBox();
            this.CustomTableLayoutPanelWidth = new CustomTableLayoutPanel();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelWidthMM = new System.Windows.Forms.Label();
            this.checkBoxEditParamHeight = new System.Windows.Forms.CheckBox();
            this.CustomTableLayoutPanelHeight = new CustomTableLayoutPanel();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelHeightMM = new System.Windows.Forms.Label();
            this.checkBoxEditParamAngle = new System.Windows.Forms.CheckBox();
            this.CustomTableLayoutPanelAngle = new CustomTableLayoutPanel();
            this.labelAngleDeg = new System.Windows.Forms.Label();
            this.labelAngle = new System.Windows.Forms.Label();
            this.checkBoxEditParamEndsType = new System.Windows.Forms.CheckBox();
            this.labelEndsType = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelEndsType = new CustomTableLayoutPanel();
            this.comboBoxEndsType = new System.Windows.Forms.ComboBox();
            this.checkBoxEditParamIntrusionDistance = new System.Windows.Forms.CheckBox();
            this.CustomTableLayoutPanelIntrusionDistance = new CustomTableLayoutPanel();
            this.labelIntrusionDistance = new System.Windows.Forms.Label();
            this.labelIntrusionDistanceMM = new System.Windows.Forms.Label();
            this.checkBoxEditParamConeHeight = new System.Windows.Forms.CheckBox();
            this.CustomTableLayoutPanelConeHeight = new CustomTableLayoutPanel();
            this.labelConeHeight = new System.Windows.Forms.Label();
            this.labelConeHeightMM = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelProfileTypeGroup = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelEndsTypeGroup = new CustomTableLayoutPanel();
            this.labelProfileTypeGroup = new System.Windows.Forms.Label();
            this.labelProfileTypeGroupSeparator = new System.Windows.Forms.Label();
            this.labelEndsTypeGroup = new System.Windows.Forms.Label();
            this.labelEndsTypeGroupSeparator = new System.Windows.Forms.Label();
        }

        /// <summary>
        /// Sets up the three headings of row 0, Edit, Setting and Value, in a bold underlined font
        /// named explicitly rather than taken from the panel font. Their Location and Size values
        /// are replaced once the contents table places each control in its cell.
        /// </summary>
        private void InitHeader()
        {
            //
            // labelDescEdit
            //
            this.labelDescEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelDescEdit.AutoSize = true;
            this.labelDescEdit.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescEdit.Location = new System.Drawing.Point(3, 11);
            this.labelDescEdit.Name = "label1";
            this.labelDescEdit.Size = new System.Drawing.Size(74, 13);
            this.labelDescEdit.TabIndex = 26;
            this.labelDescEdit.Tag = "General_Edit";
            this.labelDescEdit.Text = "Edit";
            //
            // labelDescSetting
            //
            this.labelDescSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelDescSetting.AutoSize = true;
            this.labelDescSetting.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescSetting.Location = new System.Drawing.Point(83, 11);
            this.labelDescSetting.Name = "label2";
            this.labelDescSetting.Size = new System.Drawing.Size(124, 13);
            this.labelDescSetting.TabIndex = 27;
            this.labelDescSetting.Tag = "General_Setting";
            this.labelDescSetting.Text = "Setting";
            //
            // labelDescValue
            //
            this.labelDescValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelDescValue.AutoSize = true;
            this.labelDescValue.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescValue.Location = new System.Drawing.Point(213, 11);
            this.labelDescValue.Name = "label8";
            this.labelDescValue.Size = new System.Drawing.Size(191, 13);
            this.labelDescValue.TabIndex = 28;
            this.labelDescValue.Tag = "Form_Operation_EditConnectors_ValForSelect";
            this.labelDescValue.Text = "Value for selection";
        }

        /// <summary>
        /// Builds the two group header rows. Each is a one-row table with an auto-sized caption on
        /// the left and a bordered label filling the rest as a separator line, and the contents
        /// table spans each across columns 1 and 2.
        /// </summary>
        private void InitGroups()
        {
            // Docked to fill its span with no margin, so the caption and the line sit flush with
            // the cell edges.
            this.CustomTableLayoutPanelProfileTypeGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelProfileTypeGroup.ColumnCount = 2;
            this.CustomTableLayoutPanelProfileTypeGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
            this.CustomTableLayoutPanelProfileTypeGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelProfileTypeGroup.Controls.Add(this.labelProfileTypeGroup, 0, 0);
            this.CustomTableLayoutPanelProfileTypeGroup.Controls.Add(this.labelProfileTypeGroupSeparator, 1, 0);
            this.CustomTableLayoutPanelProfileTypeGroup.Name = "CustomTableLayoutPanelProfileTypeGroup";
            this.CustomTableLayoutPanelProfileTypeGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelProfileTypeGroup.RowCount = 1;
            this.CustomTableLayoutPanelProfileTypeGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            //
            // labelProfileTypeGroup
            //
            this.labelProfileTypeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelProfileTypeGroup.AutoSize = true;
            this.labelProfileTypeGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProfileTypeGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelProfileTypeGroup.Name = "labelProfileTypeGroup";
            this.labelProfileTypeGroup.TabIndex = 2;
            this.labelProfileTypeGroup.Tag = "Geometry_CrossSection";
            this.labelProfileTypeGroup.Text = "Cross section";
            //
            // labelProfileTypeGroupSeparator
            //
            this.labelProfileTypeGroupSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            // AutoSize is off so that the height of 1 holds, and the left-right anchor stretches
            // the bordered label across its column as a thin line.
            this.labelProfileTypeGroupSeparator.AutoSize = false;
            this.labelProfileTypeGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelProfileTypeGroupSeparator.Height = 1;
            this.labelProfileTypeGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelProfileTypeGroupSeparator.Name = "labelProfileTypeGroupSeparator";
            this.labelProfileTypeGroupSeparator.TabIndex = 2;

            // The cap group in row 7 is built exactly like the cross-section group above.
            this.CustomTableLayoutPanelEndsTypeGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelEndsTypeGroup.ColumnCount = 2;
            this.CustomTableLayoutPanelEndsTypeGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
            this.CustomTableLayoutPanelEndsTypeGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelEndsTypeGroup.Controls.Add(this.labelEndsTypeGroup, 0, 0);
            this.CustomTableLayoutPanelEndsTypeGroup.Controls.Add(this.labelEndsTypeGroupSeparator, 1, 0);
            this.CustomTableLayoutPanelEndsTypeGroup.Name = "CustomTableLayoutPanelEndsTypeGroup";
            this.CustomTableLayoutPanelEndsTypeGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelEndsTypeGroup.RowCount = 1;
            this.CustomTableLayoutPanelEndsTypeGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            //
            // labelEndsTypeGroup
            //
            this.labelEndsTypeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelEndsTypeGroup.AutoSize = true;
            this.labelEndsTypeGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEndsTypeGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelEndsTypeGroup.Name = "labelEndsTypeGroup";
            this.labelEndsTypeGroup.TabIndex = 2;
            this.labelEndsTypeGroup.Tag = "Geometry_Cap";
            this.labelEndsTypeGroup.Text = "Cap";
            //
            // labelEndsTypeGroupSeparator
            //
            this.labelEndsTypeGroupSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelEndsTypeGroupSeparator.AutoSize = false;
            this.labelEndsTypeGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEndsTypeGroupSeparator.Height = 1;
            this.labelEndsTypeGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelEndsTypeGroupSeparator.Name = "labelEndsTypeGroupSeparator";
            this.labelEndsTypeGroupSeparator.TabIndex = 2;
        }

        
        /// <summary>
        /// Sets up row 2: the Edit check box, the Type label and a one-cell table holding the
        /// profile combo box. The items of the combo box are added later, in InitProfileTypeBox.
        /// </summary>
        private void InitProfileType()
        {
            //
            // checkBoxEditParamProfileType
            //
            this.checkBoxEditParamProfileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.checkBoxEditParamProfileType.AutoSize = true;
            this.checkBoxEditParamProfileType.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxEditParamProfileType.Name = "checkBoxEditParamProfileType";
            this.checkBoxEditParamProfileType.TabIndex = 24;
            this.checkBoxEditParamProfileType.UseVisualStyleBackColor = true;
            // Ticking this box is the only way the profile combo box becomes enabled, since
            // InitProfileTypeBox leaves it disabled.
            this.checkBoxEditParamProfileType.CheckedChanged += new System.EventHandler(this.OnEditParamProfileType_CheckedChanged);

            this.labelProfileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelProfileType.AutoSize = true;
            // Setting labels use an explicitly named bold font, while the editors' fonts are
            // switched between bold and italic by SetSelectionValues.
            this.labelProfileType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProfileType.Name = "labelProfileType";
            this.labelProfileType.Tag = "General_Type";
            this.labelProfileType.Text = "Type";
            this.labelProfileType.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.CustomTableLayoutPanelProfileType.ColumnCount = 1;
            this.CustomTableLayoutPanelProfileType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // The combo box is the only control in this one-cell table, so its left-right anchor
            // makes it span the value column.
            this.CustomTableLayoutPanelProfileType.Controls.Add(this.comboBoxProfileType, 0, 0);
            this.CustomTableLayoutPanelProfileType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelProfileType.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelProfileType.Name = "CustomTableLayoutPanelProfileType";
            this.CustomTableLayoutPanelProfileType.RowCount = 1;
            this.CustomTableLayoutPanelProfileType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelProfileType.TabIndex = 8;

            this.comboBoxProfileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            // DropDownList allows no typed text, so SelectedItem is always one of the added items
            // or null, and ProfileTypeFromString handles both.
            this.comboBoxProfileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProfileType.FormattingEnabled = true;
            this.comboBoxProfileType.Name = "comboBoxProfileType";
            this.comboBoxProfileType.TabIndex = 3;

        }

        /// <summary>
        /// Sets up row 3: check box, label, and a two-column row table whose right column holds the
        /// mm label. The numeric editor goes into its left column later, in
        /// InitializeNumericUpDown.
        /// </summary>
        private void InitDiameter()
        {
            //
            // checkBoxEditParamDiameter
            //
            this.checkBoxEditParamDiameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.checkBoxEditParamDiameter.AutoSize = true;
            this.checkBoxEditParamDiameter.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxEditParamDiameter.Name = "checkBoxEditParamDiameter";
            this.checkBoxEditParamDiameter.TabIndex = 24;
            this.checkBoxEditParamDiameter.UseVisualStyleBackColor = true;
            this.checkBoxEditParamDiameter.CheckedChanged += new System.EventHandler(this.OnEditParamDiameter_CheckedChanged);

            this.labelDiameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelDiameter.AutoSize = true;
            this.labelDiameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDiameter.Name = "labelDiameter";
            this.labelDiameter.TabIndex = 5;
            this.labelDiameter.Tag = "Math_Diameter";
            this.labelDiameter.Text = "Diameter";

            this.CustomTableLayoutPanelDiameter.ColumnCount = 2;
            this.CustomTableLayoutPanelDiameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // The unit column gets the global unit width, and the editor column takes the
            // remaining space.
            this.CustomTableLayoutPanelDiameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelDiameter.Controls.Add(this.labelDiameterMM, 1, 0);
            this.CustomTableLayoutPanelDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelDiameter.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelDiameter.Name = "CustomTableLayoutPanelDiameter";
            this.CustomTableLayoutPanelDiameter.RowCount = 1;
            this.CustomTableLayoutPanelDiameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelDiameter.TabIndex = 10;

            this.labelDiameterMM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelDiameterMM.AutoSize = true;
            this.labelDiameterMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDiameterMM.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.labelDiameterMM.Name = "labelDiameterMM";
            this.labelDiameterMM.TabIndex = 0;
            this.labelDiameterMM.Tag = "Math_Millimeter_Short";
            this.labelDiameterMM.Text = "mm";
            this.labelDiameterMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }
        
        /// <summary>
        /// Sets up row 4 the same way as the diameter row, with its own check box, label and row
        /// table for the width editor.
        /// </summary>
        private void InitWidth()
        {
            //
            // checkBoxEditParamWidth
            //
            this.checkBoxEditParamWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.checkBoxEditParamWidth.AutoSize = true;
            this.checkBoxEditParamWidth.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxEditParamWidth.Name = "checkBoxEditParamWidth";
            this.checkBoxEditParamWidth.TabIndex = 24;
            this.checkBoxEditParamWidth.UseVisualStyleBackColor = true;
            this.checkBoxEditParamWidth.CheckedChanged += new System.EventHandler(this.OnEditParamWidth_CheckedChanged);

            this.CustomTableLayoutPanelWidth.ColumnCount = 2;
            this.CustomTableLayoutPanelWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelWidth.Controls.Add(this.labelWidthMM, 1, 0);
            this.CustomTableLayoutPanelWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelWidth.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelWidth.Name = "CustomTableLayoutPanelWidth";
            this.CustomTableLayoutPanelWidth.RowCount = 1;
            this.CustomTableLayoutPanelWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelWidth.TabIndex = 8;

            this.labelWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelWidth.AutoSize = true;
            this.labelWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.TabIndex = 5;
            this.labelWidth.Tag = "Math_Width";
            this.labelWidth.Text = "Width";
            this.labelWidth.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.labelWidthMM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelWidthMM.AutoSize = true;
            this.labelWidthMM.Name = "labelWidthMM";
            // RightToLeft mirrors the label's default left alignment, so the mm text sits at the
            // right edge of its column, where the diameter label gets through its MiddleRight
            // alignment.
            this.labelWidthMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelWidthMM.TabIndex = 0;
            this.labelWidthMM.Tag = "Math_Millimeter_Short";
            this.labelWidthMM.Text = "mm";

        }

        /// <summary>
        /// Sets up row 5, built the same way as the width row.
        /// </summary>
        private void InitHeight()
        {
            //
            // checkBoxEditParamHeight
            //
            this.checkBoxEditParamHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.checkBoxEditParamHeight.AutoSize = true;
            this.checkBoxEditParamHeight.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxEditParamHeight.Name = "checkBoxEditParamHeight";
            this.checkBoxEditParamHeight.TabIndex = 24;
            this.checkBoxEditParamHeight.UseVisualStyleBackColor = true;
            this.checkBoxEditParamHeight.CheckedChanged += new System.EventHandler(this.OnEditParamHeight_CheckedChanged);

            this.CustomTableLayoutPanelHeight.ColumnCount = 2;
            this.CustomTableLayoutPanelHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelHeight.Controls.Add(this.labelHeightMM, 1, 0);
            this.CustomTableLayoutPanelHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelHeight.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelHeight.Name = "CustomTableLayoutPanelHeight";
            this.CustomTableLayoutPanelHeight.RowCount = 1;
            this.CustomTableLayoutPanelHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelHeight.TabIndex = 8;

            this.labelHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelHeight.AutoSize = true;
            this.labelHeight.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.TabIndex = 5;
            this.labelHeight.Tag = "Math_Height";
            this.labelHeight.Text = "Height";
            this.labelHeight.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.labelHeightMM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelHeightMM.AutoSize = true;
            this.labelHeightMM.Name = "labelHeightMM";
            this.labelHeightMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelHeightMM.TabIndex = 0;
            this.labelHeightMM.Tag = "Math_Millimeter_Short";
            this.labelHeightMM.Text = "mm";

        }
        
        /// <summary>
        /// Sets up row 6 like the other size rows, with a degree label in place of mm. Unlike the
        /// others it also carries explicit Location and Size values, which the docked and anchored
        /// layout replaces.
        /// </summary>
        private void InitAngle()
        {
            //
            // checkBoxEditParamAngle
            //
            this.checkBoxEditParamAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.checkBoxEditParamAngle.AutoSize = true;
            this.checkBoxEditParamAngle.Location = new System.Drawing.Point(5, 45);
            this.checkBoxEditParamAngle.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxEditParamAngle.Name = "checkBoxEditParamAngle";
            this.checkBoxEditParamAngle.Size = new System.Drawing.Size(72, 14);
            this.checkBoxEditParamAngle.TabIndex = 23;
            this.checkBoxEditParamAngle.UseVisualStyleBackColor = true;
            this.checkBoxEditParamAngle.CheckedChanged += new System.EventHandler(this.OnEditParamAngle_CheckedChanged);

            this.labelAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelAngle.AutoSize = true;
            this.labelAngle.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAngle.Location = new System.Drawing.Point(83, 46);
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.Size = new System.Drawing.Size(43, 13);
            this.labelAngle.TabIndex = 4;
            this.labelAngle.Tag = "Math_Angle";
            this.labelAngle.Text = "Angle:";

            this.CustomTableLayoutPanelAngle.ColumnCount = 2;
            this.CustomTableLayoutPanelAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelAngle.Controls.Add(this.labelAngleDeg, 1, 0);
            this.CustomTableLayoutPanelAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelAngle.Location = new System.Drawing.Point(210, 35);
            this.CustomTableLayoutPanelAngle.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelAngle.Name = "CustomTableLayoutPanel4";
            this.CustomTableLayoutPanelAngle.RowCount = 1;
            this.CustomTableLayoutPanelAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelAngle.Size = new System.Drawing.Size(197, 35);
            this.CustomTableLayoutPanelAngle.TabIndex = 9;

            this.labelAngleDeg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelAngleDeg.AutoSize = true;
            this.labelAngleDeg.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAngleDeg.Location = new System.Drawing.Point(167, 11);
            this.labelAngleDeg.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.labelAngleDeg.Name = "label9";
            this.labelAngleDeg.Size = new System.Drawing.Size(25, 13);
            this.labelAngleDeg.TabIndex = 0;
            this.labelAngleDeg.Tag = "Math_Degrees_Short";
            this.labelAngleDeg.Text = "deg";
            this.labelAngleDeg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        }

        /// <summary>
        /// Sets up row 8: the cap type check box, label and a one-cell table holding the cap type
        /// combo box, laid out like the profile type row. Items are added later, in
        /// InitEndsTypeBox.
        /// </summary>
        private void InitEndsType()
        {
            //
            // checkBoxEditParamEndsType
            //
            this.checkBoxEditParamEndsType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.checkBoxEditParamEndsType.AutoSize = true;
            this.checkBoxEditParamEndsType.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxEditParamEndsType.Name = "checkBoxEditParamEndsType";
            this.checkBoxEditParamEndsType.TabIndex = 24;
            this.checkBoxEditParamEndsType.UseVisualStyleBackColor = true;
            this.checkBoxEditParamEndsType.CheckedChanged += new System.EventHandler(this.OnEditParamEndsType_CheckedChanged);

            this.labelEndsType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelEndsType.AutoSize = true;
            this.labelEndsType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEndsType.Name = "labelProfileType";
            this.labelEndsType.Tag = "General_Type";
            this.labelEndsType.Text = "Type";
            this.labelEndsType.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.CustomTableLayoutPanelEndsType.ColumnCount = 1;
            this.CustomTableLayoutPanelEndsType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelEndsType.Controls.Add(this.comboBoxEndsType, 0, 0);
            this.CustomTableLayoutPanelEndsType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelEndsType.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelEndsType.Name = "CustomTableLayoutPanelEndsType";
            this.CustomTableLayoutPanelEndsType.RowCount = 1;
            this.CustomTableLayoutPanelEndsType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelEndsType.TabIndex = 8;

            this.comboBoxEndsType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            // The same DropDownList style as the profile box, so EndsTypeFromString only ever sees
            // an item text or null.
            this.comboBoxEndsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndsType.FormattingEnabled = true;
            this.comboBoxEndsType.Name = "comboBoxEndsType";
            this.comboBoxEndsType.TabIndex = 3;

        }

        /// <summary>
        /// Sets up row 9: check box, label and a row table with the mm label; the editor is added
        /// later, in InitializeNumericUpDown.
        /// </summary>
        private void InitIntrusionDistance()
        {
            //
            // checkBoxEditParamIntrusionDistance
            //
            this.checkBoxEditParamIntrusionDistance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.checkBoxEditParamIntrusionDistance.AutoSize = true;
            this.checkBoxEditParamIntrusionDistance.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxEditParamIntrusionDistance.Name = "checkBoxEditParamEndsType";
            this.checkBoxEditParamIntrusionDistance.TabIndex = 24;
            this.checkBoxEditParamIntrusionDistance.UseVisualStyleBackColor = true;
            this.checkBoxEditParamIntrusionDistance.CheckedChanged += new System.EventHandler(this.OnEditParamIntrusionDistance_CheckedChanged);

            this.CustomTableLayoutPanelIntrusionDistance.ColumnCount = 2;
            this.CustomTableLayoutPanelIntrusionDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelIntrusionDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelIntrusionDistance.Controls.Add(this.labelIntrusionDistanceMM, 1, 0);
            this.CustomTableLayoutPanelIntrusionDistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelIntrusionDistance.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelIntrusionDistance.Name = "CustomTableLayoutPanelIntrusionDistance";
            this.CustomTableLayoutPanelIntrusionDistance.RowCount = 1;
            this.CustomTableLayoutPanelIntrusionDistance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelIntrusionDistance.TabIndex = 8;

            this.labelIntrusionDistance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelIntrusionDistance.AutoSize = true;
            this.labelIntrusionDistance.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIntrusionDistance.Name = "labelIntrusionDistance";
            this.labelIntrusionDistance.TabIndex = 5;
            this.labelIntrusionDistance.Tag = "Geometry_IntrusionDistance";
            this.labelIntrusionDistance.Text = "Intrusion distance";
            this.labelIntrusionDistance.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.labelIntrusionDistanceMM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelIntrusionDistanceMM.AutoSize = true;
            this.labelIntrusionDistanceMM.Name = "labelIntrusionDistanceMM";
            this.labelIntrusionDistanceMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelIntrusionDistanceMM.TabIndex = 0;
            this.labelIntrusionDistanceMM.Tag = "Math_Millimeter_Short";
            this.labelIntrusionDistanceMM.Text = "mm";
        }
        /// <summary>
        /// Sets up row 10 with the same structure as the intrusion distance row. HandleEndsTypeRows
        /// decides whether this row is shown.
        /// </summary>
        private void InitConeHeight()
        {
            //
            // checkBoxEditParamConeHeight
            //
            this.checkBoxEditParamConeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.checkBoxEditParamConeHeight.AutoSize = true;
            this.checkBoxEditParamConeHeight.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxEditParamConeHeight.Name = "checkBoxEditParamConeHeight";
            this.checkBoxEditParamConeHeight.TabIndex = 24;
            this.checkBoxEditParamConeHeight.UseVisualStyleBackColor = true;
            this.checkBoxEditParamConeHeight.CheckedChanged += new System.EventHandler(this.OnEditParamConeHeight_CheckedChanged);
            
            this.CustomTableLayoutPanelConeHeight.ColumnCount = 2;
            this.CustomTableLayoutPanelConeHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelConeHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelConeHeight.Controls.Add(this.labelConeHeightMM, 1, 0);
            this.CustomTableLayoutPanelConeHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelConeHeight.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelConeHeight.Name = "CustomTableLayoutPanelConeHeight";
            this.CustomTableLayoutPanelConeHeight.RowCount = 1;
            this.CustomTableLayoutPanelConeHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelConeHeight.TabIndex = 8;

            this.labelConeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left))));
            this.labelConeHeight.AutoSize = true;
            this.labelConeHeight.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelConeHeight.Name = "labelConeHeight";
            this.labelConeHeight.TabIndex = 5;
            this.labelConeHeight.Tag = "Geometry_ConeHeight";
            this.labelConeHeight.Text = "Cone height";
            this.labelConeHeight.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.labelConeHeightMM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.labelConeHeightMM.AutoSize = true;
            this.labelConeHeightMM.Name = "labelConeHeightMM";
            this.labelConeHeightMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelConeHeightMM.TabIndex = 0;
            this.labelConeHeightMM.Tag = "Math_Millimeter_Short";
            this.labelConeHeightMM.Text = "mm";

        }

        /// <summary>
        /// Each panel suspended here is resumed in SetResumeLayout. The two lists must stay paired.
        /// </summary>
        private void SetSuspendLayout()
        {
            this.panelDerivedEditable.SuspendLayout();
            this.CustomTableLayoutPanelContents.SuspendLayout();
            this.CustomTableLayoutPanelDiameter.SuspendLayout();
            this.CustomTableLayoutPanelAngle.SuspendLayout();
            this.CustomTableLayoutPanelProfileTypeGroup.SuspendLayout();
            this.CustomTableLayoutPanelEndsTypeGroup.SuspendLayout();
            // The panel itself is suspended last, and SetResumeLayout resumes it last as well.
            this.SuspendLayout();
        }
        /// <summary>
        /// Resumes in the same order in which SetSuspendLayout suspended.
        /// </summary>
        private void SetResumeLayout()
        {
            //
            // OperationBarEditPanel
            //
            this.panelDerivedEditable.ResumeLayout(false);
            this.CustomTableLayoutPanelContents.ResumeLayout(false);
            this.CustomTableLayoutPanelDiameter.ResumeLayout(false);
            this.CustomTableLayoutPanelAngle.ResumeLayout(false);
            this.CustomTableLayoutPanelProfileTypeGroup.ResumeLayout(false);
            this.CustomTableLayoutPanelEndsTypeGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            // The layouts are resumed without an immediate layout and then laid out once here,
            // after every control is placed.
            this.PerformLayout();

        }
        #endregion


        #region Private UI elements

        #region Controls
        /// <summary>
        /// Every setting row lives in this table, and HandleProfileTypeRows, HandleEndsTypeRows and
        /// BasisHeight all work on it by row index.
        /// </summary>
        private CustomTableLayoutPanel CustomTableLayoutPanelContents;
        /// <summary>
        /// Each Edit check box gates one setting: it enables the matching editor and decides
        /// whether OnAccept_Click writes that setting to the command.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxEditParamProfileType;
        private CustomTableLayoutPanel CustomTableLayoutPanelProfileType;
        private System.Windows.Forms.CheckBox checkBoxEditParamDiameter;
        private System.Windows.Forms.CheckBox checkBoxEditParamWidth;
        private System.Windows.Forms.CheckBox checkBoxEditParamHeight;
        private System.Windows.Forms.CheckBox checkBoxEditParamAngle;
        private System.Windows.Forms.CheckBox checkBoxEditParamEndsType;
        private CustomTableLayoutPanel CustomTableLayoutPanelEndsType;
        private System.Windows.Forms.CheckBox checkBoxEditParamIntrusionDistance;
        private CustomTableLayoutPanel CustomTableLayoutPanelIntrusionDistance;
        private System.Windows.Forms.CheckBox checkBoxEditParamConeHeight;
        private CustomTableLayoutPanel CustomTableLayoutPanelConeHeight;
        private CustomTableLayoutPanel CustomTableLayoutPanelProfileTypeGroup;
        private CustomTableLayoutPanel CustomTableLayoutPanelEndsTypeGroup;
        /// <summary>
        /// Each of these row tables holds a numeric editor in column 0 and its unit label in column
        /// 1.
        /// </summary>
        private CustomTableLayoutPanel CustomTableLayoutPanelDiameter;
        private CustomTableLayoutPanel CustomTableLayoutPanelWidth;
        private CustomTableLayoutPanel CustomTableLayoutPanelHeight;
        private CustomTableLayoutPanel CustomTableLayoutPanelAngle;

        #endregion

        #region Labels
        /// <summary>
        /// Column headings shown in row 0.
        /// </summary>
        private System.Windows.Forms.Label labelDescEdit;
        private System.Windows.Forms.Label labelDescSetting;
        private System.Windows.Forms.Label labelDescValue;
        private System.Windows.Forms.Label labelProfileType;
        private System.Windows.Forms.Label labelDiameter;
        private System.Windows.Forms.Label labelDiameterMM;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.Label labelWidthMM;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.Label labelHeightMM;
        private System.Windows.Forms.Label labelAngle;
        private System.Windows.Forms.Label labelAngleDeg;
        private System.Windows.Forms.Label labelEndsType;
        private System.Windows.Forms.Label labelIntrusionDistance;
        private System.Windows.Forms.Label labelIntrusionDistanceMM;
        private System.Windows.Forms.Label labelConeHeight;
        private System.Windows.Forms.Label labelConeHeightMM;
        /// <summary>
        /// Group captions and the separator lines beside them, in rows 1 and 7.
        /// </summary>
        private System.Windows.Forms.Label labelProfileTypeGroup;
        private System.Windows.Forms.Label labelProfileTypeGroupSeparator;
        private System.Windows.Forms.Label labelEndsTypeGroup;
        private System.Windows.Forms.Label labelEndsTypeGroupSeparator;
        #endregion

        //Specific
        private System.Windows.Forms.ComboBox comboBoxProfileType;
        /// <summary>
        /// Both combo boxes hold translated text items; Param_ProfileType and Param_EndsType
        /// convert them to and from the enum types.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxEndsType;

        #endregion


        #endregion
    }
}
