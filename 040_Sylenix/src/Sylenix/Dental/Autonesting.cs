using System;
using System.Collections.Generic;


using System.Runtime.CompilerServices;

using Sylenix.Utils;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
	/// <summary>
	/// Wrapped unmanaged class Autonesting.
	/// </summary>
	public partial class AutonestingModule : WrappedUnmanaged
	{
		/// <summary>
		/// Native module handle, kept only as given by setHDLL; nothing in this class loads or
		/// frees it.
		/// </summary>
		private unsafe void *mhDLL;
		/// <summary>
		/// Native observer shared by all three nesting events; created lazily on the first
		/// subscription.
		/// </summary>
		private unsafe AutonestingObserver *mpObserver;

        private unsafe void setNestingModule(NativeCore.jf* pNestingModule)
        {
            // Reads the 32-bit word at byte offset 4 of the native object as the unmanaged handle;
            // a zero word leaves the current handle unchanged.
            uint ufNestingModule = (uint)(*(int*)((byte*)pNestingModule + 4));
            if (ufNestingModule != 0)
                SetUnmanaged(ufNestingModule);
        }

        /// <summary>
        /// Set the native handle to a dynamically linked library (DLL).
        /// </summary>
        /// <param name="hDLL">Native pointer to a loaded DLL.</param>
        internal unsafe void setHDLL(void* hDLL)
        {
            // Only stores the pointer; the caller keeps ownership of the loaded library.
            mhDLL = hDLL;
        }

        /// <summary>
        /// Get the native handle to this autonesting module.
        /// </summary>
        /// <returns>Void pointer to native handle.</returns>
        public unsafe veltezo.iAutonesting* nestingModule()
		{ return (veltezo.iAutonesting*)Unmanaged(); }

		#region Members of gxAutonesting

		#region Member:NestingStatusChanged
		private NestingStatusChangedHandler mpNestingStatusChanged;
		/// <summary>
		/// Event raised when autonesting status changes. Passes an enum value to indicate how the autonesting module's status changed.
		/// </summary>
		public unsafe event NestingStatusChangedHandler NestingStatusChanged
		{
			add
			{
				// The observer is created only when a first handler is added, so an unobserved
				// module costs no native callbacks.
				if (mpObserver == null)
				{
					this.setupObserver();
				}
				mpNestingStatusChanged = (NestingStatusChangedHandler)Delegate.Combine(mpNestingStatusChanged, value);
			}
			remove
			{
				mpNestingStatusChanged = (NestingStatusChangedHandler)Delegate.Remove(mpNestingStatusChanged, value);
				// Once the last handler is gone, checkObserverRequired decides whether the shared
				// observer can go, since the other two events may still need it.
				if (mpNestingStatusChanged == null)
				{
					this.checkObserverRequired();
				}
			}
		}
		/// <summary>
		/// Raise NestingStatusChanged.
		/// </summary>
		[SpecialName]
		public void raise_NestingStatusChanged(object pSender, NestingStatus ns)
		{
			// Raising with no subscribers is a no-op.
			if (mpNestingStatusChanged != null)
			{
				mpNestingStatusChanged(pSender, ns);
			}
		}
		#endregion
		#region Member:NestingMessageOutput
		private NestingMessageOutputHandler mpNestingMessageOutput;
		/// <summary>
		/// Event raised when autonesting produces text output.
		/// </summary>
		public unsafe event NestingMessageOutputHandler NestingMessageOutput
		{
			add
			{
				if (mpObserver == null)
				{
					this.setupObserver();
				}
				mpNestingMessageOutput = (NestingMessageOutputHandler)Delegate.Combine(mpNestingMessageOutput, value);
			}
			remove
			{
				mpNestingMessageOutput = (NestingMessageOutputHandler)Delegate.Remove(mpNestingMessageOutput, value);
				if (mpNestingMessageOutput == null)
				{
					this.checkObserverRequired();
				}
			}
		}
		/// <summary>
		/// Raise NestingMessageOutput.
		/// </summary>
		[SpecialName]
		public void raise_NestingMessageOutput(object pSender, string message)
		{
			if (mpNestingMessageOutput != null)
			{
				mpNestingMessageOutput(pSender, message);
			}
		}
		#endregion
		#region Member:NestingResultOutput
		private NestingResultOutputHandler mpNestingResultOutput;
		/// <summary>
		/// Event raised when autonesting produces nesting results.
		/// </summary>
		public unsafe event NestingResultOutputHandler NestingResultOutput
		{
			add
			{
				if (mpObserver == null)
				{
					this.setupObserver();
				}
				mpNestingResultOutput = (NestingResultOutputHandler)Delegate.Combine(mpNestingResultOutput, value);
			}
			remove
			{
				mpNestingResultOutput = (NestingResultOutputHandler)Delegate.Remove(mpNestingResultOutput, value);
				if (mpNestingResultOutput == null)
				{
					this.checkObserverRequired();
				}
			}
		}
		/// <summary>
		/// Raise NestingResultOutput.
		/// </summary>
		[SpecialName]
		public void raise_NestingResultOutput(object pSender, double totalSheetArea, double totalCutArea, int totalPartsNested)
		{
			// Forwards the areas and part count unchanged; no units or ranges are enforced here.
			if (mpNestingResultOutput != null)
			{
				mpNestingResultOutput(pSender, totalSheetArea, totalCutArea, totalPartsNested);
			}
		}
		#endregion

		#endregion
	}
}
