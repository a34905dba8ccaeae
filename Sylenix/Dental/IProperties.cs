namespace Sylenix.Dental
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Every member keys on the property name string, so pass back the names that GetProperties
	/// returned.
	/// </summary>
	public interface IProperties
	{
		// get a list of property names that this object provides
		String[] GetProperties();

		// get information about a property by its name
		PropertyInfo GetInfo(String name);

		// get a value
		Object GetValue(String name);

		// set a single value; return false if the value is not acceptable
		[return: MarshalAs(UnmanagedType.U1)]
		bool SetValue(String name, Object value_param);

		// event is raised when a single field changes value
		event FieldChangedHandler FieldChanged;

		// event is raised when a value object has changed (whereas FieldChanged is not raised)
		event PropertyInfoChangedHandler PropertyInfoChanged;
	}
}
