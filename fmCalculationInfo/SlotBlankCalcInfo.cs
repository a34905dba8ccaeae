/*
 * Pairs fixture slots with the blanks placed in them and exposes the blank's details as display
 * strings. GenerateSlotBlanks is the only way to build a pair, because the constructor is private.
 * It walks the slot list and looks up the matching blank for each slot by index. The string
 * properties then read through the stored pair, giving an empty string when a part is missing and
 * formatting numeric heights with CultureUtil.
 */
using System;
using System.Collections.Generic;

using landaRex;
using fmGeo.Misc;

namespace fmCalculationInfo
{
    /// <summary>
    /// stores a pair of FixtureSlotCalcInfo and BlankCalcInfo
    /// </summary>
    public class SlotBlankCalcInfo
    {
        /// <summary>
        /// Set once in the constructor and never reassigned; the read-only properties below expose
        /// these two references.
        /// </summary>
        private FixtureSlotCalcInfo mFixtureSlotCalcInfo = null;        
        private BlankCalcInfo mBlankCalcInfo = null;

        public FixtureSlotCalcInfo FixtureSlotCalcInfo { get { return mFixtureSlotCalcInfo; } }
        public BlankCalcInfo BlankCalcInfo { get { return mBlankCalcInfo; } }

        public string SlotName
        {
            get
            {
                // Pairs built by GenerateSlotBlanks always hold non-null parts. The null checks in
                // these getters keep each property returning an empty string instead of throwing.
                if (this.FixtureSlotCalcInfo == null)
                    return String.Empty;
                return this.FixtureSlotCalcInfo.Name;
            }
        }

        public string BlankName
        {
            get
            {
                if (this.BlankCalcInfo == null)
                    return String.Empty;
                return this.BlankCalcInfo.Name;
            }
        }

        public string Charge
        {
            get
            {
                if (this.BlankCalcInfo == null)
                    return String.Empty;
                return this.BlankCalcInfo.Charge; 
            }
        }

        public string ExternalID
        {
            get
            {
                if (this.BlankCalcInfo == null)
                    return String.Empty;
                return this.BlankCalcInfo.ExternalID; 
            }
        }

        public string TypeName
        {
            get
            {
                if (this.BlankCalcInfo == null)
                    return String.Empty;
                return this.BlankCalcInfo.TypeName; 
            }
        }

        public string GeoTypeName
        {
            get
            {
                if (this.BlankCalcInfo == null)
                    return String.Empty;
                return this.BlankCalcInfo.GeoTypeName; 
            }
        }

        public string MaterialName
        {
            get
            {
                if (this.BlankCalcInfo == null)
                    return String.Empty;
                return this.BlankCalcInfo.MaterialName;
            }
        }

        public string Height
        {
            get
            {
                if (this.BlankCalcInfo == null)
                    return String.Empty;
                // The height is formatted by CultureUtil.FormatDecimalNumber with 3 passed as its
                // precision argument, and NominalHeight uses the same call.
                return CultureUtil.FormatDecimalNumber(this.BlankCalcInfo.Height, 3);
            }
        }

        public string NominalHeight
        {
            get
            {
                if (this.BlankCalcInfo == null)
                    return String.Empty;
                return CultureUtil.FormatDecimalNumber(this.BlankCalcInfo.NominalHeight, 3);
            }
        }

        private SlotBlankCalcInfo(FixtureSlotCalcInfo fixtureSlot, BlankCalcInfo blank)
        {
            mFixtureSlotCalcInfo = fixtureSlot;
            mBlankCalcInfo = blank;
        }

        /// <summary>
        /// Returns one pair per slot that has a matching blank, in the order of the slot list. A
        /// null list on either side yields an empty list, and null entries are skipped. Example:
        /// slots with Index 1, 2, 3 and blanks with FixtureSlotIndex 2, 2, 3 give two pairs, slot 2
        /// with the first of its blanks and slot 3 with its blank. Slot 1 has no blank and is left
        /// out.
        /// </summary>
        public static List<SlotBlankCalcInfo> GenerateSlotBlanks(
            List<FixtureSlotCalcInfo> fixtureSlots, 
            List<BlankCalcInfo> blanks)
        {
            var retval = new List<SlotBlankCalcInfo>();

            if (fixtureSlots == null ||
                blanks == null)
                return retval;

            foreach (var slot in fixtureSlots)
            {
                if (slot == null)
                    continue;

                foreach (var blank in blanks)
                {
                    if (blank == null)
                        continue;

                    // The match links the blank's FixtureSlotIndex to the slot's Index, not to the
                    // slot's position in the list.
                    if (blank.FixtureSlotIndex != slot.Index)
                        continue;

                    retval.Add(new SlotBlankCalcInfo(slot, blank));
                    // Stops at the first matching blank, so any further blanks with the same slot
                    // index are never paired.
                    break;
                }
            }

            return retval;
        }
    }
}
