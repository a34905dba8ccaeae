namespace Sylenix.Dental
{
	using System;
	// Raised during sheet nesting if progress messages are generated
	public delegate void NestingResultOutputHandler(object pSender, double totalSheetArea, double totalCutArea, Int32 totalPartsNested);
}
