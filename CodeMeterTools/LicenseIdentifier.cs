/*
 * Holds a product code and a product item reference as settable properties, both zero when created
 * with the parameterless constructor.
 */
using System;

namespace CodeMeterTools
{
    public class LicenseIdentifier
	{
        public LicenseIdentifier()
		{
            ProductCode = 0;
        	ProductItemReference = 0;
		}

        public LicenseIdentifier(uint prodcode, ushort prodref)
        {
            ProductCode = prodcode;
            ProductItemReference = prodref;
        }

        public UInt32 ProductCode { get; set; }
        public UInt16 ProductItemReference { get; set; }
	}
}
