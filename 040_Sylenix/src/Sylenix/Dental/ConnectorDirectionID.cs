/*
 * Four axis directions numbered zero to three, positive before negative.
 */
namespace Sylenix.Dental
{
	public enum ConnectorDirectionID
	{
		XPositive,
		XNegative,
		YPositive,
		YNegative
	}
}
