/*
 * Wraps native objects reached through Module1 as managed types for colors, machine tools,
 * fixtures, LS machine types, mill boundaries, screw channels and threads. Domain types get a
 * native pointer from an accessor such as color() or screwChannel(), pass it with the value to a
 * Module1 function, and then call GC.KeepAlive. The set, info and map classes own a native pointer
 * and free it through IDisposable: Dispose() calls Dispose(true), which takes a lock on the
 * instance, runs release(), and then suppresses finalization. Several getters check for a null
 * native pointer and return a fixed default instead of calling the native side. Named types order
 * themselves by Name with string.Compare, and they return -1 for null or for an object of another
 * type.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Sylenix.Geo;
using Sylenix.Utils;

#pragma warning disable 1591

namespace Sylenix.Dental {

/// <summary>
/// Owns one native materialSet pointer and gives it up once, through Dispose.
/// </summary>
public sealed class MaterialSet : System.IDisposable
{
    /// <summary>
    /// The field is set to null before the native release call, so a second Dispose finds null and
    /// skips that call. An instance that never held a pointer calls nothing native. The trailing
    /// GC.KeepAlive keeps this wrapper reachable until release has finished.
    /// </summary>
    unsafe private void release()
    {
        if (mpInstance != null)
        {
            mpInstance = null;
            Module1.veltezo_materialSet_release();
        }
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Only the disposing path does any work, so Dispose(false) releases nothing. The lock on this
    /// makes concurrent Dispose calls on one instance run release one at a time, and only the first
    /// of them still sees a non-null pointer.
    /// </summary>
    protected void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            lock (this)
            {
                release();
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Finalization is suppressed only after release has run, so the collector does not revisit
        // an object whose native side is already gone.
        System.GC.SuppressFinalize(this);
    }
    unsafe private veltezo.materialSet* mpInstance;
}
}//End of namespace Sylenix.Dental

namespace Sylenix.Dental {


public sealed partial class Color : Properties, IComparable
{
    /// <summary>
    /// The red component normalized to the range {0..255}.
    /// </summary> 
    public int Red 
    { 
        // The getter reads through color_red, and the setter writes through
        // FixtureType_fromColor_setRed on the same color() pointer. This wrapper does not clamp
        // value to 0..255; the setter passes it on unchanged.
        get { unsafe { return veltezo.Module1.color_red(color()); } }
        set  
        { 
            unsafe
            {
                Module1.FixtureType_fromColor_setRed(color(), value); 
            }
            // Keeps this Color reachable until the native write has returned, so it cannot be
            // collected while its pointer is in use.
            System.GC.KeepAlive(this);
        } 
    }

    /// <summary>
    /// The green component normalized to the range {0..255}.
    /// </summary> 
    public int Green
    {
        // Green follows the same read and write split as Red, with no range check in the setter.
        get { unsafe { return veltezo.Module1.color_green(color()); } }
        set
        {
            unsafe
            {
                Module1.FixtureType_fromColor_setGreen(color(), value);
            }
            System.GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// The blue component normalized to the range {0..255}.
    /// </summary> 
    public int Blue
    {
        // Blue follows the same read and write split as Red, with no range check in the setter.
        get { unsafe { return veltezo.Module1.color_blue(color()); } }
        set
        {
            unsafe
            {
                Module1.FixtureType_fromColor_setBlue(color(), value);
            }
            System.GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Compares two colors by their RGB values
    /// </summary> 
    /// <param name="other">The color we want to compare to</param> 
    /// <returns>Returns true if the colors are the same</returns> 
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public bool HasEqualColor(Color other)
    {
        // A null other gives false. Otherwise the components are compared in the order red, green,
        // blue, and && stops at the first mismatch. Each property read is a native call, so a full
        // match costs six calls. Example: this (255,128,0) against other (255,128,1) matches on
        // Red and Green, fails on Blue, and returns false.
        if (other != null && other.Red == Red && other.Green == Green && other.Blue == Blue)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the name of the color
    /// </summary> 
    /// <returns>A string with the name of the color</returns> 
    public sealed override string ToString()
    {
        // ToString and CompareTo both use Name, so a list sorted with CompareTo is also ordered by
        // the text it displays.
        return Name;
    }

    /// <summary>
    /// Compares this Color to another Color
    /// </summary> 
    /// <param name="obj">The object to compare to</param> 
    /// <returns>Return 0 if they are the same</returns> 
    public sealed override int CompareTo(object obj)
    {
        // A null obj, or an obj that is not a Color, returns -1, so this Color counts as less than
        // it. Otherwise only the names are compared, so two colors with the same Name compare as 0
        // even when their RGB values differ; HasEqualColor is the RGB check.
        Color color = obj as Color;

        if (color == null)
        {
            return -1;
        }

       // string.Compare(string, string) uses the current culture. Example: "Blue" against "Red"
       // gives a negative result.
       return string.Compare(Name, color.Name);
    }

}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {


/// <summary>
/// Owns one native colorSet pointer. It follows the same release-once disposal pattern as
/// MaterialSet.
/// </summary>
public sealed class ColorSet : System.IDisposable
{
    /// <summary>
    /// The pointer is cleared before veltezo_colorSet_release runs, so repeated calls do nothing
    /// after the first.
    /// </summary>
    unsafe private void release()
    {
        if (mpInstance != null)
        {
            mpInstance = null;
            Module1.veltezo_colorSet_release();
        }
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Dispose(false) does nothing. The lock serializes concurrent Dispose calls on this instance.
    /// </summary>
    protected void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            lock (this)
            {
                release();
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    unsafe private veltezo.colorSet* mpInstance;
}
} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {


public sealed partial class Machinetool : DomainObject, IComparable
{
    /// <summary>
    /// Compares this Machinetool to the supplied Machinetool.
    /// </summary> 
    /// <param name="obj">The other Machinetool, to compare with</param> 
    /// <returns>0 if the supplied Object is the same, -1 if not</returns> 
    public sealed override int CompareTo(object obj)
    {
        // A null obj or a non-Machinetool returns -1. Otherwise the result is the culture-aware
        // comparison of the two names.
        Machinetool machinetool = obj as Machinetool;

        if (machinetool == null)
        {
            return -1;    
        }

        return string.Compare(Name, machinetool.Name);

    }

    /// <summary>
    /// Compares this machinetool to another machinetool
    /// </summary> 
    /// <param name="obj">The object to compare to</param> 
    /// <returns>true if the supplied Object has the same name, false if not</returns> 
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public sealed override bool Equals(object obj)
    {
        // Equality is defined as CompareTo returning 0, so it holds only for another Machinetool
        // whose name compares equal. A null or any other type gives false.
        Boolean b = CompareTo(obj) == 0 ? true : false;
        return b;

    }

    /// <summary>
    /// Overload the Hashcode
    /// </summary> 
    /// <returns>The hash code of the machinetool's name</returns> 
    public sealed override int GetHashCode()
    {
        // Derived from Name, the same value that Equals compares through CompareTo.
        return Name.GetHashCode();
    }

    /// <summary>
    /// Overload the ToString()
    /// </summary> 
    /// <returns>A string representation of the machinetool's name</returns> 
    public sealed override string ToString()
    {
        return Name;
    }

    /// <summary>
    /// See if the specified mt is a pp mt
    /// </summary> 
    /// <returns>Returns true if the mt is a pp mt</returns> 
    public bool HasPPProperties 
    { 
        [return: MarshalAsAttribute(UnmanagedType.U1)]

        get 
        {
            unsafe
            {
                // Without a native machinetool pointer the property reports false and makes no
                // native call. GC.KeepAlive is still called on both branches.
                if (machinetool() != null)
                {
                    Boolean b = Module1.veltezo_machinetool_hasPPProperties(machinetool());
                    System.GC.KeepAlive(this);
                    return b;
                }
                else
                {
                    System.GC.KeepAlive(this);
                    return false;
                }
            }
        }
    }

}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {

public sealed class MachinetoolSet {}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {

/// <summary>
/// Owns one native machinetoolPropertiesSet pointer. Its release follows the clear-then-release
/// order used by the other set classes.
/// </summary>
public sealed class MachinetoolPropertiesSet : System.IDisposable
{
    unsafe private void release()
    {
        if (mpInstance != null)
        {
            mpInstance = null;
            Module1.veltezo_machinetoolPropertiesSet_release();
        }
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Only the disposing path releases, under a lock on this instance.
    /// </summary>
    protected void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            lock (this)
            {
                release();
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    unsafe private veltezo.machinetoolPropertiesSet* mpInstance;
}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {

/// <summary>
/// A read-only pair of a slot index and a slot name, with no setters.
/// </summary>
public sealed class FixtureSlotInfo
{
    private uint index;
    private string name;
    public string Name { get { return name; } }
    public uint Index { get { return index; } }
}

public sealed partial class FixtureType : DomainObject, IComparable
{
    /// <summary>
    /// Returns the native slot count as ulong, with no null check on fixtureType().
    /// </summary>
    public ulong NrOfSlots {
        get 
        {
            unsafe
            {
                ulong ret = Module1.FixtureType_NrOfSlots(fixtureType());

                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    /// <summary>
    /// The bool comes back from the native call and is marshaled to callers as a single byte.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public bool IsCodeProtected()
    {
        unsafe
        {
            bool ret =  Module1.FixtureType_IsCodeProtected(fixtureType());
            System.GC.KeepAlive(this);
            return ret;
        }
    }

    /// <summary>
    /// Same call pattern as IsCodeProtected, reading the native licence flag for this fixture type.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public bool IsLicensed()
    {
        unsafe
        {
            bool ret =  Module1.FixtureType_IsLicensed(fixtureType());
            System.GC.KeepAlive(this);
            return ret;
        }
    }

    /// <summary>
    /// Compares this FixtureType to the supplied FixtureType.
    /// </summary> 
    /// <param name="obj">The other FixtureType, to compare with</param> 
    /// <returns>0 if the supplied Object is the same, -1 if not</returns> 
    public sealed override int CompareTo(object obj)
    {
        // A null obj or a non-FixtureType returns -1. Otherwise the fixture types are ordered by
        // Name.
        FixtureType fixType= obj as FixtureType;

        if (fixType == null)
            return -1;

        return string.Compare(Name, fixType.Name);

    }

    /// <summary>
    /// Overrides the standard ToString() method.
    /// </summary> 
    /// <returns>A string with the name of the fixturetype</returns> 
    public sealed override string ToString()
    {
        return Name;
    }

}

/// <summary>
/// A mutable holder pairing a slot index with an origin point. The public fields are not validated.
/// </summary>
public class SlotAdjust
{
    public SlotAdjust() { }
    public int SlotIdx;
    public Point3d Origin;
}

/// <summary>
/// Owns a private native copy of a calibration method. The copy is made in the constructor and
/// freed in release.
/// </summary>
public sealed class FixtureCalibrationMethod : System.IDisposable
{
    unsafe private void release()
    {
        // The pointer is copied to a local and checked. Then the native release runs, followed by
        // delete with 80, the same value the constructor passes to Module1.@new, and only then is
        // mpMethod cleared. Because of the null check, repeated calls are harmless.
        veltezo.fixtureCalibrationMethod* pLocalMethod = mpMethod;
        if (pLocalMethod != null)
        {
            veltezo.fixtureCalibrationMethod* pInstance = pLocalMethod;
            Module1.FixtureType_CalibrationMethod_release(pInstance);
            Module1.delete(pInstance , 80);
            mpMethod = null;
        }
        System.GC.KeepAlive(this);
    }
	
    /// <summary>
    /// A null method leaves mpMethod at its default null, so release and Dispose later do nothing
    /// for this instance.
    /// </summary>
    unsafe public FixtureCalibrationMethod(veltezo.fixtureCalibrationMethod* method)
    {
        if (method != null)
        {
            veltezo.fixtureCalibrationMethod* pNew = (veltezo.fixtureCalibrationMethod*)Module1.@new(80);
            // The flag turns true only after the copy call has returned, or after the
            // null-allocation branch has run. If FixtureType_CalibrationMethod_copy throws, the
            // finally block still sees false and frees pNew rather than losing it.
            bool exceptionThrown = false;
            try
            {
                if (pNew != null)
                {
                    // The result of the copy into the new block becomes the owned pointer, and
                    // release later frees it.
                    mpMethod = Module1.FixtureType_CalibrationMethod_copy(pNew , method);
                    exceptionThrown = true;
                }
                else
                {
                    // When the allocation gave null, mpMethod stays null and the flag is set, so
                    // the finally block never calls delete on a null block.
                    mpMethod = null;
                    exceptionThrown = true;
                }
            }
            finally
            {
                if (!exceptionThrown)
                {
                    Module1.delete(pNew , 80);
                }
            }
        }
        System.GC.KeepAlive(this);
    }
	/// <summary>
	/// Delegates to release, so this path and Dispose(true) free the native copy in the same way.
	/// </summary>
	private void ManagedObjectDestructor()
	{
		release();
	}
	private void ManagedObjectDestructorAfterCollection()
	{}
	/// <summary>
	/// Method called by the .NET code that wants a pointer to a native typed resources.
	/// </summary>
	unsafe public veltezo.fixtureCalibrationMethod* fixtureCalibrationMethod()
	{
		// Returns the raw owned pointer. It is null after Dispose, or when the constructor was
		// given null, so callers must not keep it past disposal.
		return mpMethod;
	}
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
	{
		// Dispose(false) takes no action. Release happens only through Dispose(true), under the
		// lock.
		if (disposing)
		{
			lock(this)
			{
				release();
			}
		}
	}
	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

    unsafe private veltezo.fixtureCalibrationMethod* mpMethod;
}
}

namespace Sylenix.Dental {

public sealed partial class FixtureAdjust : System.IDisposable
{
    /// <summary>
    /// mFixType is assigned before InitializeCalibrations runs. A null pType is stored as given.
    /// </summary>
    public FixtureAdjust(FixtureType pType)
    {
        mFixType = pType;

        InitializeCalibrations();
    }


	private void release() { }

    private FixtureType mFixType;

    // Calibration
    private FixtureCalibrationMethod[] mCalibrationCollection;
    /// <summary>
    /// Returns the field's array reference itself, so callers share and can change its elements.
    /// </summary>
    public FixtureCalibrationMethod[] CalibrationCollection 
    {
        get { return mCalibrationCollection; }
    }

    // User selected
    private FixtureCalibrationMethod mSelectedCalibration;
    public FixtureCalibrationMethod SelectedCalibration
    {
        get { return mSelectedCalibration; }

        // Each assignment runs InitializeAdjustments, even when the value is null or equal to the
        // current selection.
        set {
            mSelectedCalibration = value;
            InitializeAdjustments();
        }
    }

    private SlotAdjust[] mSlotAdjustCollection;
    public SlotAdjust[] SlotAdjustCollection
    {
        // Like CalibrationCollection, this returns the stored array reference rather than a copy.
        get { return mSlotAdjustCollection; }
    }

    // User selected
    private Vector3d mOffset;
    public Vector3d Offset {
        get { return mOffset;}
        // Stored as given, with no side effects and no validation.
        set { mOffset = value; }
    }

	/// <summary>
	/// release is empty, so disposing a FixtureAdjust frees nothing beyond suppressing
	/// finalization.
	/// </summary>
	protected void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			lock(this)
			{
				release();
			}
		}
	}
	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
}

public sealed class FixtureTypeSet
{
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public static bool LoadUserAdjustments(FixtureType fixtureType, out FixtureAdjust fixtureAdjust)
    {
        // Always builds a fresh FixtureAdjust around the given type and always returns true. The
        // out value is never null, even when fixtureType is null.
        fixtureAdjust = new FixtureAdjust(fixtureType);
        return true;
    }
}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {

public sealed partial class Fixture : DomainObject
{
    public uint NrOfSlots { 
        get {
            unsafe
            {
                // The native slot count is explicitly cast to uint before it is returned. There is
                // no null check on fixture().
                uint x = (uint)Module1.Fixture_NrOfSlots(fixture());
                System.GC.KeepAlive(this);
                return x;
            }
        }
    }

}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {
/// <summary>
/// Owns one native fixtureTypePropertiesSet pointer. It is cleared before FixtureType_release is
/// called, so release runs at most once per pointer.
/// </summary>
public sealed class FixtureTypePropertiesSet : System.IDisposable
{
    unsafe private void release()
    {
        if (mpInstance != null)
        {
            mpInstance = null;
            Module1.FixtureType_release();
        }
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Only Dispose(true) releases, and it does so under a lock on this instance.
    /// </summary>
    protected void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            lock (this)
            {
                release();
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    unsafe private veltezo.fixtureTypePropertiesSet* mpInstance;

}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {
public sealed partial class LSMachineType : DomainObject, IComparable
{
    public double ModelExtDepth { 
        get {
            unsafe
            {
                // With no native machine type, the getter returns the fixed value 10.0 instead of
                // calling the native side.
                if (lsMachineType() != null)
                {
                    double ret = Module1.LSMachineType_ModelExtDepth(lsMachineType());
					System.GC.KeepAlive(this);
                    return ret;
                }
                else
                {
                    System.GC.KeepAlive(this);
                    return 10.0;
                }
            }
        } 
    }

    public int CountExcludeAreas() 
    { 
        unsafe
        {
            // With no native machine type, the count is 0. Otherwise the native count is cast to
            // int.
            if (lsMachineType() != null)
            {
                int ret = (int)Module1.LSMachineType_countExcludeAreas(lsMachineType());
				System.GC.KeepAlive(this);
                return ret;
            }
            else
            {
                System.GC.KeepAlive(this);
                return 0;
            }
        }
    }

    public double Transparency
    { 
        get 
        {
            unsafe
            {
                // With no native machine type, the getter returns 0.75.
                if (lsMachineType() != null)
                {
                    double ret = Module1.LSMachineType_Transparency(lsMachineType());
					System.GC.KeepAlive(this);
                    return ret;
                }
                else
                {
                    System.GC.KeepAlive(this);
                    return 0.75;
                }
            }
        }
    }

    /// <summary>
    /// Compares this LSMachinetype to another LSMachinetype
    /// </summary> 
    /// <param name="obj">The object to compare to</param> 
    /// <returns>Return 0 if they are the same</returns> 
    public sealed override int CompareTo(object obj)
    {
        // A null obj or another type returns -1. Otherwise the LS machine types are ordered by
        // Name.
        LSMachineType lsMachineType = obj as LSMachineType;

        if (lsMachineType == null)
        {
            return -1;
        }

       return string.Compare(Name, lsMachineType.Name);

    }

    /// <summary>
    /// Overrides the ToString method
    /// </summary> 
    /// <returns>A string with the name of the machinetype</returns> 
    public sealed override string ToString()
    {
        return Name;
    }
}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {

public sealed class LSMachineTypeSet { }

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {

/// <summary>
/// Owns one native lsMachineTypePropertiesSet pointer, released once through the same
/// clear-then-release sequence as the other sets.
/// </summary>
public sealed class LSMachineTypePropertiesSet : System.IDisposable
{
    unsafe private void release()
    {
        if (mpInstance != null)
        {
            mpInstance = null;
            Module1.veltezo_lsMachineTypePropertiesSet_release();
        }
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Dispose(false) does nothing, and Dispose(true) releases under the lock.
    /// </summary>
    protected void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            lock (this)
            {
                release();
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    unsafe private veltezo.lsMachineTypePropertiesSet* mpInstance;
}
} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {
public sealed class LSMillHybridProcessType : DomainObject, IComparable
{
    /// <summary>
    /// Compares this LSMillHybridProcesstype to another LSMillHybridProcesstype
    /// </summary> 
    /// <param name="obj">The object to compare to</param> 
    /// <returns>Return 0 if they are the same</returns> 
    public sealed override int CompareTo(object obj)
    {
        // A null obj or another type returns -1. Otherwise the result is the string comparison of
        // the names.
        LSMillHybridProcessType lsMillHybridProcessType = obj as LSMillHybridProcessType;

        if (lsMillHybridProcessType == null)
        {
            return -1;
        }

       return string.Compare(Name, lsMillHybridProcessType.Name);

    }

    /// <summary>
    /// Overrides the ToString method
    /// </summary> 
    /// <returns>A string with the name of the LSMillHybridProcessType</returns> 
    public sealed override string ToString()
    {
        return Name;
    }


}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {

public sealed class LSMillHybridProcessTypeSet {}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {


public sealed partial class ModelDatabase : WrappedUnmanaged
{
    /// <summary>
    /// Both destructor hooks are empty, so disposal of ModelDatabase comes down to the base class
    /// Dispose.
    /// </summary>
    private void ManagedObjectDestructor() { }

    private void ManagedObjectDestructorAfterCollection() { }

    /// <summary>
    /// Each branch runs this class's own hook first and then the base Dispose with the same flag.
    /// The finally block makes the base cleanup run even if the hook throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
    {

        if (disposing)
        {
            try
            {
                ManagedObjectDestructor();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                ManagedObjectDestructorAfterCollection();
            }
            finally
            {
                base.Dispose(false);
            }

        }
    }
    /// <summary>
    /// The two-argument overload forwards to the three-argument SaveModel with false as the third
    /// argument.
    /// </summary>
    public void SaveModel(BlankModel Model, string ThumbnailFile) { SaveModel(Model, ThumbnailFile, false); }


}

/// <summary>
/// Owns one native modelDatabaseInfo object, which is destroyed and freed when this wrapper is
/// disposed.
/// </summary>
public sealed class ModelDatabaseInfo : System.IDisposable
{
    /// <summary>
    /// The native destructor runs before delete with 616. mpInfo is cleared whether or not it was
    /// set, so a later call finds null and skips both steps.
    /// </summary>
    unsafe private void release()
    {
        veltezo.modelDatabaseInfo* pLocalInfo = mpInfo;
        if (pLocalInfo != null)
        {
            veltezo.modelDatabaseInfo* pInstance = pLocalInfo;
            Module1.veltezo_modelDatabaseInfo_destructor(pInstance);
            Module1.delete(pInstance, 616);
        }
        mpInfo = null;
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Performs the same steps as release, but it is reached from Dispose(false) and therefore runs
    /// without taking the lock.
    /// </summary>
    unsafe private void ManagedObjectDestructor()
    {
        veltezo.modelDatabaseInfo* pLocalInfo = mpInfo;
        if (pLocalInfo != null)
        {
            veltezo.modelDatabaseInfo* pInstance = pLocalInfo;
            Module1.veltezo_modelDatabaseInfo_destructor(pInstance);
            Module1.delete(pInstance, 616);
        }
        mpInfo = null;
        System.GC.KeepAlive(this);

    }


    unsafe internal veltezo.modelDatabaseInfo* info()
    {
        // Returns the raw owned pointer for internal use. It is null once the object has been
        // disposed.
        return mpInfo;
    }
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
	{
		// Dispose(true) releases under the lock, while Dispose(false) goes through
		// ManagedObjectDestructor. Both clear mpInfo.
		if (disposing)
		{
			lock(this)
			{
				release();
			}
		}
		else
		{
			ManagedObjectDestructor();
		}
	}
	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

    unsafe private veltezo.modelDatabaseInfo* mpInfo;
}

}//End namespace Sylenix.Dental

namespace Sylenix.Utils {

/// <summary>
/// Owns an std.io pointer handed to it at construction. It destroys and frees that pointer on
/// Dispose.
/// </summary>
public sealed class ObjMap : System.IDisposable
{
    unsafe public ObjMap(std.io* pObjMap)
    {
        // Takes ownership without copying. A null pointer is accepted, and release then does
        // nothing.
        mpObjMap = pObjMap;
    }

    unsafe private void release()
    {
        std.io* pLocalMap = mpObjMap;
        if (pLocalMap != null)
        {
            std.io* pMap = pLocalMap;
            // The same pointer is passed under two casts to std_io_destroy. It is then freed with
            // delete using 16, and the field is cleared so later calls skip all of this.
            Module1.std_io_destroy((std.FileContainerBase*)pMap, (std.FileAllocator*)pMap);
            Module1.delete(pMap , 16);
            mpObjMap = null;
        }
        System.GC.KeepAlive(this);
    }

    unsafe private void ManagedObjectDestructor()
    {
        release();
    }
    

    unsafe public std.io* map()
    {
        // Returns the raw owned pointer, which becomes null after Dispose. Callers must not use it
        // past that point.
        return mpObjMap;
    }

	/// <summary>
	/// Completely release this object.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
	{
		// Both branches end in release. Only the disposing branch holds the lock while it runs.
		if (disposing)
		{
			lock(this)
			{
				release();
			}
		}
		else
		{
			ManagedObjectDestructor();
		}
	}
	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

    unsafe private std.io* mpObjMap;
}

} //End namespace Sylenix.Utils

namespace Sylenix.Dental {
public sealed partial class MillBoundary : DomainObject, IDeleteable
{
    /// <summary>
    /// Get or set the xy deviations of the boundary curves
    /// </summary> 
    public double XYOffset
    {
        set
        {
            unsafe
            {
                // The value is forwarded unchanged to the native boundary, with no null check on
                // millBoundary().
                Module1.MillBoundary_XYOffset_set(millBoundary(), value);
                System.GC.KeepAlive(this);
            }
        }

        get 
        {
            unsafe
            {
                double ret = Module1.MillBoundary_XYOffset_get(millBoundary());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    /// <summary>
    /// Get the Z height of the boundary - read-only
    /// </summary> 
    public double Height
    {
        get 
        {
            unsafe
            {
                // Read-only. The height is computed or stored on the native side and read on each
                // access.
                double ret = Module1.MillBoundary_getHeight(millBoundary());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    /// <summary>
    /// get/set the Category
    /// </summary> 
    public int Category
    {
        set
        {
            unsafe
            {
                // The category integer is passed through as is, and the getter returns whatever
                // the native side holds.
                Module1.MillBoundary_setCategory(millBoundary(), value);
                System.GC.KeepAlive(this);
            }
        }
        get
        {
            unsafe
            {
                int ret = Module1.MillBoundary_getCategory(millBoundary());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }
    
}

} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {

public partial class ScrewChannelThread : DomainObject, IDeleteable
{
    public double NominalDiameter 
    { 
        set                 
        {
            unsafe
            {
                // NominalDiameter, CoreDiameter and Pitch all forward values unchanged to and from
                // the native thread, without range checks or null guards.
                Module1.ScrewChannelThread_NominalDiameter_set(screwChannelThread(), value);
                System.GC.KeepAlive(this);
            }
        }
        get
        {
            unsafe
            {
                double ret = Module1.ScrewChannelThread_NominalDiameter_get(screwChannelThread());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public double CoreDiameter
    {
        set 
        {
            unsafe
            {
                Module1.ScrewChannelThread_CoreDiameter_set(screwChannelThread(), value);
                System.GC.KeepAlive(this);
            }
        }

        get 
        {
            unsafe
            {
                double ret = Module1.ScrewChannelThread_CoreDiameter_get(screwChannelThread());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public double Pitch
    {
        set 
        {
            unsafe
            {
                Module1.ScrewChannelThread_Pitch_set(screwChannelThread(), value);
                System.GC.KeepAlive(this);
            }
        }

        get 
        {
            unsafe
            {
                double ret = Module1.ScrewChannelThread_Pitch_get(screwChannelThread());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public uint Starts 
    { 
        set
        {
            unsafe
            {
                // Starts is an unsigned count passed straight through. Negative values cannot
                // reach the native side.
                Module1.ScrewChannelThread_Starts_set(screwChannelThread(), value);
                System.GC.KeepAlive(this);
            }
        }


        get
        {
            unsafe
            {
                uint ret = Module1.ScrewChannelThread_Starts_get(screwChannelThread());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public ThreadDirection Direction 
    { 
        set 
        {
            unsafe
            {
                // clockwise maps to true. counterClockwise, and any other enum value, maps to
                // false.
                byte b_0 = (byte)((value == ThreadDirection.clockwise) ? 1 : 0);
                Module1.ScrewChannelThread_Direction_set(screwChannelThread(), (b_0 != 0));
                System.GC.KeepAlive(this);
            }
        }

        get 
        {
            unsafe
            {
                int ret;
                // A true native flag reads back as clockwise and false as counterClockwise.
                // Example: setting (ThreadDirection)7 stores false, and the getter then returns
                // counterClockwise.
                if (Module1.ScrewChannelThread_Direction_get(screwChannelThread()) != false)
                {
                    ret = (int)ThreadDirection.clockwise;
                }
                else
                {
                    ret = (int)ThreadDirection.counterClockwise;
                }
                System.GC.KeepAlive(this);
                return (ThreadDirection)ret;
            }
        }
    }

    public override string ToString()
    {
        // Builds "Name - CoreDiameter" and reads the diameter from the native side on each call.
        // Example: Name "M2" with core diameter 1.6 gives "M2 - 1.6". The double is formatted with
        // the current culture, so the decimal separator can vary.
        StringBuilder retVal = new StringBuilder();
        retVal.Append(Name);
        retVal.Append(" - ");
        double d = CoreDiameter;
        retVal.Append(d.ToString());
        return retVal.ToString();
    }


}
} //End of namespace Sylenix.Dental

namespace Sylenix.Dental {

public sealed partial class ScrewChannel : DomainObject, IDeleteable
{
    public bool MinimizedHole
    {
        // The bool is marshaled as one byte in both directions. There is no null guard on
        // screwChannel().
        [param: MarshalAs(UnmanagedType.U1)]
        set 
        {
            unsafe
            {
                Module1.ScrewChannel_MinimizedHole_set(screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        get 
        {
            unsafe
            {
                bool ret = Module1.ScrewChannel_MinimizedHole_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public double DeflectionHeightInner
    {
        set 
        {
            unsafe
            {
                // Inner and outer deflection heights and the maximum deflection angle forward
                // values unchanged, with no null check.
                Module1.ScrewChannel_DeflectionHeightInner_set(screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }

        get 
        {
            unsafe
            {
                double ret = Module1.ScrewChannel_DeflectionHeightInner_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public double DeflectionHeightOuter 
    { 
        set 
        {
            unsafe
            {
                Module1.ScrewChannel_DeflectionHeightOuter_set(screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }

        get 
        {
            unsafe
            {
                double ret = Module1.ScrewChannel_DeflectionHeightOuter_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public double DeflectionAngleMax
    {
        set 
        {
            unsafe
            {
                Module1.ScrewChannel_DeflectionAngleMax_set(screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }

        get 
        {
            unsafe
            {
                double ret = Module1.ScrewChannel_DeflectionAngleMax_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public bool IsAngledScrewChannel
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            unsafe
            {
                // Read-only. Whether the channel is angled is decided on the native side.
                bool ret = Module1.ScrewChannel_isAngledScrewChannel_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public bool IsAngledScrewChannelWithoutCavityCylinder
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set 
        {
            unsafe
            {
                // Writable flag, passed as one byte to the native channel and read back the same
                // way.
                Module1.ScrewChannel_isAngledScrewChannelWithoutCavityCylinder_set(screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        get 
        {
            unsafe
            {
                bool ret = Module1.ScrewChannel_isAngledScrewChannelWithoutCavityCylinder_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    /// <summary>
    /// The members take the implicit values 0 to 3, in declared order.
    /// </summary>
    public enum MoveMode : int
    {
        eMoveUp,
        eMoveDown,
        eRotateCcw,
        eRotateCw
    }

    public  double MaxRadius
    {
        get
        {
            unsafe
            {
                // Passes false as the extra argument. MinRadius passes true and false. Neither
                // property checks for a null channel.
                double ret = Module1.ScrewChannel_getMaxRadius(screwChannel(), false);
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public double NominalMaxDiameter
    {
        get
        {
            unsafe
            {
                // The nominal maximum diameter can be read and written. NominalMaxDiameterModified
                // is a separate read-only native flag.
                double ret = Module1.ScrewChannel_NominalMaxDiameter_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
        set
        {
            unsafe
            {
                Module1.ScrewChannel_NominalMaxDiameter_set(screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }
    }

    public bool NominalMaxDiameterModified
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            unsafe
            {
                bool retVal = Module1.ScrewChannel_NominalMaxDiameterModified_get(screwChannel());
                System.GC.KeepAlive(this);
                return retVal;
            }
        }
    }

    public double MinRadius
    {
        get
        {
            unsafe
            {
                // The two literal arguments are passed unchanged to ScrewChannel_getMinRadius.
                double ret = Module1.ScrewChannel_getMinRadius(screwChannel(), true, false);
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }
    public double NominalMinDiameter
    {
        get
        {
            unsafe
            {
                // The nominal minimum diameter can be read and written. NominalMinDiameterModified
                // reports on it as a separate read-only flag.
                double ret = Module1.ScrewChannel_NominalMinDiameter_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
        set
        {
            unsafe
            {
                Module1.ScrewChannel_NominalMinDiameter_set(screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }
    }

    public bool NominalMinDiameterModified
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            unsafe
            {
                bool retVal = Module1.ScrewChannel_NominalMinDiameterModified_get(screwChannel());
                System.GC.KeepAlive(this);
                return retVal;
            }
        }
    }

    //! How far from the implant base should an internal thread start
    public double ThreadStartOffset 
    {
        set
        {
            unsafe
            {
                // These offsets use megaMesh-prefixed native functions but still pass the
                // screwChannel() pointer, and they have no null guard.
                Module1.megaMesh_ThreadStartOffset_set(screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }
        get
        {
            unsafe
            {
                double ret = Module1.megaMesh_ThreadStartOffset_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    //! How far from the implant top should an internal thread end
    public double ThreadEndOffset
    {
        set
        {
            unsafe
            {
                Module1.megaMesh_ThreadEndOffset_set(screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }
        get
        {
            unsafe
            {
                double ret = Module1.megaMesh_ThreadEndOffset_get(screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    //! Repositions the external geometry in xy plane 
    public double ExternalGeometryXYOffset
    {
        set 
        {
            unsafe
            {
                // When there is no native channel, the write is silently ignored.
                if (screwChannel() != null)
                {
                    Module1.megaMesh_ExternalGeometryXYOffset_set(screwChannel(), value);
                }
                System.GC.KeepAlive(this);
            }
        }
        get
        {
            unsafe
            {
                // When there is no native channel, the getter returns 0.0.
                if (screwChannel() != null)
                {
                    double ret = Module1.megaMesh_ExternalGeometryXYOffset_get(screwChannel());
                    System.GC.KeepAlive(this);
                    return ret;
                }
                else
                {
                    System.GC.KeepAlive(this);
                    return 0.0;
                }
            }
        }
    }

    public void RepositionExternalGeometry()
    {
        unsafe
        {
            // Does nothing when there is no native channel.
            if (screwChannel() != null)
            {
                Module1.megaMesh_RepositionExternalGeometry(screwChannel());
                System.GC.KeepAlive(this);
            }
        }
    }

    public ScrewChannelType Type
    {
        get
        {
            unsafe
            {
                // Without a native channel, the type reports ImplantInterface.
                if (screwChannel() == null)
                {
                    return ScrewChannelType.ImplantInterface;
                }
                else
                {
                    veltezo.eScrewChannelType value = Module1.megaMesh_GetType(screwChannel());
                    System.GC.KeepAlive(this);
                    // The native enum is cast to ScrewChannelType by numeric value, so both enums
                    // must keep matching values for each member.
                    return (ScrewChannelType)value;
                }
            }
        }
    }

    public int Category
    {
        get
        {
            unsafe
            {
                // Without a native channel, Category reads 0 and writes are ignored.
                if (screwChannel() == null)
                {
                    return 0;
                }
                else
                {
                    int category = Module1.ScrewChannel_getCategory(screwChannel());
                    System.GC.KeepAlive(this);
                    return category;
                }
            }
        }
        set
        {
            unsafe
            {
                if (screwChannel() != null)
                {
                    Module1.ScrewChannel_setCategory(screwChannel(), value);
                    System.GC.KeepAlive(this);
                }
            }
        }
    }
}

// The class needed for client UI access to ScrewChannel data members
public sealed class ScrewChannelDataUIAccess
{
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="screwChannel">An instance of ScrewChannel for which UI access is needed.</param>
    public ScrewChannelDataUIAccess(ScrewChannel screwChannel)
    {
        // Stores the reference only. A null screwChannel surfaces as a NullReferenceException on
        // the first property access.
        mScrewChannel = screwChannel;
    }

    public bool IsAngledScrewChannel
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            unsafe
            {
                bool ret = Module1.ScrewChannel_isAngledScrewChannel_get(mScrewChannel.screwChannel());
                // GC.KeepAlive keeps this accessor reachable, and through the mScrewChannel field
                // it keeps the wrapped ScrewChannel reachable too, until the native call returns.
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    public bool IsAngledScrewChannelWithoutCavityCylinder
    {
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            unsafe
            {
                // Forwards to the same native setter as ScrewChannel itself, so changes made here
                // show up in that class too.
                Module1.ScrewChannel_isAngledScrewChannelWithoutCavityCylinder_set(mScrewChannel.screwChannel(), value);
                System.GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            unsafe
            {
                bool ret = Module1.ScrewChannel_isAngledScrewChannelWithoutCavityCylinder_get(mScrewChannel.screwChannel());
                System.GC.KeepAlive(this);
                return ret;
            }
        }
    }

    private ScrewChannel mScrewChannel;
}

public sealed partial class PartLoaderStopperWrapper : WrappedUnmanaged
{
    /// <summary>
    /// obj_ is passed as the first argument on each progress callback.
    /// </summary>
    private object obj_;
    private OnProgressCallbackDelegate progressDelegatePtr_;


    /// <summary>
    /// Stop signals the native stopper, and Stopped reads back that same stopper's state.
    /// </summary>
    public void Stop() { unsafe { Module1.mfsPartLoader_Stopper_Stop(getStopper()); System.GC.KeepAlive(this); } }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Stopped() { unsafe { bool ret = Module1.mfsPartLoader_Stopper_Stopped(getStopper()); System.GC.KeepAlive(this); return ret; } }

    public void OnProgress(int value)
    {
        // The delegate and target are copied into locals, so the null checks and the call use the
        // same values even if the fields change meanwhile. A progress value is dropped when either
        // of them is null.
        OnProgressCallbackDelegate progCallback = progressDelegatePtr_;

        if (progCallback != null)
        {
            object obj = obj_;
            if (obj != null)
            {
                progCallback(obj, value);
            }
        }
    }
}

}//End of namespace Sylenix.Dental
