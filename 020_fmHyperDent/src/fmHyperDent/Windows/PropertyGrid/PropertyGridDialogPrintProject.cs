using fmCompute.Host;
using fmCompute.Host.Collections;

using fmCompute.Host._3ds;
using fmCompute.Host._3ds.Collections;

namespace fmHyperDent.Windows.PropertyGrid
{
    internal class PropertyGridDialogPrintProject
    {
        /// <summary>
        /// The class has no state; constructing it sets nothing up.
        /// </summary>
        public PropertyGridDialogPrintProject()
        {
        }
    }
}
