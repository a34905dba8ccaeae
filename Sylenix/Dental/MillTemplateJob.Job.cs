using System;
using System.Collections.Generic;
using fmGeo;
using fmGraphics;
using fmUtils;

namespace Sylenix.Dental
{
	/// <summary>
	/// Encapsulates a milling tool path - given as a polyline 
	/// in the coord system {origin} with {orientation}.
	/// </summary>
	public partial class MillTemplateJob : DomainObject {

		/// <summary>
		/// Reads the 32-bit word at byte offset 4 of the native record as the instance address. A
		/// zero there leaves this wrapper unbound, since SetUnmanaged is then never called.
		/// </summary>
		private unsafe void setMillTemplateJob(NativeCore.MillTemplateJobData* p) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				UInt32 instPtr = (uint)(*((int*)p + 1));
				if (instPtr != 0) {
					// The instance starts with an 8-byte header (apex, then isa), so the data
					// starts 8 bytes further on. For example, an instance at 0x1000 binds to
					// 0x1008.
					int instOffset = (int)instPtr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}

		/// <summary>
		/// Any nonzero hidden byte counts as hidden.
		/// </summary>
		public unsafe bool Hidden { get { return millTemplateJob()->hidden != 0; } }

	}
}
