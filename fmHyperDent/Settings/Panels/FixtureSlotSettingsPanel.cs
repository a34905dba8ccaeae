/*
 * Edits corrections for one fixture type: a fixture displacement in three number boxes, and one
 * origin per slot. The constructor loads the stored adjustments into mSlotAdjustments, which is
 * keyed by slot index, and adds one list row per slot. Each row wraps the same SlotAdjust object
 * as the dictionary entry. Selecting a row rebuilds the property bag with that slot's X/Y/Z and
 * shows its thumbnail. Grid edits go through PropertyBag_SetValue straight into the shared
 * SlotAdjust, so the row text and the dictionary change together. The panel itself writes storage
 * only in SaveChanges, which hands the dictionary and the three box values to
 * FixtureTypeSet.SaveUserAdjustments.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using BrightIdeasSoftware;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.External.Components.PropertyGrid.Flobbster;
using fmInterfaceBase.Settings.Panels;
using fmHyperDent.Settings.Dialogs;

using landaRex;
using fmUtils;

using Sylenix;
using Sylenix.Dental;
using Sylenix.Geo;
using Color = System.Drawing.Color;

namespace fmHyperDent.Settings.Panels
{
    public partial class FixtureSlotSettingsPanel : UserControl
    {
        #region Constructor /  Destructor, Initialization / Release Resources
        /// <summary>
        /// The fixture type is stored first because InitializeProfiles reads it. The property bag
        /// is created before any rows are added, since the selection handler dereferences
        /// mPropertyBag.
        /// </summary>
        public FixtureSlotSettingsPanel(FixtureType fixtureType)
        {
            mFixtureType = fixtureType;

            this.Font = System.Drawing.SystemFonts.MessageBoxFont;

            // call auto-generated design code
            this.InitializeComponent();

            // after InitializeComponent!
            fmInterfaceBase.Globals.SetLabelFont(this);

            InitializeNumericUpDown();
            InitializeProfileOLV();
            InitializePropertyGrid();
            InitializeProfiles();
        }

        /// <summary>
        /// All three boxes accept -1000 to 1000 in steps of 0.1. The number of decimal places comes
        /// from Globals.NrDecimalDigits.
        /// </summary>
        private void InitializeNumericUpDown()
        {
            int decimalDigits = Globals.NrDecimalDigits();

            numericUpDownX.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numericUpDownX.Minimum = new decimal(-1000);
            numericUpDownX.Maximum = new decimal(1000);
            numericUpDownX.Increment = new decimal(0.1);
            numericUpDownX.DecimalPlaces = decimalDigits;
            numericUpDownX.ValMode = CustomNumericUpDownControl.ValidationMode.OnValidated;

            numericUpDownY.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numericUpDownY.Minimum = new decimal(-1000);
            numericUpDownY.Maximum = new decimal(1000);
            numericUpDownY.Increment = new decimal(0.1);
            numericUpDownY.DecimalPlaces = decimalDigits;
            numericUpDownY.ValMode = CustomNumericUpDownControl.ValidationMode.OnValidated;

            numericUpDownZ.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numericUpDownZ.Minimum = new decimal(-1000);
            numericUpDownZ.Maximum = new decimal(1000);
            numericUpDownZ.Increment = new decimal(0.1);
            numericUpDownZ.DecimalPlaces = decimalDigits;
            numericUpDownZ.ValMode = CustomNumericUpDownControl.ValidationMode.OnValidated;
        }

        /// <summary>
        /// The list is frozen while its columns are replaced and unfrozen at the end.
        /// </summary>
        private void InitializeProfileOLV()
        {
            profileOLV.Frozen = true;

            olvProfileName = new OLVColumn();
            olvProfileName.TextAlign = HorizontalAlignment.Left;
            olvProfileName.FillsFreeSpace = true;
            olvProfileName.FillsFreeLastColumnSpace = true;
            // Row text is the item name followed by the slot origin. For example, name "Slot 1"
            // with origin (0.1, 0, -0.2) gives "Slot 1 - (0.1 0 -0.2)". A null origin prints the
            // values of a new Point3d, and objects that are not ProfileItem show an empty string.
            olvProfileName.AspectGetter = delegate (object x)
            {
                GenericSettingsBasePanel.ProfileItem profileItem = x as GenericSettingsBasePanel.ProfileItem;
                if (profileItem != null)
                {
                    StringBuilder stringBuilder = new StringBuilder();

                    if (!string.IsNullOrEmpty(profileItem.ItemName))
                    {
                        stringBuilder.Append(profileItem.ItemName);
                    }

                    var slotAdjust = profileItem.ItemObject as SlotAdjust;
                    if (slotAdjust != null)
                    {
                        Point3d origin = (slotAdjust.Origin != null) ? slotAdjust.Origin : new Point3d();
                        stringBuilder.Append(string.Format(" - ({0} {1} {2})", origin.X, origin.Y, origin.Z));
                    }

                    return stringBuilder.ToString();
                }
                else
                {
                    return string.Empty;
                }
            };

            // Both AllColumns and Columns are reset so the list has exactly this one column.
            if (profileOLV.AllColumns != null)
            {
                profileOLV.AllColumns.Clear();
                profileOLV.AllColumns.Add(olvProfileName);
            }

            if (profileOLV.Columns != null)
            {
                profileOLV.Columns.Clear();
                profileOLV.Columns.Add(olvProfileName);
            }

            profileOLV.CheckBoxes = false;
            profileOLV.MultiSelect = false;
            // Dispose removes this handler again.
            profileOLV.SelectionChanged += OnProfileSelectionChanged;

            profileOLV.Frozen = false;
        }

        /// <summary>
        /// IsValidValue is reached through the editor type, not an instance, so this subscription
        /// is class-wide. Dispose removes it for that reason.
        /// </summary>
        private void InitializePropertyGrid()
        {
            // Ensure settings aren't accidentally changed
            propertyGrid.CommandsVisibleIfAvailable = false;
            propertyGrid.ToolbarVisible = false;
            propertyGrid.HelpVisible = false;

            mPropertyBag = new PropertyBag();
            mPropertyBag.GetValue += PropertyBag_GetValue;
            mPropertyBag.SetValue += PropertyBag_SetValue;

            // set Min and Max value for ocationally setup errors
            fmInterfaceBase.Windows.PropertyGrid.NumericUpDownTypeEditor.IsValidValue += OnIsValidValue;
        }

        /// <summary>
        /// Does nothing when mFixtureType is null, which leaves mSlotAdjustments null as well.
        /// </summary>
        private void InitializeProfiles()
        {
            profileOLV.ClearObjects();

            if (mFixtureType != null)
            {
                mSlotAdjustments = new Dictionary<int, Sylenix.Dental.SlotAdjust>();

                string warningText;
                FixtureAdjust fixtureAdjust;
                FixtureTypeSet.LoadUserAdjustments(mFixtureType, mSlotAdjustments, out fixtureAdjust, out warningText);

                // A non-empty warning replaces the displacement caption. The Tag is cleared
                // together with the text, so the label no longer carries its string ID.
                if (warningText.Length > 0)
                {
                    labelfixtureDisplacement.Tag = string.Empty;
                    labelfixtureDisplacement.Text = warningText;
                }

                // Falls back to zeros when Offset does not match Vector3d, for instance when it is
                // null.
                if (fixtureAdjust.Offset is Vector3d offset)
                {
                    numericUpDownX.Value = (decimal)offset.X;
                    numericUpDownY.Value = (decimal)offset.Y;
                    numericUpDownZ.Value = (decimal)offset.Z;
                }
                else
                {
                    numericUpDownX.Value = new decimal(0.0);
                    numericUpDownY.Value = new decimal(0.0);
                    numericUpDownZ.Value = new decimal(0.0);
                }

                // Only slots with non-null info get a row. A slot with no stored adjustment gets a
                // new SlotAdjust with a fresh origin, which is also added to the dictionary, so
                // SaveChanges writes an entry for every listed slot. Unnamed slots are shown with
                // the translated "Default".
                for (uint idx = 0; idx < mFixtureType.NrOfSlots; idx++)
                {
                    FixtureSlotInfo holeInfo = mFixtureType.GetFixtureSlotInfo(idx);
                    if (holeInfo != null)
                    {
                        SlotAdjust slotAdjust;
                        if (!mSlotAdjustments.TryGetValue((int)idx, out slotAdjust))
                        {
                            slotAdjust = new SlotAdjust();
                            slotAdjust.Origin = new Point3d();
                            mSlotAdjustments.Add((int)idx, slotAdjust);
                        }

                        profileOLV.AddObject(new GenericSettingsBasePanel.ProfileItem(slotAdjust, !string.IsNullOrEmpty(holeInfo.Name) ? holeInfo.Name : MultiLanguageUtil.TranslateStringID("General_Default", "Default"), Color.Black, FontStyle.Bold));
                    }
                }
            }
        }

        #endregion
        #region EventHandling

        /// <summary>
        /// Runs on every selection change, including the clear-and-restore in OnButtonReset_Click,
        /// and rebuilds both the grid and the picture from the selected SlotAdjust.
        /// </summary>
        private void OnProfileSelectionChanged(object sender, EventArgs e)
        {
            #region Update PropertyGrid

            mPropertyBag.Properties.Clear();

            SlotAdjust slotAdjust = Selected_SlotAdjust;
            if (slotAdjust != null)
            {
                double origin_X = slotAdjust.Origin.X;
                double origin_Y = slotAdjust.Origin.Y;
                double origin_Z = slotAdjust.Origin.Z;

                // The current coordinates become each spec's DefaultValue, which
                // PropertyBag_GetValue returns as the displayed value. The spec names are the
                // cached translated strings that PropertyBag_SetValue compares against.
                mPropertyBag.Properties.Add(new PropertySpec(Origin_X, typeof(double), Category_Origin, string.Empty, origin_X, typeof(fmInterfaceBase.Windows.PropertyGrid.DoubleNumericUpDownTypeEditor), typeof(fmInterfaceBase.DoubleTypeConverter)));
                mPropertyBag.Properties.Add(new PropertySpec(Origin_Y, typeof(double), Category_Origin, string.Empty, origin_Y, typeof(fmInterfaceBase.Windows.PropertyGrid.DoubleNumericUpDownTypeEditor), typeof(fmInterfaceBase.DoubleTypeConverter)));
                mPropertyBag.Properties.Add(new PropertySpec(Origin_Z, typeof(double), Category_Origin, string.Empty, origin_Z, typeof(fmInterfaceBase.Windows.PropertyGrid.DoubleNumericUpDownTypeEditor), typeof(fmInterfaceBase.DoubleTypeConverter)));
            }

            propertyGrid.SelectedObject = mPropertyBag;
            #endregion
            #region Update Picture

            Image image = null;
            if (slotAdjust != null)
            {
                // The dictionary is searched for the entry holding the same object reference. Its
                // key gives the thumbnail number.
                foreach (int idx in mSlotAdjustments.Keys)
                {
                    SlotAdjust currentSlotAdjust;
                    if (mSlotAdjustments.TryGetValue(idx, out currentSlotAdjust))
                    {
                        if (currentSlotAdjust == slotAdjust)
                        {
                            // Thumbnail numbers are one higher than the dictionary key, so slot
                            // key 0 reads file 1.
                            string file = mFixtureType.SlotThumbnailFile(idx + 1);
                            if (File.Exists(file))
                            {
                                image = Image.FromFile(file);
                            }
                        }
                    }
                }
            }

            // With an image, the second row gets weight 100 beside the first row's 100, so the
            // grid and the picture split the height equally. Weight 0 hides the picture row.
            pictureBoxSlot.Image = image;
            if (image != null)
            {
                CustomTableLayoutPanelSelection.RowStyles[1].Height = 100;
            }
            else
            {
                CustomTableLayoutPanelSelection.RowStyles[1].Height = 0;
            }
            #endregion
        }

        /// <summary>
        /// DefaultValue serves as the value store for each spec, because PropertyBag_SetValue
        /// writes accepted values back into it.
        /// </summary>
        protected void PropertyBag_GetValue(object sender, PropertySpecEventArgs e)
        {
            e.Value = e.Property.DefaultValue;
        }

        /// <summary>
        /// A rejected value returns before DefaultValue or the slot is touched, so the grid keeps
        /// showing the old number. For example, entering 1.5 is ignored, while 0.25 for X sets
        /// Origin.X and the row then reads "… - (0.25 …)".
        /// </summary>
        protected void PropertyBag_SetValue(object sender, PropertySpecEventArgs e)
        {
            if (!OnIsValidValue(e.Value))
            {
                return;
            }
            e.Property.DefaultValue = e.Value;

            SlotAdjust slotAdjust = Selected_SlotAdjust;
            if (slotAdjust != null)
            {
                // The property is matched by its translated display name, the same string used
                // when the spec was created.
                if (e.Property.Name == Origin_X)
                {
                    slotAdjust.Origin.X = (double)e.Value;
                }

                if (e.Property.Name == Origin_Y)
                {
                    slotAdjust.Origin.Y = (double)e.Value;
                }

                if (e.Property.Name == Origin_Z)
                {
                    slotAdjust.Origin.Z = (double)e.Value;
                }
            }

            // Refreshes the row so its text shows the new origin.
            profileOLV.RefreshSelectedObjects();
        }

        /// <summary>
        /// Only double values are limited, to the range -1.0 to 1.0 inclusive: 1.0 passes, -1.2
        /// fails. Values of any other type pass. The same check is applied to numeric editors in
        /// property grids through the class-wide IsValidValue event.
        /// </summary>
        private bool OnIsValidValue(object val)
        {
            if (val.GetType().Equals(typeof(double)))
            {
                double d = (double)val;

                if (Math.Abs(d) > 1.0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected item does not wrap a SlotAdjust.
        /// </summary>
        private SlotAdjust Selected_SlotAdjust
        {
            get
            {
                GenericSettingsBasePanel.ProfileItem profileItem = profileOLV.SelectedObject as GenericSettingsBasePanel.ProfileItem;
                if (profileItem != null)
                {
                    if (profileItem.ItemObject != null)
                    {
                        return profileItem.ItemObject as SlotAdjust;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gives every slot a fresh Point3d origin. The X/Y/Z displacement boxes are left
        /// unchanged.
        /// </summary>
        private void OnButtonReset_Click(object sender, EventArgs e)
        {
            if (mSlotAdjustments != null)
            {
                foreach (SlotAdjust sa in mSlotAdjustments.Values)
                {
                    if (sa == null)
                    {
                        continue;
                    }

                    sa.Origin = new Point3d();
                }
            }
             
            if (profileOLV.Objects != null)
            {
                foreach (var obj in profileOLV.Objects)
                {
                    profileOLV.RefreshObject(obj);
                }
            }

            // Clearing and restoring the selection drives OnProfileSelectionChanged again, so the
            // grid shows the new origins rather than the old spec values.
            var rti = profileOLV.SelectedObject;
            profileOLV.SelectedObject = null;
            profileOLV.SelectedObject = rti;
        }

        /// <summary>
        /// Opens the dialog modally over the parent form. Only OK copies its displacement into the
        /// boxes, and that value is kept only once SaveChanges runs. The dialog is disposed
        /// explicitly, since a form shown with ShowDialog is not disposed on close.
        /// </summary>
        private void OnButtonAdjust_Click(object sender, EventArgs e)
        {
            FixtureSlotAdjustDialog fad = new FixtureSlotAdjustDialog(mFixtureType);

            fad.StartPosition = FormStartPosition.CenterParent;
            fad.ShowDialog(this.ParentForm);
            if (fad.DialogResult == DialogResult.OK)
            {
                UpdateFixtureDisplacement(fad.AdjustPanel.Displacement);
            }
            fad.Dispose();
        }

        /// <summary>
        /// Fills the three boxes from the displacement, or sets them to zero when the value does
        /// not match Vector3d.
        /// </summary>
        private void UpdateFixtureDisplacement(Vector3d displacement)
        {
            if (displacement is Vector3d offset)
            {
                numericUpDownX.Value = (decimal)displacement.X;
                numericUpDownY.Value = (decimal)displacement.Y;
                numericUpDownZ.Value = (decimal)displacement.Z;
            }
            else
            {
                numericUpDownX.Value = new decimal(0.0);
                numericUpDownY.Value = new decimal(0.0);
                numericUpDownZ.Value = new decimal(0.0);
            }
        }
        #endregion
        #region Multilanguage Strings

        /// <summary>
        /// Each translated string is looked up once and then cached. These strings double as
        /// property names, so the name given to a spec and the name compared in
        /// PropertyBag_SetValue stay the same.
        /// </summary>
        private string Category_Origin
        {
            get
            {
                if (string.IsNullOrEmpty(mCategory_Origin))
                {
                    mCategory_Origin = MultiLanguageUtil.TranslateStringID("Form_Settings_Fixtures_Displacement", "Displacement");
                }
                return mCategory_Origin;
            }
        }

        private string Origin_X
        {
            get
            {
                if (string.IsNullOrEmpty(mOrigin_X))
                {
                    mOrigin_X = MultiLanguageUtil.TranslateStringID("Math_X", "X");
                }
                return mOrigin_X;
            }
        }
        private string Origin_Y
        {
            get
            {
                if (string.IsNullOrEmpty(mOrigin_Y))
                {
                    mOrigin_Y = MultiLanguageUtil.TranslateStringID("Math_Y", "Y");
                }
                return mOrigin_Y;
            }
        }
        private string Origin_Z
        {
            get
            {
                if (string.IsNullOrEmpty(mOrigin_Z))
                {
                    mOrigin_Z = MultiLanguageUtil.TranslateStringID("Math_Z", "Z");
                }
                return mOrigin_Z;
            }
        }
        #endregion
        #region Save Fixture Displacement

        /// <summary>
        /// Builds the offset from the three boxes, converting decimal to double, and saves it with
        /// every slot adjustment in the dictionary.
        /// </summary>
        public void SaveChanges()
        {
            var fixtureAdjust = new FixtureAdjust();
            fixtureAdjust.Offset = new Vector3d((double)numericUpDownX.Value, (double)numericUpDownY.Value, (double)numericUpDownZ.Value);

            FixtureTypeSet.SaveUserAdjustments(mFixtureType, mSlotAdjustments, fixtureAdjust);
        }
        #endregion
        #region Misc

        #region UI-Elements

        /// <summary>
        /// Rebuilt on each selection change; PropertyBag_GetValue and PropertyBag_SetValue are
        /// attached to it.
        /// </summary>
        private fmInterfaceBase.External.Components.PropertyGrid.Flobbster.PropertyBag mPropertyBag;
        #endregion
        #region Member

        /// <summary>
        /// Given in the constructor; it supplies the slot count, slot info and thumbnail paths, and
        /// is passed to load, save and the adjust dialog.
        /// </summary>
        private FixtureType mFixtureType;

        private string mCategory_Origin;
        private string mOrigin_X;
        private string mOrigin_Y;
        private string mOrigin_Z;

        // holds the adjusted origins of the slots
        private Dictionary<int, Sylenix.Dental.SlotAdjust> mSlotAdjustments;
        #endregion
        #region ColumnData

        /// <summary>
        /// The only column of the list; its AspectGetter builds the row text.
        /// </summary>
        protected BrightIdeasSoftware.OLVColumn olvProfileName;
        #endregion
        #endregion
    }
}
