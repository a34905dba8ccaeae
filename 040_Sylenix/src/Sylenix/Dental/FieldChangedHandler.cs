using System;

namespace Sylenix.Dental
{
	/// <summary>The method (event-handler) that will be executed by the raised events to specify a changed field within a Properties object.</summary>
	public delegate void FieldChangedHandler(object p0, String p1);
}
