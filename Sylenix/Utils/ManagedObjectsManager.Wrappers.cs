namespace Sylenix.Utils
{
    /// <summary>
    /// Finds the managed wrapper of a native object.
    /// </summary>
    public sealed unsafe partial class ManagedObjectsManager
    {
        public object GetWrapper(void* unmanaged) => unmanaged == null ? null : Module1.GetManagedWrapper(unmanaged);

        public object GetWrapper(long unmanaged) => this.GetWrapper((void*)unmanaged);

        /// <summary>
        /// Called once at program end: releases the manager, and a later Instance is a new one.
        /// </summary>
        public void FinalRelease()
        {
            this.Dispose();
            if (smpInstance == this)
                smpInstance = null;
        }

        private void release()
        {
            Module1.delete(this.mpObjectManagerMutex);
            Module1.delete(this.mpMapping);
            Module1.delete(this.mpCreator);
            this.mpObjectManagerMutex = null;
            this.mpMapping = null;
            this.mpCreator = null;
        }
    }
}
