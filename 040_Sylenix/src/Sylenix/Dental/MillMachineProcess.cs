/*
 * Disposable wrapper for a native mill machine process that adds nothing to its base: both dispose
 * paths pass the disposing flag unchanged to base.Dispose, the false one from a finally block.
 */
using Sylenix.Utils;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
    public class MillMachineProcess : WrappedUnmanaged
    {
        void checkNotifyDataAdded()
        {
        }

        void checkNotifyDataRemoved()
        {
        }
  
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
