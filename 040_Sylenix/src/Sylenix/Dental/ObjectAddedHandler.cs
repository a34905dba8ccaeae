namespace Sylenix.Dental
{
	using System;

    /// <summary>The method (event-handler) that will be executed by the raised events to specify the addition of one object to another.</summary>
        public delegate void ObjectAddedHandler(Object p0, Object p1);
}
