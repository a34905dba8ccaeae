/*
 * Wraps a native labeled tag edit control through the pointer mpControl, which every member uses.
 * The size and flag properties forward to Module1 get/set functions with the pointer cast to the
 * move/rotation control type. Hover, StartModify, Modify and EndModify pass screen coordinates
 * straight to the native control. HotOperation turns the native operation code into
 * HotOperationType. AttachToScene and DetachFromScene forward to native calls, and Dispose runs
 * the release steps on both the explicit and the finalizer path.
 */
using Sylenix.Geo;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class LabeledTagEditControl : IDisposable
    {
        /// <summary>
        /// Values match the native codes where they share a value, but HotOperation maps native 15
        /// to FreeRot and 0x11 to VZRot, so FreeRot (13) and VZRot (14) differ from their native
        /// codes.
        /// </summary>
        public enum HotOperationType
        {
            /// <summary>
            /// HotOperation returns None (-1) for any native code its switch does not list.
            /// </summary>
            None = -1,
            FreeRot = 13,
            VZRot = 14,
            /// <summary>
            /// The move and axis-rotation members keep their native numbers, so for them
            /// HotOperation returns the value it reads; for example, native 11 gives YRot (11).
            /// </summary>
            XMove = 0,
            XRot = 10,
            XYMove = 3,
            YMove = 1,
            YRot = 11,
            ZMove = 2,
            ZRot = 12
        }

        /// <summary>
        /// Each property casts this to the move/rotation control type, so the native tag control is
        /// used through that base layout.
        /// </summary>
        private unsafe fmdental.labeledTagEditControl* mpControl;

        /// <summary>
        /// The getter reads through Module1.akqw and the setter writes through akqx. Like most
        /// properties here, it passes mpControl on unchecked, so the native control has to exist
        /// before any of them is used.
        /// </summary>
        public unsafe double GripSize
        {
            get
            {
                return Module1.akqw((fmGraphics.moveRotationControl*)this.mpControl);
            }
            set
            {
                Module1.akqx((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        /// <summary>
        /// XSize, YSize and ZSize follow the same pattern, each with its own get/set pair. No range
        /// is enforced on the managed side, so any double is handed on as given.
        /// </summary>
        public unsafe double XSize
        {
            get
            {
                return Module1.akqy((fmGraphics.moveRotationControl*)this.mpControl);
            }
            set
            {
                Module1.akqz((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        public unsafe double YSize
        {
            get
            {
                return Module1.akra((fmGraphics.moveRotationControl*)this.mpControl);
            }
            set
            {
                Module1.akrb((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        public unsafe double ZSize
        {
            get
            {
                return Module1.akrc((fmGraphics.moveRotationControl*)mpControl);
            }
            set
            {
                Module1.akrd((fmGraphics.moveRotationControl*)mpControl, value);
            }
        }
        /// <summary>
        /// Here the getter calls akrf and the setter calls akre. U1 marshalling carries the bool as
        /// a single byte in both directions, as on every flag property below.
        /// </summary>
        public unsafe bool LocalXYZOperations
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akrf((fmGraphics.moveRotationControl*)this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.akre((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        /// <summary>
        /// Write-only; skipped when the native control is null, unlike the other setters.
        /// </summary>
        public unsafe double RotationShpereRadius
        {
            set
            {
                // The field is copied to a local once, so the null test and the call use the same
                // pointer value.
                fmdental.labeledTagEditControl* mpControl = this.mpControl;
                if (mpControl != null)
                {
                    Module1.akrz((fmGraphics.moveRotationControl*)mpControl, value);
                }
            }
        }
        /// <summary>
        /// Null polylines are ignored, so the previous rotation area stays in place.
        /// </summary>
        public unsafe Sylenix.Geo.Polyline2d ZRotationArea
        {
            set
            {
                // Both the control and the polyline must be non-null. value.polyline() supplies
                // the native 2D polyline that is passed on.
                if ((this.mpControl != null) && (value != null))
                {
                    Module1.akrm((fmGraphics.moveRotationControl*)this.mpControl, (fmGeo.polyline2d*)value.polyline());
                }
            }
        }
        /// <summary>
        /// ZRotationEnabled, XRotationEnabled and YRotationEnabled each have their own Module1
        /// get/set pair and follow the GripSize pattern.
        /// </summary>
        public unsafe bool ZRotationEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akro((fmGraphics.moveRotationControl*)this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.akrn((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        public unsafe bool XRotationEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akrs((fmGraphics.moveRotationControl*)this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.akrr((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        public unsafe bool YRotationEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akru((fmGraphics.moveRotationControl*)this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.akrt((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        public unsafe bool ShowRotationArea
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akrq((fmGraphics.moveRotationControl*)this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.akrp((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        /// <summary>
        /// TiltInsteadMove, XYMovementEnabled, ZMovementEnabled and ModifyInMainViewsOnly are
        /// forwarders of the same kind. The managed side keeps no copy of any value, so every get
        /// asks the native control again.
        /// </summary>
        public unsafe bool TiltInsteadMove
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akri((fmGraphics.moveRotationControl*)this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.akrh((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        public unsafe bool XYMovementEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akrw((fmGraphics.moveRotationControl*)this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.akrv((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        public unsafe bool ZMovementEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akry((fmGraphics.moveRotationControl*)this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.akrx((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }
        public unsafe bool ModifyInMainViewsOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akrk((fmGraphics.moveRotationControl*)this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.akrj((fmGraphics.moveRotationControl*)this.mpControl, value);
            }
        }

        /// <summary>
        /// No managed state is held, so the disposing branch of Dispose adds no work beyond the
        /// unmanaged release.
        /// </summary>
        private void ReleaseManaged()
        {

        }

        /// <summary>
        /// Gives other code in the assembly the raw tag control pointer for native calls; the field
        /// is returned as is, null included.
        /// </summary>
        internal unsafe fmdental.labeledTagEditControl* @unmanaged() =>
            this.mpControl;

        /// <summary>
        /// Coordinates are in screen pixels; selSize widens the pick area for hover highlighting.
        /// </summary>
        public unsafe void Hover(uint x, uint y, uint selSize)
        {
            // Unlike the properties, the interaction methods pass the tag control pointer without
            // casting it to the move/rotation control type.
            Module1.akql(this.mpControl, x, y, selSize);
        }

        /// <summary>
        /// Returns false when no grip is hit; Modify and EndModify are meant to follow only after a
        /// true result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool StartModify(uint x, uint y, uint selSize) => Module1.akqm(this.mpControl, x, y, selSize);

        /// <summary>
        /// Only the position is passed on; the pick size enters solely through Hover and
        /// StartModify.
        /// </summary>
        public unsafe void Modify(uint x, uint y)
        {
            Module1.akqn(this.mpControl, x, y);
        }

        /// <summary>
        /// Receives the final position of the sequence; a new modification begins again with
        /// StartModify.
        /// </summary>
        public unsafe void EndModify(uint x, uint y)
        {
            Module1.akqo(this.mpControl, x, y);
        }

        /// <summary>
        /// AttachToScene and DetachFromScene forward to akqp and akqq. Neither checks mpControl or
        /// records whether the control is currently attached.
        /// </summary>
        public unsafe void AttachToScene()
        {
            Module1.akqp(this.mpControl);
        }

        public unsafe void DetachFromScene()
        {
            Module1.akqq(this.mpControl);
        }
        /// <summary>
        /// Translates the native operation code into the enum; any unlisted code, including 13 and
        /// 14, becomes None. Example: native 0x11 (17) returns VZRot (14).
        /// </summary>
        public unsafe LabeledTagEditControl.HotOperationType HotOperation
        {
            
            get
            {
                // The native result is cast to int, so each case compares a plain integer code.
                switch ((int)Module1.aksa((fmGraphics.moveRotationControl*)this.mpControl))
                {
                    case 0:
                        return HotOperationType.XMove;

                    case 1:
                        return HotOperationType.YMove;

                    case 2:
                        return HotOperationType.ZMove;

                    case 3:
                        return HotOperationType.XYMove;

                    case 10:
                        return HotOperationType.XRot;

                    case 11:
                        return HotOperationType.YRot;

                    case 12:
                        return HotOperationType.ZRot;

                    // Trace: native 15 returns FreeRot, so casting the result back to int yields
                    // 13, not 15.
                    case 15:
                        return LabeledTagEditControl.HotOperationType.FreeRot;

                    case 0x11:
                        return LabeledTagEditControl.HotOperationType.VZRot;
                }
                // Any code not matched above, such as 4 or a negative value, ends here.
                return LabeledTagEditControl.HotOperationType.None;
            }
        }

        /// <summary>
        /// Unmanaged release happens on both finalization and explicit Dispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing is true, the empty ReleaseManaged runs first; the finalizer path
            // passes false and skips it.
            if (disposing)
            {
                this.ReleaseManaged();
            }
            this.ReleaseUnmanaged();
        }

        /// <summary>
        /// Dispose(true) reaches ReleaseUnmanaged, so finalization is suppressed here.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize comes after Dispose(true). If the release throws, finalization
            // stays enabled and the finalizer still gets a chance to release the native control.
            GC.SuppressFinalize(this);
        }
    }
}
