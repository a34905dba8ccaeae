/*
 * Registers a tool property converter once, when the static field toolPropdataConverter is
 * initialized. The private constructor passes the new instance to PropConv.registerDataConverter.
 */
#pragma warning disable 1591
namespace Sylenix.Dental {
    using Sylenix.Geo;

    public sealed class ToolPropConv : PropertyDataConverter {
        ToolPropConv(  ) : base() {
            {
                PropConv.registerDataConverter(this);
            }

        }
        public static ToolPropConv toolPropdataConverter = new ToolPropConv();
    }
}
