/*
 * Wraps native dental-milling objects in managed classes and adds a few plain parameter holders.
 * Most wrapper types bind to a native record through a private setter. The setter reads an
 * instance address from the record and hands it to SetUnmanaged, offset past a header. Their
 * properties and methods then pass that record's native pointer, obtained from a per-class
 * accessor, to matching fmdental.global functions. The Set classes hold one native set pointer,
 * clear it on Dispose and then call a global release function. In the Dispose overrides, each
 * class's own cleanup runs first, and base.Dispose runs afterwards inside a finally.
 */
using System;
using System.Collections.Generic;
using fmGeo;
using fmGraphics;
using fmUtils;

namespace Sylenix.Dental {

	/// <summary>
	/// Encapsulates a bunch of tool paths (MillTemplateJob) plus some
	/// context info regarding the current alignment and view.
	/// </summary>
	public class MillTemplateJobSet {
		/// <summary>
		/// The constructor does no work and the class declares no fields here.
		/// </summary>
		public MillTemplateJobSet() { }
	}

	/// <summary>
	/// Display text is the Name property. The native binding comes only through setMillStrategyJob.
	/// </summary>
	public class MillStrategyJob : DomainObject {
		/// <summary>
		/// When the address word read below is zero, SetUnmanaged is not called and the wrapper
		/// keeps whatever binding it had. Worked example: a word of 0x2000 becomes offset 0x2008.
		/// </summary>
		private unsafe void setMillStrategyJob( NativeCore.MillStrategyJobData* p ) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				UInt32 instPtr = (uint)(*((int*)p + 1));
				if (instPtr != 0) {
					int instOffset = (int)instPtr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
		/// <summary>
		/// Returns Name unchanged, so a null Name gives a null display string.
		/// </summary>
		public override string ToString() {
			return Name;
		}
	}

