/*
 * Base class for connector generation profiles. strType and strParams return a fixed text, and
 * CompareTo gives -1 for any object that is not a ConnectorGenerationProfile.
 */
using System;
using System.Runtime.CompilerServices;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public class ConnectorGenerationProfile : Properties, System.IComparable
    {
        #region Gsd properties
        /// <summary>
        /// Not virtual, so a derived member with the same name hides this one rather than
        /// overriding it.
        /// </summary>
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
        #endregion

        #region CompareTo
        public int CompareTo(object obj)
        {
            if (!(obj is ConnectorGenerationProfile))
                return -1;
            return System.String.Compare("", "");
        }
        #endregion
    }
}
