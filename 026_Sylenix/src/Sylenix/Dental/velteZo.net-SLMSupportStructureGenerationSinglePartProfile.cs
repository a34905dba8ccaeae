/*
 * A single-part generation profile that hides the base strType and strParams. Here strType returns
 * the Type display string, and strParams returns SafetyOffset formatted by double.ToString in the
 * current culture.
 */
namespace Sylenix.Dental
{
	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed partial class SLMSupportStructureGenerationSinglePartProfile : Sylenix.Dental.SLMSupportStructureGenerationProfile
	{
		public string strType
		{
			get
			{
				return Type.DisplayString;
			}
		}

		public string strParams
		{
			get
			{
				double num = this.SafetyOffset;
				return num.ToString();
			}
		}

		/// <summary>
		/// Declared with new, so code that holds a SLMSupportStructureGenerationProfile reference
		/// still runs the base CompareTo. In both versions, a non-matching object gives -1.
		/// </summary>
		public new int CompareTo(object obj)
		{
			if (!(obj is Sylenix.Dental.SLMSupportStructureGenerationSinglePartProfile))
			{
				return -1;
			}
			return string.Compare("", "");
		}

	}

}
