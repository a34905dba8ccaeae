/*
 * Holds values read from the settings file; ProductIDs starts empty and is only filled in place.
 */
using System.Collections.Generic;

namespace telvaVo
{
    public sealed class LicenseCenterSettings
    {
        public bool AccessLan { get; set; }
        public string LanServer { get; set; }
        public List<int> ProductIDs { get; }
        public LicenseCenterSettings() {
            ProductIDs = new List<int>();
        }
    }
}
