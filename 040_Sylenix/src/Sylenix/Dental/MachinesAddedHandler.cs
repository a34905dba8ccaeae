namespace Sylenix.Dental
{
	using System;
	using System.Collections.Generic;

    // Raised when some machines were added, e. g. after plugging in a USB machine.
    public delegate void MachinesAddedHandler(object sender, List<String> machines);
}