	public partial class MillStrategy
		: DomainObject, IProperties {
		/// <summary>
		/// Uses the same binding steps as setMillStrategyJob, applied to a MillStrategyData record.
		/// </summary>
		private unsafe void setMillStrategy(NativeCore.MillStrategyData* p) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				UInt32 instPtr = (uint)(*((int*)p + 1));
				if (instPtr != 0) {
					int instOffset = (int)instPtr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}

		/// <summary>
		/// Each of these queries passes the pointer from millStrategy() straight to the matching
		/// fmdental.global function and returns its answer unchanged, with no null check in managed
		/// code.
		/// </summary>
		unsafe public bool IsValid() { 
			return fmdental.global.millstrategy_isValid( millStrategy() );
		}
		unsafe public bool ContainsLocalOnlyData() { 
			return fmdental.global.millstrategy_containsLocalOnlyData( millStrategy() );
		}
		unsafe public bool AnyParameterOverwritable() {
			return fmdental.global.millstrategy_anyParameterOverwritable( millStrategy() );
		}

		/// <summary>
		/// The three IProperties members delegate to the overloads that take a trailing flag,
		/// always passing false for it.
		/// </summary>
		public virtual PropertyInfo GetInfo( string n ) {
			return GetInfo(n,false);
		}
		public virtual object GetValue( string n ) {
			return GetValue(n,false);
		}
		public virtual bool SetValue( string n, object o ) {
			return SetValue(n,o,false);
		}

		/// <summary>
		/// The native observer is created lazily, only when a handler is added while mpObserver is
		/// still null. Later subscriptions reuse it. Removing the last handler asks
		/// checkObserverRequired whether the observer is still needed.
		/// </summary>
		public virtual event PropertyInfoChangedHandler PropertyInfoChanged {
			add {
				unsafe {
					if( mpObserver == null )
						setupObserver();
					// Delegate.Combine with a null first argument returns the new handler itself.
					// So the first subscriber becomes the whole list, and later ones are appended
					// in subscription order.
					mpPropinfoChanged = (PropertyInfoChangedHandler)Delegate.Combine( 
						mpPropinfoChanged, value);
				}
			}
			// Removing a handler that was never added leaves the list unchanged. The observer
			// check then runs only if the list was already null.
			remove {
				unsafe {
					mpPropinfoChanged = (PropertyInfoChangedHandler)Delegate.Remove( 
						mpPropinfoChanged, value );
					// Delegate.Remove yields null only when the last remaining handler is taken
					// out. That is the sole case that triggers checkObserverRequired.
					if( mpPropinfoChanged == null )
						checkObserverRequired();
				}
			}
		}
		/// <summary>
		/// The null test skips invocation when nobody subscribed. Otherwise every handler runs
		/// synchronously, in subscription order, on the caller's thread.
		/// </summary>
		public virtual void raise_PropertyInfoChanged( object pSender, string fn ) {
			if( mpPropinfoChanged != null )
				mpPropinfoChanged( pSender, fn );
		}

		/// <summary>
		/// Hides the base event with a virtual one, but stores handlers in the base event.
		/// Subscribers added through a base-typed or a MillStrategy reference therefore share one
		/// list.
		/// </summary>
		public virtual new event FieldChangedHandler FieldChanged {
			add {
				base.FieldChanged+=value;
			}
			remove {
				base.FieldChanged-=value;
			}
		}
		/// <summary>
		/// Hides the base raise method with a virtual one that forwards, so subclasses can override
		/// raising while the base list is still used.
		/// </summary>
		public new virtual void raise_FieldChanged( object pSender, string fn ) {
			base.raise_FieldChanged(pSender,fn);
		}

		/// <summary>
		/// These protection queries forward the native strategy pointer to the corresponding global
		/// check, in the same way as IsValid.
		/// </summary>
		unsafe public bool IsPasswordProtected() {
			return fmdental.global.millstrategy_isPasswordProtected( millStrategy() );
		}
		unsafe public bool IsCodeProtected() {
			return fmdental.global.millstrategy_isCodeProtected( millStrategy() );
		}
		/// <summary>
		/// The char is narrowed to sbyte, so only its low 8 bits reach the native call. For
		/// example, 'A' (65) passes as 65, while code 200 arrives as -56.
		/// </summary>
		unsafe public bool IsLicensed( char d ) {
			return fmdental.global.millstrategy_isLicensed( millStrategy(), (sbyte)d );
		}

		/// <summary>
		/// Backing multicast list for PropertyInfoChanged. Null means no subscribers, and the
		/// remove accessor relies on that.
		/// </summary>
		private PropertyInfoChangedHandler mpPropinfoChanged;

		////////////////////////////////////////////////////////////////////// UNSAFE

		unsafe private millstrategyObserver* mpObserver;

		/// <summary>
		/// The attribute opts this method into receiving process-corrupted-state exceptions on .NET
		/// Framework, so the finally below can still run when native cleanup fails badly.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing) {
			// On explicit disposal, dispose() runs first and base.Dispose(true) follows even if it
			// throws. During finalization only the base cleanup runs; this class does no native
			// release on that path.
			if (disposing) {
				try {
					dispose();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}
	}

	/// <summary>
	/// MillStrategyProfiles hold certain settings for the milling strategy 
	/// </summary>
	public class MillStrategyProfile : DomainObject, IComparable {
		/// <summary>
		/// Uses the same binding steps as the other setters, here reading from an IvItem record.
		/// </summary>
		private unsafe void setMillStrategyProfile(NativeCore.IvItem* p) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				UInt32 instPtr = (uint)(*((int*)p + 1));
				if (instPtr != 0) {
					int instOffset = (int)instPtr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
		/// <summary>
		/// A null argument or a non-profile sorts as -1. Profiles order by String.Compare on Name,
		/// which is culture-sensitive and places a null name before any non-null one.
		/// </summary>
		public virtual int CompareTo(object obj) {
			MillStrategyProfile profile = obj as MillStrategyProfile;
			if (profile == null)
				return -1;
			return System.String.Compare(Name, profile.Name);
		}
		/// <summary>
		/// Equality is defined through CompareTo. Two profiles with the same Name are equal, and
		/// null or another type compares unequal.
		/// </summary>
		public override bool Equals(object obj) {
			return CompareTo(obj) == 0;
		}
		/// <summary>
		/// Hashes Name to match Equals, so Name must be non-null when the profile is placed in a
		/// hash-based collection.
		/// </summary>
		public override int GetHashCode() {
			return Name.GetHashCode();
		}
		/// <summary>
		/// Lists and combo boxes showing profiles display their Name.
		/// </summary>
		public override string ToString() {
			return Name;
		}
	}

	/// <summary>
	/// Owns one native profile-set pointer and releases it through the global release function on
	/// disposal.
	/// </summary>
	public class MillStrategyProfileSet : System.IDisposable {

		/////////////////////////////////////////////////////////////////////// UNSAFE

		unsafe private fmdental.namedProfileSet* mpInstance;

		/// <summary>
		/// Clearing the pointer before releasing makes a second call see null and do nothing, so
		/// repeated Dispose calls are harmless. Note that the release call receives no pointer.
		/// </summary>
		unsafe private void dispose() {
			if( mpInstance != null ) {
				mpInstance
					= default(fmdental.namedProfileSet*);
				fmdental.global.millStrategyProfile_release();
			}
		}

		/// <summary>
		/// Only explicit disposal releases anything; a false argument does nothing. Overrides in
		/// subclasses should call this base to keep the release.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing)
				dispose();
		}

		/// <summary>
		/// Follows the standard dispose pattern: release now, then tell the GC no finalization is
		/// needed for this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

    public partial class BlankGeometry : Properties, System.IComparable {
		/// <summary>
		/// Uses the same binding steps as the other setters, reading from a RangeIterator record.
		/// </summary>
		private unsafe void setBlankGeometry(NativeCore.RangeIterator* p) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				UInt32 instPtr = (uint)(*((int*)p + 1));
				if (instPtr != 0) {
					int instOffset = (int)instPtr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
		/// <summary>
		/// Reads mLocal directly from the native struct rather than through a global function. Any
		/// nonzero value counts as local.
		/// </summary>
		public unsafe bool IsLocalOnly {
			get { return blankGeometry()->mLocal != 0; }
		}
		public unsafe bool IsUserdefined {
			get { return fmdental.global.blankgeometry_isUserdefined( blankGeometry() ); }
		}
		/// <summary>
		/// Each tolerance property is a plain forwarder. The getter and setter call the paired
		/// native functions, with no range check in managed code.
		/// </summary>
		public unsafe double DiameterTolerance {
			get { return fmdental.global.blankgeometry_diameterTolerance( blankGeometry() ); }
			set { fmdental.global.blankgeometry_setDiameterTolerance( blankGeometry(), value ); }
		}
		public unsafe double HeightTolerance {
			get { return fmdental.global.blankgeometry_heightTolerance( blankGeometry() ); }
			set { fmdental.global.blankgeometry_setHeightTolerance( blankGeometry(), value ); }
		}
		public unsafe double DepthTolerance {
			get { return fmdental.global.blankgeometry_depthTolerance( blankGeometry() ); }
			set { fmdental.global.blankgeometry_setDepthTolerance( blankGeometry(), value ); }
		}
		public unsafe double WidthTolerance {
			get { return fmdental.global.blankgeometry_widthTolerance( blankGeometry() ); }
			set { fmdental.global.blankgeometry_setWidthTolerance( blankGeometry(), value ); }
		}
		/// <summary>
		/// Width, Depth, Height and Diameter are read-only here. They change only through the
		/// shape-specific Set...Params methods below.
		/// </summary>
		public unsafe double Width {
			get { return fmdental.global.blankgeometry_width( blankGeometry() ); }
		}
		public unsafe double Depth { 
			get { return fmdental.global.blankgeometry_depth( blankGeometry() ); }
		}
		public unsafe double Height {
			get { return fmdental.global.blankgeometry_height( blankGeometry() ); }
		}
		public unsafe double Diameter {
			get { return fmdental.global.blankgeometry_diameter( blankGeometry() ); }
		}
		/// <summary>
		/// The native type value is cast to BlankGeometryType without a range check, so an unknown
		/// native value yields an undeclared enum value.
		/// </summary>
		public unsafe BlankGeometryType Type { 
			get { return (BlankGeometryType)fmdental.global.blankgeometry_type( blankGeometry() ); } 
		}
		/// <summary>
		/// Dimensions are written in shape-specific groups. Disc and cylinder take a diameter plus
		/// one extent, and a box takes all three extents.
		/// </summary>
		public unsafe void SetDiscParams( double diameter, double height ) { 
			fmdental.global.blankgeometry_setDiscParams( blankGeometry(), diameter, height ); 
		}
		public unsafe void SetCylinderParams( double diameter, double width ) { 
			fmdental.global.blankgeometry_setCylinderParams( blankGeometry(), diameter, width ); 
		}
		public unsafe void SetBoxParams( double width, double depth, double height ) {
			fmdental.global.blankgeometry_setBoxParams( blankGeometry(), width, depth, height ); 
		}
		public unsafe bool ImplantPositionDataValid {
			get { return fmdental.global.blankgeometry_implantPositionDataValid( blankGeometry() ); }
		}
		public unsafe double ScrewHoleOccDiameter { 
			get { return fmdental.global.blankgeometry_screwHoleOccDiameter( blankGeometry() ); } 
		}
		public override string ToString() {
			return Name;
		}
		/// <summary>
		/// Orders geometries by Name in the same way as MillStrategyProfile.CompareTo. A null
		/// argument or another type sorts as -1.
		/// </summary>
		public virtual int CompareTo(object obj) {
			BlankGeometry g = obj as BlankGeometry;
			if( g == null )
				return -1;
			return System.String.Compare( Name, g.Name );
		}
    }

	/// <summary>
	/// Owns a native blank-geometry set pointer, with the same idempotent release pattern as
	/// MillStrategyProfileSet.
	/// </summary>
	public class BlankGeometrySet : System.IDisposable {

		/////////////////////////////////////////////////////////////////////// UNSAFE

		unsafe private fmdental.blankGeometrySet* mpInstance;

		/// <summary>
		/// Clearing before releasing keeps repeated disposal from calling blankGeometry_release
		/// twice.
		/// </summary>
		unsafe private void dispose() {
			if( mpInstance != null ) {
				mpInstance
					= default(fmdental.blankGeometrySet*);
				fmdental.global.blankGeometry_release();
			}
		}

		/// <summary>
		/// A false argument releases nothing; only the explicit path calls dispose().
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if( disposing )
				dispose();
		}

		/// <summary>
		/// Releases, then suppresses finalization, as in the other Set classes.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
    /// Encapsulates a blank type, maps to the blanktype with the same name in U5x
	/// </summary>
    public partial class BlankType : Properties, System.IComparable {
		/// <summary>
		/// Uses the same binding steps as the other setters, reading from a BlankTypeData record.
		/// </summary>
		private unsafe void setBlankType(NativeCore.BlankTypeData* p) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				UInt32 instPtr = (uint)(*((int*)p + 1));
				if (instPtr != 0) {
					int instOffset = (int)instPtr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
		/// <summary>
		/// Reads the native mLocal field directly, so any nonzero value means local-only, as in
		/// BlankGeometry.
		/// </summary>
		public unsafe bool IsLocalOnly {
			get { return blankType()->mLocal != 0; }
		}
		public unsafe bool IsUserdefined {
			get { return fmdental.global.blanktype_isUserdefined( blankType() ); }
		}
		public override string ToString() {
			return Name;
		}
		/// <summary>
		/// Orders blank types by Name. A null argument or a non-BlankType sorts as -1.
		/// </summary>
		public virtual int CompareTo(object obj) {
			BlankType g = obj as BlankType;
			if (g == null)
				return -1;
			return System.String.Compare(Name, g.Name);
		}
	}

    /// <summary>
    /// Owns a native blank-type set pointer and releases it at most once per non-null pointer.
    /// </summary>
    public class BlankTypeSet : System.IDisposable {

		/////////////////////////////////////////////////////////////////////// UNSAFE

		unsafe private fmdental.blankTypeSet* mpInstance;

		/// <summary>
		/// Clearing before releasing makes a second Dispose skip blankType_release.
		/// </summary>
		unsafe private void dispose() {
			if( mpInstance != null ) {
				mpInstance
					= default(fmdental.blankTypeSet*);
				fmdental.global.blankType_release();
			}
		}

		/// <summary>
		/// Only explicit disposal releases the native set.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if( disposing )
				dispose();
		}

		/// <summary>
		/// Releases, then suppresses finalization.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Encapsulates the milling of a blanktype, employed e.g. for adding screwholes. 
	/// Note that changing the geometry (setters) marks the part dependent without
	/// relocating on the new blank.
	/// </summary>
	public class Blank : DomainObject {
		/// <summary>
		/// Uses the same binding steps as the other setters, reading from an IxValue record. No
		/// other members are declared for Blank here.
		/// </summary>
		private unsafe void setBlank(NativeCore.IxValue* p) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				UInt32 instPtr = (uint)(*((int*)p + 1));
				if (instPtr != 0) {
					int instOffset = (int)instPtr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
    }

	/// <summary>
	/// Encapsulates a sinter pin, i.e. a vertical bar with a bowl at its top
	/// </summary>
	public partial class SinterPin : DomainObject, IDeleteable {
		/// <summary>
		/// Uses the same binding steps as the other setters, applied to the sinter pin's IyElement
		/// record.
		/// </summary>
		private unsafe void setPin( NativeCore.IyElement* pPin ) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				uint instptr = (uint)(*((int*)pPin + 1));
				if( instptr != 0 ) {
					int instOffset = (int)instptr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
		/// <summary>
		/// Reads and writes go straight to the native pin through pin(), with no managed validation
		/// of the diameter.
		/// </summary>
		public unsafe double Diameter {
			get { return fmdental.global.sinterpin_diameter(pin()); }
			set { fmdental.global.sinterpin_setDiameter(pin(),value); }
		}

	}

	public partial class Connector : DomainObject, IDeleteable {
		/// <summary>
		/// Uses the same binding steps as the other setters, reading from an IzElement record; the
		/// parameter name pPin is kept as written.
		/// </summary>
		private unsafe void setConnector( NativeCore.IzElement* pPin) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				uint instptr = (uint)(*((int*)pPin + 1));
				if (instptr != 0) {
					int instOffset = (int)instptr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}

		/// <summary>
		/// The shape type is exposed as a raw int rather than an enum, so any integer is passed
		/// through to the native setter.
		/// </summary>
		public unsafe int ShapeType {
			get { return fmdental.global.connector_shapeType(connector()); }
			set { fmdental.global.connector_setShapeType(connector(), value); }
		}

		public unsafe double Diameter {
			get { return fmdental.global.connector_diameter(connector()); }
			set { fmdental.global.connector_setDiameter(connector(), value); }
		}

		public unsafe double Width {
			get { return fmdental.global.connector_width(connector()); }
			set { fmdental.global.connector_setWidth(connector(), value); }
		}

		/// <summary>
		/// The milling-cut values are forwarded as given. No managed check limits the percentage to
		/// any range.
		/// </summary>
		public unsafe double MillingCutPercentage {
			get { return fmdental.global.connector_millingCutPercentage(connector()); }
			set { fmdental.global.connector_setMillingCutPercentage(connector(), value); }
		}
		public unsafe double MillingCutObjectDist {
			get { return fmdental.global.connector_millingCutObjectDist(connector()); }
			set { fmdental.global.connector_setMillingCutObjectDist(connector(), value); }
		}

		/// <summary>
		/// Reads and writes the blank-dependence flag through the native connector functions.
		/// </summary>
		public unsafe bool BlankDependent {
			get { return fmdental.global.connector_blankDependent( connector() ); }
			set { fmdental.global.connector_setBlankDependent( connector(), value ); }
		}


	}

	/// <summary>
	/// Encapsulates a sinter frame, i.e. a frame of vertical bars around the milled object
	/// </summary>
	public partial class SinterFrame : DomainObject, IDeleteable {
		/// <summary>
		/// Uses the same binding steps as the other setters, reading from a SinterFrameData record.
		/// </summary>
		private unsafe void setSinterFrame( NativeCore.SinterFrameData* pFrame ) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				uint instptr = (uint)(*((int*)pFrame + 1));
				if( instptr != 0 ) {
					int instOffset = (int)instptr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
		/// <summary>
		/// Side is read-only. It changes only through SwitchToSide, and the native enum value is
		/// cast without range checking.
		/// </summary>
		public unsafe SinterFrameSide Side { 
			get { return (SinterFrameSide)fmdental.global.sinterFrame_side(frame()); } 
		}
		/// <summary>
		/// The managed enum is cast to the native enum by value. The native result is returned, and
		/// Side can be read afterwards to see the side actually in effect.
		/// </summary>
		unsafe public bool SwitchToSide( SinterFrameSide side ) {
			return fmdental.global.sinterFrame_switchToSide( frame(), (fmdental.sinterFrameSide)side );
		}
		public unsafe double WallThickness {
			get { return fmdental.global.sinterFrame_wallThickness( frame() ); }
			set { fmdental.global.sinterFrame_setWallThickness( frame(), value); }
		}
		public unsafe double BaseHeight { 
			get { return fmdental.global.sinterFrame_baseHeight( frame() ); }
			set { fmdental.global.sinterFrame_setBaseHeight( frame(), value ); }
		}
		public unsafe double BaseExtendedWidth {
			get { return fmdental.global.sinterFrame_baseExtendedWidth( frame() ); }
			set { fmdental.global.sinterFrame_setBaseExtendedWidth( frame(), value ); }
		}
		public unsafe double SupportPlateThickness {
			get { return fmdental.global.sinterFrame_supportPlateThickness( frame() ); }
			set { fmdental.global.sinterFrame_setSupportPlateThickness( frame(), value ); }
		}
		public unsafe double SupportPlateCenterOffset { 
			get { return fmdental.global.sinterFrame_supportPlateCenterOffset( frame() ); }
			set { fmdental.global.sinterFrame_setSupportPlateCenterOffset( frame(), value ); }
		}
		public unsafe bool UsesSupportPlate {
			get { return fmdental.global.sinterFrame_usesSupportPlate( frame() ); }
		}
		/// <summary>
		/// Reads constrInfo directly from the native struct and casts it, without a global
		/// accessor.
		/// </summary>
		public unsafe frameConstrInfo ConstructionInfo { 
			get { return (frameConstrInfo)frame()->constrInfo; }
		}
		/// <summary>
		/// None of the managed setters above calls this. It forwards a parameter-changed
		/// notification to the native frame on its own.
		/// </summary>
		public unsafe void ParameterChanged() { fmdental.global.sinterFrame_parameterChanged( frame() ); }
	}

	/// <summary>
	/// SLM SupportStructure Parameters
	/// </summary>
	public class SLMSupportStructureParams {
		/// <summary>
		/// Plain managed holder with no native link. Every numeric field starts at zero until set.
		/// </summary>
		public SLMSupportStructureParams() { }

        double mPinDiameter;
        public double PinDiameter {
            get { return mPinDiameter; }
            set { mPinDiameter = value; }
        }
        double mConDiameter;
        public double ConDiameter {
            get { return mConDiameter; }
            set { mConDiameter = value; }
        }
        double mConHighness;
        public double ConHighness {
            get { return mConHighness; }
            set { mConHighness = value; }
        }
        double mConGoInside;
        public double ConGoInside {
            get { return mConGoInside; }
            set { mConGoInside = value; }
        }
        double mBarDiameter;
        public double BarDiameter {
            get { return mBarDiameter; }
            set { mBarDiameter = value; }
        }
        double mBarDistance;
        public double BarDistance {
            get { return mBarDistance; }
            set { mBarDistance = value; }
        }
        double mBarZOffset;
        public double BarZOffset {
            get { return mBarZOffset; }
            set { mBarZOffset = value; }
        }
        double mResampleRes;
        public double ResampleRes {
            get { return mResampleRes; }
            set { mResampleRes = value; }
        }
        double mGridDistance;
        public double GridDistance {
            get { return mGridDistance; }
            set { mGridDistance = value; }
        }
        double mBorderLength;
        public double BorderLength {
            get { return mBorderLength; }
            set { mBorderLength = value; }
        }
        double mMaximumAngle;
        public double MaximumAngle {
            get { return mMaximumAngle; }
            set { mMaximumAngle = value; }
        }
        double mSurfaceAreas;
        public double SurfaceAreas {
            get { return mSurfaceAreas; }
            set { mSurfaceAreas = value; }
        }
        double mSafetyOffset;
        public double SafetyOffset {
            get { return mSafetyOffset; }
            set { mSafetyOffset = value; }
        }
        double mMinimalDistance;
        public double MinimalDistance {
            get { return mMinimalDistance; }
            set { mMinimalDistance = value; }
        }
        double mDistToPrep;
        public double DistToPrep {
            get { return mDistToPrep; }
            set { mDistToPrep = value; }
        }
        double mPinSegmentAngle;
        public double PinSegmentAngle {
            get { return mPinSegmentAngle; }
            set { mPinSegmentAngle = value; }
        }
        /// <summary>
        /// AlgoType is an unsigned raw value, so no enum restricts which algorithm codes can be
        /// stored.
        /// </summary>
        uint mAlgoType;
        public uint AlgoType {
            get { return mAlgoType; }
            set { mAlgoType = value; }
        }
	}

	/// <summary>
	/// The constructor does no work and no state is declared.
	/// </summary>
	public class SLMSupportStructures { 
		public SLMSupportStructures() { }
	}


	public partial class SLMSupportStructure : DomainObject, IDeleteable {
		/// <summary>
		/// Uses the same binding steps as the other setters, reading from a SlmSupportStructureData
		/// record.
		/// </summary>
		private unsafe void setSLMSupportStructure( NativeCore.SlmSupportStructureData* pSLMSS ) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				uint instptr = (uint)(*((int*)pSLMSS + 1));
				if( instptr != 0 ) {
					int instOffset = (int)instptr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
		/// <summary>
		/// All support-structure values are read-only here and come from native getters. The
		/// settable counterparts live in SLMSupportStructureParams.
		/// </summary>
		public unsafe double PinDiameter { 
			get { return fmdental.global.slmSS_pinDiameter(slmss()); } 
		}
		public unsafe double ConDiameter { 
			get { return fmdental.global.slmSS_conDiameter(slmss());} 
		}
		public unsafe double ConHighness { 
			get { return fmdental.global.slmSS_conHighness(slmss());} 
		}
		public unsafe double ConGoInside { 
			get { return fmdental.global.slmSS_conGoInside(slmss());} 
		}
		public unsafe double BarDiameter { 
			get { return fmdental.global.slmSS_barDiameter(slmss());} 
		}
		public unsafe double BarDistance { 
			get { return fmdental.global.slmSS_barDistance(slmss());} 
		}
		public unsafe double BarZOffset { 
			get { return fmdental.global.slmSS_barZOffset(slmss());} 
		}
		public unsafe double PinSegmentAngle {
			get { return fmdental.global.slmSS_pinSegmentAngle(slmss());}
		}
	}

	/// <summary>
	/// Plain managed holder for labeled-tag settings. The strings start null and the numbers start
	/// at zero.
	/// </summary>
	public class LabeledTagParams {
		public LabeledTagParams() { }

		string mFontType;
		public string FontType {
			get { return mFontType; }
			set { mFontType = value; }
		}

		double mTextHeight;
		public double TextHeight {
			get { return mTextHeight; }
			set { mTextHeight = value; }
		}

		double mTextDepth;
		public double TextDepth {
			get { return mTextDepth; }
			set { mTextDepth = value; }
		}

		bool mOutlineClosed;
		public bool OutlineClosed {
			get { return mOutlineClosed; }
			set { mOutlineClosed = value; }
		}

		string mText;
		public string Text {
			get { return mText; }
			set { mText = value; }
		}

		double mPartDistance;
		public double PartDistance {
			get { return mPartDistance; }
			set { mPartDistance = value; }
		}

		double mPlaneThickness;
		public double PlaneThickness {
			get { return mPlaneThickness; }
			set { mPlaneThickness = value; }
		}

		double mPlaneSlope;
		public double PlaneSlope {
			get { return mPlaneSlope; }
			set { mPlaneSlope = value;  }
		}

		/// <summary>
		/// Stored as uint here, while LabeledTag.ConnectorCount reports an int.
		/// </summary>
		uint mConnectorCount;
		public uint ConnectorCount {
			get { return mConnectorCount; }
			set { mConnectorCount = value;  }
		}

		double mConnectorRadius;
		public double ConnectorRadius {
			get { return mConnectorRadius; }
			set { mConnectorRadius = value;  }
		}

		double mConnectorSlope;
		public double ConnectorSlope {
			get { return mConnectorSlope; }
			set { mConnectorSlope = value;  }
		}

		bool mSupportsOnPlane;
		public bool SupportsOnPlane {
			get { return mSupportsOnPlane; }
			set { mSupportsOnPlane = value;  }
		}

		double mResampleRes;
		public double ResampleRes {
			get { return mResampleRes; }
			set { mResampleRes = value;  }
		}

		double mMaximumAngle;
		public double MaximumAngle {
			get { return mMaximumAngle; }
			set { mMaximumAngle = value;  }
		}

		double mOffset;
		public double Offset {
			get { return mOffset; }
			set { mOffset = value;  }
		}

		double mDistToPrep;
		public double DistToPrep {
			get { return mDistToPrep; }
			set { mDistToPrep = value;  }
		}

	}

	/// <summary>
	/// The constructor does no work and no state is declared.
	/// </summary>
	public class LabeledTags { 
		public LabeledTags() { }
	}

	/// <summary>
	/// Plain managed holder for tag settings, with null strings and false flags until set.
	/// </summary>
	public class TagParams {
		public TagParams() { }

		string mFontType;
		public string FontType {
			get { return mFontType; }
			set { mFontType = value; }
		}

		double mTextHeight;
		public double TextHeight {
			get { return mTextHeight; }
			set { mTextHeight = value; }
		}

		bool mOutlineClosed;
		public bool OutlineClosed {
			get { return mOutlineClosed; }
			set { mOutlineClosed = value; }
		}

		string mText;
		public string Text {
			get { return mText; }
			set { mText = value; }
		}

		bool mOcclusal;
		public bool Occlusal {
			get { return mOcclusal; }
			set { mOcclusal = value; }
		}
	}

	/// <summary>
	/// The constructor does no work and no state is declared.
	/// </summary>
	public class Tags { 
		public Tags() { }
	}

	/// <summary>
	/// A Labeled Tag is a marker/labal/something of the part
	/// On finalizing this graphical marker gets converted into a slmSupportStructure
	/// out of which the strut-points are extracted to create a large triangle surface
	/// </summary>
	public partial class LabeledTag : DomainObject, IDeleteable {
		/// <summary>
		/// Uses the same binding steps as the other setters, reading from a LabeledTagData record.
		/// </summary>
		private unsafe void setLabeledTag(NativeCore.LabeledTagData* pSLMLT) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				uint instptr = (uint)(*((int*)pSLMLT + 1));
				if (instptr != 0) {
					int instOffset = (int)instptr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
		/// <summary>
		/// The size and connector values are read-only, fetched from the native tag through
		/// slmlt().
		/// </summary>
		public unsafe double TextHeight { 
			get { return fmdental.global.labeledTag_textHeight(slmlt()); } 
		}
		public unsafe double TextDepth { 
			get { return fmdental.global.labeledTag_textDepth(slmlt()); } 
		}
		public unsafe double PartDistance {
			get { return fmdental.global.labeledTag_partDistance(slmlt()); }
		}
		public unsafe double PlaneThickness { 
			get { return fmdental.global.labeledTag_planeThickness(slmlt()); } 
		}
		public unsafe double PlaneSlope { 
			get { return fmdental.global.labeledTag_planeSlope(slmlt()); } 
		}
		public unsafe int ConnectorCount { 
			get { return fmdental.global.labeledTag_connectorCount(slmlt()); } 
		}
		public unsafe double ConnectorRadius { 
			get { return fmdental.global.labeledTag_connectorRadius(slmlt()); } 
		}
		/// <summary>
		/// Reads and writes the native updateDependents byte directly. Writing true stores 1 and
		/// false stores 0, and any nonzero byte reads back as true.
		/// </summary>
		public unsafe bool UpdateDependents {
			get { return slmlt()->updateDependents != 0; }
			set { slmlt()->updateDependents = (byte)(value ? 1 : 0); }
		}
	};

	/// <summary>
	/// A PartTag is a marker/labal/something bound to a part (as opposed to the blank),
	/// assigned by the user to the part-objects (mShapes) either interctively or by code.
	/// </summary>
	public partial class PartTag : DomainObject, IDeleteable {
		/// <summary>
		/// Uses the same binding steps as the other setters, reading from a TagData record.
		/// </summary>
		private unsafe void setTag(NativeCore.TagData* pTag) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				uint instptr = (uint)(*((int*)pTag + 1));
				if (instptr != 0) {
					int instOffset = (int)instptr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}
		/// <summary>
		/// The text height is read-only, fetched from the native tag.
		/// </summary>
		public unsafe double TextHeight {
			get { return fmdental.global.tag_textHeight(tag()); }
		}
	};

	public partial class NestedPart : DomainObject, IDeleteable {
		/// <summary>
		/// Uses the same binding steps as the other setters, reading from a JeValue record.
		/// </summary>
		private unsafe void setNestedPart(NativeCore.JeValue* pPart) {
			unsafe {
				// NOTE: Assume pInstance => apex && isa
				uint instptr = (uint)(*((int*)pPart + 1));
				if (instptr != 0) {
					int instOffset = (int)instptr + 8; // skip apex + isa
					SetUnmanaged(instOffset);
				}
			}
		}

		unsafe public bool IsPersistent() {
			// Tests bit 1 of mTextLabel. A value of 2 or 3 gives true, while 0 or 1 gives false.
			bool loc = (((int)nestedPart()->mTextLabel >> 1) & 0x0001) != 0;
			return loc;
		}
		/// <summary>
		/// Both operations forward to native calls and return nothing, so any outcome must be read
		/// back from the other properties.
		/// </summary>
		unsafe public void OptimizeMachiningInclinations() { 
			fmdental.global.nestedpart_optimizeMachiningInclinations( nestedPart() ); 
		}
		unsafe public void Rotate180Deg() { 
			fmdental.global.nestedpart_rotate180deg( nestedPart() ); 
		}
		/// <summary>
		/// The three user locks are independent flags, each with its own native getter and setter.
		/// </summary>
		unsafe public bool RotationUserLock { 
			get { return fmdental.global.nestedpart_rotationUserLock( nestedPart() ); 
			}
			set { fmdental.global.nestedpart_setRotationUserLock( nestedPart() , value ); 
			} 
		}
		unsafe public bool XYPositionUserLock { 
			get { return fmdental.global.nestedpart_XYpositionUserLock( nestedPart() ); 
			}
			set { fmdental.global.nestedpart_setXYpositionUserLock( nestedPart() , value ); 
			} 
		}
		unsafe public bool ZPositionUserLock { 
			get { return fmdental.global.nestedpart_ZpositionUserLock( nestedPart() ); 
			}
			set { fmdental.global.nestedpart_setZpositionUserLock( nestedPart() , value ); 
			} 
		}
		/// <summary>
		/// RotationLock has no setter here, unlike RotationUserLock.
		/// </summary>
		unsafe public bool RotationLock {
			get { return fmdental.global.nestedpart_rotationLock( nestedPart() ); 
			}
		}
		unsafe public void ResetTilting() { 
			fmdental.global.nestedpart_resetTilting( nestedPart() ); 
		}
		/// <summary>
		/// Reads the native field directly, but writes through nestedpart_setUpdateDependents
		/// rather than storing the byte.
		/// </summary>
		unsafe public bool UpdateDependents {
			get { return nestedPart()->updateDependents != 0; }
			set { fmdental.global.nestedpart_setUpdateDependents(nestedPart(), value); }
		}
		unsafe public bool TiltAxisLocked { 
			get { return fmdental.global.nestedpart_tiltAxisLocked( nestedPart() ); } 
		}
		unsafe public double BoundingSphereRadius { 
			get { return fmdental.global.nestedpart_boundingSphereRadius( nestedPart() ); } 
		}
		unsafe public bool HasWarningMessage() {
			return fmdental.global.nestedpart_hasWarningMessage( nestedPart() );
		}
		/// <summary>
		/// From here on, methods check nestedPart() for null. Queries return false and setters do
		/// nothing, instead of passing a null pointer to native code.
		/// </summary>
		unsafe public bool GetToolPathsExist() {
			if (nestedPart() == null)
				return false;
			return fmdental.global.nestedpart_toolpathsExist(nestedPart());
		}
		unsafe public bool IsTilted() {
			if (nestedPart() == null)
				return false;
			return fmdental.global.nestedpart_isTilted( nestedPart() ); 
		}
		/// <summary>
		/// Silently ignored when no native part is bound.
		/// </summary>
		unsafe public void SetUserLocked( bool locked ) {
			if (nestedPart() != null)
				fmdental.global.nestedpart_setUserLocked( nestedPart(), locked ); 
		}
		unsafe public bool GetUserLocked() { 
			if (nestedPart() == null)
				return false;
			return fmdental.global.nestedpart_userLocked( nestedPart() ); 
		}
		/// <summary>
		/// Same null rule as SetUserLocked: unbound parts ignore the call.
		/// </summary>
		unsafe public void SetSystemLocked( bool locked ) {
			if (nestedPart() != null)
				fmdental.global.nestedpart_setSystemLocked( nestedPart(), locked ); 
		}
		unsafe public bool GetSystemLocked() { 
			if (nestedPart() == null)
				return false;
			return fmdental.global.nestedpart_systemLocked( nestedPart() ); 
		}
		/// <summary>
		/// Unlike the guarded methods above, this passes nestedPart() to native code without a null
		/// check.
		/// </summary>
		unsafe public double RequiredHeight {
			get { return fmdental.global.nestedpart_requiredHeight( nestedPart() ); } 
		}
	}

	public partial class BlankModel : DomainObject {
		/// <summary>
		/// Both the explicit and finalizer paths end in release().
		/// </summary>
		unsafe private void dispose() {
			this.release();
		}

		unsafe private void finalizeUnmanaged() {
			this.release();
		}
		
		/// <summary>
		/// These methods pass model() to native code without a null check, unlike IsModified.
		/// </summary>
		public unsafe void EnableNestingController( bool v ) {
			fmdental.global.blankModel_enableNestingController( this.model(), v );
		}

		public unsafe double GetMinimumBlankHeight() { 
			return fmdental.global.blankModel_getMinimumBlankHeight( this.model() ); 
		}

		/// <summary>
		/// The managed and native project-type enums are converted by numeric value in both
		/// directions.
		/// </summary>
		public unsafe void SetProjectType( ProjectType prType ) { 
			fmdental.global.blankModel_setProjectType( this.model(), (fmdental.eProjectType)prType );
		}
		public unsafe ProjectType GetProjectType() { 
			return (ProjectType)fmdental.global.blankModel_getProjectType( this.model() );
		}
		public unsafe void HandleLSMachineDefaults() { 
			fmdental.global.blankModel_handleLSMachineDefaults( this.model() );
		}

		/// <summary>
		/// Short-circuits to false when no native model is attached, so the native query never
		/// receives null.
		/// </summary>
		public unsafe Boolean IsModified {
			get { return this.model() != null && fmdental.global.blankModel_isModified( this.model() ); }
		}

		/// <summary>
		/// Unlike MillStrategy, the finalizer path also releases the native model via
		/// finalizeUnmanaged. In both branches base.Dispose runs in a finally, even if release
		/// throws.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing) {
			if (disposing)
				try {
					dispose();
				} finally {
					base.Dispose(true);
				}
			else
				try {
					finalizeUnmanaged();
				} finally {
					base.Dispose(false);
				}
		}
	}
}
