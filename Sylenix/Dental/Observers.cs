// The kernel observers of the wrappers that raise their own events: set up with the first
// handler, removed with the last.

namespace Sylenix.Dental
{
	public sealed partial class AutonestingModule
	{
		/// <summary>
		/// Allocates an 8-byte native observer and attaches it to the wrapper's kernel object,
		/// passing this so kernel notifications can reach the wrapper. The pointer stays in
		/// mpObserver until checkObserverRequired frees it.
		/// </summary>
		private unsafe void setupObserver()
		{
			this.mpObserver = (AutonestingObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			// Teardown runs only when an observer exists and all three handler fields are null;
			// any remaining subscriber keeps the observer attached.
			if (this.mpObserver == null || !(this.mpNestingStatusChanged == null && this.mpNestingMessageOutput == null && this.mpNestingResultOutput == null))
				return;
			// Detach must come before delete so the kernel no longer holds the observer pointer
			// when its memory is freed. The size 8 matches the allocation in setupObserver.
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			// Clearing the field makes a repeated check return at once and lets a later
			// setupObserver allocate a fresh observer.
			this.mpObserver = null;
		}
	}

	public sealed partial class CalculationMerger
	{
		private unsafe void setupObserver()
		{
			this.mpObserver = (CalculationMergerObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			// CalculationMerger keeps its observer while any of its four handlers is set,
			// including question output.
			if (this.mpObserver == null || !(this.mpMergerStatusChanged == null && this.mpMessageOutput == null && this.mpProgressOutput == null && this.mpQuestionOutput == null))
				return;
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}
	}

	public sealed partial class LaserSinteringProcess
	{
		private unsafe void setupObserver()
		{
			this.mpObserver = (LaserSinteringProcessObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			// This is the same rule with four handlers: calculation status, message, progress and
			// question output.
			if (this.mpObserver == null || !(this.mpCalculationStatusChanged == null && this.mpMessageOutput == null && this.mpProgressOutput == null && this.mpQuestionOutput == null))
				return;
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}
	}

	public sealed partial class MillMachineAPI
	{
		private unsafe void setupObserver()
		{
			this.mpObserver = (MachineAPIObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			// MillMachineAPI keeps its observer while any of the machine data, machines-added or
			// machines-removed handlers is set.
			if (this.mpObserver == null || !(this.mpMachineDataChanged == null && this.mpMachinesAdded == null && this.mpMachinesRemoved == null))
				return;
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}
	}

	public sealed partial class MillMachineConnect
	{
		private unsafe void setupObserver()
		{
			this.mpObserver = (MachineConnectObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			// MillMachineConnect keeps its observer while any of the data, status or progress
			// handlers is set.
			if (this.mpObserver == null || !(this.mpMachineDataChanged == null && this.mpMachineStatusChanged == null && this.mpMachineProgressChanged == null))
				return;
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}
	}

	public sealed partial class ModelCalculator
	{
		private unsafe void setupObserver()
		{
			this.mpObserver = (ModelCalculatorObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			// ModelCalculator has the most handlers here, five, including the separate NC
			// calculation status.
			if (this.mpObserver == null || !(this.mpCalculationStatusChanged == null && this.mpNCCalculationStatusChanged == null && this.mpMessageOutput == null && this.mpProgressOutput == null && this.mpQuestionOutput == null))
				return;
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}
	}

	public sealed partial class ObjectSelection
	{
		private unsafe void setupObserver()
		{
			this.mpObserver = (objectSelectionObserver*)Module1.@new(8UL);
			// The selection attaches to its native selection mpSelection rather than to
			// Unmanaged(), and the detach below must use the same pointer.
			Module1.AttachObserver(this.mpSelection, this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			if (this.mpObserver == null || !(this.mpObjectAdded == null && this.mpObjectRemoved == null && this.mpCleared == null && this.mpChanged == null))
				return;
			Module1.DetachObserver(this.mpSelection, this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}
	}

	public sealed partial class PartStatusManager
	{
		private unsafe void setupObserver()
		{
			this.mpObserver = (partInqueueObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			// PartStatusManager checks the same four handler fields as ObjectSelection but
			// attaches to Unmanaged().
			if (this.mpObserver == null || !(this.mpObjectAdded == null && this.mpObjectRemoved == null && this.mpCleared == null && this.mpChanged == null))
				return;
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}
	}
}
