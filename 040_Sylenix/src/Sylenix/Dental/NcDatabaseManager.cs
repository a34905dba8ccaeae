/*
 * Exposes one flag of a native database manager and forwards disposal to WrappedUnmanaged.
 * UseManager reads false both when ncDatabaseManager() returns null and when the native flag is
 * off, because && stops before the native call in the null case. Dispose passes its flag straight
 * to the base.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
   public partial class NcDatabaseManager : WrappedUnmanaged
   {
      public unsafe bool UseManager
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
             if (ncDatabaseManager() != null && ncDatabaseManager()->useManager_get())
                return true;
            else
               return false;
         }
      }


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
