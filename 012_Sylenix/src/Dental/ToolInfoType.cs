/*
 * Remark:
 * - Converter for veltezo.toolInfoType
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

// fm interface
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.AppBase;
using MathUtil = Sylenix.Math.Util;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class ToolInfoType
    {
        /// <summary>
        /// Owns a 96-sized native copy of the tool info, made in the constructor.
        /// </summary>
        private unsafe veltezo.toolInfoType* mpInfo;

        /// <summary>
        /// Allocates through Module1.@new and fills the block with toolInfoType_copy. Only an
        /// exception from the copy, before constructed is set, sends the block back to
        /// Module1.delete; a null allocation leaves mpInfo null.
        /// </summary>
        public unsafe ToolInfoType(veltezo.toolInfoType* info)
        {
            veltezo.toolInfoType* ret = null;
            veltezo.toolInfoType* mem = (veltezo.toolInfoType*)Module1.@new(96);
            bool constructed = false;
            try
            {
                if (mem != null)
                {
                    ret = Module1.toolInfoType_copy(mem, info);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(mem, 96);
                }
            }
            mpInfo = ret;
        }
        // unmanaged pointer operator
        public unsafe veltezo.toolInfoType* GetInfoPointer()
        {
            // Returns the stored copy itself, so callers share this object's native data rather
            // than duplicating it.
            return mpInfo;
        }
        public int Index
        {
            get
            {
                unsafe
                {
                    return mpInfo->index;
                }
            }
        }
        // Methods
        #region Compare Code

        public int CompareTo(object obj)
        {
            // Gives -1 for null, a non-ToolInfoType or unequal content, and 0 for equal content.
            // It never returns a positive value, so it serves Equals and not ordering.
            if (obj == null)
                return -1;
            ToolInfoType infoObj = obj as ToolInfoType;
            if (infoObj == null)
                return -1;
            unsafe
            {
                veltezo.toolInfoType* infoImpl = infoObj.mpInfo;
                veltezo.toolInfoType* thisImpl = mpInfo;
                // Equality is decided by toolInfoType_isEqual on the two native copies.
                return !Module1.toolInfoType_isEqual(thisImpl, infoImpl) ? ~0 : 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public sealed override int GetHashCode()
        {
            // Hashing by Name keeps Equals consistent only while tools that toolInfoType_isEqual
            // reports equal also have the same Name.
            return Name.GetHashCode();
        }

        #endregion Compare Code
    };
}
