/*
 * Defines a disposable linked-value wrapper, and a singleton property-data converter that
 * registers itself with Dental.PropConv when it is created.
 */
using System;

namespace Sylenix
{
	namespace DentalDB
	{
		public sealed class LinkableValue :IDisposable
		{
			unsafe mellanor.linkableValue* mpLinkableValue;


            public unsafe LinkableValue()
			{
				mpLinkableValue = null;
				// Reading the static field forces the converter's static initializer to run, so
				// the converter is registered before a LinkableValue is used; only the read
				// matters.
				LinkedValuePropertyDataConverter c = LinkedValuePropertyDataConverter.linkedValuePropdataConverter;
			}

			protected void Dispose(bool bDispose)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}
}


public sealed class LinkedValuePropertyDataConverter : Sylenix.Dental.PropertyDataConverter
{
	private LinkedValuePropertyDataConverter()
	{
		// Registration happens in the private constructor, so it runs once, when the static field
		// below is initialized.
		Sylenix.Dental.PropConv.registerDataConverter( (Sylenix.Dental.PropertyDataConverter)this);
	}

	public static LinkedValuePropertyDataConverter linkedValuePropdataConverter = new LinkedValuePropertyDataConverter();
}
