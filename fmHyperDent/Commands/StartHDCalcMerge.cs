using fmInterfaceBase.Commands;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Starts Calculation Merge with the parameters collected in mStartParameters (see StartProgram).
    /// </summary>
    public class StartHDCalcMerge : StartProgram
    {
        public StartHDCalcMerge() : base("brasaRio.exe") { }

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("CalcMerge_StartHDCalcMerge", "Calculation Merge ...");
            }
            return mLabel;
        }
    }
}
