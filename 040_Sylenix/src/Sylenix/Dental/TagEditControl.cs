namespace Sylenix.Dental
{
    using Sylenix.Graphics.Scene;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using Sylenix.Geo;
#if !CLI
#pragma managed
#endif

    public partial class TagEditControl : IDisposable
    {
        unsafe private veltezo.tagEditControl* mpControl;

        public enum HotOperationType
        {
            VZRot = 14,
            FreeRot = 13,
            ZRot = 12,
            YRot = 11,
            XRot = 10,
            XYMove = 3,
            ZMove = 2,
            YMove = 1,
            XMove = 0,
            None = -1,
        };

        unsafe public double GripSize
        {
            get { return getGripSize(mpControl); }
            set { setGripSize(mpControl, value); }
        }

        unsafe public double XSize
        {
            get { return getXSize(mpControl); }
            set { setXSize(mpControl, value); }
        }

        unsafe public double YSize
        {
            get { return getYSize(mpControl); }
            set { setYSize(mpControl, value); }
        }
        
        unsafe public double ZSize
        {
            get { return getZSize(mpControl); }
            set { setZSize(mpControl, value); }
        }

        unsafe public bool LocalXYZOperations
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return getLocalXYZOperations(mpControl); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { setLocalXYZOperations(mpControl, value); }
        }

        unsafe public double RotationShpereRadius
        {
            set 
            {
                veltezo.tagEditControl* impl = mpControl;
                if (impl != null)
                {
                    impl->SetRotationShpereRadius(value);
                }
            }
        }

        unsafe public Polyline2d ZRotationArea
        {
            set
            {
                if (mpControl != null && value != null)
                    setZRotationArea(mpControl, (NativeGeometry.polyline2d*)value.polyline());
            }
        }

        unsafe public bool ZRotationEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return getZRotationEnabled(mpControl); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { setZRotationEnabled(mpControl, value); }
        }

        unsafe public bool XRotationEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return getXRotationEnabled(mpControl); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { setXRotationEnabled(mpControl, value); }
        }

        unsafe public bool YRotationEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return getYRotationEnabled(mpControl); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { setYRotationEnabled(mpControl, value); }
        }

        unsafe public bool ShowRotationArea
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return getShowRotationArea(mpControl); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { setShowRotationArea(mpControl, value); }
        }

        unsafe public bool TiltInsteadMove
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return getTiltInsteadMove(mpControl); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { setTiltInsteadMove(mpControl, value); }
        }

        unsafe public bool XYMovementEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return getXYMovementEnabled(mpControl); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { setXYMovementEnabled(mpControl, value); }
        }

        unsafe public bool ZMovementEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return getZMovementEnabled(mpControl); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { setZMovementEnabled(mpControl, value); }
        }

        unsafe public bool ModifyInMainViewsOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return getModifyInMainViewsOnly(mpControl); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { setModifyInMainViewsOnly(mpControl, value); }
        }

        unsafe void DisposeUnManagedResources()
        {
        }

        unsafe internal veltezo.tagEditControl* unmanaged()
        {
            return mpControl;
        }

        unsafe public void Hover(uint x, uint y, uint selSize)
        {
            hover(mpControl, x, y, selSize);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool StartModify(uint x, uint y, uint selSize)
        {
            return startModify(mpControl, x, y, selSize);
        }

        unsafe public void Modify(uint x, uint y)
        {
            modify(mpControl, x, y);
        }

        unsafe public void EndModify(uint x, uint y)
        {
            endModify(mpControl, x, y);
        }

        unsafe public void AttachToScene()
        {
            attachToScene(mpControl);
        }

        unsafe public void DetachFromScene()
        {
            detachFromScene(mpControl);
        }

        unsafe public HotOperationType HotOperation
        {
            get
            {
                switch (hotOperation(mpControl))
                {
                    case veltezo.eMoveRotOperation.eMrXMove:
                        return HotOperationType.XMove;
                    case veltezo.eMoveRotOperation.eMrYMove:
                        return HotOperationType.YMove;
                    case veltezo.eMoveRotOperation.eMrZMove:
                        return HotOperationType.ZMove;
                    case veltezo.eMoveRotOperation.eMrXYMove:
                        return HotOperationType.XYMove;
                    case veltezo.eMoveRotOperation.eMrXRot:
                        return HotOperationType.XRot;
                    case veltezo.eMoveRotOperation.eMrYRot:
                        return HotOperationType.YRot;
                    case veltezo.eMoveRotOperation.eMrZRot:
                        return HotOperationType.ZRot;
                    case veltezo.eMoveRotOperation.eMrFreeRot:
                        return HotOperationType.FreeRot;
                    case veltezo.eMoveRotOperation.eMrVZRot:
                        return HotOperationType.VZRot;
                    default:
                        return HotOperationType.None;
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            FinalizeUnManagedResources();
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        ~TagEditControl()
        {
            Dispose(false);
        }
    }
}
