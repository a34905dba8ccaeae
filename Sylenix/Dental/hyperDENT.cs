/*
 * Groups the hyperDENT application types. DatabaseLockInfo is an immutable record of a computer
 * name, a user name and a lock time. hyperDENTApp is the Application subclass with a
 * LaunchHyperVIEW that calls Module1.aken(false) and the usual two-branch dispose. hyperDENT is a
 * static facade whose methods forward to Application.Instance or hyperDENTApp.Instance.
 */
using Sylenix.AppBase;
using Sylenix.Utils;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed class DatabaseLockInfo
    {
        private string mComputername;
        private string mUsername;
        /// <summary>
        /// Stored as ValueType, so the lock time is boxed and callers must cast LockedSince to its
        /// concrete type.
        /// </summary>
        private ValueType mLocktime;

        /// <summary>
        /// Internal, so only this assembly can create lock info. The three values are kept as
        /// given, nulls included.
        /// </summary>
        internal DatabaseLockInfo(string cname, string uname, ValueType lt)
        {
            this.mComputername = cname;
            this.mUsername = uname;
            this.mLocktime = lt;
        }

        public string Computername =>
            this.mComputername;

        public string Username =>
            this.mUsername;

        public ValueType LockedSince =>
            this.mLocktime;
    }

    public sealed partial class hyperDENTApp : Sylenix.AppBase.Application
    {
        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        public void LaunchHyperVIEW()
        {
            // Passes a fixed false to Module1.aken on every call.
            Module1.aken(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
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
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public sealed partial class hyperDENT
    {
        private static uint mLicExpDays = 14u;

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool cl(string mod)
        {
            // Reads Application.Instance at call time and returns its answer for mod unchanged.
            Application instance = Application.Instance;
            return instance.cl(mod);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool cl(string mod, out LocString msg)
        {
            // msg is set to null first because an out parameter must be assigned before it can be
            // passed on by ref. The instance call may then replace it.
            msg = null;
            Application instance = Application.Instance;
            return instance.cl(mod, ref msg);
        }

        public static void LaunchHyperVIEW(string parentDirectory)
        {
            // These overloads go through hyperDENTApp.Instance rather than the base
            // Application.Instance that cl uses.
            hyperDENTApp.Instance.LaunchHyperVIEW(parentDirectory);
        }

        public static void LaunchHyperVIEW(NestedPart nestedPart)
        {
            hyperDENTApp.Instance.LaunchHyperVIEW(nestedPart);
        }

        public static void LaunchHyperVIEW()
        {
            hyperDENTApp.Instance.LaunchHyperVIEW();
        }

        public static void AutoCleanup()
        {
            hyperDENTApp.Instance.AutoCleanup();
        }

        public static void ModifyDatabasePassword(string password)
        {
        }

        public static void LockDatabase(string description)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsDatabaseLocked() =>
            true;

        public static DatabaseLockInfo GetDatabaseLockInfo() =>
            null;

        public static void UnlockDatabase()
        {
        }

        /// <summary>
        /// filepath and parameter are passed on unchanged; no check for null or empty is made here.
        /// </summary>
        public static void ExecuteExternalApplication(string filepath, string parameter)
        {
            hyperDENTApp.Instance.ExecuteExternalApplication(filepath, parameter);
        }

        public hyperDENT()
        {
        }
    }

    public sealed partial class ScaleCodeManager
    {
        public ScaleCodeManager()
        {
        }
    }

}
