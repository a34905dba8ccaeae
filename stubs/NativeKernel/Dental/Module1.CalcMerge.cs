/*
 * Stand-in for the native dental kernel: the calculation merger and the fixture type set that
 * the Calculation Merge program calls. Merging the NC output of calculations is the kernel's
 * work: the stand-in's merge starts, reports the kernel's failure and ends without success.
 */
using System;
using System.Threading;

internal unsafe partial class Module1
{
	/// <summary>
	/// The fixture types of the catalogue.
	/// </summary>
	internal static global::Sylenix.Dental.FixtureType[] fixtureTypeSet_getAll()
	{
		return global::veltezo.Module1.catalogue("fixtureTypeSet").ConvertAll(o => (global::Sylenix.Dental.FixtureType)o).ToArray();
	}

	internal static global::fmdental.calculationMerger* calculationMerger_new(string blankName, string targetDirectory)
	{
		void* p = DentalKernel.New("calculationMerger");
		NativeKernel.Set(p, "BlankName", blankName);
		NativeKernel.Set(p, "TargetDirectory", targetDirectory);
		return (global::fmdental.calculationMerger*)p;
	}

	internal static void calculationMerger_addCalculation(global::fmdental.calculationMerger* p0, string dateDirectory)
	{
		DentalKernel.Add(p0, "calculations", dateDirectory);
	}

	/// <summary>
	/// The merge runs after the call has returned, as the kernel's does, and reports on the
	/// caller's thread: started, the kernel's failure message, ended (Success stays None).
	/// </summary>
	internal static void calculationMerger_mergeCalculations(global::fmdental.calculationMerger* p0)
	{
		IntPtr merger = (IntPtr)p0;
		SendOrPostCallback run = state =>
		{
			void* p = (void*)merger;
			DentalKernel.Raise(p, "raise_MergerStatusChanged", global::Sylenix.Dental.MergerStatus.Started);
			DentalKernel.Raise(p, "raise_MessageOutput", "The calculations could not be merged.", false, true);
			DentalKernel.Raise(p, "raise_MergerStatusChanged", global::Sylenix.Dental.MergerStatus.Ended);
		};
		SynchronizationContext context = SynchronizationContext.Current;
		if (context != null)
			context.Post(run, null);
		else
			run(null);
	}
}
