/*
 * Owns a private native copy of a calibration method record. The constructor copies the given
 * record into a new 80-byte block, and fixtureCalibrationMethod() hands out that copy. Dispose
 * frees the block, so a pointer obtained earlier must not be used after disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.DentalDB
{
	public sealed class FixtureCalibrationMethod : IDisposable
	{
		public unsafe FixtureCalibrationMethod(mellanor.fixtureCalibrationMethod* pMethod)
		{
			// A null source leaves mpMethod null, so the accessor returns null and release does
			// nothing.
			if (pMethod != null)
			{
				mellanor.fixtureCalibrationMethod* memory = (mellanor.fixtureCalibrationMethod*)global::Module1.@new(80UL);
				mellanor.fixtureCalibrationMethod* copy = null;
				bool constructed = false;
				try
				{
					if (memory != null)
					{
						copy = global::Module1.qhb(memory, pMethod);
					}
					constructed = true;
				}
				finally
				{
					// If qhb throws, constructed stays false and the block is deleted here, so a
					// failed copy does not leak the allocation.
					if (!constructed)
					{
						global::Module1.delete((void*)memory, 80UL);
					}
				}
				this.mpMethod = copy;
			}
			GC.KeepAlive(this);
		}

		private unsafe void release()
		{
			mellanor.fixtureCalibrationMethod* method = this.mpMethod;
			if (method != null)
			{
				global::Module1.qhc(method);
				global::Module1.delete((void*)method, 80UL);
				// Clearing the pointer makes a second release, such as a repeated Dispose, skip
				// both calls.
				this.mpMethod = null;
			}
			GC.KeepAlive(this);
		}

		public unsafe mellanor.fixtureCalibrationMethod* fixtureCalibrationMethod()
		{
			return this.mpMethod;
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.release();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe mellanor.fixtureCalibrationMethod* mpMethod;
	}
}
