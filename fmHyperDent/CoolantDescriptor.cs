/*
 * Lazily builds and caches two shared lists of coolant choices, each pairing an integer value with
 * a localizable label (a resource key plus fallback text). CoolantItems holds an "Off" entry with
 * value 0 and nine numbered entries, while JobCoolantItems has the same entries preceded by a -1
 * entry labelled "From general settings". UICoolantEditor reads JobCoolantItems and matches its
 * entries to list rows by label text.
 */
using System.Collections.Generic;
using Sylenix.Utils;
using Sylenix.Dental;

namespace fmHyperDent
{
    public static class CoolantDescriptor
    {
        /// <summary>
        /// Cache for CoolantItems; stays null until the property is first read.
        /// </summary>
        private static List<EnumItem>? sCoolantItems = null;
        /// <summary>
        /// Cache for JobCoolantItems, filled on first read in the same way.
        /// </summary>
        private static List<EnumItem>? sJobCoolantItems = null;
        public static List<EnumItem> CoolantItems
        {
            get
            {
                // Only the first read builds the list. Every later read returns the same instance,
                // so any caller that changes it changes it for all callers.
                if (sCoolantItems is null)
                {
                    sCoolantItems = new List<EnumItem>
                    {
                        new EnumItem(0, new LocString("P.coolant0", "Off")),
                        new EnumItem(1, new LocString("P.coolant1", "1")),
                        new EnumItem(3, new LocString("P.coolant2", "2")),
                        new EnumItem(8, new LocString("P.coolant3", "3")),
                        new EnumItem(16, new LocString("P.coolant4", "4")),
                        new EnumItem(32, new LocString("P.coolant5", "5")),
                        new EnumItem(64, new LocString("P.coolant6", "6")),
                        new EnumItem(128, new LocString("P.coolant7", "7")),
                        new EnumItem(256, new LocString("P.coolant8", "8")),
                        new EnumItem(512, new LocString("P.coolant9", "9")),
                    };
                }
                return sCoolantItems;
            }
        }
        public static List<EnumItem> JobCoolantItems
        {
            get
            {
                if (sJobCoolantItems is null)
                {
                    // The -1 entry comes first, so index 0 is the only position that differs from
                    // CoolantItems.
                    sJobCoolantItems = new List<EnumItem>
                    {
                        new EnumItem(-1, new LocString("TP_coolantFromSettings", "From general settings")),
                        new EnumItem(0, new LocString("P.coolant0", "Off")),
                        new EnumItem(1, new LocString("P.coolant1", "1")),
                        new EnumItem(3, new LocString("P.coolant2", "2")),
                        new EnumItem(8, new LocString("P.coolant3", "3")),
                        new EnumItem(16, new LocString("P.coolant4", "4")),
                        new EnumItem(32, new LocString("P.coolant5", "5")),
                        new EnumItem(64, new LocString("P.coolant6", "6")),
                        new EnumItem(128, new LocString("P.coolant7", "7")),
                        new EnumItem(256, new LocString("P.coolant8", "8")),
                        new EnumItem(512, new LocString("P.coolant9", "9")),
                    };
                }
                return sJobCoolantItems;
            }
        }
    }
}
