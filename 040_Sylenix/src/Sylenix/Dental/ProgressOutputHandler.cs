namespace Sylenix.Dental
{
	using System;
	// Raised during sheet nesting if progress messages are generated
	public delegate void ProgressOutputHandler(object pSender, Int32 nth, Int32 all);
}
