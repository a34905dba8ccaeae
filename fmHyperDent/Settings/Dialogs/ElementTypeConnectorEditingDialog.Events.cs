/*
 * Event handlers and setup methods for a dialog that edits connector generation profiles for one
 * part type. The part-type selection is kept in step between an object list view and a combo box,
 * and both map by index into mPartTypes. Picking a part type enables OK and calls updateDialog,
 * which shows one of four sections in the middle panel: upper denture, lower denture, single
 * object or bridge. The shape and strategy combo handlers then show or hide single rows inside
 * each section's own table panel. SetConnectorGenerationProfile loads a saved profile into the
 * controls of the section that matches its type, and the same handlers adjust the layout as values
 * are assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Sylenix.Dental;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;

using BrightIdeasSoftware;

using fmHyperDent.Dialogs.Object;
using fmHyperDent.Settings;

namespace fmHyperDent.Settings.Dialogs
{
    public partial class ElementTypeConnectorEditingDialog : Form
    {
        /// <summary>
        /// Copies the list view's selection into the part-type combo, then reloads the layout for
        /// that part type. The list view, the combo and mPartTypes must list the part types in the
        /// same order, because one index is used for all three. For example, selecting list row 2
        /// sets the combo to index 2 and passes mPartTypes[2] to updateDialog.
        /// </summary>
        private void olv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((mObjectTypeListView != null) && (mObjectTypeListView.ObjectListView != null))
            {
                if (mObjectTypeListView.ObjectListView.SelectedIndex > -1)
                {
                    if (comboBoxPartType != null)
                    {
                        try
                        {
                            // The combo handler is detached while the index is assigned, so the
                            // combo's own change event does not write the index back into the list
                            // view from inside this handler.
                            comboBoxPartType.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
                            comboBoxPartType.SelectedIndex = mObjectTypeListView.ObjectListView.SelectedIndex;
                            comboBoxPartType.HideDropDown();
                        }
                        finally
                        {
                            // Reattached in finally so the combo stays wired even if the
                            // assignment above throws.
                            comboBoxPartType.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
                        }
                    }

                    // The part type is read through the combo's index, which was just set equal to
                    // the list view's index.
                    IPartType iPartType = mPartTypes[comboBoxPartType.SelectedIndex];
                    buttonOK.Enabled = true;
                    updateDialog(iPartType);
                }
                else
                {
                    // With nothing selected, OK is disabled and the combo is cleared. If the combo
                    // had a selection, clearing it raises cb_SelectedIndexChanged while that
                    // handler is attached, and it writes -1 back to a list view that is already
                    // unselected.
                    buttonOK.Enabled = false;
                    comboBoxPartType.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Mirrors a combo selection into the list view. It returns early while the list view or
        /// its inner ObjectListView is not yet built, and when there is no sender.
        /// </summary>
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((sender == null) || (mObjectTypeListView == null) || (mObjectTypeListView.ObjectListView == null))
            {
                return;
            }
            mObjectTypeListView.ObjectListView.SelectedIndex = (sender as ComboBox).SelectedIndex;
        }
        /// <summary>
        /// Row height used whenever a hidden row is shown again, taken from the first row style of
        /// the north panel so all panels share one row size. It falls back to 32 when that panel is
        /// null or has no row styles.
        /// </summary>
        private float BasicRowHeight
        {
            get
            {
                return (CustomTableLayoutPanelNorth?.RowStyles != null && CustomTableLayoutPanelNorth?.RowStyles.Count > 0) ? CustomTableLayoutPanelNorth.RowStyles[0].Height : 32; //Our default
            }
        }
        /// <summary>
        /// Strategy index 0 shows row 8 and hides row 9 of the single-object panel, and index 1
        /// does the reverse, so only one of the two settings is visible at a time. Any other index,
        /// such as -1 when nothing is selected, leaves both rows as they are.
        /// </summary>
        private void ComboBoxSingleObjectStrategyTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxSingleObjectStrategyType.SelectedIndex;

            if (selectedIndex == 0)
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSingleObject, 8, BasicRowHeight, true); //Show Group size
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSingleObject, 9, -1, false); //Hide Pindistance
            }
            else if (selectedIndex == 1)
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSingleObject, 8, -1, false); //Hide Group size
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSingleObject, 9, BasicRowHeight, true); //Show Pindistance
            }
        }

        /// <summary>
        /// Same row toggling as the single-object strategy handler, applied to the upper-denture
        /// panel.
        /// </summary>
        private void ComboBoxUpperDentureStrategyTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxUpperDentureStrategyType.SelectedIndex;

            if (selectedIndex == 0)
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelUpperDenture, 8, BasicRowHeight, true); //Show Group size
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelUpperDenture, 9, -1, false); //Hide Pindistance
            }
            else if (selectedIndex == 1)
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelUpperDenture, 8, -1, false); //Hide Group size
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelUpperDenture, 9, BasicRowHeight, true); //Show Pindistance
            }
        }

        /// <summary>
        /// Like the other strategy handlers, but the lower-denture panel also pairs rows 10 and 11
        /// the same way as rows 8 and 9. Index 0 shows rows 8 and 10, and index 1 shows rows 9 and
        /// 11.
        /// </summary>
        private void ComboBoxLowerDentureStrategyTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxLowerDentureStrategyType.SelectedIndex;

            if (selectedIndex == 0)
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 8, BasicRowHeight, true); //Show Group size
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 9, -1, false); //Hide Pindistance
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 10, BasicRowHeight, true);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 11, -1, false);
            }
            else if (selectedIndex == 1)
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 8, -1, false); //Hide Group size
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 9, BasicRowHeight, true); //Show Pindistance
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 10, -1, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 11, BasicRowHeight, true);
            }
        }

        /// <summary>
        /// Removes the label only when it is a direct child of the panel, so a label that is absent
        /// or already removed causes no change.
        /// </summary>
        private void RemoveLabelsFromCustomTableLayoutPanel(CustomTableLayoutPanel panel, Label label)
        {
            if (panel.Controls.Contains(label))
            {
                panel.Controls.Remove(label);
            }
        }

        /// <summary>
        /// Shape index 0 labels the size field with the translated "Diameter" text and hides row 3.
        /// Indices 1 and 2 label it "Height" and show row 3 at BasicRowHeight. TranslateStringID
        /// takes a string ID and fallback text, and any other index changes nothing.
        /// </summary>
        private void ComboBoxSingleObjectShapeTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxSingleObjectShapeType.SelectedIndex;

            if (selectedIndex == 0)  //Hollow Cylinder
            {
                labelSingleObjectDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Diameter", "Diameter");

                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSingleObject, 3, -1, false);
            }
            else if (selectedIndex == 1 || selectedIndex == 2) //Cuboid
            {
                labelSingleObjectDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Height", "Height");

                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSingleObject, 3, BasicRowHeight, true);
            }
        }

        /// <summary>
        /// Same label and row-3 switching as the single-object shape handler, for the bridge panel.
        /// </summary>
        private void ComboBoxBridgeObjectShapeTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxBridgeObjectShapeType.SelectedIndex;

            if (selectedIndex == 0)  //Hollow Cylinder
            {
                labelBridgeObjectDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Diameter", "Diameter");

                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelBridgeObject, 3, -1, false);
            }
            else if (selectedIndex == 1 || selectedIndex == 2) //Cuboid
            {
                labelBridgeObjectDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Height", "Height");

                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelBridgeObject, 3, BasicRowHeight, true);
            }
        }

        /// <summary>
        /// Same label and row-3 switching, for the upper-denture panel.
        /// </summary>
        private void ComboBoxUpperDentureShapeTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxUpperDentureShapeType.SelectedIndex;

            if (selectedIndex == 0)  //Hollow Cylinder
            {
                labelUpperDentureDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Diameter", "Diameter");

                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelUpperDenture, 3, -1, false);
            }
            else if (selectedIndex == 1 || selectedIndex == 2) //Cuboid
            {
                labelUpperDentureDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Height", "Height");

                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelUpperDenture, 3, BasicRowHeight, true);
            }
        }

        /// <summary>
        /// Same label and row-3 switching, for the lower-denture panel.
        /// </summary>
        private void ComboBoxLowerDentureShapeTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxLowerDentureShapeType.SelectedIndex;

            if (selectedIndex == 0)  //Hollow Cylinder
            {
                labelLowerDentureDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Diameter", "Diameter");

                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 3, -1, false);
            }
            else if (selectedIndex == 1 || selectedIndex == 2) //Cuboid
            {
                labelLowerDentureDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Height", "Height");

                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelLowerDenture, 3, BasicRowHeight, true);
            }
        }

        /// <summary>
        /// Shows one of the four middle-panel rows: 0 for upper denture, 1 for lower denture, 2 for
        /// single object and 3 for bridge. Each is shown at its stored section height, and the
        /// other rows are set to height 0. The order of the checks matters, because denture types
        /// also have Single construction. If the generic Single branch were tested first, it would
        /// take dentures and show the single-object section. A construction that is neither Single
        /// nor Bridge leaves the layout unchanged.
        /// </summary>
        public void updateDialog(IPartType iPartType)
        {
            if (iPartType.Construction == ConstructionType.Single && iPartType.IsFromBaseType(PartType.UpperDenture()))
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 0, height_UpperDenture, true);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 1, 0, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 2, 0, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 3, 0, false);
                // In the denture sections the pin-below-emergence-profile label and its panel are
                // always hidden, whatever the checkbox holds.
                labelUpperDenturePinBelowEmergenceProfile.Hide();
                CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.Hide();
            }
            else if (iPartType.Construction == ConstructionType.Single && iPartType.IsFromBaseType(PartType.LowerDenture()))
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 0, 0, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 1, height_LowerDenture, true);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 2, 0, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 3, 0, false);
                labelLowerDenturePinBelowEmergenceProfile.Hide();
                CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.Hide();
            }
            else if (iPartType.Construction == ConstructionType.Single)
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 0, 0, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 1, 0, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 2, height_SingleObject, true);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 3, 0, false);
                // For single parts, the pin-below-emergence-profile option is shown only when the
                // part type derives from Abutment, AbutmentCrown or ReducedAbutmentCrown.
                if (iPartType.IsFromBaseType(PartType.Abutment()) ||
                    iPartType.IsFromBaseType(PartType.AbutmentCrown()) ||
                    iPartType.IsFromBaseType(PartType.ReducedAbutmentCrown()))
                {
                    labelSingleObjectPinBelowEmergenceProfile.Show();
                    CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.Show();
                }
                else
                {
                    labelSingleObjectPinBelowEmergenceProfile.Hide();
                    CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.Hide();
                }
            }
            else if (iPartType.Construction == ConstructionType.Bridge)
            {
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 0, 0, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 1, 0, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 2, 0, false);
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMiddle, 3, height_BridgeObject, true);
                // For bridges, the pin-below-emergence-profile option is shown only for
                // AbutmentBridge and AbutmentCrownBridge base types.
                if (iPartType.IsFromBaseType(PartType.AbutmentBridge()) ||
                    iPartType.IsFromBaseType(PartType.AbutmentCrownBridge()))
                {
                    labelBridgeObjectPinBelowEmergenceProfile.Show();
                    CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.Show();
                }
                else
                {
                    labelBridgeObjectPinBelowEmergenceProfile.Hide();
                    CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.Hide();
                }
            }
        }

        /// <summary>
        /// Disables the part-type combo rather than hiding it. It stays visible but cannot be
        /// changed, which fixes the dialog to its current part type.
        /// </summary>
        public void HidePartTypeComboBox()
        {
            if (comboBoxPartType != null)
            {
                comboBoxPartType.Enabled = false;
            }
        }

        /// <summary>
        /// OK only closes the form. Neither button handler reads the controls or builds a profile.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Cancel also only closes the form, so this handler does nothing different from OK.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Loads a profile into the dialog and does nothing when given null. Each of the four
        /// blocks runs when the profile is of that block's type, and it fills only that section's
        /// controls. Assigning combo indexes raises their change handlers. The shape type therefore
        /// relabels the size field and toggles row 3, and the strategy type, which is set last in
        /// its block, picks between the group-size and pin-distance rows. Numeric settings are
        /// converted to decimal for the up-down controls.
        /// </summary>
        public void SetConnectorGenerationProfile(ConnectorGenerationProfile genProfile)
        {
            if (genProfile == null) return;

            ConnectorGenerationSinglePartProfile
                      connectorGenerationSinglePartProfile = genProfile as ConnectorGenerationSinglePartProfile;
            if (connectorGenerationSinglePartProfile != null)
            {
                // The part type is selected in the list view first, and the combo then copies the
                // list view's resulting index, so both show the same entry.
                mObjectTypeListView.SelectedObject = connectorGenerationSinglePartProfile.Type;
                // Assigning the combo index here raises cb_SelectedIndexChanged, which writes the
                // same index back to the list view.
                comboBoxPartType.SelectedIndex = mObjectTypeListView.ObjectListView.SelectedIndex;
                comboBoxSingleObjectShapeType.SelectedIndex = connectorGenerationSinglePartProfile.ShapeType;
                mCustomUpDownSingleObjectWidth.Value = (decimal)connectorGenerationSinglePartProfile.Width;
                mCustomUpDownSingleObjectAngle.Value = (decimal)connectorGenerationSinglePartProfile.Angle;
                mCustomUpDownSingleObjectSize.Value = (decimal)connectorGenerationSinglePartProfile.Size;
                mCustomUpDownSingleObjectDistToPrep.Value = (decimal)connectorGenerationSinglePartProfile.DistToPrep;
                checkBoxSingleObjectPinBelowEmergenceProfile.Checked = connectorGenerationSinglePartProfile.PinBelowEmergenceProfile;
                checkBoxSingleObjectIgnoreEquator.Checked = connectorGenerationSinglePartProfile.IgnoreEquator;
                mCustomUpDownSingleObjectGroupSize.Value = (decimal)connectorGenerationSinglePartProfile.GroupSize;
                mCustomUpDownSingleObjectPinDistance.Value = (decimal)connectorGenerationSinglePartProfile.PinDistance;
                comboBoxSingleObjectStrategyType.SelectedIndex = connectorGenerationSinglePartProfile.StrategyType;
            }

            // Bridge profiles have no strategy combo. Instead they load the pontic option and four
            // pin-distance values: inner, outer and their S variants.
            ConnectorGenerationBridgePartProfile connectorGenerationBridgePartProfile = genProfile as ConnectorGenerationBridgePartProfile;
            if (connectorGenerationBridgePartProfile != null)
            {
                mObjectTypeListView.SelectedObject = connectorGenerationBridgePartProfile.Type;
                comboBoxPartType.SelectedIndex = mObjectTypeListView.ObjectListView.SelectedIndex;

                comboBoxBridgeObjectShapeType.SelectedIndex = connectorGenerationBridgePartProfile.ShapeType;
                mCustomUpDownBridgeObjectWidth.Value = (decimal)connectorGenerationBridgePartProfile.Width;
                mCustomUpDownBridgeObjectAngle.Value = (decimal)connectorGenerationBridgePartProfile.Angle;
                mCustomUpDownBridgeObjectSize.Value = (decimal)connectorGenerationBridgePartProfile.Size;
                mCustomUpDownBridgeObjectDistToPrep.Value = (decimal)connectorGenerationBridgePartProfile.DistToPrep;
                checkBoxBridgeObjectPinBelowEmergenceProfile.Checked = connectorGenerationBridgePartProfile.PinBelowEmergenceProfile;
                checkBoxBridgeObjectIgnoreEquator.Checked = connectorGenerationBridgePartProfile.IgnoreEquator;
                checkBoxPontics.Checked = connectorGenerationBridgePartProfile.HonourPontics;
                mCustomUpDownBridgeObjectPinDistanceInner.Value = (decimal)connectorGenerationBridgePartProfile.PinDistanceInner;
                mCustomUpDownBridgeObjectPinDistanceOuter.Value = (decimal)connectorGenerationBridgePartProfile.PinDistanceOuter;
                mCustomUpDownBridgeObjectPinDistanceInnerS.Value = (decimal)connectorGenerationBridgePartProfile.PinDistanceInnerS;
                mCustomUpDownBridgeObjectPinDistanceOuterS.Value = (decimal)connectorGenerationBridgePartProfile.PinDistanceOuterS;
            }

            // Upper-denture profiles load the same set of fields as single-part profiles, into the
            // upper-denture controls.
            ConnectorGenerationUpperDentureProfile
                connectorGenerationUpperDentureProfile = genProfile as ConnectorGenerationUpperDentureProfile;
            if (connectorGenerationUpperDentureProfile != null)
            {
                mObjectTypeListView.SelectedObject = connectorGenerationUpperDentureProfile.Type;
                comboBoxPartType.SelectedIndex = mObjectTypeListView.ObjectListView.SelectedIndex;
                comboBoxUpperDentureShapeType.SelectedIndex = connectorGenerationUpperDentureProfile.ShapeType;
                mCustomUpDownUpperDentureWidth.Value = (decimal)connectorGenerationUpperDentureProfile.Width;
                mCustomUpDownUpperDentureAngle.Value = (decimal)connectorGenerationUpperDentureProfile.Angle;
                mCustomUpDownUpperDentureSize.Value = (decimal)connectorGenerationUpperDentureProfile.Size;
                mCustomUpDownUpperDentureDistToPrep.Value = (decimal)connectorGenerationUpperDentureProfile.DistToPrep;
                checkBoxUpperDenturePinBelowEmergenceProfile.Checked = connectorGenerationUpperDentureProfile.PinBelowEmergenceProfile;
                checkBoxUpperDentureIgnoreEquator.Checked = connectorGenerationUpperDentureProfile.IgnoreEquator;
                mCustomUpDownUpperDentureGroupSize.Value = (decimal)connectorGenerationUpperDentureProfile.GroupSize;
                mCustomUpDownUpperDenturePinDistance.Value = (decimal)connectorGenerationUpperDentureProfile.PinDistance;
                comboBoxUpperDentureStrategyType.SelectedIndex = connectorGenerationUpperDentureProfile.StrategyType;
            }

            // Lower-denture profiles also carry an inner group size and an inner pin distance,
            // which go to their own controls next to the standard group size and pin distance.
            ConnectorGenerationLowerDentureProfile
                connectorGenerationLowerDentureProfile = genProfile as ConnectorGenerationLowerDentureProfile;
            if (connectorGenerationLowerDentureProfile != null)
            {
                mObjectTypeListView.SelectedObject = connectorGenerationLowerDentureProfile.Type;
                comboBoxPartType.SelectedIndex = mObjectTypeListView.ObjectListView.SelectedIndex;
                comboBoxLowerDentureShapeType.SelectedIndex = connectorGenerationLowerDentureProfile.ShapeType;
                mCustomUpDownLowerDentureWidth.Value = (decimal)connectorGenerationLowerDentureProfile.Width;
                mCustomUpDownLowerDentureAngle.Value = (decimal)connectorGenerationLowerDentureProfile.Angle;
                mCustomUpDownLowerDentureSize.Value = (decimal)connectorGenerationLowerDentureProfile.Size;
                mCustomUpDownLowerDentureDistToPrep.Value = (decimal)connectorGenerationLowerDentureProfile.DistToPrep;
                checkBoxLowerDenturePinBelowEmergenceProfile.Checked = connectorGenerationLowerDentureProfile.PinBelowEmergenceProfile;
                checkBoxLowerDentureIgnoreEquator.Checked = connectorGenerationLowerDentureProfile.IgnoreEquator;
                mCustomUpDownLowerDentureGroupSizeInner.Value = (decimal)connectorGenerationLowerDentureProfile.GroupSizeInner;
                mCustomUpDownLowerDenturePinDistanceInner.Value = (decimal)connectorGenerationLowerDentureProfile.PinDistanceInner;
                mCustomUpDownLowerDentureGroupSize.Value = (decimal)connectorGenerationLowerDentureProfile.GroupSize;
                mCustomUpDownLowerDenturePinDistance.Value = (decimal)connectorGenerationLowerDentureProfile.PinDistance;
                // Setting the strategy type last runs the lower-denture strategy handler, which
                // shows the rows that fit the loaded strategy.
                comboBoxLowerDentureStrategyType.SelectedIndex = connectorGenerationLowerDentureProfile.StrategyType;
            }
        }

        /// <summary>
        /// Disposes the components container only during explicit disposal (disposing true) and
        /// only if it exists. The base Form disposal runs afterwards in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
