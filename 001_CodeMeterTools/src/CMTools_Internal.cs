/*
 * Carries license details as plain settable properties. The product code and item reference are
 * kept inside a LicenseIdentifier object rather than in fields of their own. The data segment is a
 * lazily created list of EntryData pairs, each an id and a string fixed at construction. Feature
 * bits are tested one at a time against the 32-bit FeatureMap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WIBU.CODEMETER;

namespace CodeMeterTools
{
    public class UserLicenseInformation
    {
        private string ticketID;
        private uint featureMap;
        private string productName;
        private List<EntryData> data;
        private uint unitCounter;
        private DateTime expirationTime;
        private DateTime maintenancePeriodStart;
        private DateTime maintenancePeriodEnd;
        private DateTime activationTime;
        private uint licenseQuantity;

        public string TicketID
        {
            get { return ticketID; }
            set { ticketID = value; }
        }

        /// <summary>
        /// Reads and writes go straight through to LicenseID, so two objects given the same
        /// LicenseIdentifier instance see each other's changes to this value and to
        /// ProductItemReference.
        /// </summary>
        public uint ProductCode
        {
            get { return (LicenseID.ProductCode); }
            set { LicenseID.ProductCode = value; }
        }

        public ushort ProductItemReference
        {
            get { return (LicenseID.ProductItemReference); }
            set { LicenseID.ProductItemReference = value; }
        }

        /// <summary>
        /// Starts as a new instance so ProductCode and ProductItemReference work without setup; if
        /// this is set to null, both of those properties throw NullReferenceException.
        /// </summary>
        public LicenseIdentifier LicenseID { get; set; } = new LicenseIdentifier();

        public uint FeatureMap
        {
            get { return featureMap; }
            set { featureMap = value; }
        }

        /// <summary>
        /// Returns bit idx of FeatureMap, counting from 0 at the least significant bit, since a
        /// BitArray built from one int holds 32 bits. Example: FeatureMap 5 (binary 101) gives true
        /// for 0 and 2 and false for 1. A negative idx returns false, but idx 32 or above makes
        /// BitArray.Get throw ArgumentOutOfRangeException.
        /// </summary>
        public bool FeatureMap_IsBitSet(int idx)
        {
            if (idx < 0)
                return false;
            BitArray ba = new BitArray(new int[] { (int)FeatureMap });
            return ba.Get(idx);
        }

        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        public List<EntryData> Data
        {
            // Reppresents the Entire Date Segment of the License

            get
            {
                // Created on first read and reused afterwards; there is no setter, so callers fill
                // the segment by adding to the returned list.
                if (null == data)
                {
                    data = new List<EntryData>();
                }

                return data;
            }
        }

        public uint UnitCounter
        {
            // the UnitCounter of the License.
            get { return unitCounter; }
            set { unitCounter = value; }
        }

        public DateTime ExpirationTime
        {
            // Expiration Time of the License
            get { return expirationTime; }
            set { expirationTime = value; }
        }

        public DateTime MaintenancePeriodStart
        {
            // Start date of the Maintenance Period.
            get { return maintenancePeriodStart; }
            set { maintenancePeriodStart = value; }
        }

        public DateTime MaintenancePeriodEnd
        {
            // End date of the Maintenance Period.
            get { return maintenancePeriodEnd; }
            set { maintenancePeriodEnd = value; }
        }

        public DateTime ActivationTime
        {
            // Activation Time of the License
            get { return activationTime; }
            set { activationTime = value; }
        }
        public uint LicenseQuantity
        {
            // Quantity of the License
            get { return licenseQuantity; }
            set { licenseQuantity = value; }
        }
    }

    /// <summary>
    /// One entry of the data segment, an id and a string value set only by the constructor; Value
    /// may be null if null was passed in.
    /// </summary>
    public class EntryData
    {
        private uint mId;

        public uint ID
        {
            get { return mId; }
        }

        private string mValue;

        public string Value
        {
            get { return mValue; }
        }

        public EntryData(uint id, string value)
        {
            mId = id;
            mValue = value;
        }
    }
}
