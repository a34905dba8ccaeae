/*
 * Declares the license settings an object exposes (time bomb, license count, expiration and
 * maintenance dates, extended protected data, permission and commercial, network and product
 * flags) and two ChangeProperty overloads that apply a property change by name.
 */
using cyteRel;
using cyteRel.ProductStructure;

namespace cyteRel.ProductStructure
{
    public interface ILicenseObject
    {
        bool TimeBomb { get; set; }

        bool LicenseCountUsed { get; set; }

        uint LicenseCount { get; set; }

        LicenseDate LicenseExpirationDate { get; set; }

        LicenseDate LicenseMaintenanceDate { get; set; }

        ExtendedProtectedDataSet EPD { get; set; }

        LicensePermission Permission { get; set; }

        bool IsCommercial { get; set; }

        bool IsNetworkLicence { get; set; }

        bool IsProduct { get; set; }


        void ChangeProperty(string propName, object value);

        void ChangeProperty(string propName, object newValue, object oldValue);
    }
}
