/*
 * Makes the NestPartsInBlank command nest in the global area. It also adds a query that reads
 * whether the selected fixture's type asks for automatic nesting.
 */
using System;

using Sylenix.Utils;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Views;
using Sylenix.FI;
using Sylenix.FI.Logging;

namespace fmHyperDent.Commands
{
    public sealed class NestPartsInBlank_Global : NestPartsInBlank
    {
        private static LocString mLabel;

        public NestPartsInBlank_Global() : base()
        {
            mNestingLocation = NestingLocation.Global;
        }

        /// <summary>
        /// onlyAutoNest is passed to the base constructor unchanged; the nesting location is then
        /// set the same way as in the parameterless form.
        /// </summary>
        public NestPartsInBlank_Global(bool onlyAutoNest) : base(onlyAutoNest)
        {
            mNestingLocation = NestingLocation.Global;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_PartNesting_Global", "Nest parts in blank - Global area");
            }
            return mLabel;
        }

        /// <summary>
        /// Hides the base method with new and adds no condition of its own, so it returns exactly
        /// what NestPartsInBlank.CanBeExecuted returns.
        /// </summary>
        public static new bool CanBeExecuted(CommandContext cc)
        {
            if (!NestPartsInBlank.CanBeExecuted(cc))
                return false;

            return true;
        }
        
        /// <summary>
        /// Returns false when any of these is missing: the context, the selected fixture, its type,
        /// the type's properties or the useautonest value. A present value is cast to bool, which
        /// throws if it is not a boxed bool.
        /// </summary>
        public static bool UseAutoNest(CommandContext cc)
        {
            if (cc == null)
                return false;

            Fixture fixture = cc.Fixture_Selected();
            if (fixture != null && fixture.Type != null)
            {
                Sylenix.Dental.Properties prop = fixture.Type.Properties;
                if (prop != null)
                {
                    object vAutoNest = prop.GetValue("useautonest");
                    if (vAutoNest != null)
                        return (bool)vAutoNest;
                }
            }
            return false;
        }
        
    }
}
