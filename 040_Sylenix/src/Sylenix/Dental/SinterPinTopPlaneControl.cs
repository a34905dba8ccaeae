namespace Sylenix.Dental
{
    using Sylenix.Graphics;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
#if !CLI
#pragma managed
#endif

    public partial class SinterPinTopPlaneControl : IDisposable
    {
        unsafe private veltezo.sinterPinTopPlaneControl* mpControl;
        
        unsafe void DisposeUnManagedResources()
        {
        }

        unsafe internal veltezo.sinterPinTopPlaneControl* unmanaged()
        {
            return mpControl;
        }

        unsafe public void Hover(uint x, uint y, uint selSize)
        {
            hover(mpControl, x, y, selSize);
        }

        unsafe public MoveRotationControl.HotOperationType HotOperation
        {
            get
            {
                switch (hotOperation(mpControl))
                {
                    case zendaRo.eMoveRotOperation.eMrXMove:
                        return MoveRotationControl.HotOperationType.XMove;
                    case zendaRo.eMoveRotOperation.eMrYMove:
                        return MoveRotationControl.HotOperationType.YMove;
                    case zendaRo.eMoveRotOperation.eMrZMove:
                        return MoveRotationControl.HotOperationType.ZMove;
                    case zendaRo.eMoveRotOperation.eMrXYMove:
                        return MoveRotationControl.HotOperationType.XYMove;
                    case zendaRo.eMoveRotOperation.eMrZRot:
                        return MoveRotationControl.HotOperationType.ZRot;
                    default:
                        return MoveRotationControl.HotOperationType.None;
                }
            }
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
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeUnManagedResources();
            }
            FinalizeUnManagedResources();
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        ~SinterPinTopPlaneControl()
        {
            Dispose(false);
        }
    }
}
