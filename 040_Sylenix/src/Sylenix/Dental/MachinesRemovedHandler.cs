namespace Sylenix.Dental
{
	using System;
	using System.Collections.Generic;

    // Raised when some machines were removed, e. g. after unplugging a USB machine.
    public delegate void MachinesRemovedHandler(object sender, List<String> machines);
}
