/*
 * Offers the milling machines in one combo box row. On OK, it sets the chosen Machinetool from the
 * list on the model. The model's current machine is preselected by name; without one, the first
 * machine is taken.
 */
using System;
using System.Windows.Forms;

using Sylenix.Dental;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;

namespace fmHyperDent
{
    /// <summary>
    /// Lets the user pick the milling machine of the project; OK sets it on the model.
    /// </summary>
    public class SelectMachiningDialog : GenericDataDialog
    {
        private readonly DomainModel mModel;
        private readonly Machinetool[] mMachines;
        private readonly ComboBox mComboMachine;

        public SelectMachiningDialog(DomainModel model)
            : base(MultiLanguageUtil.TranslateStringID("Milling_SelectMachine", "Select machining"), false, false)
        {
            mModel = model;
            // A null list becomes empty, so the row has no items and the OK button is disabled
            // below.
            mMachines = MachinetoolSet.GetMachinetools() ?? new Machinetool[0];
            mComboMachine = (ComboBox)DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("Milling_Machine", "Machine"), "", typeof(ComboBox), mMachines, Globals.CustomTableLayoutPanelRowHeight);
            Machinetool current = mModel?.GetMachinetool();
            mComboMachine.SelectedIndex = current == null ? (mMachines.Length > 0 ? 0 : -1) : Array.FindIndex(mMachines, m => m != null && m.Name == current.Name);
            EnableOKButton(mMachines.Length > 0);
            DataPanel.ControlWithInitFocus = mComboMachine;
        }

        protected override void buttonOK_Click(object sender, EventArgs e)
        {
            // The chosen array element itself is passed to the model. Without a model or a
            // selection, nothing is stored.
            if (mModel != null && mComboMachine.SelectedIndex >= 0)
                mModel.SetMachinetool(mMachines[mComboMachine.SelectedIndex]);
        }
    }
}
