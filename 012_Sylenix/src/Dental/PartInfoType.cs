/*
 * Remark:
 * - Converter for veltezo.partInfoType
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
    public sealed class PartInfoType
    {
        private unsafe veltezo.partInfoType* mpInfo;

        /// <summary>
        /// Copies info into a fresh 288-sized block. The block goes back to Module1.delete if the
        /// copy throws; otherwise this object keeps it until finalization.
        /// </summary>
        public unsafe PartInfoType(veltezo.partInfoType* info)
        {
            veltezo.partInfoType* ret = null;
            veltezo.partInfoType* mem = (veltezo.partInfoType*)Module1.@new(288);
            bool constructed = false;
            try
            {
                if (mem != null)
                {
                    ret = Module1.partInfoType_copy(mem, info);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(mem, 288);
                }
            }
            mpInfo = ret;
        }
        /// <summary>
        /// Frees the copy with the same size used to allocate it. The null check skips the delete
        /// when the constructor's allocation gave null, and clearing mpInfo afterwards keeps a
        /// second pass from deleting again.
        /// </summary>
        unsafe ~PartInfoType()
        {
            if (mpInfo != null)
            {
                Module1.delete(mpInfo, 288);
                mpInfo = null;
            }
        }
        public int Index
        {
            get
            {
                unsafe
                {
                    // Reads index from the owned copy, which stays in place until the finalizer
                    // frees it.
                    return mpInfo->index;
                }
            }
        }
    }
}
