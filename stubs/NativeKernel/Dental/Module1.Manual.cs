/*
 * Stand-in for the native kernel: the functions whose work is more than keeping a value (the
 * selection's list and events, the glue's element copies). Written by hand beside the generated
 * Module1.Dental.cs.
 */
using System;
using System.Collections.Generic;

namespace veltezo
{
	public static unsafe partial class Module1
	{
		public static void objectSelection_clear(objectSelection* sel)
		{
			if (sel == null || NativeKernel.Get(sel, "disableChanges", false))
				return;
			List<object> objects = NativeKernel.List(sel, "objects");
			if (objects.Count == 0)
				return;
			objects.Clear();
			if (objectSelection_eventsEnabled(sel))
			{
				DentalKernel.Raise(sel, "raise_Cleared");
				DentalKernel.Raise(sel, "raise_Changed");
			}
		}

		/// <summary>
		/// The flag is stored inverted, as the wrapper passes it: true turns the events off.
		/// </summary>
		public static void objectSelection_enableselectionChangedEvent(objectSelection* sel, bool off)
		{
			NativeKernel.Set(sel, "eventsOff", off);
		}

		public static bool objectSelection_eventsEnabled(objectSelection* sel)
		{
			return !NativeKernel.Get(sel, "eventsOff", false);
		}
	}
}

internal unsafe partial class Module1
{
	/// <summary>
	/// The gizmo operation under the cursor: picking in the scene is the kernel's, so none is hot (13 = none).
	/// </summary>
	internal static veltezo.eMoveRotOperation alza(veltezo.tagEditControl* control)
	{
		return (veltezo.eMoveRotOperation)13;
	}

	/// <summary>
	/// A setting's value converted to the type asked for; false (value untouched) when it is
	/// missing or does not convert.
	/// </summary>
	private static bool TryConvert<T>(object value, T* result) where T : unmanaged
	{
		if (value == null)
			return false;
		try
		{
			*result = (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
			return true;
		}
		catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
		{
			return false;
		}
	}

	internal static void aiwt(Exception current, Exception inner)
	{
	}

	/// <summary>
	/// Element (row, column) of a 3x3 matrix: nine doubles.
	/// </summary>
	internal static double* ajqe(fmGeo.matrix2d* m, uint row, uint column)
	{
		return (double*)m + row * 3 + column;
	}

	/// <summary>
	/// Element (row, column) of a 4x4 matrix: sixteen doubles.
	/// </summary>
	internal static double ajqo(fmGeo.matrix3d* m, uint row, uint column)
	{
		return *((double*)m + row * 4 + column);
	}

	internal static void MoveElementRange(SylenixInterop.genericValue* first, SylenixInterop.genericValue* last, SylenixInterop.genericValue* dest, BufferAllocator* allocator)
	{
		long n = (byte*)last - (byte*)first;
		if (n > 0)
			Buffer.MemoryCopy(first, dest, n, n);
	}

	internal static void VariantInit(tagVARIANT* v)
	{
	}

	/// <summary>
	/// COM variants are not used by the kernel stand-in: nothing is copied (E_NOTIMPL).
	/// </summary>
	internal static int VariantCopy(tagVARIANT* dest, tagVARIANT* src)
	{
		return unchecked((int)0x80004001);
	}

	/// <summary>
	/// The messages the kernel keeps for an object: its objectMessages, kept under "Messages".
	/// </summary>
	internal static fmdental.objectMessages* MessagesOf(void* obj)
	{
		IntPtr m = NativeKernel.Get(obj, "Messages", IntPtr.Zero);
		if (m == IntPtr.Zero)
			NativeKernel.Set(obj, "Messages", m = (IntPtr)DentalKernel.New("objectMessages"));
		return (fmdental.objectMessages*)m;
	}

	/// <summary>
	/// Adds a message (id|default text) to the object's messages and reports the change.
	/// </summary>
	internal static void PostMessage(void* obj, string idAndDefault, Sylenix.Dental.MessageSeverity severity)
	{
		fmdental.objectMessages* m = MessagesOf(obj);
		NativeKernel.List(m, "messages").Add(new object[] { idAndDefault.Split('|')[0], idAndDefault, (int)severity });
		DentalKernel.Raise(m, "raise_MessagesChanged");
	}

	internal static bool HasMessage(void* obj, Sylenix.Dental.MessageSeverity severity)
	{
		if (NativeKernel.Get(obj, "Messages", IntPtr.Zero) == IntPtr.Zero)
			return false;
		return NativeKernel.List(MessagesOf(obj), "messages").Exists(o => (int)((object[])o)[2] == (int)severity);
	}

	/// <summary>NestedPart.HasWarningMessage</summary>
	internal static bool agqy(veltezo.nestedPart* p)
	{
		return HasMessage(p, Sylenix.Dental.MessageSeverity.Warning);
	}

	/// <summary>NestedPart.HasErrorMessage</summary>
	internal static bool agqz(veltezo.nestedPart* p)
	{
		return HasMessage(p, Sylenix.Dental.MessageSeverity.Error);
	}

	/// <summary>
	/// NestedPart.OptimizeMachiningInclinations: the toolpath geometry is the kernel's; the
	/// stand-in reports that it failed on the part.
	/// </summary>
	internal static void aiyy(veltezo.nestedPart* p)
	{
		PostMessage(p, "Kernel_OptimizeInclinationsFailed|The machining inclinations could not be optimized.", Sylenix.Dental.MessageSeverity.Error);
	}

	/// <summary>
	/// Writes the project file (see Module1.ProjectFile.cs).
	/// </summary>
	internal static bool SaveModelDatabase(valmebex.iRefObj* database, valmebex.iRefObj* model, string thumbnailFile, bool copy)
	{
		return veltezo.Module1.modelDatabase_save(database, model, thumbnailFile, copy);
	}

	/// <summary>
	/// The managed-object creators are kernel blocks; the glue frees them here (the DllImport("")
	/// externs of 012 Module1.4/Module1.6).
	/// </summary>
	internal static void FreeManagedObject(managedObjectCreatorBase* p)
	{
		NativeKernel.Free(p);
	}

	internal static void FreeManagedObject(Sylenix.Utils.managedObjectCreatorBase* p)
	{
		NativeKernel.Free(p);
	}

	/// <summary>
	/// The free areas of the blank for moving a part: geometry only the kernel computes.
	/// </summary>
	internal static Sylenix.Geo.Polyline3d[] WorkspaceSegmentBoundaries(valmebex.iRefObj* model)
	{
		return null;
	}

	internal static bool AnalyseMesh(Sylenix.Geo.Mesh3d mesh, Sylenix.Dental.CMESHAnalyserAttributes attributes) => false;

	internal static bool ValidateCondition(string condition) => false;

	/// <summary>
	/// The autosave copy of a part is written in the kernel's part format: it fails.
	/// </summary>
	internal static bool AutosavePart(valmebex.iRefObj* nestedPart)
	{
		return false;
	}

	/// <summary>
	/// Bite splint and denture regions are geometry only the kernel computes: it fails.
	/// </summary>
	internal static bool GenerateBiteSplintRegions(valmebex.iRefObj* nestedPart, valmebex.iRefObj* prepLine, string kind)
	{
		return false;
	}
}
