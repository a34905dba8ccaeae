/*
 * Declares a WrappedUnmanaged subclass whose only member is a Dispose override. Both branches hand
 * the disposing flag unchanged to the base class, inside finally so it runs even if the try block
 * throws.
 */
using System.Runtime.ExceptionServices;

using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;



namespace Sylenix.Dental
{
   public class ModelDatabaseManager : WrappedUnmanaged
   {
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
