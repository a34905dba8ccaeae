/*
 * Remark:
 * - Converter for veltezo.fixtureslotInfoType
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
    /// Exposes the index field of the native veltezo.fixtureslotInfoType that mpInfo points to as a
    /// managed int.
    /// </summary>
    public sealed class FixtureSlotInfoType
    {
        private unsafe veltezo.fixtureslotInfoType* mpInfo;

        // Properties
        public int Index
        {
            get
            {
                unsafe
                {
                    // Dereferences mpInfo on every read, so the value is whatever the native
                    // struct holds at that moment.
                    return mpInfo->index;
                }
            }
        }
    };
}
