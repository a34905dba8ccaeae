/*
 * A panel for the new-blank dialog that offers blank types in one drop-down list in the first row
 * of the base table, with a leading no-filter entry. The constructor builds the list through
 * InitializeComponent and loads the full blank type list once. UpdateBlankTypeComboBox refills the
 * list from filter arguments and picks an entry. Each change of the selected value raises the base
 * BlankTypeChanged event. GetSelectedBlankType and SetSelectedBlankTypeIfExists map between
 * entries and blank types by name only.
 */
namespace fmHyperDent.Dialogs.Blank.NewBlankDialog {
    public class BlankSelectionPanel_DropDown : BlankSelectionPanel{

        protected System.Windows.Forms.ComboBox mBlankTypeComboBox = null;
        protected fmHyperDent.AppLogic.FilterOperations mFilterOperations = null;
        /// <summary>
        /// All blank types, loaded once in the constructor; UpdateBlankTypeComboBox shows them
        /// unfiltered when no FilterOperations was given.
        /// </summary>
        protected Sylenix.Dental.BlankType[] mBlankTypes = null;
        private System.ComponentModel.IContainer components = null;
        public BlankSelectionPanel_DropDown(fmHyperDent.AppLogic.FilterOperations fOper) {
            mFilterOperations = fOper;
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;
            // Must run before the other steps, because it creates the combo box that later methods
            // check for null.
            InitializeComponent();
            fmInterfaceBase.Globals.SetLabelFont(this);
            InitializeBlankTypes();

        }

