using System;

namespace fmInterfaceBase.Interaction.Navigation
{
    /// <summary>
    /// The 3D mouse (SpaceMouse) of the application. Without its driver
    /// no device is connected and no input arrives.
    /// </summary>
    public sealed class SpaceMouseDevice : IDisposable
    {
        private static SpaceMouseDevice mInstance = null;

        public static SpaceMouseDevice GetInstance()
        {
            if (mInstance == null)
                mInstance = new SpaceMouseDevice();
            return mInstance;
        }

        private SpaceMouseDevice()
        {
        }

        public bool IsConnected
        {
            get { return false; }
        }

        public void Dispose()
        {
            if (mInstance == this)
                mInstance = null;
        }
    }
}
