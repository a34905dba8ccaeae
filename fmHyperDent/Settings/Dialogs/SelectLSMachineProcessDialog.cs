/*
 * Offers the laser sintering machine types in one combo box row. On OK, it stores in the model a
 * new LSMachine built from the chosen type. The model's current machine is preselected by name;
 * otherwise the first type is selected.
 */
using System;
using System.Windows.Forms;

using Sylenix.Dental;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;

namespace fmHyperDent
{
    /// <summary>
    /// Lets the user pick the laser sintering machine of the project; OK sets it on the model.
    /// </summary>
    public class SelectLSMachineProcessDialog : GenericDataDialog
    {
        private readonly DomainModel mModel;
        private readonly LSMachineType[] mMachines;
        private readonly ComboBox mComboMachine;

        public SelectLSMachineProcessDialog(DomainModel model)
            : base(MultiLanguageUtil.TranslateStringID("LaserSintering_SelectLSMachine", "Select laser sintering machining"), false, false)
        {
            mModel = model;
            mMachines = LSMachineTypeSet.GetAll() ?? new LSMachineType[0];
            mComboMachine = (ComboBox)DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("Milling_Machine", "Machine"), "", typeof(ComboBox), mMachines, Globals.CustomTableLayoutPanelRowHeight);
            LSMachine current = mModel?.GetLSMachine();
            // With no current machine and three types, index 0 is selected; with no types, -1. A
            // current machine whose name matches no type also gets -1 from FindIndex, leaving
            // nothing selected.
            mComboMachine.SelectedIndex = current == null ? (mMachines.Length > 0 ? 0 : -1) : Array.FindIndex(mMachines, m => m != null && m.Name == current.Name);
            EnableOKButton(mMachines.Length > 0);
            DataPanel.ControlWithInitFocus = mComboMachine;
        }

        protected override void buttonOK_Click(object sender, EventArgs e)
        {
            // The combo index is used into mMachines, the array the row was built from. Nothing is
            // stored without a model or a selection.
            if (mModel != null && mComboMachine.SelectedIndex >= 0)
                mModel.SetLSMachine(new LSMachine(mMachines[mComboMachine.SelectedIndex]));
        }
    }
}
