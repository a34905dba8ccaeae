/*
 * Remark:
 * - Converter for veltezo.toolPathInfo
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
using Sylenix.GS;
using Sylenix.AppBase;
using MathUtil = Sylenix.Math.Util;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    /// <summary>
    /// Holds a private copy of a native veltezo.toolPathInfo, taken when the object is built,
    /// rather than the caller's pointer.
    /// </summary>
    public sealed class ToolPathInfo
    {
        private unsafe veltezo.toolPathInfo* mpInfo;

        /// <summary>
        /// Requests a 904-sized block, copies info into it with toolPathInfo_copy and keeps it in
        /// mpInfo. If the copy throws, constructed is still false and the finally block deletes the
        /// block with the same size. A null allocation leaves mpInfo null.
        /// </summary>
        public unsafe ToolPathInfo(veltezo.toolPathInfo* info)
        {
            veltezo.toolPathInfo* ret = null;
            veltezo.toolPathInfo* mem = (veltezo.toolPathInfo*)Module1.@new(904);
            bool constructed = false;
            try
            {
                if (mem != null)
                {
                    ret = Module1.toolPathInfo_copy(mem, info);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(mem, 904);
                }
            }
            mpInfo = ret;
        }
    }
}
