/*
 * Callback signature that passes only the sender, with no further data.
 */
namespace Sylenix.Dental
{
	public delegate void ClearedHandler(object pSender);
}
