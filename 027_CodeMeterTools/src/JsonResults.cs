/*
 * Field-only classes that Newtonsoft.Json fills from the license server's replies. Every reply
 * type derives from JsonMessage, so each carries a ReturnMessage beside its own Result.
 * Deserialization maps JSON members to fields by name, matching case-insensitively by default, and
 * fields absent from a reply keep their default values.
 */
using System;

namespace CodeMeterTools
{
    #region JsonMessage and ReturnMessage
    public class JsonMessage
    {
        /// <summary>
        /// SendReceipt logs ReturnMessage.ErrorText when a confirmation reply reports Status false.
        /// </summary>
        public JsonReturnMessage ReturnMessage;
    }

    public class JsonReturnMessage
    {
        public int ReturnCode;
        public string ErrorText;
        public string Application;
        public string Function;
        public string Version;
    }

    #endregion

    public class JsonGetTicketInformation : JsonMessage
    {
        public JsonGetTicketInformationResult Result;
    }

    public class JsonGetTicketInformationResult
    {
        public string TicketIdentification;
        public string CustomerIdentification;
        public string ClientIdentification;
        public string CreationDate;
        public bool TempBlocked;
        public string OrderIdentification;
        public long OrderId;
        public JsonTicketLicense[] TicketLicense;
        public Int32 TicketLicenseCount;
    }

    public class JsonTicketLicense
    {
        public Int32 TicketLicenseId;
        public string Name;
        public string ItemIdentification;
        public bool ReturnAllowed;
        public string ReturnType;
        public bool SplitAllowed;
        public string ActivationType;
        public Int32 ActivationCountCurrent;
        public string NextActivation;
        public JsonLicensingSystem[] LicensingSystem;
        public JsonActivation[] Activation;
        public Int32 SplitLicenseQuantity;
        public bool LicensingSystemSwitchAllowed;
        public bool CanBeActivated;

        public string ProductCode;
        public string ProductText;
        public string Coli;
    }

    public class JsonLicensingSystem
    {
        public Int32 Id;
        public string Name;
        public uint FirmCode;
        public Int32 ActivationCountMax;
        public string TelephoneId;
        public Int32 ActivationCountCurrent;
        public JsonActivationScheme[] ActivationScheme;
        public string CanBeActivated;
    }

    public class JsonActivationScheme
    {
        public string Name;
        public string CmActId;
        public string ActivationMethod;
        public string[] OperatingSystem;
    }


    public class JsonActivation
    {
        public Int32 ActivationId;
        public string ActivationStatus;
        public string CmBoxSerial;
        public string Comment;
        public Int64 FirmCode;
        public string ActivationDate;
        public string Kind;
    }

    /// <summary>
    /// GetPendingUpdateContext deserializes its reply into this type and returns
    /// Result.UpdateContext.
    /// </summary>
    public class JsonGetLicenses : JsonMessage
    {
        public JsonGetLicensesResult Result;
    }

    public class JsonGetLicensesResult
    {
        public string UpdateContext;
        public string Md5;
        public uint Length;
    }

    /// <summary>
    /// Holds the same fields as JsonGetLicensesResult in a different order; field order has no
    /// effect on deserialization.
    /// </summary>
    public class JsonReturnLicenses : JsonMessage
    {
        public JsonReturnLicensesResult Result;
    }

    public class JsonReturnLicensesResult
    {
        public string UpdateContext;
        public uint Length;
        public string Md5;
    }

    /// <summary>
    /// SendReceipt parses confirmations into this type. A missing Result throws there and is
    /// caught, and a false Status is logged.
    /// </summary>
    public class JsonConfirmLicenseUpdate : JsonMessage
    {
        public JsonConfirmLicenseUpdateResult Result;
    }

    public class JsonConfirmLicenseUpdateResult
    {
        public bool Status;
    }
}
