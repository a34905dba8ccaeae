/*
 * Offers the user-defined area prep-line type as a command and, before applying it, lets the user
 * set the prep line's category in a modal dialog. Availability comes from an application setting
 * that is read once and cached in a static field, not from the selected part. Execute opens an
 * undo transaction, shows either a combo box of category mappings or a numeric field, writes the
 * chosen category and commits. Only then does it call the inherited ExecuteSetPrepLineType.
 * Cancelling or an exception rolls back and ends the command without applying the type.
 */
using System;
using System.Text;
using Sylenix.Utils;
using Sylenix.Dental;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase;
using Sylenix.Geo;
using Sylenix.Graphics;
using System.Windows.Forms;
using Sylenix.AppBase;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Set the userdefined area definition
    /// check <seealso cref="Sylenix.Dental.PrepLineType.UserDefArea"/>
    /// </summary>
    public sealed class SetPreplineTypeUserDefArea : SetPreplineType
    {
        public SetPreplineTypeUserDefArea()
        {
            mSetType = PrepLineType.UserDefArea;
        }


        public override string GetCommandIdentifier()
        {
            return "PrepTypeUserDefArea";
        }


        private static LocString mLabel;

        /// <summary>
        /// Creates the localized label once and returns the same static instance on later calls.
        /// </summary>
        public static new LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Dental_UserDefArea", "User-defined area");
            }

            return mLabel;
        }


        public static new string GetIconName(CommandContext cc)
        {
            return "prep_userdefined";
        }

        public static new bool IsCommandGoalActive(CommandContext cc)
        {
            return IsCurrentType(cc, PrepLineType.UserDefArea);
        }

        /// <summary>
        /// Cache for IsPreplineTypeValid; null means not yet read, and once set it is never reread
        /// for the rest of the process.
        /// </summary>
        private static bool? mCanCreate_Userdefarea = null;

        public static new bool CanBeExecuted(CommandContext cc)
        {
            if (!IsFeatureDetectionAllowed)
            {
                return false;
            }

            if (!SetPreplineType.CanBeExecuted(cc))
            {
                return false;
            }

            if (IsCommandGoalActive(cc))
            {
                return true;
            }

            // There is no selection or part check here, unlike the other prep-line type commands;
            // the cached setting alone decides.
            return IsPreplineTypeValid;
        }

        public static bool IsPreplineTypeValid
        {
            get
            {
                if (mCanCreate_Userdefarea == null)
                {
                    // If no application instance or settings exist at the first read, the value
                    // defaults to true and that default stays cached.
                    AppGlobals appsettings = Sylenix.AppBase.Application.Instance?.AppSettings;
                    object opvisfetch = appsettings != null ? appsettings.GetValue("opButtonDrawUserDefAreaVisible") : null;
                    // A stored setting must be a boxed bool, because the cast unboxes it; a
                    // missing setting yields true.
                    mCanCreate_Userdefarea = (bool)(opvisfetch != null ? opvisfetch : true);
                }

                return mCanCreate_Userdefarea ?? false;
            }
        }

        /// <summary>
        /// Uses the same lazy, read-once cache pattern as above, for the manual-area visibility
        /// setting.
        /// </summary>
        private static bool? mIsVisible_SpanItYourself = null;

        public static bool IsVisible_SpanItYourself
        {
            get
            {
                if (mIsVisible_SpanItYourself == null)
                {
                    AppGlobals appsettings = Sylenix.AppBase.Application.Instance?.AppSettings;
                    object opvisfetch = appsettings != null ? appsettings.GetValue("opButtonUserDefAreaManualVisible") : null;
                    mIsVisible_SpanItYourself = (bool)(opvisfetch != null ? opvisfetch : true);
                }

                return (bool)mIsVisible_SpanItYourself;
            }
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                // With no prep line, the dialog and transaction are skipped and only the type
                // change at the end runs.
                if (mPrep != null)
                {
                    // The transaction opens before the dialog, so the category write is either
                    // committed or rolled back as one unit.
                    mModel?.GetUndoManager()?.StartTransaction();
                    // The panel width is rounded from the standard width, and the label column is
                    // half the standard label column width.
                    using (GenericDataDialog gdd = new GenericDataDialog(MultiLanguageUtil.TranslateStringID("Dental_UserDefArea", "User-defined area"),
                          (int)Math.Round(Globals.StandardDataPanelWidth), (int)(Globals.StandardDataPanelLabelColumnWidth/2),0, false, true))
                    {
                        using (var ic = Globals.SetFormIcon(gdd, "ShowSelectionEditPanel"))
                        {
                            CustomNumericUpDownControl cnumudc = null;
                            ComboBox cmb = null;

                            CategoryMappingType preptype = (!mPrep.IsAutoGenerated && !mPrep.IsNestingArea) ? CategoryMappingType.Containment : CategoryMappingType.Margin;
                            CategoryMappingSet catMappings = new CategoryMappingSet();
                            // The combo box is used only when mappings exist for the chosen kind;
                            // otherwise a free numeric field is shown.
                            if (catMappings.HasMapping(preptype))
                            {
                                cmb = (ComboBox)gdd.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("General_Category", "Category"), string.Empty, typeof(ComboBox), 0,
                                    Globals.CustomTableLayoutPanelRowHeight, true);

                                if (cmb != null)
                                {
                                    cmb.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                                    cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                                    cmb.FormattingEnabled = true;
                                    cmb.Name = "comboBoxCategory";
                                    cmb.TabIndex = 3;

                                    CategoryMapping selectItem = null;
                                    // Every mapping is listed, and the one whose Number equals the
                                    // current category is preselected. For example, category 3
                                    // with mappings numbered 1, 2 and 3 selects the third. If
                                    // several match, the last one wins.
                                    CategoryMapping[] cats = catMappings.GetAll(preptype);
                                    if (cats != null)
                                    {
                                        foreach (CategoryMapping cat in cats)
                                        {
                                            cmb.Items.Add(cat);

                                            if (mPrep.Category == cat.Number)
                                            {
                                                selectItem = cat;
                                            }
                                        }
                                    }

                                    // When no mapping matches, the first item is selected, so a
                                    // non-empty list always offers a mapping on OK.
                                    if (selectItem != null)
                                    {
                                        cmb.SelectedItem = selectItem;
                                    }
                                    else if (cmb.Items.Count > 0)
                                    {
                                        cmb.SelectedIndex = 0;
                                    }
                                }
                            }
                            else
                            {
                                // The numeric field starts at the prep line's current category.
                                cnumudc = (CustomNumericUpDownControl)gdd.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("General_Category", "Category"), string.Empty, typeof(CustomNumericUpDownControl), (decimal)mPrep.Category,
                                    Globals.CustomTableLayoutPanelRowHeight, true);

                                if (cnumudc != null)
                                {
                                    // Limits the range to 1 through CategoryMapping.MaxNumber; on
                                    // OK the decimal value is cast to int.
                                    cnumudc.Minimum = 1;
                                    cnumudc.Maximum = CategoryMapping.MaxNumber;
                                }
                            }

                            DialogResult dr = DialogUtil.ShowModalDialog(gdd);
                            if (dr == DialogResult.OK)
                            {
                                // Only one of the two controls was created; a combo box with no
                                // selected mapping leaves the category unchanged.
                                if (cmb != null)
                                {
                                    if (cmb.SelectedItem is CategoryMapping result)
                                    {
                                        mPrep.Category = result.Number;
                                    }
                                }
                                else if (cnumudc != null)
                                {
                                    mPrep.Category = (int)cnumudc.Value;
                                }
                            }
                            else
                            {
                                // Cancelling rolls back, ends the command and returns true without
                                // applying the prep-line type.
                                mModel?.GetUndoManager()?.RollbackTransaction();
                                FireCommandEnded();
                                return true;
                            }

                        }
                    }
                    // The commit happens after both the dialog and its icon have been disposed.
                    mModel?.GetUndoManager()?.CommitTransaction();
                }
            }
            catch (Exception exc)
            {
                // Any exception from the dialog or the category write rolls back, shows an error
                // box and returns false.
                mModel?.GetUndoManager()?.RollbackTransaction();

                LocString lsError = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(exc.Message, new object[] { lsError.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error });
                FireCommandEnded();
                return false;
            }

            // Reached after the commit, or directly when mPrep is null; this call runs outside the
            // try, so its failures are not caught here.
            return ExecuteSetPrepLineType(cc);
        }
    }
}
