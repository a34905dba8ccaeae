/*
 * Contract for a part type: identifier, base identifier and display strings, an icon, two
 * comparisons against another object, a validity flag and the single-or-bridge construction kind.
 * Every bool result marshals as one byte.
 */
namespace Sylenix.Dental
{
	using System;
	using System.Runtime.InteropServices;
	using System.Drawing;

	public interface IPartType
	{
		String IdentifierString { get; }

		String BaseIdentifierString { get; }

		String DisplayString { get; }

		Bitmap Icon { get; }

		[return: MarshalAs(UnmanagedType.U1)]
		bool EqualsPartType(object pOther);

		[return: MarshalAs(UnmanagedType.U1)]
		bool IsFromBaseType(object pOther);

		bool IsValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		ConstructionType Construction
		{
			get;
		}
	}
}
