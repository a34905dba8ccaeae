using Sylenix.Utils;
using System.Windows.Forms;
using InfoBox;

namespace fmInterfaceBase.Windows.Dialogs
{
	/// <summary>
	/// Delegate to show external information box with check state option
	/// </summary>
	public delegate InformationBoxResult ExternalInformationBoxCheckStateHandler( out CheckState checkBoxState, string message, params object[] parameters );

	/// <summary>
	/// Delegate to show external information box
	/// </summary>
	public delegate InformationBoxResult ExternalInformationBoxHandler( string message, params object[] parameters );
}
