/*
 * Base class of the connector generation profiles: it returns fixed strType and strParams text and
 * implements IComparable through a virtual CompareTo that derived classes may override.
 */
using System;

namespace Sylenix.Dental
{
	public partial class ConnectorGenerationProfile : Properties, IComparable
	{
		public string strType
		{
			get
			{
				return "connectorGenerationProfile";
			}

		}

		public string strParams
		{
			get
			{
				return "connectorGenerationProfile";
			}

		}

		public virtual int CompareTo(object obj)
		{
			if (!(obj is ConnectorGenerationProfile))
			{
				return -1;
			}
			return string.Compare("", "");
		}
	}
}
