/*
 * Remark:
 * - Converter for veltezo.blankInfoType
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Security.Authentication;

using System.Reflection;
using Reflect = System.Reflection.MethodInfo;
using System.Windows.Forms;

// fm interface
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.AppBase;
using MathUtil = Sylenix.Math.Util;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    /// <summary>
    /// Holds its own copy of a native veltezo.blankInfoType, made when the object is built; the
    /// caller's pointer is not kept.
    /// </summary>
    public sealed class BlankInfoType
    {
        private unsafe veltezo.blankInfoType* mpInfo;

        /// <summary>
        /// Requests a block of size 160 from Module1.@new and fills it from info with
        /// blankInfoType_copy. The constructed flag turns true only after the copy returns, so if
        /// the copy throws, the finally block gives the block back through Module1.delete with the
        /// same size. On success the block stays in mpInfo. If the allocation returns null, no copy
        /// is made and mpInfo stays null.
        /// </summary>
        public unsafe BlankInfoType(veltezo.blankInfoType* info)
        {
            veltezo.blankInfoType* ret = null;
            veltezo.blankInfoType* mem = (veltezo.blankInfoType*)Module1.@new(160);
            bool constructed = false;
            try
            {
                if (mem != null)
                {
                    ret = Module1.blankInfoType_copy(mem, info);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(mem, 160);
                }
            }
            mpInfo = ret;
        }
        // Properties
        public int Index
        {
            get
            {
                unsafe
                {
                    // Reads index directly from the native copy on each access; nothing is cached
                    // on the managed side.
                    return mpInfo->index;
                }
            }
        }
    };
}
