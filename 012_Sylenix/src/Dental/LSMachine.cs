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
			this.SetUnmanaged((valmebex.iRefObj*)DentalKernel.New("lsMachine"));
			DentalKernel.Set(this.Unmanaged(), "Type", type);
		}

		public unsafe LSMachineType Type
		{
			get { return DentalKernel.Get<LSMachineType>(this.Unmanaged(), "Type"); }
		}

		public string Name
		{
			get { return this.Type?.Name; }
		}
	}
}
