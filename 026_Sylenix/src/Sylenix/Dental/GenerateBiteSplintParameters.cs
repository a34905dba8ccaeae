/*
 * Owns one native parameters object. The constructor allocates it through Module1.@new and
 * initializes it with generateBiteSplintParameters_Transforms, and Destruct tears it down and
 * frees it. Only an explicit Dispose releases the memory, because Dispose(false) does nothing.
 */
using System;
using System.Runtime.InteropServices;

using veltezo;

namespace Sylenix.Dental
{
    /// <summary>
    /// Make native generateBiteSplintParameters objects accessible as C# Object
    /// </summary>
    public sealed class GenerateBiteSplintParameters : IDisposable
    {
        unsafe generateBiteSplintParameters* mpGenerateBiteSplintParameters;
       
        /// <summary>
        /// Create an empty generateBiteSplintParameters object
        /// </summary>
        public unsafe GenerateBiteSplintParameters()
        {
            generateBiteSplintParameters* ptr = (generateBiteSplintParameters*)
                global::Module1.@new(1ul);

            // If initialization throws, the newly allocated block is freed with the same size it
            // was allocated with and the exception is rethrown. A failed constructor therefore
            // leaves no native allocation behind.
            try
            {
                if (ptr != null)
                {
                    mpGenerateBiteSplintParameters = global::Module1.generateBiteSplintParameters_Transforms(ptr);
                }
                else
                {
                    // A failed allocation leaves the field null, and Destruct then skips cleanup.
                    mpGenerateBiteSplintParameters = null;
                }

            }
            catch
            {
                global::Module1.delete(ptr, 1ul);
                throw;
            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// DELETE NATIVE MEMORY
        /// </summary>
        unsafe void Destruct()
        {
            generateBiteSplintParameters* pPtr = mpGenerateBiteSplintParameters;

            if (pPtr != null)
            {
                global::Module1.generateBiteSplintParameters_Destroy(pPtr);
                global::Module1.delete(pPtr, 1ul);
                // Nulling the field after freeing makes repeated Destruct or Dispose calls do
                // nothing.
                mpGenerateBiteSplintParameters = null;
            }
            GC.KeepAlive(this);

        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing == true)
                Destruct();
        }

        /// <summary>
        /// Dispose: Make sure that garbage collector does not call finalize
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
