using fmInterfaceBase.Commands;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Starts the STL reducer with the parameters collected in mStartParameters (see StartProgram).
    /// </summary>
    public class StartMeshReducer : StartProgram
    {
        public StartMeshReducer() : base("fmMeshReducer.exe") { }

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("MeshReducer_MeshReducerDots", "STL Reducer ...");
            }
            return mLabel;
        }
    }
}
