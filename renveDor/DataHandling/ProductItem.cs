/*
 * Builds bindable list items for licensed products read from connected dongles and for single
 * license tickets. CyteRelItem.CurrentCyteRels queries local dongles and then network dongles on
 * each read, and keeps only licenses flagged as main products. CheckBaseProductMapping merges that
 * list with the ';'-separated "baseproduct" application setting and writes a new value back.
 * TicketData wraps one UserLicenseInformation and turns its feature bits, product code, dates and
 * ticket ID into display strings, status images and colors. When no license object was given, it
 * falls back to an empty one so that its getters still return values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CodeMeterTools;
using zalviNor.DataBinding;

namespace renveDor.DataHandling
{
    /// <summary>
    /// One main-product license found on a dongle; Checked starts false, so new items begin
    /// unselected in checkable lists.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Name}")]
    public sealed class CyteRelItem : CheckableDataItem
    {
        /// <summary>
        /// ClassName is resolved from Class only in the constructor, so assigning Class later
        /// leaves ClassName unchanged.
        /// </summary>
        public int Class { get; set; }
        public string ClassName { get; set; }
        public string Name { get; set; }
        public uint ProductCode { get; }
        /// <summary>
        /// Takes the upper 16 bits of ProductCode; for example ProductCode 0x00030005 gives 3.
        /// </summary>
        public uint ProductID { get { return (ushort)(ProductCode >> 16); } }

        public CyteRelItem(int _class, string _name, uint _productCode)
        {
            Checked = false;
            Class = _class;
            Name = _name;
            ProductCode = _productCode;
            ClassName = ProductStructure.GetInstance().GetProductClassNameFromID(_class);
        }

        /// <summary>
        /// Every read queries the dongles again and returns a new list, so reading it twice costs
        /// two queries. Local results come first and network results after them, and duplicates are
        /// not merged.
        /// </summary>
        public static List<CyteRelItem> CurrentCyteRels
        {
            get
            {
                List<CyteRelItem> products = new List<CyteRelItem>();

                bool isLan; string serverIP;
                // The LAN flag and server address come from the global settings and decide how the
                // network dongles are reached below.
                Globals.GetInstance().GetLanProperties(out isLan, out serverIP);

                // Either output array may be null, and each one is checked before it is used.
                CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(isLan, serverIP, out string[] serialList, out string[] networkSerialList);

                if (serialList != null)
                {
                    foreach (string serial in serialList)
                    {
                        if (string.IsNullOrEmpty(serial)) { continue; }

                        // Local dongles are read with the overload that takes no server address.
                        CMTools_ExternAPI.ReadLicenseInfosFromDongle(serial, CodeMeterTools.Globals.FM_FirmCode, out System.Collections.Generic.List<UserLicenseInformation> licInfoList);

                        if (licInfoList != null)
                        {
                            foreach (UserLicenseInformation licInfo in licInfoList)
                            {
                                if (licInfo == null) { continue; }
                                // Licenses whose feature map does not mark a main product are
                                // skipped, so add-on licenses never appear in the list.
                                if (!landaRex.LicensingUtil.GetIsMainProduct(licInfo.FeatureMap)) { continue; }

                                int[] digits = landaRex.MathUtil.GetDigitsFromInteger((int)(ushort)((licInfo.ProductCode >> 16)));
                                // The class is the first element of the digit array computed from
                                // the upper 16 bits of the product code, or 0 when the helper
                                // returns null or an empty array.
                                int _class = digits != null && digits.Length > 0 ? digits[0] : 0;

                                products.Add(new CyteRelItem(_class, licInfo.ProductName, licInfo.ProductCode));
                            }
                        }
                    }
                }


                if (networkSerialList != null)
                {
                    foreach (string serial in networkSerialList)
                    {
                        if (string.IsNullOrEmpty(serial)) { continue; }

                        // Network dongles use the overload that is given true and the server
                        // address from the LAN settings.
                        CMTools_ExternAPI.ReadLicenseInfosFromDongle(serial, CodeMeterTools.Globals.FM_FirmCode, true, serverIP,out System.Collections.Generic.List<UserLicenseInformation> licInfoList);

                        if (licInfoList != null)
                        {
                            foreach (UserLicenseInformation licInfo in licInfoList)
                            {
                                if (licInfo == null) { continue; }
                                if (!landaRex.LicensingUtil.GetIsMainProduct(licInfo.FeatureMap)) { continue; }

                                int[] digits = landaRex.MathUtil.GetDigitsFromInteger((int)(ushort)((licInfo.ProductCode >> 16)));
                                int _class = digits != null && digits.Length > 0 ? digits[0] : 0;

                                products.Add(new CyteRelItem(_class, licInfo.ProductName, licInfo.ProductCode));
                            }
                        }
                    }
                }

                return products;
            }
        }

        /// <summary>
        /// Rebuilds the "baseproduct" setting, which maps each product class to one product ID,
        /// from the stored value and the licenses found now. It does nothing when
        /// AppSettings.Instance is null. Any exception is shown in an error message box and is not
        /// passed on to the caller.
        /// </summary>
        public static void CheckBaseProductMapping()
        {
            try
            {
                if (Settings.AppSettings.Instance != null)
                {
                    Dictionary<uint, uint> baseProducts = new Dictionary<uint, uint>();
                    // A missing setting is treated as an empty string, so the parsing loop below
                    // simply finds no entries.
                    string baseproduct = (Settings.AppSettings.Instance.Get("baseproduct")); if (baseproduct == null) { baseproduct = string.Empty; }
                    string[] baseProductArr = landaRex.StringUtil.SeperateString(baseproduct, ';');
                    if (baseProductArr != null)
                    {
                        foreach (string baseProduct in baseProductArr)
                        {
                            if (string.IsNullOrEmpty(baseProduct)) { continue; }

                            // The first character is parsed as the base ID and the whole entry as
                            // the product ID; for example "305" gives base 3 and product 305. An
                            // entry that does not parse keeps 0 for that part.
                            string baseStr = new string(baseProduct.Length > 0 ? baseProduct[0] : '0', 1);
                            uint baseId = 0; uint tempId;
                            if (uint.TryParse(baseStr, out tempId))
                            {
                                baseId = tempId;
                            }
                            uint productId = 0;
                            if (uint.TryParse(baseProduct, out tempId))
                            {
                                productId = tempId;
                            }

                            // When several stored entries share a base ID, the first one is kept
                            // and the later ones are ignored.
                            if (!baseProducts.ContainsKey(baseId)) { baseProducts.Add(baseId, productId); }
                        }
                    }

                    Dictionary<uint, uint> customBaseProducts = new Dictionary<uint, uint>();

                    // The dongles are queried once here, and both passes below use this same list.
                    List<CyteRelItem> productInfos = CurrentCyteRels;
                    if (productInfos != null && productInfos.Count > 0)
                    {
                        foreach (CyteRelItem productInfo in productInfos)
                        {
                            if (productInfo == null) { continue; }

                            uint baseId = (uint)productInfo.Class;
                            // A class not yet in the mapping is added with this product's ID.
                            if (!baseProducts.ContainsKey(baseId))
                            {
                                baseProducts.Add(baseId, productInfo.ProductID);
                            }
                            else
                            {
                                // When the class is already present and this product's ID appears
                                // as any value in the mapping, the class moves to
                                // customBaseProducts. The empty catch discards the duplicate-key
                                // error from a second add for the same base ID.
                                if (baseProducts.ContainsValue(productInfo.ProductID))
                                {
                                    baseProducts.Remove(baseId);
                                    try
                                    {
                                        customBaseProducts.Add(baseId, productInfo.ProductID);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }

                    // Second pass: each class that still has no custom entry gets the ID of its
                    // first product in list order.
                    if (productInfos != null && productInfos.Count > 0)
                    {
                        foreach (CyteRelItem productInfo in productInfos)
                        {
                            if (productInfo == null) { continue; }

                            uint baseId = (uint)productInfo.Class;
                            if (!customBaseProducts.ContainsKey(baseId))
                            {
                                customBaseProducts.Add(baseId, productInfo.ProductID);
                            }
                        }
                    }

                    // Only the customBaseProducts values are saved, each one followed by ';', so
                    // the stored string ends with a separator.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    if (customBaseProducts.Values != null)
                    {
                        foreach (uint val in customBaseProducts.Values)
                        {
                            sb.Append(val);
                            sb.Append(';');
                        }
                    }

                    // The new value is saved at once; when no products were found, an empty string
                    // is written.
                    Settings.AppSettings.Instance.Set("baseproduct", sb.ToString());
                    Settings.AppSettings.Instance.Save();
                }
            }
            catch (Exception ex)
            {
                InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InfoBox.InformationBoxButtons.Ok, InfoBox.InformationBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// Display wrapper for one license ticket; the constructor copies the permissions, network
    /// quantity and extra data entries into strings once, and the other members read the wrapped
    /// license on demand.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ProductName}")]
    public sealed class TicketData : CheckableDataItem
    {
        /// <summary>
        /// Date properties treat a year at or below these limits as "no date set".
        /// </summary>
        public const int MinActivationYear = 2000;
        public const int MinExpirationYear = 2000;
        public const int MinMaintenanceYear = 2000;

        /// <summary>
        /// Shared public format with day-month-year order and dash separators.
        /// </summary>
        public static DateTimeFormatInfo DateTimeFormat = new DateTimeFormatInfo
        {
            ShortDatePattern = "dd-MM-yyyy",
            DateSeparator = "-",
        };

        /// <summary>
        /// Stays null when the constructor gets null; members read it through LicInfo, which then
        /// creates an empty placeholder.
        /// </summary>
        private UserLicenseInformation mLicInfo;

        /// <summary>
        /// Filled from license data entries with specific IDs; each one stays empty when no entry
        /// matches.
        /// </summary>
        public string EPD0 { get; set; } = string.Empty;
        public string EPD1 { get; set; } = string.Empty;
        public string EPD2 { get; set; } = string.Empty;

        /// <summary>
        /// With a null license the constructor returns early, leaving Permissions, Network and the
        /// EPD fields empty.
        /// </summary>
        public TicketData(UserLicenseInformation licInfo)
        {
            if (licInfo == null) { return; }

            mLicInfo = licInfo;

            uint featureMap = mLicInfo.FeatureMap;

            // Permissions is built from letters in r, w, x order; for example read and execute
            // rights give "rx".
            StringBuilder sb = new StringBuilder();
            if (landaRex.LicensingUtil.GetHasReadPermission(featureMap)) { sb.Append("r"); }
            if (landaRex.LicensingUtil.GetHasWritePermission(featureMap)) { sb.Append("w"); }
            if (landaRex.LicensingUtil.GetHasExecutePermission(featureMap)) { sb.Append("x"); }

            Permissions = sb.ToString();

            // Network stays empty unless the license is a network license; a quantity of 5 gives
            // "n:5".
            if (landaRex.LicensingUtil.GetIsNetworkLicense(featureMap))
            {
                Network = "n:" + mLicInfo.LicenseQuantity.ToString();
            }

            if (mLicInfo.Data == null) { return; }
            foreach (EntryData entry in mLicInfo.Data)
            {
                if (entry == null) { continue; }
                // When several entries share an ID, the last one in the list wins.
                if (entry.ID == 64u) { EPD0 = entry.Value; }
                if (entry.ID == 65600u) { EPD1 = entry.Value; }
                if (entry.ID == 131136u) { EPD2 = entry.Value; }
            }
        }
        /// <summary>
        /// Only this constructor sets TicketUpdate; the other leaves it at the enum's default
        /// value.
        /// </summary>
        public TicketData(UserLicenseInformation licInfo, CMTools_ExternAPI.eTicketUpdate ticketUpdate) : this(licInfo)
        {
            mLicInfo = licInfo;
            TicketUpdate = ticketUpdate;
        }

        /// <summary>
        /// Formats the date with the current culture's short date pattern, or returns "None" when
        /// it is not set.
        /// </summary>
        public string ActivationDate
        {
            get
            {
                DateTime activationTime = LicInfo.ActivationTime;
                if (activationTime.Year > MinActivationYear) { return activationTime.ToShortDateString(); }
                return "None";
            }
        }
        /// <summary>
        /// Returns empty when the date is not set. Otherwise the date is converted by the
        /// invariant-calendar helper and placed into the localized "Server date: [date]" template.
        /// </summary>
        public string ActivationDateInvariant
        {
            get
            {
                DateTime activationTime = LicInfo.ActivationTime;
                if (activationTime.Year <= MinActivationYear) { return string.Empty; }

                DateTime invActivationTime = landaRex.ConverterUtil.DateTimeToInvariantCalendar(activationTime);

                Sylenix.Utils.LocString locString = new Sylenix.Utils.LocString("LicCenter_ServerDate", "Server date: [date]");
                locString.InsertParameter("date", invActivationTime.ToShortDateString());

                return locString.GetString();
            }
        }
        /// <summary>
        /// Lists the indices of the true positions in the bit array that the helper builds from
        /// FeatureMap, joined by ';'. The result is empty when no bit is set or when the helper
        /// returns null.
        /// </summary>
        public string DisplayFeatureMap
        {
            get
            {
                if (LicInfo != null)
                {
                    System.Collections.BitArray bits = landaRex.ConverterUtil.IntToBits((int)FeatureMap);
                    if (bits != null)
                    {
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < bits.Count; i++)
                        {
                            if (bits[i])
                            {
                                if (sb.Length > 0) { sb.Append(";"); }
                                sb.Append(i.ToString());
                            }
                        }

                        return sb.ToString();
                    }
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// Shows the upper 16 bits and the lower 16 bits joined by '_', or only the lower part when
        /// the upper part is 0. For example, 0x00030005 gives "3_5" and 0x00000005 gives "5".
        /// </summary>
        public string DisplayProductCode
        {
            get
            {
                int context = (ushort)(ProductCode >> 16);
                int id = (ushort)(ProductCode);
                if (context > 0) { return context.ToString() + "_" + id.ToString(); }
                return id.ToString();
            }
        }
        /// <summary>
        /// Returns "None" instead of a date when the year is at or below MinExpirationYear.
        /// </summary>
        public string ExpirationDate
        {
            get
            {
                DateTime expirationTime = LicInfo.ExpirationTime;
                if (expirationTime.Year > MinExpirationYear) { return expirationTime.ToShortDateString(); }
                return "None";
            }
        }
        /// <summary>
        /// Uses the same year test as ExpirationDate, so the two always agree on whether a date
        /// exists.
        /// </summary>
        public bool ExpirationDateExists { get { return LicInfo.ExpirationTime.Year > MinExpirationYear; } }
        /// <summary>
        /// Works like ActivationDateInvariant, but for the expiration date.
        /// </summary>
        public string ExpirationDateInvariant
        {
            get
            {
                DateTime expirationTime = LicInfo.ExpirationTime;
                if (expirationTime.Year <= MinExpirationYear) { return string.Empty; }

                DateTime invExpirationTime = landaRex.ConverterUtil.DateTimeToInvariantCalendar(expirationTime);

                Sylenix.Utils.LocString locString = new Sylenix.Utils.LocString("LicCenter_ServerDate", "Server date: [date]");
                locString.InsertParameter("date", invExpirationTime.ToShortDateString());

                return locString.GetString();
            }
        }
        /// <summary>
        /// Picks a status image by comparing the expiration date with today. A date today or later
        /// shows accept when at least the warning threshold of days remains, and warning otherwise.
        /// A past date shows accept when its year marks "no expiration", and delete otherwise.
        /// </summary>
        public System.Windows.Media.ImageSource ExpirationDateValidImage
        {
            get
            {
                DateTimeFormatInfo format = new DateTimeFormatInfo
                {
                    ShortDatePattern = "dd-MM-yyyy",
                    DateSeparator = "-",
                };

                DateTime expDate = Convert.ToDateTime(LicInfo.ExpirationTime, format);
                if (expDate.Date >= DateTime.Now.Date)
                {
                    // The threshold is the user setting "expWarnDays", with 14 days when it is not
                    // set.
                    int thres = zalviNor.Settings.UserActionRecordings.GetAsInt("expWarnDays", 14);

                    // With 10 days left and the default threshold of 14 the result is warning. A
                    // ticket that expires today gives 0 days, so it shows warning unless the
                    // threshold is 0 or less.
                    int diffDays = (int)(expDate.Date - DateTime.Now.Date).TotalDays;
                    if (diffDays >= thres)
                    {
                        return zalviNor.Converter.ImageConverter.ConvertImage("accept_24");
                    }
                    else
                    {
                        return zalviNor.Converter.ImageConverter.ConvertImage("warning_24");
                    }
                }
                else
                {
                    // A date in the past whose year is at or below MinExpirationYear means no
                    // expiration was set, so it counts as valid.
                    if (expDate.Date.Year <= MinExpirationYear)
                    {
                        return zalviNor.Converter.ImageConverter.ConvertImage("accept_24");
                    }
                    else
                    {
                        return zalviNor.Converter.ImageConverter.ConvertImage("delete_24");
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same decision as ExpirationDateValidImage but returns the negative-styled
        /// images, so changes to the rules must be made in both.
        /// </summary>
        public System.Windows.Media.ImageSource ExpirationDateValidNegImage
        {
            get
            {
                DateTimeFormatInfo format = new DateTimeFormatInfo
                {
                    ShortDatePattern = "dd-MM-yyyy",
                    DateSeparator = "-",
                };

                DateTime expDate = Convert.ToDateTime(LicInfo.ExpirationTime, format);
                if (expDate.Date >= DateTime.Now.Date)
                {
                    int thres = zalviNor.Settings.UserActionRecordings.GetAsInt("expWarnDays", 14);

                    int diffDays = (int)(expDate.Date - DateTime.Now.Date).TotalDays;
                    if (diffDays >= thres)
                    {
                        return zalviNor.Converter.ImageConverter.ConvertImage("accept_neg_24");
                    }
                    else
                    {
                        return zalviNor.Converter.ImageConverter.ConvertImage("warning_neg_24");
                    }
                }
                else
                {
                    if (expDate.Date.Year <= MinExpirationYear)
                    {
                        return zalviNor.Converter.ImageConverter.ConvertImage("accept_neg_24");
                    }
                    else
                    {
                        return zalviNor.Converter.ImageConverter.ConvertImage("delete_neg_24");
                    }
                }
            }
        }
        /// <summary>
        /// Reads the feature bits of the wrapped license, or of the empty placeholder when none was
        /// given.
        /// </summary>
        public uint FeatureMap { get { return LicInfo?.FeatureMap ?? 0; } }
        /// <summary>
        /// Returns the error color when the ticket ID is null or empty, and transparent otherwise.
        /// </summary>
        public System.Windows.Media.SolidColorBrush HighlightColor
        {
            get
            {
                if (string.IsNullOrEmpty(TicketID))
                {
                    return zalviNor.Controls.UserControls.StatusInfoBar.Color_Error;
                }
                else
                {
                    return System.Windows.Media.Brushes.Transparent;
                }
            }
        }
        public uint LicenseQuantity { get { return LicInfo.LicenseQuantity; } }
        /// <summary>
        /// Creates an empty license object on first access when none was given, so the getters do
        /// not fail. After that, TicketID writes go into this placeholder.
        /// </summary>
        private UserLicenseInformation LicInfo
        {
            get
            {
                if (mLicInfo == null) { mLicInfo = new UserLicenseInformation(); }
                return mLicInfo;
            }
        }
        /// <summary>
        /// Unlike the activation and expiration dates, an unset maintenance date gives an empty
        /// string rather than "None".
        /// </summary>
        public string MaintenanceDate
        {
            get
            {
                DateTime maintenanceTime = LicInfo.MaintenancePeriodEnd;
                if (maintenanceTime.Year <= MinMaintenanceYear) { return string.Empty; }
                return maintenanceTime.ToShortDateString();
            }
        }
        /// <summary>
        /// Uses the same year test as MaintenanceDate.
        /// </summary>
        public bool MaintenanceDateExists { get { return LicInfo.MaintenancePeriodEnd.Year > MinMaintenanceYear; } }
        /// <summary>
        /// Works like the other invariant date properties, but for the end of the maintenance
        /// period.
        /// </summary>
        public string MaintenanceDateInvariant
        {
            get
            {
                DateTime maintenanceTime = LicInfo.MaintenancePeriodEnd;
                if (maintenanceTime.Year <= MinMaintenanceYear) { return string.Empty; }

                DateTime invMaintenanceTime = landaRex.ConverterUtil.DateTimeToInvariantCalendar(maintenanceTime);

                Sylenix.Utils.LocString locString = new Sylenix.Utils.LocString("LicCenter_ServerDate", "Server date: [date]");
                locString.InsertParameter("date", invMaintenanceTime.ToShortDateString());

                return locString.GetString();
            }
        }
        public string Network { get; set; } = string.Empty;
        public string Permissions { get; set; } = string.Empty;
        public uint ProductCode { get { return LicInfo.ProductCode; } }
        /// <summary>
        /// Same derivation as CyteRelItem.ProductID.
        /// </summary>
        public uint ProductContext { get { return (ushort)(ProductCode >> 16); } }
        public string ProductName { get { return LicInfo.ProductName; } }
        /// <summary>
        /// Returns the ticket ID, so grouping by this property groups tickets by ID.
        /// </summary>
        public string TicketGroup { get { return TicketID; } }
        /// <summary>
        /// The setter writes straight into the wrapped license object held by this item.
        /// </summary>
        public string TicketID { get { return LicInfo.TicketID; } set { LicInfo.TicketID = value; } }
        public CMTools_ExternAPI.eTicketUpdate TicketUpdate { get; }
        /// <summary>
        /// Exposes TicketUpdate as its underlying integer value.
        /// </summary>
        public int UpdateID { get { return (int)TicketUpdate; } }
        public uint Units { get { return LicInfo.UnitCounter; } }
        /// <summary>
        /// Follows the same rule as HighlightColor, but returns the warning color.
        /// </summary>
        public System.Windows.Media.SolidColorBrush WarningColor
        {
            get
            {
                if (string.IsNullOrEmpty(TicketID))
                {
                    return zalviNor.Controls.UserControls.StatusInfoBar.Color_Warning;
                }
                else
                {
                    return System.Windows.Media.Brushes.Transparent;
                }
            }
        }
        /// <summary>
        /// Returns the localized "Ticket ID is missing!" text only when the ticket ID is null or
        /// empty.
        /// </summary>
        public string WarningText
        {
            get
            {
                if (string.IsNullOrEmpty(TicketID))
                {
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("LicCenter_Error_...", "Ticket ID is missing!");
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The two image properties are computed on every read from the current day and a user
        /// setting, so a caller must call this to make bound views read them again.
        /// </summary>
        public void RaiseExpirationDateChanged()
        {
            this.OnPropertyChanged(nameof(ExpirationDateValidImage));
            this.OnPropertyChanged(nameof(ExpirationDateValidNegImage));
        }
    }
}
