namespace Sylenix.Dental
{
	/// <summary>
	/// The laser sintering machine of a model, set up from its machine type (as a Fixture is
	/// from its FixtureType).
	/// </summary>
	public partial class LSMachine : DomainObject
	{
		public LSMachine()
		{
		}

		public unsafe LSMachine(LSMachineType type)
		{
			this.SetUnmanaged((valmebex.iRefObj*)veltezo.Module1.lsMachine_create());
			veltezo.Module1.lsMachine_setType(this.Unmanaged(), type);
		}

		public unsafe LSMachineType Type
		{
			get { return veltezo.Module1.lsMachine_type(this.Unmanaged()); }
		}

		public string Name
		{
			get { return this.Type?.Name; }
		}
	}
}
