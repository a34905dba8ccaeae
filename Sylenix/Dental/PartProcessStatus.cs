namespace Sylenix.Dental
{
	/// <summary>
	/// Where a nested part stands in production; the kernel's processStatus numbering.
	/// </summary>
	public enum PartProcessStatus
	{
		UnreferencedPart = 0,
		PRE_PRODUCTION = 1
	}

	/// <summary>
	/// Whether a process status has been given to a nested part at all; NotSet is the kernel's
	/// "no status" number (ProcessStatus.NULL).
	/// </summary>
	public enum ProcessActionType
	{
		NotSet = -1
	}

	/// <summary>
	/// A nested part's ProcessStatus: the kernel's one processStatus number, which the program
	/// compares with values of PartProcessStatus, ProcessStatus and NestedPart.ProcessState.
	/// </summary>
	public struct ProcessStatusValue : System.IEquatable<ProcessStatusValue>
	{
		private readonly int mValue;

		private ProcessStatusValue(int value)
		{
			mValue = value;
		}

		public static implicit operator ProcessStatusValue(PartProcessStatus status) => new ProcessStatusValue((int)status);

		public static implicit operator ProcessStatusValue(ProcessStatus status) => new ProcessStatusValue((int)status);

		public static implicit operator ProcessStatusValue(NestedPart.ProcessState state) => new ProcessStatusValue((int)state);

		public static implicit operator ProcessStatusValue(ProcessActionType type) => new ProcessStatusValue((int)type);

		public static explicit operator PartProcessStatus(ProcessStatusValue status) => (PartProcessStatus)status.mValue;

		public static bool operator ==(ProcessStatusValue a, ProcessStatusValue b) => a.mValue == b.mValue;

		public static bool operator !=(ProcessStatusValue a, ProcessStatusValue b) => a.mValue != b.mValue;

		public static bool operator ==(ProcessStatusValue a, int b) => a.mValue == b;

		public static bool operator !=(ProcessStatusValue a, int b) => a.mValue != b;

		public bool Equals(ProcessStatusValue other) => mValue == other.mValue;

		public override bool Equals(object obj) => obj is ProcessStatusValue other && Equals(other);

		public override int GetHashCode() => mValue;

		public override string ToString() => ((PartProcessStatus)mValue).ToString();
	}
}
