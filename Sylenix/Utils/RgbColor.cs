/*
 * Owns a native rgbColor in a 3-byte block and exposes its value and equality. A wrapper is built
 * either from an existing native color through bzq or by filling a fresh block with three bytes
 * through czz. Both constructors use the same pattern: allocate, construct, and free the block if
 * construction throws. release runs czx, deletes the block and clears the field, and Dispose,
 * OnDestroy and OnFinalize all route to it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using valmebex;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Utils
{
    public sealed unsafe partial class RgbColor : IDisposable
    {
        private rgbColor* mRgbColor;

        private void release()
        {
            rgbColor* rgbColorPtr = this.mRgbColor;
            if (rgbColorPtr != null)
            {
                Module1.czx(rgbColorPtr);
                Module1.delete((void*)rgbColorPtr, 3UL);
                // Cleared only after czx and delete; the null check above makes repeated calls
                // harmless.
                this.mRgbColor = null;
            }
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// The given pointer is only passed to bzq; the wrapper stores bzq's result and does not
        /// keep rgbColor itself.
        /// </summary>
        public RgbColor(rgbColor* rgbColor)
        {
            valmebex.rgbColor* memory = (valmebex.rgbColor*)Module1.@new(3UL);
            bool constructed = false;
            valmebex.rgbColor* constructedPtr;
            try
            {
                valmebex.rgbColor* rgbColorPtr;
                if ((IntPtr)memory != IntPtr.Zero)
                {
                    rgbColorPtr = Module1.bzq(memory, rgbColor);
                    constructed = true;
                }
                else
                {
                    rgbColorPtr = null;
                    constructed = true;
                }
                constructedPtr = rgbColorPtr;
            }
            finally
            {
                // Frees the raw 3 bytes only if bzq threw before constructed was set.
                if (!constructed)
                    Module1.delete((void*)memory, 3UL);
            }
            this.mRgbColor = constructedPtr;
            GC.KeepAlive((object)this);
        }

        public RgbColor(byte r, byte g, byte b)
        {
            rgbColor* memory = (rgbColor*)Module1.@new(3UL);
            // czz fills the block in place and memory itself is stored, unlike the bzq
            // constructor, which stores the returned pointer.
            bool constructed = false;
            rgbColor* constructedPtr;
            try
            {
                if ((IntPtr)memory != IntPtr.Zero)
                {
                    Module1.czz(memory, r, g, b);
                    constructedPtr = memory;
                    constructed = true;
                }
                else
                {
                    constructedPtr = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 3UL);
            }
            this.mRgbColor = constructedPtr;
            GC.KeepAlive((object)this);
        }

        private void OnDestroy() => this.release();

        private void OnFinalize() => this.release();

        public byte Red
        {
            get
            {
                // Reads the byte at offset 0 of the native block.
                byte red = *(byte*)this.mRgbColor;
                GC.KeepAlive((object)this);
                return red;
            }
        }

        public uint ColorValue
        {
            get
            {
                // Each read calls daa; nothing is cached in the wrapper.
                uint colorValue = Module1.daa(this.mRgbColor);
                GC.KeepAlive((object)this);
                return colorValue;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // Null and non-RgbColor arguments compare unequal without any native call; otherwise
            // the result comes from czy on both native pointers.
            if (obj == null)
                return false;
            RgbColor otherColor = obj as RgbColor;
            if (otherColor == null)
                return false;
            bool equal = Module1.czy(this.mRgbColor, otherColor.mRgbColor);
            GC.KeepAlive((object)this);
            return equal;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.release();
            }
            else
            {
                this.release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
