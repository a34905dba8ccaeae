using System;
using Sylenix;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace CodeMeterTools
{
#region dummy logging implementation
    /// <summary>
    /// Each call builds a new utility logger under the name "CodeMeterTools.Logger", so this class
    /// holds no state. Instances are interchangeable and can be shared between threads.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Error messages go out through the utility logger's Log_Info call, tagged with
        /// "CodeMeterTools.Logger.Error" as the member name.
        /// </summary>
        public void Error(string msg)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(msg, "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }
        /// <summary>
        /// String.Format throws on a null msg, or when a placeholder index has no matching
        /// argument. For example, "{1}" with one parameter throws FormatException.
        /// </summary>
        public void Error(string msg, object formatParameter)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(String.Format(msg, formatParameter), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }
        public void Error(string msg, object formatParameter1, object formatParameter2)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(String.Format(msg, formatParameter1, formatParameter2), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }
        public void Error(string msg, object formatParameter1, object formatParameter2, object formatParameter3)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(String.Format(msg, formatParameter1, formatParameter2, formatParameter3), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }
        public void Error(string msg, object formatParameter1, object formatParameter2, object formatParameter3, object formatParameter4)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(String.Format(msg, formatParameter1, formatParameter2, formatParameter3, formatParameter4), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }


        /// <summary>
        /// With a single string, msg is passed on unformatted, so braces in it are logged as
        /// written.
        /// </summary>
        public void Info(string msg)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(msg, "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }
        public void Info(string msg, object formatParameter)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(String.Format(msg, formatParameter), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }
        public void Info(string msg, object formatParameter1, object formatParameter2)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(String.Format(msg, formatParameter1, formatParameter2), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }
        public void Info(string msg, object formatParameter1, object formatParameter2, object formatParameter3)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(String.Format(msg, formatParameter1, formatParameter2, formatParameter3), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }
        public void Info(string msg, object formatParameter1, object formatParameter2, object formatParameter3, object formatParameter4)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Info(String.Format(msg, formatParameter1, formatParameter2, formatParameter3, formatParameter4), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }
        /// <summary>
        /// Trace overloads use Log_Trace rather than Log_Info. Everything else matches the Info
        /// overloads.
        /// </summary>
        public void Trace(string msg)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Trace(msg, "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }
        public void Trace(string msg, object formatParameter)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Trace(String.Format(msg, formatParameter), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }
        public void Trace(string msg, object formatParameter1, object formatParameter2)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Trace(String.Format(msg, formatParameter1, formatParameter2), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }
        public void Trace(string msg, object formatParameter1, object formatParameter2, object formatParameter3)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Trace(String.Format(msg, formatParameter1, formatParameter2, formatParameter3), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }
        public void Trace(string msg, object formatParameter1, object formatParameter2, object formatParameter3, object formatParameter4)
        {
            (new Sylenix.Utils.Logger("CodeMeterTools.Logger")).Log_Trace(String.Format(msg, formatParameter1, formatParameter2, formatParameter3, formatParameter4), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }

    }
    public class LogManager
    {
        /// <summary>
        /// Returns a new Logger on every call. It does not look up or cache a logger per calling
        /// class.
        /// </summary>
        public static Logger GetCurrentClassLogger()
        {
            return new Logger();
        }
    }

#endregion

    
    /// <summary>
    /// Contains all information about a user license.
    /// </summary>
    /// <seealso cref="CmAccess.getUserLicenseInformationList"/>
    /// <seealso cref="MeteringInfo"/>
    [System.Diagnostics.DebuggerDisplay("{ProductName}")]
    public class UserLicenseInformation
    {
        #region private

        /// <summary>
        /// Starts with an instance so ProductCode and ProductItemReference can be read and written
        /// right after construction.
        /// </summary>
        private LicenseIdentifier licenseID = new LicenseIdentifier();
        private string ticketID;
        private uint featureMap;
        private string productName;
        /// <summary>
        /// Stays null until Data is first read.
        /// </summary>
        private System.Collections.Generic.List<EntryData> data;
        private uint unitCounter;
        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue. Callers that treat an unset expiry as
        /// "never expires" have to test for that value.
        /// </summary>
        private System.DateTime expirationTime;
        private System.DateTime maintenancePeriodStart;
        private System.DateTime maintenancePeriodEnd;
        private System.DateTime activationTime;
        private uint licenseQuantity;
        #endregion
        #region public

        /// <summary>
        /// Gets or sets the ticket ID of this license.
        /// </summary>
        public System.String TicketID
        {
            get
            {
                return ticketID;
            }
            set
            {
                ticketID = value;
            }
        }

        /// <summary>
        /// Gets or sets the ProductCode identifying a specific product in the range from 1(0x01) to 67108863(0x3FFFFFF). Products on the same CmContainer may have the same ProductCode.
        /// </summary>
        public uint ProductCode
        {
            get
            {
                // Reads through LicenseID. If LicenseID was set to null, this throws
                // NullReferenceException.
                return (uint)LicenseID.ProductCode;
            }
            set
            {
                // Writes into the shared LicenseIdentifier instance. Anyone holding the same
                // LicenseID object sees the change.
                LicenseID.ProductCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the ProductItemReference specifying an item like a firmware in the range from 1 to 65535. Items on the same CmContainer must have different ProductItemReferences.
        /// </summary>
        public ushort ProductItemReference
        {
            get
            {
                return LicenseID.ProductItemReference;
            }
            set
            {
                LicenseID.ProductItemReference = value;
            }
        }
        /// <summary>
        /// Gets or sets the LicenseIdentifier identifying a specific product item.
        /// </summary>
        public LicenseIdentifier LicenseID
        {
            // Returns the instance itself, not a copy. Changing it also changes ProductCode and
            // ProductItemReference here.
            get
            {
                return licenseID;
            }
            set
            {
                licenseID = value;
            }
        }

        /// <summary>
        /// Gets or sets the feature map that is a bit map of 32 flags denoting product features. You define what these flags illustrate. For example use them to enable or disable features within an application.
        /// </summary>
        public uint FeatureMap
        {
            get
            {
                return featureMap;
            }
            set
            {
                featureMap = value;
            }
        }

        /// <summary>
        /// Checks if a flag or bit is set in the FeatureMap.
        /// </summary>
        /// <param name="idx">Index of the flag in the range from 0 to 31.</param>
        /// <returns>True means that this flag or bit is set in the FeatureMap.</returns>
        /// <seealso cref="FeatureMap"/>
        public bool FeatureMap_IsBitSet(int idx)
        {
            // Negative indexes return false instead of reaching BitArray, which would throw.
            if (idx < 0)
            {
                return false;
            }
            // The unchecked cast keeps all 32 bits, including bit 31. BitArray puts bit 0 at the
            // least significant bit. For example, FeatureMap 0x5 has indexes 0 and 2 set, and
            // 0x80000000 has only index 31 set.
            System.Collections.BitArray ba = new System.Collections.BitArray(new int[] { (int)FeatureMap });
            // An idx above 31 makes BitArray.Get throw ArgumentOutOfRangeException. Only negative
            // indexes are caught above.
            return ba.Get(idx);
        }

        /// <summary>
        /// Gets or sets the product name for this license.
        /// </summary>
        public System.String ProductName
        {
            get
            {
                return productName;
            }
            set
            {
                productName = value;
            }
        }

        /// <summary>
        /// Gets additional application specific information. EntryData objects are always user defined.
        /// </summary>
        /// <seealso cref="EntryData"/>
        public System.Collections.Generic.List<EntryData> Data
        {
            get
            {
                // Lazy creation means Data never returns null. There is no setter, so entries are
                // added to the returned list.
                if (data == null)
                {
                    // Reading Data from two threads at once can create two lists, and one of them
                    // is lost.
                    data = new System.Collections.Generic.List<EntryData>();
                }
                return data;
            }
        }

        /// <summary>
        /// Gets or sets a value representing the meaning of the license. It's for example possible to limit the amount of days, seconds, or a predefined number the product container was activated.
        /// </summary>
        /// <seealso cref="MeteringInfo"/>
        public uint UnitCounter
        {
            get
            {
                return unitCounter;
            }
            set
            {
                unitCounter = value;
            }
        }

        /// <summary>
        /// Gets or sets the expiration time of the user's license. If the expiration time is not set the license never expires.
        /// </summary>
        /// <seealso cref="MeteringInfo"/>
        public System.DateTime ExpirationTime
        {
            get
            {
                return expirationTime;
            }
            set
            {
                expirationTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the start time of the maintenance period.
        /// </summary>
        public System.DateTime MaintenancePeriodStart
        {
            get
            {
                return maintenancePeriodStart;
            }
            set
            {
                maintenancePeriodStart = value;
            }
        }

        /// <summary>
        /// Gets or sets the end time of the maintenance period.
        /// </summary>
        public System.DateTime MaintenancePeriodEnd
        {
            get
            {
                return maintenancePeriodEnd;
            }
            set
            {
                maintenancePeriodEnd = value;
            }
        }

        /// <summary>
        /// Gets or sets the time when the user license was activated.
        /// </summary>
        /// <seealso cref="MeteringInfo"/>
        public System.DateTime ActivationTime
        {
            get
            {
                return activationTime;
            }
            set
            {
                activationTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the license quantity. Every activated license reduces the license quantity by one. This gives the application the option to limit the amount of license activations.
        /// </summary>
        /// <seealso cref="MeteringInfo"/>
        public uint LicenseQuantity
        {
            get
            {
                return licenseQuantity;
            }
            set
            {
                licenseQuantity = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Contains additional user defined information.
    /// </summary>
    /// <seealso cref="UserLicenseInformation.Data"/>
    public class EntryData
    {
        #region private

        /// <summary>
        /// The ID is set once in the constructor. Nothing in this class checks it for uniqueness,
        /// so Data can hold duplicate IDs.
        /// </summary>
        private uint mId;
        private System.String mValue;
        #endregion
        #region public

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public uint ID
        {
            get
            {
                return mId;
            }
        }

        /// <summary>
        /// Gets the Value.
        /// </summary>
        public System.String Value
        {
            get
            {
                return mValue;
            }
        }
        #endregion
        /// <summary>
        /// Both fields are fixed here and are read-only afterwards. A null value is stored as
        /// given.
        /// </summary>
        public EntryData(uint id, System.String value)
        {
            mId = id;
            mValue = value;
        }
    }

}
