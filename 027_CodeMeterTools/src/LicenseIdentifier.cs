/*
 * Holds a license identity as a 32-bit product code paired with a 16-bit product item reference,
 * both settable after construction.
 */
using System;
using System.Resources;
using WibuCmNET;
using System.Windows.Forms;

namespace CodeMeterTools
{
    public class LicenseIdentifier
    {
        /// <summary>
        /// Sets both values to zero, matching a call to the other constructor with 0 and 0.
        /// </summary>
        public LicenseIdentifier()
        {
            ProductCode = 0;
            ProductItemReference = 0;
        }
        public LicenseIdentifier(UInt32 prodcode, UInt16 prodref)
        {
            ProductCode = prodcode;
            ProductItemReference = prodref;
        }
        public UInt32 ProductCode { get; set; }
        public UInt16 ProductItemReference { get; set; }
    }
}
