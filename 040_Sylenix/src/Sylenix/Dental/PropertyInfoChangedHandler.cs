using System;

namespace Sylenix.Dental
{
	/// <summary>The method (event-handler) that will be executed by the raised events to specify a changed value within a Properties object.</summary>
	public delegate void PropertyInfoChangedHandler(Object p0, String p1);
}
