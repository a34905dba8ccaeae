using System.Runtime.ExceptionServices;

using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
   /// <summary>
   /// Only the dispose chain is shown here. Native cleanup is handed to WrappedUnmanaged.
   /// </summary>
   public class ModelLoader : WrappedUnmanaged
   {
      /// <summary>
      /// The empty try with a finally guarantees that base.Dispose runs on both the disposing path
      /// and the finalizer path.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected override unsafe void Dispose(bool dispose)
      {

         if (dispose)
         {
            try
            {

            }
            finally
            {
               base.Dispose(true);
            }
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
