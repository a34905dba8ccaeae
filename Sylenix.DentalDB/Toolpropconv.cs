/*
 * Creates one ToolPropConv when the type initializes, and its private constructor registers that
 * instance with PropConv.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;

namespace Sylenix.DentalDB
{
	public sealed class ToolPropConv : PropertyDataConverter
	{
		public static ToolPropConv toolPropdataConverter = new ToolPropConv();

		private ToolPropConv() : base()
		{
			PropConv.registerDataConverter(this);
		}
	}
}