        /// <summary>
        /// Puts the combo box in column 1 of row 0 and makes three SetTableRowVisibility calls with
        /// false. The handler is attached last, so building the panel raises no selection event.
        /// </summary>
        protected void InitializePanelControls_Derived() {
            mBlankTypeComboBox = new System.Windows.Forms.ComboBox();
            mBlankTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CustomTableLayoutPanelBlank.Controls.Add(mBlankTypeComboBox, 1, 0);
            mBlankTypeComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelBlank, 1, 0, false);
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelBlank, 2, 0, false);
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelBlank, 3, 0, false);
            mBlankTypeComboBox.SelectedValueChanged += new System.EventHandler(this.mBlankTypeComboBox_SelectedValueChanged);
        }

        /// <summary>
        /// With no FilterOperations, every type of a new BlankTypeSet is taken.
        /// </summary>
        protected void InitializeBlankTypes() {
            if (mFilterOperations != null)
                mBlankTypes = mFilterOperations.GetBlankTypes();
            else {
                Sylenix.Dental.BlankTypeSet blankTypeSet = new Sylenix.Dental.BlankTypeSet();
                mBlankTypes = blankTypeSet.GetAll();
            }
        }

        protected override void BlankSelectionPanel_Load(object sender, System.EventArgs e) {
            base.BlankSelectionPanel_Load(sender, e);
        }

        public void UpdateBlankTypeComboBox(Sylenix.Dental.Material        _material, 
                                            bool                            materialUngroupedOnly,
                                            bool                            heightFilterValid, 
                                            double                          minHeight, 
                                            double                          minHeightSuggestion, 
                                            Sylenix.Dental.BlankGeometry   _blankGeometry, 
                                            System.Collections.Generic.List<Sylenix.Dental.ColorDefinition> _colors,
                                            bool                            environmentFilterValid,
                                            string                          preSelectionID) {
            // Before the combo box exists there is nothing to fill.
            if (mBlankTypeComboBox == null) return;
            // Kept so the entry shown before the refill can be chosen again when no suggestion
            // overrides it.
            string oldValue = mBlankTypeComboBox.Text;
            mBlankTypeComboBox.Items.Clear();
            string sNoFilterString = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
            string smallestBlankHeightText = sNoFilterString; 
            string suggestedBlankHeightText = string.Empty;
            bool bExistsSuggestedBlack = false;

            double minBlankHeightOverMinHeightSuggestion = 100000;
            int itemCounter = 0;
            int selectedItemIndex = 0;

            // Index 0 is always the no-filter entry, so blank types start at index 1, and
            // itemCounter equals the index of the entry just added.
            mBlankTypeComboBox.Items.Add(sNoFilterString);


            Sylenix.Dental.BlankModel bModel = fmInterfaceBase.Globals.GetCommandContext().GetBlankModelFromContext(true);
            Sylenix.Dental.NestedPart[] parts = (bModel != null) ? bModel.GetParts() : null;

            // The height filter uses the larger of the two heights; for example, 12 and 15 filter
            // at 15.
            var availableBlankTypes = (mFilterOperations != null) ? mFilterOperations.GetBlankTypesFiltered(_material, materialUngroupedOnly, _blankGeometry, _colors, heightFilterValid, System.Math.Max(minHeight, minHeightSuggestion)) : mBlankTypes;

            Sylenix.Dental.SuggestBlankType suggestBlank = null;

            // With the environment filter on, the machine tool, fixture, material and selected
            // parts narrow the list further, and the result replaces availableBlankTypes. The
            // BlankType check is on only when the height filter is.
            if (environmentFilterValid) {
                suggestBlank = new Sylenix.Dental.SuggestBlankType();
                suggestBlank.SetCheckCondition(Sylenix.Dental.CheckCondition.AutoSelection, false);
                suggestBlank.SetCheckCondition(Sylenix.Dental.CheckCondition.AllowExternalFilling, false);
                suggestBlank.SetCheckCondition(Sylenix.Dental.CheckCondition.BlankType, heightFilterValid);
                suggestBlank.SetCheckCondition(Sylenix.Dental.CheckCondition.Material,  true);
                suggestBlank.SetCheckCondition(Sylenix.Dental.CheckCondition.MachineTool, true);
                suggestBlank.SetCheckCondition(Sylenix.Dental.CheckCondition.Fixture, true);
                suggestBlank.SetCheckCondition(Sylenix.Dental.CheckCondition.HardwareConfiguration,  true);
                if (availableBlankTypes != null)
                    suggestBlank.SetAvailableBlankTypes(availableBlankTypes);

                if (parts != null) {
                    var partlist = new System.Collections.Generic.List<Sylenix.Dental.Part>();
                    // Null nested parts and nested parts without a Part are left out of the
                    // selection.
                    foreach (Sylenix.Dental.NestedPart p in parts) {
                        if (p == null || p.Part == null)
                            continue;
                        partlist.Add(p.Part);
                    }
                    suggestBlank.SetSelectedParts(partlist.ToArray());
                }


                suggestBlank.SetSelectedMachinetool(fmInterfaceBase.Globals.GetCommandContext().Model.GetMachinetool());
                suggestBlank.SetSelectedFixture(fmInterfaceBase.Globals.GetCommandContext().Model.GetFixture(), 0);
                availableBlankTypes = suggestBlank.GetPossibleBlankTypes();

            }
            if (availableBlankTypes != null && availableBlankTypes.Length > 0) {
                // Sorts in place with the blank types' own comparison, so the list order and the
                // first height match below depend on it.
                global::System.Array.Sort(availableBlankTypes);
                foreach (Sylenix.Dental.BlankType blankType in availableBlankTypes) {
                    if (blankType == null)
                        continue;

                    mBlankTypeComboBox.Items.Add(blankType.Name);
                    itemCounter++;
                    // When the suggester has a suggestion, it alone sets the selection. Otherwise
                    // a match of the old text or of preSelectionID does; a later match overrides
                    // an earlier one.
                    if (environmentFilterValid && suggestBlank.GetSuggestedBlankType() != null) {
                        if (blankType == suggestBlank.GetSuggestedBlankType())
                            selectedItemIndex = itemCounter;
                    } else {
                        if (blankType.Name == oldValue)
                            selectedItemIndex = itemCounter;
                        if (blankType.ID == preSelectionID)
                            selectedItemIndex = itemCounter;
                        // Once bExistsSuggestedBlack is set, no later type is checked. The first
                        // type in sorted order with UsableHeight of at least minHeightSuggestion
                        // wins. For example, with a suggestion of 15 and usable heights 12, 18, 16
                        // in that order, 18 is chosen.
                        if (heightFilterValid == false && bExistsSuggestedBlack == false) {
                            if (minHeightSuggestion != 0) {
                                if (blankType.UsableHeight >= minHeightSuggestion && blankType.UsableHeight < minBlankHeightOverMinHeightSuggestion) {
                                    minBlankHeightOverMinHeightSuggestion = blankType.UsableHeight;
                                    suggestedBlankHeightText = blankType.Name;
                                    bExistsSuggestedBlack = true;
                                }
                            }
                        }
                    }
                }

            }



            // Selection order: an explicit match first, then the height suggestion found by name,
            // then the first blank type, and the no-filter entry only when the list holds no blank
            // type.
            if (selectedItemIndex > 0 && mBlankTypeComboBox.Items.Count > selectedItemIndex) {
                mBlankTypeComboBox.SelectedIndex = selectedItemIndex; ;
            }
            else if (bExistsSuggestedBlack) {
                int itemSelector = 0;
                foreach (object o in mBlankTypeComboBox.Items) {
                    if (o == null)
                        continue;
                    string entryString = o as string;
                    if (entryString == suggestedBlankHeightText) {
                        mBlankTypeComboBox.SelectedIndex = itemSelector; ;
                        break;
                    }
                    itemSelector++;
                }
            }
            else {
                // With entries 0 and 1 or more, index 1 is chosen rather than leaving the
                // no-filter entry selected.
                if (selectedItemIndex == 0 && mBlankTypeComboBox.Items.Count > 1)
                    selectedItemIndex = 1;
                
                mBlankTypeComboBox.SelectedIndex = selectedItemIndex;
            }
        }

        /// <summary>
        /// Fires for each programmatic selection in UpdateBlankTypeComboBox as well as for user
        /// choices.
        /// </summary>
        protected void mBlankTypeComboBox_SelectedValueChanged(object sender, System.EventArgs e) {
            BlankTypeChanged();
        }

        /// <summary>
        /// Looks the shown text up in the full BlankTypeSet, not in the filtered list, and returns
        /// the first type with that name. The no-filter entry gives null unless a type bears the
        /// same name.
        /// </summary>
        public Sylenix.Dental.BlankType GetSelectedBlankType() {
            if (mBlankTypeComboBox != null) {
                Sylenix.Dental.BlankTypeSet blankTypeSet = new Sylenix.Dental.BlankTypeSet();
                Sylenix.Dental.BlankType[] blankTypes = blankTypeSet.GetAll();
                string sBlankTypeString = mBlankTypeComboBox.Text;
                foreach (Sylenix.Dental.BlankType blankType in blankTypes) {
                    if (blankType.Name == sBlankTypeString) {
                        return blankType;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Selects by name and leaves the selection unchanged when the name is not listed.
        /// </summary>
        public void SetSelectedBlankTypeIfExists(Sylenix.Dental.BlankType blankType) {
            if (blankType == null)return;
            if (mBlankTypeComboBox != null) {
                if (mBlankTypeComboBox.Items.Contains(blankType.Name))
                    mBlankTypeComboBox.SelectedItem = blankType.Name;
            }
        }

        /// <summary>
        /// Excludes the leading no-filter entry from the count.
        /// </summary>
        public int ItemCount {
            get { return ((mBlankTypeComboBox != null && mBlankTypeComboBox.Items != null) ? (mBlankTypeComboBox.Items.Count - 1) : 0); }
        }

        /// <summary>
        /// The handler removal works with a new delegate instance, because delegates with the same
        /// target and method compare equal. It runs only when components is set, which
        /// InitializeComponent does.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
                if (mBlankTypeComboBox != null) {
                    mBlankTypeComboBox.SelectedValueChanged -= new System.EventHandler(this.mBlankTypeComboBox_SelectedValueChanged);
                }
            }
            base.Dispose(disposing);
        }



        #region Code generated by the Windows Form Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            InitializePanelControls_Derived();
        }

        #endregion

    }

}
