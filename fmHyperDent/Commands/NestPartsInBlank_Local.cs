/*
 * Makes the NestPartsInBlank command nest in the local area. The location is set after the base
 * constructor runs, and the base execution check is kept unchanged.
 */
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Views;
using Sylenix.FI;
using Sylenix.FI.Logging;

namespace fmHyperDent.Commands
{
    public sealed class NestPartsInBlank_Local : NestPartsInBlank
    {
        private static LocString mLabel;

        public NestPartsInBlank_Local() : base()
        {
            mNestingLocation = NestingLocation.Local;
        }

        public NestPartsInBlank_Local(bool onlyAutoNest) : base(onlyAutoNest)
        {
            mNestingLocation = NestingLocation.Local;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_PartNesting_Local", "Nest parts in blank - Local area");
            }
            return mLabel;
        }

        /// <summary>
        /// Adds no condition beyond the base check, which it calls by class name because the new
        /// modifier hides it.
        /// </summary>
        public static new bool CanBeExecuted(CommandContext cc)
        {
            if (!NestPartsInBlank.CanBeExecuted(cc))
                return false;

            return true;
        }
    }
}
