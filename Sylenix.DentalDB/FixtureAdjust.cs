/*
 * Holds the calibration choices, the per-slot adjustments and an offset for one fixture type. The
 * constructor stores the type and then builds the calibration list. Assigning SelectedCalibration
 * rebuilds the adjustments, so SlotAdjustCollection follows the calibration that was set last.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Geo;

namespace Sylenix.DentalDB
{
	public sealed partial class FixtureAdjust : IDisposable
	{
		public FixtureAdjust(FixtureType pType)
		{
			this.mFixType = pType;
			this.InitializeCalibrations();
		}

		public FixtureCalibrationMethod[] CalibrationCollection
		{
			get
			{
				return this.mCalibrationCollection;
			}
		}

		public FixtureCalibrationMethod SelectedCalibration
		{
			get
			{
				return this.mSelectedCalibration;
			}
			set
			{
				this.mSelectedCalibration = value;
				// Runs on every assignment, even when the same calibration is assigned again.
				this.InitializeAdjustments();
			}
		}

		public SlotAdjust[] SlotAdjustCollection
		{
			get
			{
				// Returns the stored array itself, so a caller's changes to its elements are seen
				// by this object.
				return this.mSlotAdjustCollection;
			}
		}

		public Vector3d Offset
		{
			get
			{
				return this.mOffset;
			}
			set
			{
				this.mOffset = value;
			}
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private FixtureType mFixType;

		private FixtureCalibrationMethod[] mCalibrationCollection;

		private FixtureCalibrationMethod mSelectedCalibration;

		private SlotAdjust[] mSlotAdjustCollection;

		private Vector3d mOffset;
	}
}
