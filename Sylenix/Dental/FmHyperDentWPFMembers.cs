namespace Sylenix.Dental
{
	public partial class DomainModel
	{
		/// <summary>
		/// Calculates the model (kind 0 toolpaths, 1 toolpaths for the batch manager, 2 slicing)
		/// into the calculation folder; false when the kernel could not calculate it.
		/// </summary>
		public unsafe bool StartCalculation(int kind, string calculationPath)
		{
			return Module1.model_startCalculation(model(), kind, calculationPath);
		}
	}
}
