namespace Sylenix.Dental
{
	using System;
	/// <summary>
	/// Raised during sheet nesting if output messages are generated.
	/// </summary>
	public delegate void NestingMessageOutputHandler(object pSender, String message);
}
