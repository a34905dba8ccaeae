using System.Collections;


namespace landaRex
{
	/// <summary>
	/// Each getter tests one fixed bit of the same feature map.
	/// </summary>
	public sealed class LicensingUtil
	{
		// Query the FeatureMap field in the fmLicense.dll` structure for the permission that is referred to by
		// the method name
		public static bool GetHasReadPermission(uint featureMap) { return IsBitSet(featureMap, 0); }
		public static bool GetHasWritePermission(uint featureMap) { return IsBitSet(featureMap, 1); }
		public static bool GetHasExecutePermission(uint featureMap) { return IsBitSet(featureMap, 2); }
		public static bool GetIsCommercialLicense(uint featureMap) { return IsBitSet(featureMap, 3); }
		public static bool GetIsNetworkLicense(uint featureMap) { return IsBitSet(featureMap, 4); }
		/// <summary>
		/// Bit 31 becomes the sign bit after the int cast, so 0x80000000 reports true.
		/// </summary>
		public static bool GetIsMainProduct(uint featureMap) { return IsBitSet(featureMap, 31); }
	
		private static bool IsBitSet(uint featureMap, int index)
		{ 
			// BitArray indexes bits from least significant, so index 0 is the 1 bit and 31 the
			// sign bit of the int cast; a negative index returns false, while 32 or more throws.
			return index >= 0 && new BitArray(new int[] {(int)featureMap}).Get(index);
		}
	}
}
