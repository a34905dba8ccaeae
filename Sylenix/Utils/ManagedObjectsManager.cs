/*
 * Holds native mutex, mapping and creator pointers behind one lazily created shared instance. Both
 * Dispose paths and OnDestroy end in release, so teardown has a single place to change.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Utils {
    public sealed unsafe partial class ManagedObjectsManager :IDisposable {
        private valmebex.mutex* mpObjectManagerMutex;
        private objectMapping* mpMapping;
        private objectCreator* mpCreator;

        private void OnDestroy() => this.release();

        public static ManagedObjectsManager Instance
        {
            get
            {
                // The first read of Instance creates the object, and later reads return that same
                // object from smpInstance.
                if (ManagedObjectsManager.smpInstance == null)
                    ManagedObjectsManager.smpInstance = new ManagedObjectsManager();
                return ManagedObjectsManager.smpInstance;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // disposing only chooses the branch: both branches call release.
            if (disposing)
            {
                this.release();
            }
            else
            {
                this.release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }

        private static ManagedObjectsManager smpInstance = null;
    }
}
