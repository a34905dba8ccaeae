/*
 * Owns one native generateBiteSplintParameters object. The constructor allocates it with a size of
 * 1 and runs Module1.akom on it. Dispose releases it through ReleaseNative, which runs
 * Module1.akon and then frees the same 1-byte block.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class GenerateBiteSplintParameters : IDisposable
    {
        private unsafe fmdental.generateBiteSplintParameters* mpGenerateBiteSplintParameters;

        public unsafe GenerateBiteSplintParameters()
        {
            fmdental.generateBiteSplintParameters* memory = (fmdental.generateBiteSplintParameters*)Module1.@new(1ul);
            bool constructed = false;
            fmdental.generateBiteSplintParameters* instance;
            // The finally block frees the allocation only when akom throws before constructed is
            // set. A null allocation leaves the field null, which ReleaseNative later skips.
            try
            {
                if (memory != null)
                {
                    instance = Module1.akom(memory);
                }
                else
                {
                    instance = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)memory, 1ul);
                }
            }
            mpGenerateBiteSplintParameters = instance;
        }

        /// <summary>
        /// Runs the native destructor first, then frees the memory with the size it was allocated
        /// with. The field is cleared, so a second call releases nothing.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            fmdental.generateBiteSplintParameters* parameters = mpGenerateBiteSplintParameters;
            if (parameters != null)
            {
                mpGenerateBiteSplintParameters = null;
                Module1.akon(parameters);
                Module1.delete((void*)parameters, 1ul);
            }
        }

        /// <summary>
        /// With disposing false nothing is released, so in this class the native object is freed
        /// only through the public Dispose().
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
