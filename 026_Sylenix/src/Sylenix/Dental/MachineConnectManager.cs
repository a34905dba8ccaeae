/*
 * Declares a sealed class that has only an empty public constructor and holds no state.
 */
using Sylenix.Common;

namespace Sylenix.Dental
{
	public sealed class MachineConnectManager
	{
		public MachineConnectManager()
		{
		}
	}

}
