/*
 * Remark:
 * - Screw channel mode and component control interface. Given known mode,
 *   screw channel editing is performed as a set of points.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Security.Authentication;
using System.ComponentModel;

using System.Drawing;
using System.Reflection;
using Reflect = System.Reflection.MethodInfo;
using System.Windows.Forms;

// fm interface
using Sylenix.GS;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.DentalBase;
using Sylenix.AppBase;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class ScrewChannelEditControl : IDisposable
    {
        /// <summary>
        /// Native edit control; every member forwards it to a Module1 function without checking it,
        /// so the control must exist before any member is used.
        /// </summary>
        private unsafe veltezo.screwChannelEditControl* mpControl;

        // unmanaged pointer operator
        internal unsafe veltezo.screwChannelEditControl* @unmanaged()
        {
            return mpControl;
        }
        // Properties
        public SC_Mode Mode
        {
            get
            {
                unsafe
                {
                    // Casts the native mode number to SC_Mode. Init casts the other way, to
                    // veltezo.eSCMode, so both enums must keep matching numeric values.
                    return (SC_Mode)Module1.screwChannelEditControl_getMode(mpControl);
                }
            }
        }
        public SC_Components Component
        {
            get
            {
                unsafe
                {
                    // Component is read-only and is cast by number from the native value to
                    // SC_Components.
                    return (SC_Components)Module1.screwChannelEditControl_getComponent(mpControl);
                }
            }
        }
        public double Size
        {
            get
            {
                unsafe
                {
                    // Size is read and written through separate native getter and setter calls.
                    // The managed side keeps no copy, so a read always returns the native value.
                    return Module1.screwChannelEditControl_getSize(mpControl);
                }
            }
            set
            {
                unsafe
                {
                    Module1.screwChannelEditControl_setSize(mpControl, value);
                }
            }
        }
        public bool Transparency
        {
            // Both accessors marshal the bool as one byte to match a native bool.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    return Module1.screwChannelEditControl_getTransparency(mpControl);
                }
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                unsafe
                {
                    Module1.screwChannelEditControl_setTransparency(mpControl, value);
                }
            }
        }

        // Methods
        public void SwitchTransparency()
        {
            unsafe
            {
                // Uses its own native call rather than a get followed by a set on Transparency.
                Module1.screwChannelEditControl_switchTransparency(mpControl);
            }
        }
        public void Hover(uint x, uint y, uint selSize)
        {
            unsafe
            {
                // Hover, StartModify and ErasePoint take a selSize with the position, while
                // Modify, EndModify and InitPosition take only x and y.
                Module1.screwChannelEditControl_hover(mpControl, x, y, selSize);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool StartModify(uint x, uint y, uint selSize)
        {
            unsafe
            {
                // Returns the native bool unchanged, marshalled as one byte.
                return Module1.screwChannelEditControl_startModify(mpControl, x, y, selSize);
            }
        }
        public void Modify(uint x, uint y)
        {
            unsafe
            {
                Module1.screwChannelEditControl_modify(mpControl, x, y);
            }
        }
        public void EndModify(uint x, uint y)
        {
            unsafe
            {
                Module1.screwChannelEditControl_endModify(mpControl, x, y);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ErasePoint(uint x, uint y, uint selSize)
        {
            unsafe
            {
                return Module1.screwChannelEditControl_erasePoint(mpControl, x, y, selSize);
            }
        }
        public void InitPosition(uint x, uint y)
        {
            unsafe
            {
                Module1.screwChannelEditControl_initPosition(mpControl, x, y);
            }
        }
        public void Init(SC_Mode mode)
        {
            unsafe
            {
                // The SC_Mode value is cast to veltezo.eSCMode by number, with no range check on
                // the managed side.
                Module1.screwChannelEditControl_init(mpControl, (veltezo.eSCMode)mode);
            }
        }
        public void AttachToScene()
        {
            unsafe
            {
                Module1.screwChannelEditControl_attachToScene(mpControl);
            }
        }
        public void DetachFromScene()
        {
            unsafe
            {
                Module1.screwChannelEditControl_detachFromScene(mpControl);
            }
        }
        /// <summary>
        /// Runs exactly one hook: DisposeThread when disposing, then returns, or DisposeFinalizer
        /// when disposing is false. This differs from ScrewChannelDrawControl, where the disposing
        /// path runs both hooks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeThread();
                return;
            }
            DisposeFinalizer();
        }
        // Implements IDisposable.Dispose, which supports deterministic 
        // disposal of resources owned by this instance.
        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization for this object after Dispose(true).
            GC.SuppressFinalize(this);
        }
    }
}
