/*
 * Holds an immutable record of who holds a database lock and since when, the hyperDENTApp
 * application object, and the static hyperDENT facade. The facade's module checks go to the shared
 * Application.Instance. Its launch, cleanup, external-execution and update-path calls are
 * forwarded to hyperDENTApp.Instance. hyperDENTApp passes its parameterless launch on to a native
 * entry point. Its Dispose sends explicit disposal and finalization down separate paths, and both
 * paths end in the base class's Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Sylenix.Utils;
using Sylenix.Dental;
using valmebex;
using fm.project;
using veltezo;

namespace Sylenix.Dental
{
    /// <summary>
    /// The constructor is internal, so only code in this assembly sets the values, and they are
    /// fixed from then on. The type exposes read-only getters only.
    /// </summary>
    public sealed class DatabaseLockInfo
    {
        string mComputername;
        string mUsername;
        /// <summary>
        /// The lock time is kept as a boxed ValueType, so callers cast LockedSince to the concrete
        /// type they expect.
        /// </summary>
        ValueType mLocktime;

        internal DatabaseLockInfo(string cname, string uname, ValueType lt)
        {
            mComputername = cname;
            mUsername     = uname;
            mLocktime     = lt;
        }

        public string Computername {
            get { return mComputername; }
        }
        public string Username {
            get { return mUsername; }
        }
        public ValueType LockedSince {
            get { return mLocktime; }
            
        }
    }

    public sealed class hyperDENTApp : Sylenix.AppBase.Application
    {
        private void Destruct()
        {
        }

        private void FinalizeNative()
        {

        }

        public void LaunchHyperVIEW() {
            global::Module1.hyperDENTApp_LaunchHyperVIEW(false);
            // Keeps this object reachable until the native launch returns, so it cannot be
            // collected during the call.
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block runs base.Dispose(true) even if Destruct throws, so the base
                // class still releases its own state.
                try
                {
                    Destruct();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public sealed class hyperDENT
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CheckModule(string mod, out LocString msg)
        {
            // Forwards the module name and the out message unchanged to the cl check on the shared
            // application instance.
            return Sylenix.AppBase.Application.Instance.cl(mod, out msg);
        }
            
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CheckModule(string mod)
        {
            return Sylenix.AppBase.Application.Instance.cl(mod);
        }

        static uint mLicExpDays = 14;

        public static void LaunchHyperVIEW(string parentDirectory) {
            hyperDENTApp.Instance.LaunchHyperVIEW(parentDirectory);
        }
        public static void LaunchHyperVIEW(NestedPart nestedPart) {
            hyperDENTApp.Instance.LaunchHyperVIEW(nestedPart);
        }
        public static void LaunchHyperVIEW() {
            hyperDENTApp.Instance.LaunchHyperVIEW();
        }
        public static void AutoCleanup() {
            hyperDENTApp.Instance.AutoCleanup();
        }
        public static void ModifyDatabasePassword(string password) { }
        public static void LockDatabase(string name) { }
        [return: MarshalAs(UnmanagedType.U1)] 
        public static bool IsDatabaseLocked() { return true; }
        public static DatabaseLockInfo GetDatabaseLockInfo() { return null; }
        public static void UnlockDatabase() { }
        public static void ExecuteExternalApplication(string filepath, string parameter)
        {
            hyperDENTApp.Instance.ExecuteExternalApplication(filepath, parameter);
        }
        public static string UpdateCenterExePath() { 
            return hyperDENTApp.Instance.UpdateCenterExePath();
        }
    }

    public sealed class ScaleCodeManager { }
            
}
