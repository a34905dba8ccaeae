/*
 * Wraps a native fmlog.logObj as a WrappedUnmanaged and passes its write notifications on to a
 * managed event. The first handler added to LogObjDoWrite creates the native observer, and
 * removing the last handler calls checkObserverRequired. raise_LogObjDoWrite invokes the handlers
 * with the file name. Dispose tears the observer down before the base class releases the wrapped
 * object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using valmebex;
using fmlog;

namespace Sylenix.Utils
{
    public unsafe partial class LogObj : WrappedUnmanaged
    {
        private logObjObserver* mpObserver;
        private fmlog.logObj* mpLogObj;
        private LogObjDoWriteHandler mpLogObjDoWrite;

        /// <summary>
        /// The same pointer goes to the base class as an iRefObj with mapped set to true, and is
        /// also kept typed for logObj().
        /// </summary>
        public LogObj(fmlog.logObj* pLogObj) : base((iRefObj*)pLogObj, true)
        {
            this.mpLogObj = pLogObj;
        }

        public fmlog.logObj* logObj()
        {
            return this.mpLogObj;
        }

        public event LogObjDoWriteHandler LogObjDoWrite
        {
            add
            {
                // Setup happens before the handler is combined, and only when no observer exists
                // yet.
                if (this.mpObserver == null)
                    this.setupObserver();
                this.mpLogObjDoWrite = (LogObjDoWriteHandler)Delegate.Combine((Delegate)this.mpLogObjDoWrite, (Delegate)value);
            }
            remove
            {
                Delegate remaining = Delegate.Remove((Delegate)this.mpLogObjDoWrite, (Delegate)value);
                this.mpLogObjDoWrite = (LogObjDoWriteHandler)remaining;
                if (remaining != null)
                    return;
                this.checkObserverRequired();
            }
        }

        [SpecialName]
        public void raise_LogObjDoWrite(string file)
        {
            if (this.mpLogObjDoWrite == null)
                return;
            this.mpLogObjDoWrite(file);
        }

        public virtual void DoWrite(string fileToWrite)
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally ensures base.Dispose still runs if releaseObserver throws; the
                // finalizer path below follows the same order with cleanupObserver.
                try
                {
                    this.releaseObserver();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.cleanupObserver();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
