namespace Sylenix.Dental
{
	using System;
	/// <summary>The method (event-handler) that will be executed by the raised events to specify the removing of one object from another.</summary>
        public delegate void ObjectRemovedHandler(Object p0, Object p1);

}
