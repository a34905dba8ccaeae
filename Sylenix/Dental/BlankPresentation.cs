/*
 * Exposes a temporary transparency, stored as a double at byte offset 96 of the native blank
 * presentation and read and written directly.
 */
using System.Runtime.CompilerServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// Wrapped unmanaged class gxBlankPresentation.
	/// </summary>
	public partial class BlankPresentation : Presentation
    {
        public unsafe double TempTransparency
        {
            // A null presentation reads as 0, and writes to it are ignored.
            get { return blankPresentation3d() != null ? *(double*)((byte*)blankPresentation3d() + 96) : 0; }
            set { if (blankPresentation3d() != null) *(double*)((byte*)blankPresentation3d() + 96) = value; }
        }
    }
}
