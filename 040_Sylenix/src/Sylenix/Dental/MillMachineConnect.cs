/*
 * Wraps a native machine-connection object and exposes its state flags and process commands as
 * managed members. Every member first checks machineConnect() for null, so with no native object
 * the getters read false and the commands do nothing. Three events keep their handlers in public
 * delegate fields. The first subscription to any of them creates the native observer through
 * setupObserver, and when one event's handler list becomes empty, checkObserverRequired is called.
 * The raise_ methods pass a notification to the matching delegate when it has handlers. Dispose
 * passes the disposing flag unchanged to the WrappedUnmanaged base.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
    public partial class MillMachineConnect : WrappedUnmanaged
    {
        /// <summary>
        /// Starts null and is returned as is by MachineAPI, so callers of that property must be
        /// ready for null.
        /// </summary>
        MillMachineAPI mpMachAPI = null;
        MillMachineProcess mpMachProc = null;

        /// <summary>
        /// These public handler lists back the three events. Adding to them directly skips the
        /// event add accessors, so it does not trigger setupObserver.
        /// </summary>
        public MachineDataChangedHandler mpMachineDataChanged = null;
        public MachineStatusChangedHandler mpMachineStatusChanged = null;
        public MachineProgressChangedHandler mpMachineProgressChanged = null;

        /// <summary>
        /// Pointer to the native observer. It stays null until the first event subscription runs
        /// setupObserver, and each add accessor uses this null test to decide whether setup is
        /// still needed.
        /// </summary>
        public unsafe MachineConnectObserver* mpObserver = null;

        // -------------------------------------------------------------------------------------------
        // Functions
        // -------------------------------------------------------------------------------------------
        public unsafe MillMachineAPI MachineAPI 
        { 
            get 
            {
               return mpMachAPI; 
            }
        }

        /// <summary>
        /// The getter and setter both marshal the bool as a single byte.
        /// </summary>
        public unsafe bool IsInProcess
        {
           [return: MarshalAs(UnmanagedType.U1)]
           get
           {
               unsafe
               {
                   // Without a native object this reads false, so false can mean either that no
                   // process is running or that nothing is connected.
                   if (machineConnect() != null)
                       return (bool)machineConnect()->isInProcess_get();
                   return false;
               }
           }
           [param: MarshalAs(UnmanagedType.U1)]
           set
           {
               unsafe
               {
                   // Without a native object the assigned value is dropped. For example, setting
                   // IsInProcess = true with no native object and then reading it gives false.
                   if (machineConnect() != null)
                       machineConnect()->isInProcess_set(value);
               }
           }
        }

        public unsafe bool IsOnMachine
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    if (machineConnect() != null)
                        return (bool)machineConnect()->isOnMachine_get();
                    return false;
                }
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                unsafe
                {
                    if (machineConnect() != null)
                        machineConnect()->isOnMachine_set((bool)value);
                }
            }
        }

        /// <summary>
        /// Like the other read-only flags, this reads false when there is no native object, so
        /// IsRunning and IsFinished can both be false at the same time.
        /// </summary>
        public unsafe bool IsRunning
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    if (machineConnect() != null)
                        return (bool)machineConnect()->isRunning_get();
                    return false;
                }
            }
        }

        public unsafe bool IsFinished
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    if (machineConnect() != null)
                        return (bool)machineConnect()->isFinished_get();
                    return false;
                }
            }
        }

        public unsafe bool ProcessStarted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    if (machineConnect() != null)
                        return (bool)machineConnect()->ProcessStarted_get();
                    return false;
                }
            }
        }

        public unsafe bool CanBeQueued
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    if (machineConnect() != null)
                        return (bool)machineConnect()->canBeQueued_get();
                    return false;
                }
            }
        }

        public unsafe bool CalcDataExists
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    if (machineConnect() != null)
                        return (bool)machineConnect()->calcDataExists_get();
                    return false;
                }
            }
        }

        /// <summary>
        /// False is also returned with no native object, so a false value does not show that a
        /// calculation succeeded.
        /// </summary>
        public unsafe bool CalcStatusFailed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    if (machineConnect() != null)
                        return (bool)machineConnect()->calcStatusFailed_get();
                    return false;
                }
            }
        }

        public unsafe bool WaitForErrorSolved
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    if (machineConnect() != null)
                        return (bool)machineConnect()->waitForErrorSolved_get();
                    return false;
                }
            }
        }

        /// <summary>
        /// False covers both a cancel the native side refused and a missing native object. Callers
        /// cannot tell these two cases apart from the result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool TryCancelJob()
        {
            unsafe
            {
                if (machineConnect() != null)
                    return (bool)machineConnect()->tryCancelJob();
                return false;
            }
        }

        /// <summary>
        /// Returns nothing and silently skips the call when there is no native object. Any effect
        /// has to be read back from flags such as ProcessStarted or IsRunning.
        /// </summary>
        public unsafe void StartProcess()
        {
            unsafe
            {
                if (machineConnect() != null)
                    machineConnect()->startProcess();
            }
        }

        public unsafe void StopProcess()
        {
            unsafe
            {
                if (machineConnect() != null)
                    machineConnect()->stopProcess();
            }
        }

        public unsafe void CancelProcess()
        {
            unsafe
            {
                if (machineConnect() != null)
                    machineConnect()->cancelProcess();
            }
        }

        public unsafe void ResetProcess()
        {
            unsafe
            {
                if (machineConnect() != null)
                    machineConnect()->resetProcess();
            }
        }

        public unsafe void ConfirmToolStockConfig()
        {
            unsafe
            {
                if (machineConnect() != null)
                    machineConnect()->confirmToolStockConfig();
            }
        }

        // -------------------------------------------------------------------------------------------
        // Events rising
        // -------------------------------------------------------------------------------------------
        public event MachineDataChangedHandler MachineDataChanged
        {
            // The native observer is created lazily, on the first subscription to any of the three
            // events. Later adds find mpObserver set and skip setup.
            add
            {
                unsafe
                {
                    if (mpObserver == null)
                        setupObserver();
                    mpMachineDataChanged += value;
                }
            }
            remove
            {
                unsafe
                {
                    // Removing a handler that was never added leaves the list unchanged.
                    mpMachineDataChanged -= value;
                    // Runs each time this event's list becomes empty. The other two events may
                    // still have handlers at that point.
                    if (mpMachineDataChanged == null)
                        checkObserverRequired();
                }
            }
        }
        public void raise_MachineDataChanged(object pSender)
        {
            unsafe
            {
                // Does nothing when no handler is attached. Handlers of a multicast delegate run
                // synchronously on the calling thread, in the order they were added.
                if (mpMachineDataChanged != null)
                    mpMachineDataChanged(pSender);
            }
        }

        public event MachineStatusChangedHandler MachineStatusChanged
        {
            add
            {
                unsafe
                {
                    if (mpObserver == null)
                        setupObserver();
                    mpMachineStatusChanged += value;
                }
            }
            remove
            {
                unsafe
                {
                    mpMachineStatusChanged -= value;
                    if (mpMachineStatusChanged == null)
                        checkObserverRequired();
                }
            }
        }
        public void raise_MachineStatusChanged(object pSender, MachineConnect status)
        {
            unsafe
            {
                if (mpMachineStatusChanged != null)
                    mpMachineStatusChanged(pSender, status);
            }
        }

        public event MachineProgressChangedHandler MachineProgressChanged
        {
            add
            {
                unsafe
                {
                    if (mpObserver == null)
                        setupObserver();
                    mpMachineProgressChanged += value;
                }
            }
            remove
            {
                unsafe
                {
                    mpMachineProgressChanged -= value;
                    if (mpMachineProgressChanged == null)
                        checkObserverRequired();
                }
            }
        }
        public void raise_MachineProgressChanged(object pSender, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percComplete)
        {
            unsafe
            {
                if (mpMachineProgressChanged != null)
                    mpMachineProgressChanged(pSender, message, jobName, partIdx, timePassed, timeRemain, percComplete);
            }
        }

        public void Destroy()
        {

        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool dispose)
        {

            // The finally blocks make sure the base Dispose runs even if the try block throws. The
            // flag is passed unchanged in both branches.
            if (dispose)
            {
                try
                {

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

                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
