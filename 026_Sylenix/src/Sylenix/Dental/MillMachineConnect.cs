/*
 * Exposes three events for machine data, status and progress changes on a disposable wrapper that
 * also holds the machine API and process objects. Each event keeps its delegate chain in a public
 * field. Adding a handler first calls setupObserver while mpObserver is null, and removing the
 * last handler calls checkObserverRequired. The raise_ methods invoke a chain only when it is
 * non-null, so they can be called before anyone subscribes. Both dispose paths finish in
 * WrappedUnmanaged.Dispose.
 */
using System;
using System.Collections.Generic;
using Sylenix.Common;
using Sylenix.Utils;
using System.Runtime.ExceptionServices;

namespace Sylenix.Dental
{
	public sealed unsafe partial class MillMachineConnect : WrappedUnmanaged
	{
		public MachineDataChangedHandler mpMachineDataChanged;

		public MachineStatusChangedHandler mpMachineStatusChanged;

		public MachineProgressChangedHandler mpMachineProgressChanged;

		/// <summary>
		/// Each add accessor checks this against null to decide whether setupObserver must run.
		/// </summary>
		public MachineConnectObserver* mpObserver;

		public event MachineDataChangedHandler MachineDataChanged
		{
			add
			{
				// The observer is set up before the handler joins the chain, and only while
				// mpObserver is null.
				bool flag = this.mpObserver == null;
				if (flag)
				{
					this.setupObserver();
				}
				mpMachineDataChanged = (MachineDataChangedHandler)Delegate.Combine(mpMachineDataChanged, value);
			}
			remove
			{
				// Delegate.Remove returns null once the last handler is gone, and that is the case
				// that calls checkObserverRequired; removing a handler that was never added leaves
				// the chain unchanged.
				MachineDataChangedHandler machineDataChangedHandler = (MachineDataChangedHandler)Delegate.Remove(mpMachineDataChanged, value);
				mpMachineDataChanged = machineDataChangedHandler;
				bool flag = machineDataChangedHandler == null;
				if (flag)
				{
					this.checkObserverRequired();
				}
			}
		}

		public event MachineStatusChangedHandler MachineStatusChanged
		{
			add
			{
				bool flag = this.mpObserver == null;
				if (flag)
				{
					this.setupObserver();
				}
				mpMachineStatusChanged = (MachineStatusChangedHandler)Delegate.Combine(mpMachineStatusChanged, value);
			}
			remove
			{
				MachineStatusChangedHandler machineStatusChangedHandler = (MachineStatusChangedHandler)Delegate.Remove(mpMachineStatusChanged, value);
				mpMachineStatusChanged = machineStatusChangedHandler;
				bool flag = machineStatusChangedHandler == null;
				if (flag)
				{
					this.checkObserverRequired();
				}
			}
		}

		public event MachineProgressChangedHandler MachineProgressChanged
		{
			add
			{
				bool flag = this.mpObserver == null;
				if (flag)
				{
					this.setupObserver();
				}
				mpMachineProgressChanged = (MachineProgressChangedHandler)Delegate.Combine(mpMachineProgressChanged, value);
			}
			remove
			{
				MachineProgressChangedHandler machineProgressChangedHandler = (MachineProgressChangedHandler)Delegate.Remove(mpMachineProgressChanged, value);
				mpMachineProgressChanged = machineProgressChangedHandler;
				bool flag = machineProgressChangedHandler == null;
				if (flag)
				{
					this.checkObserverRequired();
				}
			}
		}

		public MillMachineAPI MachineAPI
		{
			get
			{
				return mpMachAPI;
			}
		}

		public void raise_MachineDataChanged(object pSender)
		{
			// With no subscribers the field is null and the call is skipped.
			bool flag = this.mpMachineDataChanged != null;
			if (flag)
			{
				this.mpMachineDataChanged(pSender);
			}
		}

		public void raise_MachineStatusChanged(object pSender, MachineConnect status)
		{
			bool flag = this.mpMachineStatusChanged != null;
			if (flag)
			{
				this.mpMachineStatusChanged(pSender, status);
			}
		}

		/// <summary>
		/// Timing and completion values go to every subscriber unchanged; percComplete is unsigned,
		/// so it cannot be negative.
		/// </summary>
		public void raise_MachineProgressChanged(object pSender, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percComplete)
		{
			bool flag = this.mpMachineProgressChanged != null;
			if (flag)
			{
				this.mpMachineProgressChanged(pSender, message, jobName, partIdx, timePassed, timeRemain, percComplete);
			}
		}

		public void Destroy()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose(bool A_0)
		{
			// A_0 is true for an explicit dispose and false for the finalizer; in either case
			// base.Dispose runs in a finally block, so base cleanup still happens if the
			// class-specific step throws.
			bool flag = A_0;
			if (flag)
			{
				try
				{
					this.velteZo_MillMachineConnect_destruct(true);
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
					this.velteZo_MillMachineConnect_finalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void velteZo_MillMachineConnect_destruct(bool notFromFinalizer_local)
		{
		}

		/// <summary>
		/// The finalizer path reuses the destruct routine with false, so both paths share one
		/// cleanup body.
		/// </summary>
		private void velteZo_MillMachineConnect_finalize()
		{
			this.velteZo_MillMachineConnect_destruct(false);
		}

		private MillMachineAPI mpMachAPI;

		private MillMachineProcess mpMachProc;
	}
}
