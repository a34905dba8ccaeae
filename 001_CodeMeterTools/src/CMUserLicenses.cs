/*
 * Holds one UserLicenseInformation per product item that ListLicenses can open, carrying its
 * times, counters, feature map and license id, together with an EntryData holding the control
 * value and decoded text of each option entry read from that item.
 */
using System;
using System.Collections.Generic;

namespace CodeMeterTools
{    
    public class UserLicenseInformation
    {
       private string licenseType;

        public string LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }

        /// <summary>
        /// Starts as an empty list so that ListLicenses can add entries directly; the setter
        /// accepts any list, including null.
        /// </summary>
        private List<EntryData> data = new List<EntryData>();
        public List<EntryData> Data
        {
            get { return data; }
            set { data = value; }
        }

        private LicenseIdentifier licenseId;
        public LicenseIdentifier LicenseID
        {
            get { return licenseId; }
            set { licenseId = value; }
        }
        

        /// <summary>
        /// The DateTime fields hold DateTime.MinValue until they are set.
        /// </summary>
        private DateTime activationTime;

        public DateTime ActivationTime
        {
            get { return activationTime; }
            set { activationTime = value; }
        }

        private DateTime expirationTime;

        public DateTime ExpirationTime
        {
            get { return expirationTime; }
            set { expirationTime = value; }
        }

        private long unitCounter;

        public long UnitCounter
        {
            get { return unitCounter; }
            set { unitCounter = value; }
        }

        private ulong featureMap;

        public ulong FeatureMap
        {
            get { return featureMap; }
            set { featureMap = value; }
        }

        private DateTime maintenancePeriodStart;

        public DateTime MaintenancePeriodStart
        {
            get { return maintenancePeriodStart; }
            set { maintenancePeriodStart = value; }
        }

        private DateTime maintenancePeriodEnd;

        public DateTime MaintenancePeriodEnd
        {
            get { return maintenancePeriodEnd; }
            set { maintenancePeriodEnd = value; }
        }

        ushort licenseQuantity;

        public ushort LicenseQuantity
        {
            get { return licenseQuantity; }
            set { licenseQuantity = value; }
        }

    }

    public class EntryData
    {
        private UInt32 ctrl;
        
        /// <summary>
        /// Raw control value of the entry as read from the container; ListLicenses decodes the text
        /// as UTF-16 only when this equals 1024.
        /// </summary>
        public UInt32 Ctrl
        {
            get { return ctrl; }
            set { ctrl = value; }
        }
        private string val;

        /// <summary>
        /// Decoded entry text with NUL characters removed.
        /// </summary>
        public string Val
        {
            get { return val; }
            set { val = value; }
        }

        public EntryData(UInt32 ctrl, string val)
        {
            this.ctrl = ctrl;
            this.val = val;
        }
    }
}
