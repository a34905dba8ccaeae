namespace Sylenix.Dental
{
	/// <summary>The method (event-handler) that will be executed by the raised events to change the content of a Properties object.</summary>
	public delegate void ChangedHandler(object pSender);
}
