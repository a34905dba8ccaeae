/*
 * A base profile type whose strType and strParams both return the same fixed string, and whose
 * CompareTo returns -1 for any object that is not a SLMSupportStructureGenerationProfile.
 */
namespace Sylenix.Dental
{
	public class SLMSupportStructureGenerationProfile : Sylenix.Dental.Properties, System.IComparable
	{
		public string strType
		{
			get
			{
				return "slmSupportStructureGenerationProfile";
			}
		}

		public string strParams
		{
			get
			{
				return "slmSupportStructureGenerationProfile";
			}
		}

		/// <summary>
		/// For two profiles, the result comes from comparing two identical constant strings, so it
		/// never depends on either object's data.
		/// </summary>
		public override int CompareTo(object obj)
		{
			if (!(obj is Sylenix.Dental.SLMSupportStructureGenerationProfile))
			{
				return -1;
			}
			return string.Compare("", "");
		}

	}

}
