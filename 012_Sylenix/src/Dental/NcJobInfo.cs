/*
 * Remark:
 * - Converter for veltezo.ncJobInfo
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Security.Authentication;

using System.Reflection;
using Reflect = System.Reflection.MethodInfo;
using System.Windows.Forms;

// velteZo interface
using Sylenix.GS;
using Sylenix.Utils;
using Sylenix.DentalBase;
using Sylenix.AppBase;
using MathUtil = Sylenix.Math.Util;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class NcJobInfo
    {
        /// <summary>
        /// Points to this wrapper's own copy of the native job info, allocated with size 136 in the
        /// constructor.
        /// </summary>
        private unsafe veltezo.ncJobInfo* mpInfo;

        /// <summary>
        /// Follows the same copy-on-construct pattern as the other info wrappers: ncJobInfo_copy
        /// fills a 136-sized block from Module1.@new, and the block goes back to Module1.delete
        /// only when the copy throws before constructed is set.
        /// </summary>
        public unsafe NcJobInfo(veltezo.ncJobInfo* info)
        {
            veltezo.ncJobInfo* ret = null;
            veltezo.ncJobInfo* mem = (veltezo.ncJobInfo*)Module1.@new(136);
            bool constructed = false;
            try
            {
                if (mem != null)
                {
                    ret = Module1.ncJobInfo_copy(mem, info);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(mem, 136);
                }
            }
            mpInfo = ret;
        }

        // unmanaged pointer operator
        public unsafe veltezo.ncJobInfo* GetInfoPointer()
        {
            // Hands out the stored copy itself, not a new one, so native code using it sees this
            // wrapper's data.
            return mpInfo;
        }

        // Properties
        public bool Empty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    return Module1.ncJobInfo_isEmpty(mpInfo);
                }
            }
        }

        // Methods
        #region Compare Code

        public int CompareTo(object obj)
        {
            // Works only as an equality test. Null, another type or unequal content all give -1
            // (~0 is -1), and equal content gives 0. It never returns a positive value, so it
            // cannot order objects.
            if (obj == null)
                return -1;
            NcJobInfo infoObj = obj as NcJobInfo;
            if (infoObj == null)
                return -1;
            unsafe
            {
                veltezo.ncJobInfo* infoImpl = infoObj.mpInfo;
                veltezo.ncJobInfo* thisImpl = mpInfo;
                // Content is judged by ncJobInfo_isEqual on the two native copies, not by pointer
                // identity.
                return !Module1.ncJobInfo_isEqual(thisImpl, infoImpl) ? ~0 : 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public sealed override int GetHashCode()
        {
            // Equal objects must share a hash, so this holds only while jobs that
            // ncJobInfo_isEqual treats as equal also have equal Ncfile values.
            return Ncfile.GetHashCode();
        }

        #endregion Compare Code

    }
}
