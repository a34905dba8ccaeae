/*
 * Saves the native init-condition properties, and skips the call when no native object is
 * attached.
 */
namespace Sylenix.Dental
{
	#region NestInitConditionProperties

	public sealed partial class NestInitConditionProperties : Properties
	{
		unsafe public void Save()
		{
			if (nestInitConditionProperties() != null)
				veltezo.Module1.nestInitConditionProperties_save(nestInitConditionProperties());
		}
	}

	#endregion // NestInitConditionProperties
}
