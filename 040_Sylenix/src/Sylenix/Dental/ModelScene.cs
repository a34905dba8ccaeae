/*
 * Managed wrappers for model scenes that chain disposal into the Scene base class. Each Dispose
 * override branches on the disposing flag and calls base.Dispose in a finally block. This means
 * base cleanup still runs when the step before it throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

using Sylenix.Utils;
using Sylenix.Geometry;
using Sylenix.Graphics;

namespace Sylenix.Dental // View/Presentation classes in namespace Sylenix.Dental
{
    #region C#:ModelScene
    /// <summary>
	/// Wrapped unmanaged class gxModelScene.
	/// </summary>
	public partial class ModelScene : Graphics.Scene
    {
        /// <summary>
        /// Protected, so only the class itself and derived types such as ModelScene3d can create
        /// instances.
        /// </summary>
        protected ModelScene() { }

        /// <summary>
        /// Implementation for IDisposable.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // When disposing is true, jnp runs first and the finally block hands off to
                // Scene.Dispose. The return stops the branch below from also running.
                try { jnp(); }
                finally { base.Dispose(disposing); }
                return;
            }
            try { DisposeNative(); }
            finally { base.Dispose(disposing); }
        }

        private void DisposeNative()
        {
        }
    }
    #endregion

    #region C#:ModelScene3d
    /// <summary>
	/// Wrapped unmanaged class gxModelScene3d.
	/// </summary>
	public class ModelScene3d : ModelScene
    {
        /// <summary>
        /// Implementation for IDisposable.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // ModelScene3d adds no cleanup of its own. Both branches pass the flag on to
            // ModelScene.Dispose.
            if (disposing)
            {
                try { }
                finally { base.Dispose(disposing); }
                return;
            }
            try { }
            finally { base.Dispose(disposing); }
        }

        private void DisposeManaged() { }

        private void DisposeNative() { }
    }
    #endregion
}
