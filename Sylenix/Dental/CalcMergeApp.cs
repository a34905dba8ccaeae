namespace Sylenix.Dental
{
	/// <summary>
	/// Merges the NC output of finished calculations of one blank into a new calculation folder.
	/// </summary>
	public sealed partial class CalculationMerger
	{
		public unsafe CalculationMerger(string blankName, string targetDirectory)
		{
			this.SetUnmanaged((valmebex.iRefObj*)global::Module1.calculationMerger_new(blankName, targetDirectory));
		}

		/// <summary>
		/// Adds the calculation in the folder (holding calcinfo.xml).
		/// </summary>
		public unsafe void AddCalculation(string dateDirectory)
		{
			global::Module1.calculationMerger_addCalculation(this.calculationMerger(), dateDirectory);
		}

		/// <summary>
		/// Starts the merge; its progress comes through MergerStatusChanged and MessageOutput.
		/// </summary>
		public unsafe void MergeCalculations()
		{
			global::Module1.calculationMerger_mergeCalculations(this.calculationMerger());
		}
	}

	public partial class FixtureTypeSet
	{
		/// <summary>
		/// All fixture types known to the kernel.
		/// </summary>
		public static FixtureType[] GetAll()
		{
			return global::Module1.fixtureTypeSet_getAll();
		}
	}
}
