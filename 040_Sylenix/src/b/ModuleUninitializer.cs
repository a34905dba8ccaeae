// Singleton class that executes all ModuleUninitializer handlers on AppDomain shutdown.

namespace b
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.ConstrainedExecution;
	using System.Security;
	using System.Threading;

	/// <summary>
	/// Stack of EventHandler callbacks that run when the domain unloads or the process exits;
	/// because it is a Stack, enumeration visits the most recently added handler first.
	/// </summary>
	internal class ModuleUninitializer : Stack
	{
		/// <summary>
		/// Under the shared lock, the handler is prepared for constrained execution and pushed;
		/// flag makes Monitor.Exit run only if Enter actually took the lock.
		/// </summary>
		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(ModuleUninitializer.@lock, ref flag);
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			@lock = new object();
			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
		}

		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			// One delegate serves both DomainUnload and ProcessExit, and the stack is not cleared
			// after a run, so handlers run on each event raised.
			EventHandler value = new EventHandler(SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += value;
			AppDomain.CurrentDomain.ProcessExit += value;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(ModuleUninitializer.@lock, ref flag);
				// Runs newest handler first while the lock is held; a handler that throws stops
				// the rest, but the finally block still releases the lock.
				foreach (EventHandler item in this)
				{
					item.Invoke(source, arguments);
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}
	}
}
