/*
 * Wraps a native autonesting module and republishes its status, message and result callbacks as
 * .NET events. Each event's add accessor calls setupObserver when mpObserver is still null, before
 * it stores the handler. Each remove accessor calls checkObserverRequired once that event's
 * handler list becomes empty. The raise_ methods forward to the current handlers and do nothing
 * when none are attached.
 */
using System;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	using veltezo;

	#region AutonestingModule

	public sealed partial class AutonestingModule : WrappedUnmanaged
	{
		unsafe private void* mhDLL;

		/// <summary>
		/// Stays null until the first handler subscribes to any of the three events, and every add
		/// accessor tests it.
		/// </summary>
		unsafe private AutonestingObserver * mpObserver;

		// The event handling delegates 
		private NestingStatusChangedHandler   mpNestingStatusChanged;
		private NestingMessageOutputHandler   mpNestingMessageOutput;
		private NestingResultOutputHandler    mpNestingResultOutput;

		internal unsafe void setHDLL(void * hDLL)
		{
			mhDLL = hDLL;
		}

		/// <summary>
		/// Reinterprets the pointer from the base class's Unmanaged() as the native autonesting
		/// interface; the cast makes no type check.
		/// </summary>
		public unsafe iAutonesting * nestingModule()
		{
			return (iAutonesting *)Unmanaged();
		}

		public unsafe event NestingStatusChangedHandler NestingStatusChanged
		{
			add    { if (mpObserver == null) setupObserver(); mpNestingStatusChanged += value; }
			// Removing a handler that was never added leaves the list unchanged, and if the list
			// was already empty, checkObserverRequired still runs.
			remove { mpNestingStatusChanged -= value; if (mpNestingStatusChanged == null) checkObserverRequired(); }
		}
		public void raise_NestingStatusChanged(Object pSender, NestingStatus ns)
		{
			if (mpNestingStatusChanged != null)
				mpNestingStatusChanged(pSender, ns);
		}

		public unsafe event NestingMessageOutputHandler NestingMessageOutput
		{
			add    { if (mpObserver == null) setupObserver(); mpNestingMessageOutput += value; }
			remove { mpNestingMessageOutput -= value; if (mpNestingMessageOutput == null) checkObserverRequired(); }
		}
		public void raise_NestingMessageOutput(Object pSender, string message)
		{
			if (mpNestingMessageOutput != null)
				mpNestingMessageOutput(pSender, message);
		}

		public unsafe event NestingResultOutputHandler NestingResultOutput
		{
			add    { if (mpObserver == null) setupObserver(); mpNestingResultOutput += value; }
			remove { mpNestingResultOutput -= value; if (mpNestingResultOutput == null) checkObserverRequired(); }
		}
		public void raise_NestingResultOutput(Object pSender, double totalSheetArea, double totalCutArea, int totalPartsNested)
		{
			if (mpNestingResultOutput != null)
				mpNestingResultOutput(pSender, totalSheetArea, totalCutArea, totalPartsNested);
		}
	}

	#endregion // AutonestingModule
}
