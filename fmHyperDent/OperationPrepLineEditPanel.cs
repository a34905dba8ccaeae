/*
 * Lets the user edit the type, undercut flag and category of the PrepLine objects in the current
 * selection, and applies the checked parameters through an EditPrepLines command that
 * InitializePartControl starts. SetSelectionValues reads the selection and shows each value in
 * bold when all lines agree or in italics when they differ. It then lets GetTypes and
 * GetCategories fill the editors. GetCategories hosts either a combo box or a numeric up-down in
 * the category cell, and the Category property reads whichever one is hosted. The per-row edit
 * checkboxes enable their value controls and the Apply/Reset buttons. OnAccept_Click copies only
 * the checked values into the command, applies them and re-reads the selection. The panel also
 * re-reads on every selection change until CloseDown ends the command and detaches the handler.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Sylenix.Dental;
using fmHyperDent.Commands;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Interaction.Graphics;
using landaRex;
using Sylenix.Utils;
using WeifenLuo.WinFormsUI.Docking;


namespace fmHyperDent
{
   /// <summary>
   /// Operation panel built on OperationBasePanel, which supplies panelDerivedEditable, the
   /// accept/reset buttons, EnableAcceptButton and the mModelView, mModelScene and mSelection
   /// fields used here.
   /// </summary>
   public class OperationPrepLineEditPanel : OperationBasePanel
   {
      // Commands
      private EditPrepLines mCommand;

      // Parameter type
      private ComboBox mComboBoxType = null;
      // Parameter category
      private ComboBox mComboBoxCategory = null;
      /// <summary>
      /// The numeric editor for the category, used instead of mComboBoxCategory when no category
      /// mapping applies. Only one of the two sits in CustomTableLayoutPanelCategory at a time.
      /// </summary>
      private CustomNumericUpDownControl mCustomUpDownCategory = null;

      # region Components
      private System.ComponentModel.IContainer components = null;
      private CustomTableLayoutPanel CustomTableLayoutPanelContents;
      private System.Windows.Forms.Label labelEdit;
      private System.Windows.Forms.Label labelSetting;
      private System.Windows.Forms.Label labelValue;

      /// <summary>
      /// Per-row "edit" checkbox: the type is written to the command on Apply only while this is
      /// checked; the undercut and category rows below follow the same pattern.
      /// </summary>
      private System.Windows.Forms.CheckBox checkBoxEditParamType;

      private System.Windows.Forms.Label labelType;
      private CustomTableLayoutPanel CustomTableLayoutPanelType;
      
      private System.Windows.Forms.CheckBox checkBoxEditParamHasUndercuts;
      private System.Windows.Forms.Label labelHasUndercuts;
      private CustomTableLayoutPanel CustomTableLayoutPanelHasUndercuts;
      /// <summary>
      /// Value checkbox for the undercut flag; SetSelectionValues sets it to Indeterminate when the
      /// selected lines disagree or nothing is selected.
      /// </summary>
      private System.Windows.Forms.CheckBox checkBoxHasUndercuts;

      private System.Windows.Forms.CheckBox checkBoxEditParamCategory;
      private System.Windows.Forms.Label labelCategory;
      private CustomTableLayoutPanel CustomTableLayoutPanelCategory;
      #endregion Components

      /// <summary>
      /// The order matters: InitializeComponent creates the layout tables that InitializeControls
      /// fills, and SetLabelFont runs only once all labels exist.
      /// </summary>
      public OperationPrepLineEditPanel() :
         base()
      {
         // Set before the controls are built; BoldFont and ItalFont later take their family, size,
         // unit and character set from this font.
         Font = System.Drawing.SystemFonts.MessageBoxFont;
         InitializeComponent();
         InitializeControls();
         fmInterfaceBase.Globals.SetLabelFont(this);

         // Get the column widths from the parent panel.
         CustomTableLayoutPanelContents.ColumnStyles[1] = new System.Windows.Forms.ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth);

         // BasisHeight adds the measured height of the contents table to the base height.
         Height = BasisHeight;
         Width = (int) Math.Round(fmInterfaceBase.Globals.OperationEditPanelMinWidth);
		 // Called after Height and Width are assigned, so the locked size uses these values.
		 SetLockedSize();

         showAcceptButton = true;

         // Both buttons stay disabled until CheckApplyEnabledness sees at least one edit checkbox
         // checked.
         buttonAccept.Enabled = false;
         buttonReset.Enabled = false;

         buttonAccept.Text = "Apply";
         buttonAccept.Tag = "General_Apply";
      }

      /// <summary>
      /// Creates the editors that the designer code does not declare. Only the type combo box is
      /// hosted here; the two category editors stay unparented until GetCategories chooses one.
      /// </summary>
      private void InitializeControls()
      {
         mComboBoxType = new ComboBox()
         {
            Anchor = AnchorStyles.Left | AnchorStyles.Right,
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList,
            FormattingEnabled = true,
            Name = "mComboBoxType",
            TabIndex = 3,
            Enabled = false
         };
         // The type combo box fills the single cell of CustomTableLayoutPanelType, which
         // InitializeComponentGeneralType lays out as one column and one row.
         CustomTableLayoutPanelType.Controls.Add(mComboBoxType, 0, 0);

         // Not added to any container here; GetCategories places it only when a category mapping
         // exists for the selection.
         mComboBoxCategory = new ComboBox()
         {
            Anchor = AnchorStyles.Left | AnchorStyles.Right,
            DropDownStyle = ComboBoxStyle.DropDownList,
            FormattingEnabled = true,
            Name = "mComboBoxCategory",
            TabIndex = 3,
            Enabled = false
         };

         mCustomUpDownCategory = new CustomNumericUpDownControl();
         // Width 100 and one pixel taller than the control's default height; the anchors then
         // stretch it horizontally.
         mCustomUpDownCategory.Size = new Size(100, mCustomUpDownCategory.Size.Height + 1);
         mCustomUpDownCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
         // Only whole numbers from 1 to CategoryMapping.MaxNumber are accepted, in steps of 1.
         mCustomUpDownCategory.Minimum = 1m;
         mCustomUpDownCategory.Maximum = CategoryMapping.MaxNumber;
         mCustomUpDownCategory.Increment = 1m;
         mCustomUpDownCategory.DecimalPlaces = 0;
         mCustomUpDownCategory.ValMode = CustomNumericUpDownControl.ValidationMode.OnChange;
         // Stays disabled until OnEditCategory_CheckedChanged enables it.
         mCustomUpDownCategory.Enabled = false;
      }

      /// <summary>
      /// Returns true only when the base initialization succeeds and both the selection and the
      /// scene are non-null. In that case it reads the selection first, then starts a fresh
      /// EditPrepLines command and subscribes to selection changes.
      /// </summary>
      public override bool InitializePartControl(DockPanel dockPanel, IModelView modelView, ObjectSelection selection, bool saveRestoreView)
      {
         if (base.InitializePartControl(dockPanel, modelView, selection, saveRestoreView) == true)
         {
            mModelView = modelView;
            mModelScene = mModelView.Controller.Scene;
            mSelection = selection;
            if ((mSelection != null) && (mModelScene != null))
            {
               SetSelectionValues();

               // Create the redo / undo command.
               mCommand = new EditPrepLines();

               CommandHandler cH = CommandHandler.GetInstance();
               // Any running commands are ended before the new one is executed. If there is no
               // handler instance, nothing is started, but the method still returns true.
               cH?.EndAllCommands();
               cH?.CommandExe(mCommand);

               // Detached again in CloseDown; every change re-runs SetSelectionValues.
               mSelection.Changed += OnSelectionChanged;


               return true;
            }
         }
         return false;
      }




      /// <summary>
      /// Rebuilds the type list for the part that holds the selected PrepLines. Example: two lines
      /// in the same part make that part's type decide the list; lines in two different parts leave
      /// the combo box empty. The change handler is detached so that filling and selecting items
      /// does not enable Apply. On the early return it stays detached until a later call runs to
      /// the end.
      /// </summary>
      private void GetTypes(PrepLineType selPrepType)
      {
         if (mComboBoxType == null)
            return;

         mComboBoxType.SelectedIndexChanged -= OnTypes_SelectedIndexChanged;
         mComboBoxType.SelectedIndex = -1;
         mComboBoxType.Items.Clear();

         var parts = fmInterfaceBase.Globals.GetCommandContext().AtLeastOneFreeObjectSelected<PrepLine>();
         NestedPart residingPart = null;
         var model = fmInterfaceBase.Globals.GetCommandContext().Model;
         foreach (PrepLine part in parts)
         {
            if (part == null)
               continue;
            // The first line whose part is found sets residingPart. A later line in another part
            // clears it and stops the loop, so mixed parts give no list.
            if (residingPart == null)
               residingPart = model?.FindPartOf(part);
            else
            {
               var currentRP = model?.FindPartOf(part);
               if (currentRP != residingPart)
               {
                  residingPart = null;
                  break;
               }
            }
         }

         if (residingPart == null)
            return;

         IPartType partType = residingPart.Part.Type;

         // Fill combobox with types
         foreach (PrepLineType type in Enum.GetValues(typeof(PrepLineType)))
         {
            // Exit and RestoSpacer are offered only when the part type derives from one of the six
            // abutment base types listed; all other enum values are always offered.
            if ((type == PrepLineType.Exit || type == PrepLineType.RestoSpacer) &&
                (!partType.IsFromBaseType(PartType.Abutment()) &&
                !partType.IsFromBaseType(PartType.AbutmentCrown()) &&
                !partType.IsFromBaseType(PartType.AbutmentBridge()) &&
                !partType.IsFromBaseType(PartType.AbutmentCrownBridge()) &&
                !partType.IsFromBaseType(PartType.ReducedAbutmentCrown()) &&
                !partType.IsFromBaseType(PartType.ReducedAbutmentCrownBridge())))
               continue;

            // The display text is looked up under "Dental_" plus the enum name, with the English
            // string as fallback. The Type getter repeats this lookup to map the chosen text back
            // to the enum.
            LocString tempLoc = new LocString("Dental_" + type.ToString(), type.ToString());
            string itemName = tempLoc.StringIdExists() ? tempLoc.GetString() : tempLoc.GetString("english");
            mComboBoxType.Items.Add(itemName);
            // The matching entry is selected while the handler is detached, so showing the current
            // type does not count as a user edit.
            if (type == selPrepType)
               mComboBoxType.SelectedItem = itemName;
         }
         // With sorting off, items keep the order of the enum values.
         mComboBoxType.Sorted = false;

         // Assign event handlers
         mComboBoxType.SelectedIndexChanged += OnTypes_SelectedIndexChanged;
      }

      /// <summary>
      /// Chooses and fills the category editor. A mapping type is derived only when all selected
      /// lines share both type and area kind: Margin maps to PrepLine, and ControlArea maps by
      /// UDAType (Generated and NestingArea both map to NestingArea). If the mapping set knows that
      /// type, the combo box is hosted; otherwise, and whenever the lines disagree, the numeric
      /// up-down is hosted. It reads Type from the type combo box, so GetTypes must run first.
      /// </summary>
      private void GetCategories(int category)
      {
         mComboBoxCategory.SelectedIndexChanged -= OnCategory_SelectedIndexChanged;
         mComboBoxCategory.SelectedIndex = -1;
         mComboBoxCategory.Items.Clear();

         mCustomUpDownCategory.ValueChangedEvent -= OnCategory_ValueChanged;
         mCustomUpDownCategory.ValueTextChangedEvent -= OnCategory_ValueTextChanged;
         // Resets to 1, the control's minimum, with the handlers already detached so the reset
         // raises no Apply enablement.
         mCustomUpDownCategory.Value = 1;

         if (TypeEqual && UDATypeEqual)
         {
            CategoryMappingType type = CategoryMappingType.Undefined;
            if (Type == PrepLineType.Margin)
               type = CategoryMappingType.PrepLine;
            else if (Type == PrepLineType.ControlArea)
            {
               switch (UDAType)
               {
                  case UserDefAreaType.Normal:
                     type = CategoryMappingType.UserDeffinedArea;
                     break;
                  case UserDefAreaType.NestingArea:
                     type = CategoryMappingType.NestingArea;
                     break;
                  case UserDefAreaType.Generated:
                     type = CategoryMappingType.NestingArea;
                     break;
                  default:
                     type = CategoryMappingType.Undefined;
                     break;
               }
            }

            // Emptying the cell keeps at most one editor hosted, which is what the Category getter
            // relies on to know which one to read.
            CustomTableLayoutPanelCategory.Controls.Clear();
            CategoryMappingSet mappingSet = new CategoryMappingSet();
            if (mappingSet.HasMapping(type))
            {
               bool alreadyAdded = false;
               var cMs = mappingSet.GetAll(type);
               if (cMs != null)
               {
                  foreach (var c in cMs)
                  {
                     if (c == null)
                        continue;
                     mComboBoxCategory.Items.Add(c);
                     if (c.Number == category)
                     {
                        mComboBoxCategory.SelectedItem = c;
                        alreadyAdded = true;
                     }
                  }
               }

               // The current category has no mapping entry. Example: a category of 7 with mappings
               // only for 1 to 3 adds the plain int 7 and selects it, so the list then mixes
               // CategoryMapping objects and ints.
               if (!alreadyAdded)
               {
                  mComboBoxCategory.Items.Add(category);
                  mComboBoxCategory.SelectedItem = category;
               }

               // The up-down handlers stay detached on this branch, so only the combo box reports
               // edits.
               mComboBoxCategory.SelectedIndexChanged += OnCategory_SelectedIndexChanged;
               CustomTableLayoutPanelCategory.Controls.Add(mComboBoxCategory, 0, 0);
            }
            else
            {
               mCustomUpDownCategory.Value = category;
               mCustomUpDownCategory.ValueChangedEvent += OnCategory_ValueChanged;
               mCustomUpDownCategory.ValueTextChangedEvent += OnCategory_ValueTextChanged;
               CustomTableLayoutPanelCategory.Controls.Add(mCustomUpDownCategory, 0, 0);
            }
         }
         else
         {
            // The selected lines differ in type or area kind, so no single mapping applies and the
            // free numeric editor is used.
            CustomTableLayoutPanelCategory.Controls.Clear();

            mCustomUpDownCategory.Value = category;
            mCustomUpDownCategory.ValueChangedEvent += OnCategory_ValueChanged;
            mCustomUpDownCategory.ValueTextChangedEvent += OnCategory_ValueTextChanged;
            CustomTableLayoutPanelCategory.Controls.Add(mCustomUpDownCategory, 0, 0);
         }
      }
   
      protected override int BasisHeight
      {
         get { return base.BasisHeight + (int) Math.Round(ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelContents)); }
      }

      private Font mBoldFont = null;
      /// <summary>
      /// Created on first use from ObjectCache and then kept, so later changes to Font do not
      /// update it.
      /// </summary>
      private Font BoldFont
      {
         get
         {
            if (mBoldFont == null)
               mBoldFont = ObjectCache.GetFont(Font.FontFamily.Name, Font.Size, FontStyle.Bold, Font.Unit, Font.GdiCharSet);

            return mBoldFont;
         }
      }

      private Font mItalFont = null;
      /// <summary>
      /// Same lazy caching as BoldFont, with the italic style that marks mixed values.
      /// </summary>
      private Font ItalFont
      {
         get
         {
            if (mItalFont == null)
               mItalFont = ObjectCache.GetFont(Font.FontFamily.Name, Font.Size, FontStyle.Italic, Font.Unit, Font.GdiCharSet);

            return mItalFont;
         }
      }


      /// <summary>
      /// Refreshes the whole panel from the current selection. All edit rows are disabled first.
      /// The first PrepLine sets the reference values. Each further line can only turn the
      /// "uniform" and "option available" flags from true to false. Example: Margin plus
      /// ControlArea keeps the category row (both support it) but drops the undercut row
      /// (ControlArea does not). Margin plus UserDefined keeps undercuts but drops the category
      /// row.
      /// </summary>
      private void SetSelectionValues()
      {
         checkBoxEditParamType.Enabled = false;
         CustomTableLayoutPanelType.Enabled = false;

         checkBoxEditParamHasUndercuts.Enabled = false;
         CustomTableLayoutPanelHasUndercuts.Enabled = false;

         checkBoxEditParamCategory.Enabled = false;
         CustomTableLayoutPanelCategory.Enabled = false;

         // These defaults are used when the selection holds no PrepLine.
         PrepLineType type = PrepLineType.Margin;
         int category = 1;

         object[] sel = mSelection.GetObjects();
         bool selected = false;
         bool firstIteration = true;
         bool hasUndercutOption = false;
         bool categoryOption = false;

         foreach (object selObj in sel)
         {
            // Objects that are not PrepLines are ignored; selected records whether at least one
            // PrepLine was seen.
            if (!(selObj is PrepLine prepLine))
               continue;
            else
               selected = true;

            if (firstIteration)
            {
               type = prepLine.Type;
               // TypeEqual and UDATypeEqual are set to true only here, so with no PrepLine
               // selected they keep the values from the previous call.
               TypeEqual = true;

               // IsAutoGenerated is checked before IsNestingArea, so a line that is both counts as
               // Generated.
               if (prepLine.IsAutoGenerated)
                  UDAType = UserDefAreaType.Generated;
               else if (prepLine.IsNestingArea)
                  UDAType = UserDefAreaType.NestingArea;
               else
                  UDAType = UserDefAreaType.Normal;
               UDATypeEqual = true;

               mComboBoxType.Font = BoldFont;
               checkBoxEditParamType.Enabled = true;
               CustomTableLayoutPanelType.Enabled = true;

               hasUndercutOption = type == PrepLineType.Margin ||
                  type == PrepLineType.UserDefined;

               // This change may raise CheckedChanged, which only re-evaluates the buttons from
               // the edit checkboxes.
               checkBoxHasUndercuts.CheckState = prepLine.Undercut ? CheckState.Checked : CheckState.Unchecked;

               categoryOption = type == PrepLineType.Margin ||
                  type == PrepLineType.ControlArea;

               category = prepLine.Category;
               mComboBoxCategory.Font = BoldFont;
               mCustomUpDownCategory.Font = BoldFont;
			   
               firstIteration = false;
            }
            else
            {
               PrepLineType prepType = prepLine.Type;
               if (prepType != type)
               {
                  mComboBoxType.Font = ItalFont;
                  TypeEqual = false;
               }

               bool localHasUndercutOption = prepType == PrepLineType.Margin || prepType == PrepLineType.UserDefined;
               bool localCategoryOption = prepType == PrepLineType.Margin || prepType == PrepLineType.ControlArea;

               // all of the below can switch from true to false, bot not from false to true
               if (hasUndercutOption)
                  hasUndercutOption = localHasUndercutOption;

               if (categoryOption)
                  categoryOption = localCategoryOption;

               UserDefAreaType localUDAType = UserDefAreaType.Normal;
               if (prepLine.IsAutoGenerated)
                  localUDAType = UserDefAreaType.Generated;
               else if (prepLine.IsNestingArea)
                  localUDAType = UserDefAreaType.NestingArea;

               if (localUDAType != UDAType)
                  UDATypeEqual = false;

               // Each later line is compared with the flag the checkbox currently shows; any
               // difference makes it Indeterminate.
               if (prepLine.Undercut != HasUndercuts)
                  checkBoxHasUndercuts.CheckState = CheckState.Indeterminate;

               // Category reads whichever editor is hosted at this point; GetCategories replaces
               // it only after the loop.
               if (prepLine.Category != Category)
               {
                  mComboBoxCategory.Font = ItalFont;
                  mCustomUpDownCategory.Font = ItalFont;
               }
            }
         }

         // if this happens, nothing had been selected. Indicate with
         // - Italics font
         if (!selected)
         {
            // No PrepLine was found, so the values are marked as mixed: italic fonts and an
            // Indeterminate checkbox.
            mComboBoxType.Font = ItalFont;
            checkBoxHasUndercuts.CheckState = CheckState.Indeterminate;
            mComboBoxCategory.Font = ItalFont;
         }

         checkBoxEditParamHasUndercuts.Enabled = hasUndercutOption;
         CustomTableLayoutPanelHasUndercuts.Enabled = hasUndercutOption;

         checkBoxEditParamCategory.Enabled = categoryOption;
         CustomTableLayoutPanelCategory.Enabled = categoryOption;

         // GetTypes must come first, because GetCategories derives its mapping from the type now
         // selected in the combo box.
         GetTypes(type);
         GetCategories(category);

         base.EnableAcceptButton(false);
      }

      /// <summary>
      /// Ends the command started in InitializePartControl and detaches the selection handler
      /// before the base shutdown.
      /// </summary>
      public override void CloseDown()
      {
         if (mCommand != null)
         {
            var cH = CommandHandler.GetInstance();
            cH?.CommandEnded(mCommand);
         }
         if (mSelection != null)
            mSelection.Changed -= OnSelectionChanged;

         base.CloseDown();
      }

      protected override void buttonClose_Click(object sender, System.EventArgs e)
      {
         base.buttonClose_Click(sender, e);
      }

      /// <summary>
      /// Maps the combo box text back to the enum by rebuilding the localized name of each value.
      /// It returns Margin when nothing is selected or no name matches. The setter selects the
      /// matching string with the change handler detached.
      /// </summary>
      PrepLineType Type
      {
         get
         {

            foreach (PrepLineType type in Enum.GetValues(typeof(PrepLineType)))
            {
               LocString tempLoc = new LocString("Dental_" + type.ToString(), type.ToString());
               string itemName = tempLoc.StringIdExists() ? tempLoc.GetString() : tempLoc.GetString("english");
               if (mComboBoxType.SelectedItem?.ToString() == itemName)
                  return type;
            }
            return PrepLineType.Margin;
         }
         set
         {
            mComboBoxType.SelectedIndexChanged -= OnTypes_SelectedIndexChanged;

            // set the proper selectedItem
            LocString tempLoc = new LocString("Dental_" + value.ToString(), value.ToString());
            string text = tempLoc.StringIdExists() ? tempLoc.GetString() : tempLoc.GetString("english");
            foreach (var item in mComboBoxType.Items)
            {
               if (item is string s)
               {
                  if (s == text)
                  {
                     mComboBoxType.SelectedItem = s;
                     break;
                  }
               }
            }

            mComboBoxType.SelectedIndexChanged += OnTypes_SelectedIndexChanged;
         }
      }

      /// <summary>
      /// True when every selected PrepLine has the first one's type; set by SetSelectionValues and
      /// read by GetCategories.
      /// </summary>
      bool TypeEqual
      {
         get; set;
      }

      /// <summary>
      /// Area kind of the first selected PrepLine: Generated, NestingArea or Normal.
      /// </summary>
      UserDefAreaType UDAType
      {
         get; set;
      }

      /// <summary>
      /// True when every selected PrepLine has the same area kind as the first.
      /// </summary>
      bool UDATypeEqual
      {
         get; set;
      }


      // undercuts
      public bool HasUndercuts
      {
         // CheckBox.Checked is true for both Checked and Indeterminate, so a mixed selection reads
         // as true here.
         get { return checkBoxHasUndercuts.Checked; }
         // The handler is detached while the value is set, so a programmatic change does not reach
         // CheckApplyEnabledness.
         set
         {
            checkBoxHasUndercuts.CheckedChanged -= OnValueHasUndercuts_CheckedChanged;
            checkBoxHasUndercuts.Checked = value;
            checkBoxHasUndercuts.CheckedChanged += OnValueHasUndercuts_CheckedChanged;
         }
      }

      //category
      private int Category
      {
         // Reads the hosted editor. A combo item yields CategoryMapping.Number, or the plain int
         // that GetCategories adds for unmapped values. The up-down value is truncated to int. It
         // returns 1 when neither editor is hosted or nothing is selected.
         get
         {
            if (CustomTableLayoutPanelCategory.Controls.Contains(mComboBoxCategory))
            {
               if (mComboBoxCategory.SelectedItem != null)
               {
                  if (mComboBoxCategory.SelectedItem is CategoryMapping c)
                     return c.Number;
                  else if (mComboBoxCategory.SelectedItem is int i)
                     return i;
               }
            }
            else if (CustomTableLayoutPanelCategory.Controls.Contains(mCustomUpDownCategory))
               return (int) mCustomUpDownCategory.Value;

            return 1;
         }
         // All three category handlers are detached first and attached again at the end, so
         // afterwards each is attached exactly once whichever editor is hosted.
         set
         {
            mComboBoxCategory.SelectedIndexChanged -= OnCategory_SelectedIndexChanged;
            mCustomUpDownCategory.ValueChangedEvent -= OnCategory_ValueChanged;
            mCustomUpDownCategory.ValueTextChangedEvent -= OnCategory_ValueTextChanged;
            if (CustomTableLayoutPanelType.Controls.Contains(mComboBoxCategory))
            {
               foreach (var item in mComboBoxCategory.Items)
               {
                  if (item is CategoryMapping cM)
                  {
                     if(cM.Number == value)
                        mComboBoxCategory.SelectedItem = cM;
                  }
                  else if (item is int i)
                  {
                     if(i == value)
                        mComboBoxCategory.SelectedItem = i;
                  }
               }
            }
            else if (CustomTableLayoutPanelCategory.Controls.Contains(mCustomUpDownCategory))
               mCustomUpDownCategory.Value = value;

            mComboBoxCategory.SelectedIndexChanged += OnCategory_SelectedIndexChanged;
            mCustomUpDownCategory.ValueChangedEvent += OnCategory_ValueChanged;
            mCustomUpDownCategory.ValueTextChangedEvent += OnCategory_ValueTextChanged;
         }
      }



      /// <summary>
      /// Applies the same option rules as SetSelectionValues to the newly chosen type. Example:
      /// choosing ControlArea disables the undercut row and enables the category row; choosing
      /// UserDefined does the opposite.
      /// </summary>
      private void OnTypes_SelectedIndexChanged(object sender, EventArgs e)
      {
         PrepLineType type = Type;

         bool hasUndercutOption = type == PrepLineType.Margin ||
            type == PrepLineType.UserDefined;

         checkBoxEditParamHasUndercuts.Enabled = hasUndercutOption;
         CustomTableLayoutPanelHasUndercuts.Enabled = hasUndercutOption;

         bool categoryOption = type == PrepLineType.Margin ||
            type == PrepLineType.ControlArea;
         checkBoxEditParamCategory.Enabled = categoryOption;
         CustomTableLayoutPanelCategory.Enabled = categoryOption;

         base.EnableAcceptButton(true);
      }

      /// <summary>
      /// Any change to the category combo box counts as an edit and enables Apply.
      /// </summary>
      private void OnCategory_SelectedIndexChanged(object sender, EventArgs e)
      {
         base.EnableAcceptButton(true);
      }

      /// <summary>
      /// Numeric category editor: a committed value change enables Apply.
      /// </summary>
      private void OnCategory_ValueChanged()
      {
         base.EnableAcceptButton(true);
      }

      /// <summary>
      /// Numeric category editor: a change to the typed text also enables Apply.
      /// </summary>
      private void OnCategory_ValueTextChanged()
      {
         base.EnableAcceptButton(true);
      }

      /// <summary>
      /// Only rows whose edit checkbox is checked are copied into the command; the others keep
      /// their existing values. After ApplyChanges the panel re-reads the selection so it shows the
      /// applied values.
      /// </summary>
      protected override void OnAccept_Click(object sender, EventArgs e)
      {
         if (checkBoxEditParamType.Checked)
         {
            mCommand.Type = Type;
         }
         if (checkBoxEditParamHasUndercuts.Checked)
         {
            mCommand.HasUndercuts = HasUndercuts;
         }
         if (checkBoxEditParamCategory.Checked)
         {
            mCommand.Category = Category;
         }
         mCommand.ApplyChanges();
         SetSelectionValues();
      }

      /// <summary>
      /// Wired to the type row's edit checkbox in InitializeComponentGeneralType; the type combo
      /// box is editable only while that checkbox is checked.
      /// </summary>
      private void checkBoxEditParamShapeType_CheckedChanged(object sender, EventArgs e)
      {
         if (checkBoxEditParamType.Checked)
         {
            mComboBoxType.Enabled = true;
         }
         else
         {
            mComboBoxType.Enabled = false;
         }

         CheckApplyEnabledness();
      }

      /// <summary>
      /// A value change re-checks the buttons, which depend only on the edit checkboxes.
      /// </summary>
      private void OnValueHasUndercuts_CheckedChanged(object sender, EventArgs e)
      {
         CheckApplyEnabledness();
      }

      private void OnEditType_CheckedChanged(object sender, EventArgs e)
      {
         if (checkBoxEditParamCategory.Checked)
         {
            mComboBoxType.Enabled = true;
         }
         else
         {
            mComboBoxType.Enabled = false;
         }

         CheckApplyEnabledness();
      }

      /// <summary>
      /// The undercut value checkbox can be changed only while its edit checkbox is checked.
      /// </summary>
      private void OnEditHasUndercuts_CheckedChanged(object sender, EventArgs e)
      {
         if (checkBoxEditParamHasUndercuts.Checked)
         {
            checkBoxHasUndercuts.Enabled = true;
         }
         else
         {
            checkBoxHasUndercuts.Enabled = false;
         }

         CheckApplyEnabledness();
      }

      /// <summary>
      /// Both category editors are toggled, because either may be the one hosted by GetCategories.
      /// </summary>
      private void OnEditCategory_CheckedChanged(object sender, EventArgs e)
      {
         if (checkBoxEditParamCategory.Checked)
         {
            mComboBoxCategory.Enabled = true;
            mCustomUpDownCategory.Enabled = true;
         }
         else
         {
            mComboBoxCategory.Enabled = false;
            mCustomUpDownCategory.Enabled = false;
         }

         CheckApplyEnabledness();
      }

      /// <summary>
      /// Apply and Reset are enabled exactly when at least one of the three edit checkboxes is
      /// checked. The buttons are set directly, not through EnableAcceptButton.
      /// </summary>
      private void CheckApplyEnabledness()
      {
         if(checkBoxEditParamType.Checked ||
            checkBoxEditParamHasUndercuts.Checked ||
            checkBoxEditParamCategory.Checked)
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
      /// Each selection change rebuilds the panel values, fonts and editors.
      /// </summary>
      void OnSelectionChanged(object obj) => SetSelectionValues();

      /// <summary>
      /// Detaches the handlers that this class attached to its own controls before the base
      /// disposes the panel.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            components?.Dispose();
            if(checkBoxEditParamType != null)
               checkBoxEditParamType.CheckedChanged -= OnEditType_CheckedChanged;
            if(checkBoxEditParamHasUndercuts != null)
               checkBoxEditParamHasUndercuts.CheckedChanged -= OnEditHasUndercuts_CheckedChanged;
            if(checkBoxEditParamCategory != null)
               checkBoxEditParamCategory.CheckedChanged -= OnEditCategory_CheckedChanged;
            if(checkBoxHasUndercuts != null)
               checkBoxHasUndercuts.CheckedChanged -= OnValueHasUndercuts_CheckedChanged;
            if(mCustomUpDownCategory != null)
            {
               mCustomUpDownCategory.ValueChangedEvent -= OnCategory_ValueChanged;
               mCustomUpDownCategory.ValueTextChangedEvent -= OnCategory_ValueTextChanged;
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the layout. It is a three-column table: the edit checkboxes take 1.8 times the unit
      /// column width, truncated to an int, then a label column, then a value column taking the
      /// rest. It has a header row, three 32-pixel parameter rows and a 6-pixel spacer. Layout is
      /// suspended while the controls are added and resumed at the end.
      /// </summary>
      private void InitializeComponent()
      {
         this.CustomTableLayoutPanelContents = new fmInterfaceBase.Components.CustomTableLayoutPanel();
         this.labelEdit = new System.Windows.Forms.Label();
         this.labelSetting = new System.Windows.Forms.Label();
         this.labelValue = new System.Windows.Forms.Label();
         this.checkBoxEditParamType = new System.Windows.Forms.CheckBox();
         this.labelType = new System.Windows.Forms.Label();
         this.CustomTableLayoutPanelType = new fmInterfaceBase.Components.CustomTableLayoutPanel();
         this.checkBoxEditParamHasUndercuts = new System.Windows.Forms.CheckBox();
         this.labelHasUndercuts = new System.Windows.Forms.Label();
         this.CustomTableLayoutPanelHasUndercuts = new fmInterfaceBase.Components.CustomTableLayoutPanel();
         this.checkBoxHasUndercuts = new System.Windows.Forms.CheckBox();
         this.checkBoxEditParamCategory = new System.Windows.Forms.CheckBox();
         this.labelCategory = new System.Windows.Forms.Label();
         this.CustomTableLayoutPanelCategory = new fmInterfaceBase.Components.CustomTableLayoutPanel();
         this.panelDerivedEditable.SuspendLayout();
         this.CustomTableLayoutPanelContents.SuspendLayout();
         this.CustomTableLayoutPanelType.SuspendLayout();
         this.CustomTableLayoutPanelHasUndercuts.SuspendLayout();
         this.CustomTableLayoutPanelCategory.SuspendLayout();
         this.SuspendLayout();
            // 
            // panelDerivedEditable
            // 
         this.panelDerivedEditable.Controls.Add(this.CustomTableLayoutPanelContents);
         this.panelDerivedEditable.Size = new System.Drawing.Size(370, 361);
         // 
         // CustomTableLayoutPanelContents
         // 
         this.CustomTableLayoutPanelContents.ColumnCount = 3;
         this.CustomTableLayoutPanelContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float) ((int) (fmInterfaceBase.Globals.OperationPanelUnitColumnWidth * 1.8F))));
         this.CustomTableLayoutPanelContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
         this.CustomTableLayoutPanelContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));

         InitializeComponentGeneral();
         InitializeComponentGeneralType();
         InitializeComponentGeneralUndercuts();
         InitializeComponentGeneralCategory();

         this.CustomTableLayoutPanelContents.Controls.Add(this.labelEdit, 0, 0);
         this.CustomTableLayoutPanelContents.Controls.Add(this.labelSetting, 1, 0);
         this.CustomTableLayoutPanelContents.Controls.Add(this.labelValue, 2, 0);
         this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamType, 0, 1);
         this.CustomTableLayoutPanelContents.Controls.Add(this.labelType, 1, 1);
         this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelType, 2, 1);
         this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamHasUndercuts, 0, 2);
         this.CustomTableLayoutPanelContents.Controls.Add(this.labelHasUndercuts, 1, 2);
         this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelHasUndercuts, 2, 2);
         this.CustomTableLayoutPanelContents.Controls.Add(this.checkBoxEditParamCategory, 0, 3);
         this.CustomTableLayoutPanelContents.Controls.Add(this.labelCategory, 1, 3);
         this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelCategory, 2, 3);
         this.CustomTableLayoutPanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
         this.CustomTableLayoutPanelContents.Name = "CustomTableLayoutPanelContents";
         this.CustomTableLayoutPanelContents.RowCount = 5;
         this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
         this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
         this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
         this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
         this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
         this.CustomTableLayoutPanelContents.TabIndex = 1;
         // 
         // OperationPrepLineEditPanel
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "OperationPrepLineEditPanel";
         this.Tag = "Menu_Prep_EditParams";
         this.panelDerivedEditable.ResumeLayout(false);
         this.CustomTableLayoutPanelContents.ResumeLayout(false);
         this.CustomTableLayoutPanelContents.PerformLayout();
         this.CustomTableLayoutPanelType.ResumeLayout(false);
         this.CustomTableLayoutPanelType.PerformLayout();
         this.CustomTableLayoutPanelHasUndercuts.ResumeLayout(false);
         this.CustomTableLayoutPanelHasUndercuts.PerformLayout();
         this.CustomTableLayoutPanelCategory.ResumeLayout(false);
         this.CustomTableLayoutPanelCategory.PerformLayout();
         this.ResumeLayout(false);
      }

      /// <summary>
      /// Sets up the three header labels in bold underlined type for the Edit, Setting and value
      /// columns.
      /// </summary>
      private void InitializeComponentGeneral()
      {
         this.labelEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
         this.labelEdit.AutoSize = true;
         this.labelEdit.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelEdit.Name = "labelEdit";
         this.labelEdit.TabIndex = 26;
         this.labelEdit.Tag = "General_Edit";
         this.labelEdit.Text = "Edit";

         this.labelSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
         this.labelSetting.AutoSize = true;
         this.labelSetting.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelSetting.Name = "labelSetting";
         this.labelSetting.TabIndex = 27;
         this.labelSetting.Tag = "General_Setting";
         this.labelSetting.Text = "Setting";

         this.labelValue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
         this.labelValue.AutoSize = true;
         this.labelValue.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelValue.Name = "labelValue";
         this.labelValue.TabIndex = 28;
         this.labelValue.Tag = "Form_Operation_EditConnectors_ValForSelect";
         this.labelValue.Text = "Value for selection";
      }
      /// <summary>
      /// Sets up the type row: the edit checkbox, its label, and a one-cell table that
      /// InitializeControls later fills with the type combo box.
      /// </summary>
      private void InitializeComponentGeneralType()
      {
         this.checkBoxEditParamType.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
         this.checkBoxEditParamType.AutoSize = true;
         this.checkBoxEditParamType.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
         this.checkBoxEditParamType.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
         this.checkBoxEditParamType.Name = "checkBoxEditParamType";
         this.checkBoxEditParamType.TabIndex = 23;
         this.checkBoxEditParamType.UseVisualStyleBackColor = true;
         // This handler makes the type combo box editable only while the checkbox is checked.
         this.checkBoxEditParamType.CheckedChanged += new System.EventHandler(this.checkBoxEditParamShapeType_CheckedChanged);

         this.labelType.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.labelType.AutoSize = true;
         this.labelType.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelType.Name = "labelShapeType";
         this.labelType.TabIndex = 4;
         this.labelType.Tag = "General_Type";
         this.labelType.Text = "Type";

         this.CustomTableLayoutPanelType.ColumnCount = 1;
         this.CustomTableLayoutPanelType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.CustomTableLayoutPanelType.Dock = System.Windows.Forms.DockStyle.Fill;
         this.CustomTableLayoutPanelType.Margin = new System.Windows.Forms.Padding(0);
         this.CustomTableLayoutPanelType.Name = "CustomTableLayoutPanelType";
         this.CustomTableLayoutPanelType.RowCount = 1;
         this.CustomTableLayoutPanelType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.CustomTableLayoutPanelType.TabIndex = 9;
      }

      /// <summary>
      /// Sets up the undercut row. Unlike the other rows, its value control is hosted at design
      /// time inside a one-cell table.
      /// </summary>
      private void InitializeComponentGeneralUndercuts()
      {
         this.checkBoxEditParamHasUndercuts.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
         this.checkBoxEditParamHasUndercuts.AutoSize = true;
         this.checkBoxEditParamHasUndercuts.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
         this.checkBoxEditParamHasUndercuts.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
         this.checkBoxEditParamHasUndercuts.Name = "checkBoxEditParamHasUndercuts";
         this.checkBoxEditParamHasUndercuts.TabIndex = 23;
         this.checkBoxEditParamHasUndercuts.UseVisualStyleBackColor = true;
         this.checkBoxEditParamHasUndercuts.CheckedChanged += new System.EventHandler(this.OnEditHasUndercuts_CheckedChanged);

         this.labelHasUndercuts.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.labelHasUndercuts.AutoSize = true;
         this.labelHasUndercuts.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelHasUndercuts.Name = "labelHasUndercuts";
         this.labelHasUndercuts.TabIndex = 4;
         this.labelHasUndercuts.Tag = "Form_Operation_FeatureDetect_UseUndercuts";
         this.labelHasUndercuts.Text = "Has undercuts";

         this.CustomTableLayoutPanelHasUndercuts.ColumnCount = 1;
         this.CustomTableLayoutPanelHasUndercuts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.CustomTableLayoutPanelHasUndercuts.Controls.Add(this.checkBoxHasUndercuts, 0, 0);
         this.CustomTableLayoutPanelHasUndercuts.Dock = System.Windows.Forms.DockStyle.Fill;
         this.CustomTableLayoutPanelHasUndercuts.Margin = new System.Windows.Forms.Padding(0);
         this.CustomTableLayoutPanelHasUndercuts.Name = "CustomTableLayoutPanelAngle";
         this.CustomTableLayoutPanelHasUndercuts.RowCount = 1;
         this.CustomTableLayoutPanelHasUndercuts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.CustomTableLayoutPanelHasUndercuts.TabIndex = 9;

         this.checkBoxHasUndercuts.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
         this.checkBoxHasUndercuts.AutoSize = true;
         this.checkBoxHasUndercuts.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
         this.checkBoxHasUndercuts.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
         this.checkBoxHasUndercuts.Name = "checkBoxHasUndercuts";
         this.checkBoxHasUndercuts.TabIndex = 23;
         this.checkBoxHasUndercuts.UseVisualStyleBackColor = true;
         // Starts disabled; OnEditHasUndercuts_CheckedChanged enables it when the row's edit
         // checkbox is checked.
         this.checkBoxHasUndercuts.Enabled = false;
         // Removed again in Dispose.
         this.checkBoxHasUndercuts.CheckedChanged += new System.EventHandler(this.OnValueHasUndercuts_CheckedChanged);
      }

      /// <summary>
      /// Sets up the category row. Its one-cell table starts empty, and GetCategories inserts
      /// either the combo box or the numeric editor.
      /// </summary>
      private void InitializeComponentGeneralCategory()
      {
         this.checkBoxEditParamCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
         this.checkBoxEditParamCategory.AutoSize = true;
         this.checkBoxEditParamCategory.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
         this.checkBoxEditParamCategory.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
         this.checkBoxEditParamCategory.Name = "checkBoxEditParamCategory";
         this.checkBoxEditParamCategory.TabIndex = 24;
         this.checkBoxEditParamCategory.UseVisualStyleBackColor = true;
         // This handler enables or disables both category editors together.
         this.checkBoxEditParamCategory.CheckedChanged += new System.EventHandler(this.OnEditCategory_CheckedChanged);

         this.labelCategory.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.labelCategory.AutoSize = true;
         this.labelCategory.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelCategory.Name = "labelCategory";
         this.labelCategory.TabIndex = 5;
         this.labelCategory.Tag = "General_Category";
         this.labelCategory.Text = "Category";

         this.CustomTableLayoutPanelCategory.ColumnCount = 1;
         this.CustomTableLayoutPanelCategory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.CustomTableLayoutPanelCategory.Dock = System.Windows.Forms.DockStyle.Fill;
         this.CustomTableLayoutPanelCategory.Margin = new System.Windows.Forms.Padding(0);
         this.CustomTableLayoutPanelCategory.Name = "CustomTableLayoutPanelCategory";
         this.CustomTableLayoutPanelCategory.RowCount = 1;
         this.CustomTableLayoutPanelCategory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.CustomTableLayoutPanelCategory.TabIndex = 10;
      }

   }

}
