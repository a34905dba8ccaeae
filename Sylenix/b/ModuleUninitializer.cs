/*
 * Keeps a process-wide stack of cleanup handlers and runs them, newest first, when the app domain
 * unloads or the process exits. A single instance, created by the static constructor, subscribes
 * its own callback to both events. AddHandler and that callback share one lock, so a registration
 * cannot interleave with a run.
 */
using System;
using System.Runtime.CompilerServices;

namespace b
{
	internal class ModuleUninitializer : System.Collections.Stack
	{
		private static object @lock;
		internal static ModuleUninitializer _ModuleUninitializer;

		[System.Security.SecuritySafeCritical]
		internal void AddHandler(System.EventHandler handler)
		{
			bool lockTaken = false;
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try {
				System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
				// The ref flag turns true only once the lock is actually held, so the finally
				// block never releases a lock this thread did not take.
				System.Threading.Monitor.Enter(@lock, ref lockTaken);
				// Readies the delegate for a constrained execution region before it is stored,
				// since it will be invoked during shutdown.
				System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(@lock);
			}
		}

		[System.Security.SecurityCritical()]
		static ModuleUninitializer()
		{
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[System.Security.SecuritySafeCritical]
		private ModuleUninitializer() : base()
		{
			System.EventHandler handler = new System.EventHandler(this.SingletonDomainUnload);
			System.AppDomain.CurrentDomain.DomainUnload += handler;
			System.AppDomain.CurrentDomain.ProcessExit += handler;
		}

		[System.Security.SecurityCritical()]
		[System.Runtime.ConstrainedExecution.PrePrepareMethod()]
		private void SingletonDomainUnload(object source, System.EventArgs arguments)
		{
			bool lockTaken = false;
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try {
				System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
				System.Threading.Monitor.Enter(@lock, ref lockTaken);
				System.Collections.IEnumerator handlers = this.GetEnumerator();
				try {
					// A Stack enumerates from the most recently pushed item down, and nothing is
					// popped, so each event that fires runs the whole set again.
					while (handlers.MoveNext()) {
						((System.EventHandler)handlers.Current)(source, arguments);
					}
				}
				finally {
					System.IDisposable disposable = handlers as System.IDisposable;
					if (disposable != null)
						disposable.Dispose();
				}
			}
			finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(@lock);
			}
		}
	}

	[System.Serializable]
	internal class OpenMPWithMultipleAppdomainsException : System.Exception
	{
		/// <summary>
		/// Exception implements ISerializable, so this constructor is what lets the Serializable
		/// type be deserialized.
		/// </summary>
		protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		public OpenMPWithMultipleAppdomainsException() : base()
		{
		}
	}
} // End of namespace b
