/*
 * Lets the user pick a laser sintering machine type in a modal dialog and makes it the current
 * machine. GetLabel builds the label once and caches it, and CanBeExecuted refuses while a system
 * lock is present. Execute fills a combo box with every type from LSMachineTypeSet and preselects
 * the type whose name matches the current machine. It shows the dialog at its saved position. On
 * OK it builds a new LSMachine from the chosen type and initializes it before the command ends.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmHyperDent.AppLogic;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using System.Windows.Forms;


namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to select the laser sintering machine.
	/// </summary>
	public sealed class ShowLSMachiningDialog : fmInterfaceBase.Commands.Command
	{
		/// <summary>
		/// Created on the first GetLabel call and shared by all instances.
		/// </summary>
		private static LocString mLabel;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// 
		public ShowLSMachiningDialog() {
			mCanBeInterrupted = true;
			mCancelOnInterrupt = false;
		}

		/// <summary>
		/// Defines the command label.
		/// </summary>
		/// <param name="cc">Context for the command.</param>
		/// <returns>Label string.</returns>
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null) {
				mLabel = new LocString("LaserSintering_SelectLSMachine", "Select laser sintering machining");
			}
			return mLabel;
		}

		/// <summary>
		/// Defines whether command can be executed.
		/// </summary>
		/// <param name="cc">Context for the command.</param>
		/// <returns>True if command can be executed. </returns>
		public static bool CanBeExecuted(CommandContext cc)
		{
			if (cc.IsSystemLockPresent())
				return false;

			return true;
		}

		public override bool Execute(CommandContext cc)
		{
			using (var dlg = new GenericDataDialog(MultiLanguageUtil.TranslateStringID("LaserSintering_SelectLSMachine", "Select laser sintering machining"), (int)System.Math.Round((double)Globals.StandardDataPanelWidth), (int)(Globals.StandardDataPanelLabelColumnWidth / 2f), 0, false, true)) {

				using (Globals.SetFormIcon(dlg, "ShowLSMachiningDialog.png")) {
					string[] machineNames = null;
					LSMachineType[] arr = LSMachineTypeSet.GetAll();
					if (arr != null && arr.Length > 0)
					{
						machineNames = new string[arr.Length];
						for (int i = 0; i < arr.Length; i++)
						{
							LSMachineType mt = arr[i];
							// Null entries still get a "-" slot, so combo indices stay aligned
							// with arr, which the name matching and the OK branch rely on.
							machineNames[i] = (mt != null) ? mt.Name : "-";
						}
					}
					else
						machineNames = new string[0];
					ComboBox cb = (ComboBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("Milling_Machine", "Machine"), "", typeof(ComboBox), machineNames, Globals.CustomTableLayoutPanelRowHeight, true);
					if (cb != null) {
						// Stays -1 when no type name matches the current machine, so pressing OK
						// then changes nothing.
						cb.SelectedIndex = -1;


						LSMachine m = EventResponses.CurrentLSMachine;
						if (m != null) {
							// If several types share the name, the last match wins.
							for (int i = 0; i < arr.Length; i++)	{
								LSMachineType mt = arr[i];
								if ((mt != null) && (mt.Name == m.Name))
									cb.SelectedIndex = i;
							}
						}
				
				
						DialogUtil.InitDialogPosition("lsMachiningDialog", dlg, (int)System.Math.Round((double)Globals.StandardDataPanelWidth), (int)(Globals.StandardDataPanelLabelColumnWidth / 2f));
						DialogResult res = DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm());
						// Saved whether the dialog was accepted or cancelled.
						DialogUtil.SaveDialogPosition("lsMachiningDialog", dlg);

						if (res == DialogResult.OK)	{
							if ((cb.SelectedIndex >= 0) && (cb.SelectedIndex < arr.Length))	{
								EventResponses.CurrentLSMachine = new LSMachine(arr[cb.SelectedIndex]);
								EventResponses.InitializeSLM(EventResponses.CurrentLSMachine);
							}
						}
					}
				}
			}

			// Fired whether the dialog was accepted or cancelled.
			FireCommandEnded();
			return true;
		}
	}
}
