using System;
using System.Linq;

using System.Runtime.CompilerServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// Wrapped unmanaged class blankDrawSurface.
	/// </summary>
	public partial class BlankDrawSurface : IDisposable
	{
		private unsafe veltezo.blankDrawSurface* mpControl;
		/// <summary>
		/// Get access to the undelying unamanged blankDrawSurface object.
		/// </summary>
		internal unsafe veltezo.blankDrawSurface* unmanaged() { return mpControl; }

		/// <summary>
		/// Attach this control to draw surface, whenever blank is visible, set draw surface blank to this->blank and visible.
		/// </summary>
		public unsafe void AttachToScene()
        {
            // true also sets the draw surface blank to this blank and makes it visible; false
            // attaches but leaves the surface state as it is.
            Module1.hhp(mpControl, true);
        }

        /// <summary>
        /// Same as above function, but the passed draw surface is un changed.
        /// </summary>
        public unsafe void AttachToSceneUnchanged()
        {
            Module1.hhp(mpControl, false);
        }

        /// <summary>
        /// Detach this control from draw surface and stop drawing.
        /// </summary>
        public unsafe void DetachFromScene()
        {
            // true updates the draw surface on detach; false leaves it as it is.
            Module1.hhq(mpControl, true);
        }

        /// <summary>
        /// Same as above function, but the passed draw surface is un changed.
        /// </summary>
        public unsafe void DetachFromSceneUnchanged()
        {
            Module1.hhq(mpControl, false);
        }

        /// <summary>
        /// Query blank currently visible to hit test.
        /// </summary>
        public unsafe BlankDrawSide DrawSide
		{
			// The enum is cast directly in both directions, so BlankDrawSide has to stay
			// value-aligned with the native enum.
			get { return (BlankDrawSide)Module1.hhr(mpControl); }
			set { Module1.hhs(mpControl, (veltezo.eBlankDrawSide)value); }
		}

		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
			// Suppresses finalization after the explicit cleanup.
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
