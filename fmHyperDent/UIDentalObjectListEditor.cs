/*
 * Edits a list of Sylenix.Dental.Properties objects in a modal property-grid dialog and writes the
 * result back only when the user confirms. EditObjectList works on clones, so the caller's list
 * changes only after OK, and is then refilled in place with clones of the edited entries.
 */
using System;
using System.Collections.Generic;
using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.Windows.Dialogs;

namespace fmHyperDent
{
    /// <summary>
    /// UIObjectListEditor zeigt im PropertyGrid einen Editor an, um die Eigenschaften einer Liste von Datenobjekten zu editieren.
    /// </summary>
    public sealed class UIDentalObjectListEditor : UIObjectListEditor
    {
        #region EditObjectList
        protected override PropertyList EditObjectList(PropertyList propList, string _dialogTitle)
        {
            // Null entries are dropped from the working copy, so they also disappear from the list
            // after OK.
            List<Sylenix.Dental.Properties> _propertyList = new List<Sylenix.Dental.Properties>();
            if (propList != null && propList.PropList != null)
            {
                foreach (Sylenix.Dental.Properties prop in propList.PropList)
                {
                    if (prop != null)
                    {
                        _propertyList.Add(prop.Clone());
                    }
                }
            }

            // A null list is returned as is, without showing a dialog.
            if (propList == null)
            {
                return propList;
            }

            PropertyList editPropList = new PropertyList(propList.PropInfo, _propertyList);

            {
                string iconFileName = "app_icon.bmp";
                // This application ID selects a different window icon.
                if (Sylenix.AppBase.Application.Instance.AppID == "hyperDENTBB")
                {
                    iconFileName = "bb_app_icon.bmp";
                }

                using (PropertyGridDialogDynamicList dlg = new PropertyGridDialogDynamicList(editPropList, "", _dialogTitle, Globals.GetCommandContext().Model, false, true, false))
                {
                    using (Globals.SetFormIcon(dlg, iconFileName))
                    {
                        DialogUtil.SetScreenCheckedMinimumSize(dlg, dlg.Width, dlg.Height);
                        // Position and size are restored from, and saved under, the same key
                        // propGridListDialog, so every dialog opened here shares one remembered
                        // placement.
                        DialogUtil.InitDialogPositionAndSize("propGridListDialog", dlg, dlg.Top, dlg.Left, dlg.Width, dlg.Height);
                        
                        try
                        {
                            if (DialogUtil.ShowModalDialog(dlg) == System.Windows.Forms.DialogResult.OK)
                            {

                                if (propList != null && propList.PropList != null)
                                {
                                    // The original list object is kept and refilled, so references
                                    // to it see the edited entries. Cloning again keeps the
                                    // dialog's copies separate from the stored ones.
                                    propList.PropList.Clear();
                                    foreach (Sylenix.Dental.Properties prop in editPropList.PropList)
                                    {
                                        if (prop != null)
                                        {
                                            propList.PropList.Add(prop.Clone());
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors during the dialog are shown in a message box and not
                            // rethrown; the list is then returned as it stands.
                            Globals.ShowMessageBox(ex.Message, new object[] { "hyperDENT", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand });
                        }
                        finally
                        {
                            // Runs even after an error, so the placement is saved on every close.
                            DialogUtil.SaveDialogPositionAndSize("propGridListDialog", dlg);
                        }
                    }
                }
            }

            return propList;
        }
        #endregion
    }
}
