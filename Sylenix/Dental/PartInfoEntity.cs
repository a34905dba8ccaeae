/*
 * Remark:
 * - Domain child: IDomainChild, NestedPart
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Security.Authentication;

using System.Reflection;
using Reflect = System.Reflection.MethodInfo;
using System.Windows.Forms;

// fmGraphics interface
using Sylenix.GS;

// fmUtils interface
using Sylenix.Utils;

// velteZo interface
using Sylenix.DentalBase;
using Sylenix.Dental;
using Sylenix.AppBase;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class PartInfoEntity : WrappedUnmanaged, IDomainChild
    {
        #region Implementation of IDomainChild
        /// <summary>
        /// Satisfies IDomainChild by reporting NestedPart as the parent. The value is typed as
        /// object, so callers must cast it back to NestedPart before using its members.
        /// </summary>
        public object DomainParent
        {
            get
            {
                return NestedPart;
            }
        }
        #endregion Implementation of IDomainChild
    }
}
