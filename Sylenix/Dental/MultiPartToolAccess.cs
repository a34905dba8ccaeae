/*
 * Wraps native edit controls and tag profiles for managed callers, and holds undercut-area
 * detection settings in plain fields. TagEditControl and WorkingSurfaceEditControl each keep a
 * pointer to a native control, and their properties and methods pass that pointer to a native
 * entry point for every read, write and pointer event. Both controls follow the same drag
 * protocol: Hover while the pointer moves, StartModify at a press, then Modify and EndModify once
 * StartModify has returned true. AttachToScene and DetachFromScene bracket the control's presence
 * in the scene. TagProfile forwards its properties to the native profile returned by tagProfile(),
 * and TagProfileSet clears its pointer before it releases the native instance. AutoUDAs keeps its
 * values in managed fields, and ToolPropConv registers one converter with PropConv when its type
 * is initialised.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Geo;

namespace Sylenix.Dental
{
    public sealed partial class TagEditControl : IDisposable
    {
        /// <summary>
        /// Values follow the native move/rotate operation codes. Moves start at 0 and rotations at
        /// 10, and the gap must be kept for HotOperation to map them.
        /// </summary>
        public enum HotOperationType
        {
            None = -1,
            /// <summary>
            /// XMove through XYMove take 0 to 3 implicitly, the same numbers HotOperation reads
            /// from the native side for them.
            /// </summary>
            XMove,
            YMove,
            ZMove,
            XYMove,
            /// <summary>
            /// Rotations run 10 to 14 here, while HotOperation maps native 14 to FreeRot (13) and
            /// native 15 to VZRot (14), so only its switch converts these codes; a plain cast
            /// between the two enums would not.
            /// </summary>
            XRot = 10,
            YRot,
            ZRot,
            FreeRot,
            VZRot
        }

        /// <summary>
        /// Native edit control; most members pass it on without a null check.
        /// </summary>
        unsafe private veltezo.tagEditControl* mpControl = null;
        /// <summary>
        /// Each size property reads and writes one double through its own native getter and setter;
        /// nothing is checked here, so zero or negative values reach native code as given.
        /// </summary>
        public unsafe double GripSize {
            get {
                return global::Module1.alzl(this.mpControl);
            }
            set {
                global::Module1.alzm(this.mpControl, value);
            }
        }

        public unsafe double XSize {
            get {
                return global::Module1.alzn(this.mpControl);
            }
            set {
                global::Module1.alzo(this.mpControl, value);
            }
        }

        public unsafe double YSize {
            get {
                return global::Module1.alzp(this.mpControl);
            }
            set {
                global::Module1.alzq(this.mpControl, value);
            }
        }

        public unsafe double ZSize {
            get {
                return global::Module1.alzr(this.mpControl);
            }
            set {
                global::Module1.alzs(this.mpControl, value);
            }
        }

        /// <summary>
        /// Boolean properties marshal the value as a single byte (U1) on both get and set rather
        /// than as the default four-byte Win32 BOOL.
        /// </summary>
        public unsafe bool LocalXYZOperations {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.alzu(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.alzt(this.mpControl, value);
            }
        }

        /// <summary>
        /// Write-only, and ignored when there is no native control.
        /// </summary>
        public unsafe double RotationShpereRadius {
            set {
                // The field is read once into a local, so the null check and the native call use
                // the same pointer.
                veltezo.tagEditControl* val = this.mpControl;
                if (val != null) {
                    global::Module1.amao(val, value);
                }
            }
        }

        /// <summary>
        /// A null polygon is ignored and the current area is kept.
        /// </summary>
        public unsafe Polyline2d ZRotationArea {
            set {
                if (this.mpControl != null && value != null) {
                    // The cast hands native code the pointer that value.polyline() returns,
                    // reinterpreted as fmGeo.polyline2d*; both the control and the polygon must be
                    // non-null for the call to happen.
                    global::Module1.amab(this.mpControl, (fmGeo.polyline2d*)value.polyline());
                }
            }
        }

        /// <summary>
        /// The Z, X and Y rotation switches are separate native flags; setting one does not change
        /// the others from this side.
        /// </summary>
        public unsafe bool ZRotationEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.amad(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.amac(this.mpControl, value);
            }
        }

        public unsafe bool XRotationEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.amah(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.amag(this.mpControl, value);
            }
        }

        public unsafe bool YRotationEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.amaj(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.amai(this.mpControl, value);
            }
        }

        /// <summary>
        /// A display flag kept apart from ZRotationEnabled; the wrapper writes only this one value.
        /// </summary>
        public unsafe bool ShowRotationArea {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.amaf(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.amae(this.mpControl, value);
            }
        }

        public unsafe bool TiltInsteadMove {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.alzx(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.alzw(this.mpControl, value);
            }
        }

        /// <summary>
        /// XYMovementEnabled and ZMovementEnabled are separate flags, each read and written through
        /// its own native pair.
        /// </summary>
        public unsafe bool XYMovementEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.amal(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.amak(this.mpControl, value);
            }
        }

        public unsafe bool ZMovementEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.aman(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.amam(this.mpControl, value);
            }
        }

        public unsafe bool ModifyInMainViewsOnly {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.alzz(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.alzy(this.mpControl, value);
            }
        }

        /// <summary>
        /// Gives other wrappers in the assembly the raw pointer; it can be null, since the field
        /// starts out null.
        /// </summary>
        unsafe internal veltezo.tagEditControl* @unmanaged() {
            return this.mpControl;
        }

        /// <summary>
        /// x and y are screen pixel coordinates. selSize is the pick tolerance passed to the native
        /// hit test.
        /// </summary>
        public unsafe void Hover(uint x, uint y, uint selSize) {
            // Sent as the pointer moves; x, y and selSize use the same pixel units that
            // StartModify takes.
            global::Module1.alyz(this.mpControl, x, y, selSize);
        }

        /// <summary>
        /// Returns whether a handle was grabbed; Modify and EndModify are meant to follow only
        /// after this returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool StartModify(uint x, uint y, uint selSize) {
            // Begins a drag at the given pixel, using selSize as the pick tolerance, the same way
            // Hover does.
            return global::Module1.alzb(this.mpControl, x, y, selSize);
        }

        public unsafe void Modify(uint x, uint y) {
            // Called for each pointer position during a drag; it takes no selSize because
            // StartModify has already picked the handle.
            global::Module1.alzc(this.mpControl, x, y);
        }

        public unsafe void EndModify(uint x, uint y) {
            // The last pointer position ends the drag that StartModify began.
            global::Module1.alzd(this.mpControl, x, y);
        }

        public unsafe void AttachToScene() {
            // Paired with DetachFromScene, which removes the control through its own native call.
            global::Module1.alze(this.mpControl);
        }

        public unsafe void DetachFromScene() {
            global::Module1.alzf(this.mpControl);
        }

        /// <summary>
        /// Native code 13 and any unknown code map to None, so a new native operation reads as no
        /// operation until it is added here.
        /// </summary>
        public unsafe HotOperationType HotOperation {
            get {
                // Native codes are matched by number. For example, native 3 returns XYMove (3) and
                // native 14 returns FreeRot (13); codes 4 to 9, 13 and anything above 15 fall to
                // None.
                switch (global::Module1.alza(this.mpControl)) {
                    case (veltezo.eMoveRotOperation)0:
                        return HotOperationType.XMove;
                    case (veltezo.eMoveRotOperation)1:
                        return HotOperationType.YMove;
                    case (veltezo.eMoveRotOperation)2:
                        return HotOperationType.ZMove;
                    case (veltezo.eMoveRotOperation)3:
                        return HotOperationType.XYMove;
                    case (veltezo.eMoveRotOperation)10:
                        return HotOperationType.XRot;
                    case (veltezo.eMoveRotOperation)11:
                        return HotOperationType.YRot;
                    case (veltezo.eMoveRotOperation)12:
                        return HotOperationType.ZRot;
                    case (veltezo.eMoveRotOperation)14:
                        return HotOperationType.FreeRot;
                    case (veltezo.eMoveRotOperation)15:
                        return HotOperationType.VZRot;
                    default:
                        return HotOperationType.None;
                }
            }
        }

        /// <summary>
        /// On .NET Framework this attribute lets catch blocks in the method see corrupted-state
        /// exceptions such as access violations from native code. The method itself has no catch
        /// block.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // The disposing flag is not read, so the explicit path and the finalizer path both run
            // FinalizeControl.
            this.FinalizeControl();
        }

        public unsafe void Dispose() {
            // Once disposal is done, SuppressFinalize stops the runtime from finalizing this
            // object again.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
    public sealed partial class TagProfile : Properties, IComparable
    {
        /// <summary>
        /// The casts assume the managed and native enums share numeric values.
        /// </summary>
        public unsafe TagContentType ContentType {
            get {
                // tagProfile() is called on each access, so every read and write goes to whatever
                // native profile it returns at that moment.
                return (TagContentType)global::Module1.ambi(this.tagProfile());
            }
            set {
                global::Module1.ambh(this.tagProfile(), (veltezo.eTagContentType)value);
            }
        }

        public unsafe TagContentPattern ContentPattern {
            get {
                return (TagContentPattern)global::Module1.ambk(this.tagProfile());
            }
            set {
                global::Module1.ambj(this.tagProfile(), (veltezo.eTagContentPattern)value);
            }
        }

        /// <summary>
        /// The count passes straight through; zero or negative values are not checked here.
        /// </summary>
        public unsafe int ContentMaxChars {
            get {
                return global::Module1.ambm(this.tagProfile());
            }
            set {
                global::Module1.ambl(this.tagProfile(), value);
            }
        }

        /// <summary>
        /// Forwarded as is, with no range check on this side.
        /// </summary>
        public unsafe double TextHeight {
            get {
                return global::Module1.ambs(this.tagProfile());
            }
            set {
                global::Module1.ambr(this.tagProfile(), value);
            }
        }

        public unsafe bool OutlineClosed {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.ambu(this.tagProfile());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.ambt(this.tagProfile(), value);
            }
        }

        public unsafe bool Occlusal {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.ambw(this.tagProfile());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.ambv(this.tagProfile(), value);
            }
        }

        public unsafe bool IsActive {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.amby(this.tagProfile());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.ambx(this.tagProfile(), value);
            }
        }

        /// <summary>
        /// Read-only; whether a profile is user-defined is set on the native side.
        /// </summary>
        public unsafe bool IsUserdefined {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.amcb(this.tagProfile());
            }
        }

        public sealed override string ToString()
        {
            // Shows Name alone, the same key CompareTo sorts by, so two profiles with the same
            // name display alike.
            return Name;
        }

        /// <summary>
        /// Non-profiles and null sort before this instance. Names are compared with
        /// culture-sensitive string.Compare.
        /// </summary>
        public int CompareTo(object obj) {
            TagProfile tagProfile = obj as TagProfile;
            if (tagProfile == null) {
                return -1;
            }

            // string.Compare uses the current culture, puts a null Name before any string and
            // treats two null Names as equal, so equal names return 0.
            return string.Compare(Name, tagProfile.Name);
        }
    }

    /// <summary>
    /// Holds one native profile-set pointer and releases it at most once, because the pointer is
    /// cleared before the release call.
    /// </summary>
    public sealed class TagProfileSet : IDisposable
    {
        /// <summary>
        /// The pointer is cleared before the native release call, so a re-entrant call does not
        /// release twice. The native call takes no instance argument.
        /// </summary>
        private unsafe void DestroyInstance() {
            // A second call finds the pointer already null and does nothing.
            if (this.mpInstance != null) {
                this.mpInstance = null;
                global::Module1.amav();
            }
        }

        unsafe private veltezo.tagProfileSet* mpInstance = null;

        /// <summary>
        /// As in DestroyInstance, release happens only on explicit Dispose, and at most once per
        /// wrapper.
        /// </summary>
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // With disposing false nothing happens. The first true call clears the pointer and
            // calls the native release; any later call sees null and skips it.
            if (disposing) {
                veltezo.tagProfileSet* val = this.mpInstance;
                if (val != null) {
                    this.mpInstance = null;
                    global::Module1.amav();
                }
            }
        }
        public unsafe void Dispose() {
            // Dispose(true) does the release, and SuppressFinalize then keeps the runtime from
            // finalizing this object as well.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }

    public sealed class ToolPropConv : PropertyDataConverter
    {
        /// <summary>
        /// Constructing the instance registers it with PropConv; the static field makes this happen
        /// once per type load.
        /// </summary>
        private ToolPropConv() {
            // Registration happens inside the constructor, so the instance is known to PropConv as
            // soon as it exists.
            PropConv.registerDataConverter(this);
        }

        /// <summary>
        /// The static initializer builds the instance when the type is initialised, and the private
        /// constructor keeps other types from making more.
        /// </summary>
        public static ToolPropConv toolPropdataConverter = new ToolPropConv();
    }

    /// <summary>
    /// Undercut-area detection settings. Units are in the field names: degrees, mm² and mm.
    /// </summary>
    public sealed partial class AutoUDAs : DomainObject
    {
        /// <summary>
        /// Set to AxisId.Both by the constructor and changed only through RotationAxis.
        /// </summary>
        private AxisId mRotationAxis;
        private double mMaxDeviation_deg;
        private double mMinUdaSurfaceAreaThreshold_mm2;
        private double mMinUdaDepthThreshold_mm;
        /// <summary>
        /// This field and the two category ints carry no unit in their names, and the constructor
        /// leaves them at 0.
        /// </summary>
        private double mCategoryDepthThreshold;
        private int mBelowDepthThresholdCategory;
        private int mAboveDepthThresholdCategory;
        private double mFuzzyDistance_mm;
        /// <summary>
        /// Stays null until something assigns it; GetUdaPrepLines returns it as it is.
        /// </summary>
        private PrepLine[] mUdaPrepLines;
        /// <summary>
        /// Defaults: 40° allowed deviation, 0.01 mm² minimum area, 0.005 mm minimum depth, no fuzzy
        /// distance. The category fields start at 0.
        /// </summary>
        public AutoUDAs() {
            mRotationAxis = AxisId.Both;
            mMaxDeviation_deg = 40.0;
            mMinUdaSurfaceAreaThreshold_mm2 = 0.01;
            mMinUdaDepthThreshold_mm = 0.005;
            // Set explicitly, although 0.0 is already the default for a double field.
            mFuzzyDistance_mm = 0.0;
        }

        public AxisId RotationAxis {
            get {
                return mRotationAxis;
            }
            set {
                mRotationAxis = value;
            }
        }

        public double MaxDeviation_deg {
            get {
                return mMaxDeviation_deg;
            }
            set {
                // Setters store values without validation, so negative, zero or NaN values are
                // kept as given.
                mMaxDeviation_deg = value;
            }
        }

        public double MinUdaSurfaceAreaThreshold_mm2 {
            get {
                return mMinUdaSurfaceAreaThreshold_mm2;
            }
            set {
                mMinUdaSurfaceAreaThreshold_mm2 = value;
            }
        }

        public double MinUdaDepthThreshold_mm {
            get {
                return mMinUdaDepthThreshold_mm;
            }
            set {
                mMinUdaDepthThreshold_mm = value;
            }
        }

        public double CategoryDepthThreshold {
            get {
                return mCategoryDepthThreshold;
            }
            set {
                mCategoryDepthThreshold = value;
            }
        }

        public int BelowDepthThresholdCategory {
            get {
                return mBelowDepthThresholdCategory;
            }
            set {
                mBelowDepthThresholdCategory = value;
            }
        }

        public int AboveDepthThresholdCategory {
            get {
                return mAboveDepthThresholdCategory;
            }
            set {
                mAboveDepthThresholdCategory = value;
            }
        }

        public double FuzzyDistance_mm {
            get {
                return mFuzzyDistance_mm;
            }
            set {
                mFuzzyDistance_mm = value;
            }
        }

        /// <summary>
        /// Returns the stored array itself, not a copy; it is null until assigned elsewhere.
        /// </summary>
        public PrepLine[] GetUdaPrepLines() {
            // Callers must handle null, and changes made to the returned array's elements are
            // visible through this object.
            return mUdaPrepLines;
        }
    }

  public sealed partial class WorkingSurfaceEditControl : IDisposable
    {
        /// <summary>
        /// Native working-surface control; members call it without null checks.
        /// </summary>
        unsafe private veltezo.workingSurfaceEditControl *mpControl = null;

        public unsafe double Size {
            // Size reads and writes one native double with no range check here.
            get { return global::Module1.ameo(this.mpControl); }
            set {
                global::Module1.amep(this.mpControl, value);
            }
        }

        /// <summary>
        /// Raw pointer for other wrappers in the assembly; it can be null, since the field starts
        /// out null.
        /// </summary>
        unsafe internal veltezo.workingSurfaceEditControl* @unmanaged() { return this.mpControl; }
        public unsafe bool Transparency {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return global::Module1.ameq(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.amer(this.mpControl, value);
            }
        }

        unsafe public void SwitchTransparency() {
            // Takes no value; read Transparency afterwards to get the resulting state.
            global::Module1.ames(this.mpControl);
        }

        unsafe public void Hover(uint x, uint y, uint selSize) {
            // Hover, StartModify, Modify and EndModify follow the same pixel-coordinate drag
            // protocol as on TagEditControl, through this control's own entry points.
            global::Module1.amet(this.mpControl, x, y, selSize);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool StartModify(uint x, uint y, uint selSize) {
            // Returns the native result; Modify and EndModify go with a true result.
            return global::Module1.ameu(this.mpControl, x, y, selSize);
        }

        unsafe public void Modify(uint x, uint y) {
            global::Module1.amev(this.mpControl, x, y);
        }

        unsafe public void EndModify(uint x, uint y) {
            global::Module1.amew(this.mpControl, x, y);
        }

        /// <summary>
        /// Returns whether a point was removed within selSize pixels of x, y.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool ErasePoint(uint x, uint y, uint selSize) {
            // Uses the same pixel and tolerance units as Hover and StartModify.
            return global::Module1.amex(this.mpControl, x, y, selSize);
        }

        unsafe public void AttachToScene() {
            // Paired with DetachFromScene, each through its own native call.
            global::Module1.amel(this.mpControl);
        }

        unsafe public void DetachFromScene() {
            global::Module1.amem(this.mpControl);
        }

        public unsafe SurfaceInitMode SurfaceEditInitMode {
            get {
                // The value is cast by number between managed SurfaceInitMode and native
                // eSurfaceInitMode in both directions.
                return (SurfaceInitMode)global::Module1.amez(this.mpControl);
            }
            set {
                global::Module1.amfa(this.mpControl, (veltezo.eSurfaceInitMode)value);
            }
        }

        /// <summary>
        /// Casts rely on matching numeric values between the managed and native enums.
        /// </summary>
        public unsafe CornerType CornerEditType {
            get {
                return (CornerType)global::Module1.amfb(this.mpControl);
            }
            set {
                global::Module1.amfc(this.mpControl, (veltezo.eCornerType)value);
            }
        }

        public unsafe bool OpenCurve {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                // Marshalled as a single byte (U1) like the other boolean properties.
                return global::Module1.amfd(this.mpControl);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                global::Module1.amfe(this.mpControl, value);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // With disposing true, DestroyControl runs and the early return skips FinalizeControl.
            // A finalizer call (false) runs FinalizeControl only, unlike TagEditControl, which
            // runs FinalizeControl on both paths.
            if (disposing) {
                this.DestroyControl();
                return;
            }

            this.FinalizeControl();
        }

        public unsafe void Dispose() {
            Dispose(true);
            // After the explicit dispose, SuppressFinalize keeps the finalizer from reaching the
            // FinalizeControl branch.
            GC.SuppressFinalize(this);
        }
    }
}
