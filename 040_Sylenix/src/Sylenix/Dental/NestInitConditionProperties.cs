using System.Runtime.CompilerServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
    /// <summary>
    /// Provide access to nesting initial condition properties.
    /// </summary>
	public partial class NestInitConditionProperties : Properties
    {
        public unsafe void Save()
        {
            // Saving without a native object does nothing.
            if (nestInitConditionProperties() != null)
                Module1.gxo(nestInitConditionProperties());
        }
    }
}
