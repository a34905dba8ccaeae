/*
 * A shared counter, voe, tracks load references. LoadNativeModule raises it, and ReleaseReference
 * or OnProcessExit lowers it. Each release calls aixt, and aixv runs only when the count reaches
 * zero. The handle-slot helpers keep a GCHandle in the first 8 bytes of a native slot, and its
 * target holds a load-failure message. ResolveFunctionPointer turns a method token of this module
 * into a callable pointer.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Runtime.Versioning;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// ShutdownInProgress is a 0/1 flag. Interlocked.Exchange lets only the first OnProcessExit
	/// call perform the release.
	/// </summary>
	[FixedAddressValueType]
	internal static int ShutdownInProgress;

	[FixedAddressValueType]
	internal static int IsLoaded;

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnProcessExit(object sender, EventArgs args)
	{
		// Exchange returns the old value, so only the first caller sees 0; nothing happens unless
		// IsLoaded is nonzero.
		if (IsLoaded != 0 && Interlocked.Exchange(ref ShutdownInProgress, 1) == 0)
		{
			// The decrement result is captured before aixt runs. If the count goes from 1 to 0,
			// aixv follows.
			bool lastReference = Interlocked.Decrement(ref voe) == 0;
			aixt();
			if (lastReference)
			{
				aixv();
			}
		}
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void ReleaseReference(e.LanguageSupport* languageSupport, Exception innerException)
	{
		try
		{
			bool lastReference = Interlocked.Decrement(ref voe) == 0;
			aixt();
			if (lastReference)
			{
				aixv();
			}
		}
		catch (RuntimeWrappedException)
		{
			// A RuntimeWrappedException passes null as the second argument; any other exception is
			// passed on to aiwt.
			aiwt(innerException, null);
		}
		catch (Exception ex)
		{
			aiwt(innerException, ex);
		}
	}

	[SecurityCritical]
	internal unsafe static e.LanguageSupport* InitializeHandleSlot(e.LanguageSupport* languageSupport)
	{
		AllocateHandle((NativeHandleSlot*)languageSupport);
		return languageSupport;
	}

	[SecurityCritical]
	internal unsafe static void ReleaseHandleSlot(e.LanguageSupport* languageSupport)
	{
		FreeHandle((NativeHandleSlot*)languageSupport);
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void LoadNativeModule(e.LanguageSupport* languageSupport)
	{
		bool referenceTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Stores the failure message before loading, so the catch blocks can read it back
			// through GetHandleTarget for aiwu.
			SetHandleTarget((NativeHandleSlot*)languageSupport, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment and referenceTaken sit in a constrained finally block, so they
				// happen together. A catch releases a reference only if one was actually taken.
				Interlocked.Increment(ref voe);
				referenceTaken = true;
			}
			aixs(languageSupport);
		}
		catch (RuntimeWrappedException)
		{
			if (referenceTaken)
			{
				ReleaseReference(languageSupport, null);
			}
			aiwu(GetHandleTarget((NativeHandleSlot*)languageSupport), (Exception)null);
		}
		catch (Exception ex)
		{
			if (referenceTaken)
			{
				ReleaseReference(languageSupport, ex);
			}
			aiwu(GetHandleTarget((NativeHandleSlot*)languageSupport), ex);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string GetHandleTarget(NativeHandleSlot* slot)
	{
		// Reads the handle value that AllocateHandle wrote into the slot.
		IntPtr value = new IntPtr(*(long*)slot);
		GCHandle handle = (GCHandle)value;
		return (string)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static NativeHandleSlot* SetHandleTarget(NativeHandleSlot* slot, string t)
	{
		IntPtr value = new IntPtr(*(long*)slot);
		GCHandle handle = (GCHandle)value;
		handle.Target = t;
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHandle(NativeHandleSlot* slot)
	{
		IntPtr value = new IntPtr(*(long*)slot);
		GCHandle handle = (GCHandle)value;
		// Frees the handle, then zeroes both 4-byte halves of the slot.
		handle.Free();
		*(int*)slot = 0;
		((int*)slot)[1] = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeHandleSlot* AllocateHandle(NativeHandleSlot* slot)
	{
		// Allocates a handle with no target; SetHandleTarget fills it later.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(void**)slot = value.ToPointer();
		return slot;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(e.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		// The pointer value is cast to int and used as a metadata token of this module.
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
