using Sylenix.Dental;
using talneZo.Calculation;
using zalviNor.Utilities;

namespace talneZo.Controls
{
    public partial class MachineConnectViewModel
    {
        /// <summary>
        /// Adds the calculation of the NC info file from the NC output administration and selects
        /// it; a calculation already listed is selected, one the administration does not hold is
        /// reported.
        /// </summary>
        public void AddCalc(string filename)
        {
            NcDatabaseManagerItem item = new NcDatabaseManager().GetItemByEntryFile(filename);
            if (item == null)
            {
                this.EnvStatusMsg = MultiLanguageUtil.TranslateStringID("MachineConnect_Calculation_Removed", "Calculation was removed.");
                return;
            }

            foreach (NcConnectItem connectItem in this.Collection)
            {
                if (connectItem != null && connectItem.EntryFile == item.EntryFile)
                {
                    this.SelectedItem = connectItem;
                    return;
                }
            }

            NcConnectItem newItem = new NcConnectItem(item);
            this.Collection.Add(newItem);
            this.NotifyPropertyChanged("Collection");
            this.SelectedItem = newItem;
        }
    }
}
