/*
 * Lists the icon kinds a tooltip can carry, from none to error.
 */
namespace fmInterfaceBase.Interaction.Tooltip
{
	public enum TooltipIcon
	{
		None,
		Info,
		Warning,
		Error
	}
}
