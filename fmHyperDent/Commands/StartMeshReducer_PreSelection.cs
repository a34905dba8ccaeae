/*
 * Opens the single selected free part in the STL Reducer. Execute adds a quoted -path argument
 * built from the part's model path and filename, then lets the base class start the process. It
 * hooks the process's Exited event, which PostExecute unhooks before the base cleanup runs.
 */
using System;

using Sylenix.Dental;
using Sylenix.IPC;
using Sylenix.Utils;

using fmGeo;
using fmInterfaceBase.Commands;
using fmInterfaceBase.PropertyGrid;
using Sylenix.Geo;

namespace fmHyperDent.Commands {
    public sealed class StartMeshReducer_PreSelection : StartMeshReducer {
        public StartMeshReducer_PreSelection() : base() { }

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc) {
            //menu label: Open in STL Reducer ...
            if (mLabel == null) {
                mLabel = new LocString("MeshReducer_MeshReducerDots_PreSelection", "Open in STL Reducer ...");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc) {
            // Enabled only when exactly one free NestedPart is selected.
            return cc.IsExactlyOneFreeObjectSelected<NestedPart>();
        }

        public override bool Execute(CommandContext cc) {
            NestedPart npart = cc.ExactlyOneFreeObjectSelected<NestedPart>();
            if ((npart == null)||(npart.Part == null))
                return false;

            if (mStartParameters.Length > 0)
                mStartParameters.Append(" ");
            mStartParameters.Append("-path:\"");
            // Path and filename are joined with no separator, so the argument names the file only
            // if ModelPath already ends with a directory separator.
            mStartParameters.Append(npart.Part.ModelPath);
            mStartParameters.Append(npart.Part.ModelFilename);
            mStartParameters.Append("\"");

            bool startOK= base.Execute(cc);
            // The handler is attached only when the base class has left a process object in
            // mProcess.
            if(mProcess!=null) {
                mProcess.Exited+= Process_Exited;
            }
            return startOK;
        }

        void Process_Exited(object sender, EventArgs e) {
        }

        public override void PostExecute(CommandContext cc) {
            if(mProcess!=null)
                mProcess.Exited-= Process_Exited;

            base.PostExecute(cc);
        }
    }
}
