/*
 * Callbacks that pass only the sender, for change and clear notices.
 */
namespace Sylenix.Dental
{
  public delegate void ChangedHandler(object pSender);

  public delegate void ClearedHandler(object pSender);
}
