using System;
using System.Drawing;
using Sylenix.Graphics;
using Sylenix;

namespace Sylenix.Dental
{
    /// <summary>
    ///     Properties of a SinterFrameProfile.
    /// </summary>
    public partial class SinterFrameProfile : Properties, IComparable
    {
        /// <summary>
        ///     Getter/Setter for whether the wall height is 'reduced'.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     Set to <c>true</c> if the wall height is reduced.<br />
        /// </value>
        /// <value>
        ///     Getter.
        ///     <c>true</c> if the wall height is reduced.<br />
        /// </value>
        public unsafe bool WallReducedHeight { get { return global::Module1.sinterFrameProfile_wallReducedHeight_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_wallReducedHeight_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for <a href="fmdental._sinterFrameProfile.html">sinterFrameProfile</a> wall height.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     The wall height.
        /// </value>
        /// <value>
        ///     Getter.
        ///     The wall height.
        /// </value>
        public unsafe double WallHeight { get { return global::Module1.sinterFrameProfile_wallHeight_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_wallHeight_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter/Setter whether the wall is aligning its top parts.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     Set to <c>true</c> if the wall top is top level aligned.<br />
        /// </value>
        /// <value>
        ///     Getter.
        ///     <c>true</c> if the wall top is top level aligned.<br />
        /// </value>
        public unsafe bool WallTopAlignPart { get { return global::Module1.sinterFrameProfile_wallTopAlignPart_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_wallTopAlignPart_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for the wall top offset.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     The wall top offset.
        /// </value>
        /// <value>
        ///     Getter.
        ///     The wall top offset.
        /// </value>
        public unsafe double WallTopOffset { get { return global::Module1.sinterFrameProfile_wallTopOffset_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_wallTopOffset_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for the <a href="fmdental._sinterFrameProfile.html">sinterFrameProfile</a> wall center offset.
        ///     <p>
        ///         Is positive if the wall center is extruded outward, otherwise if the center is altered to the inside, it is negative.
        ///     </p>
        /// </summary>
        /// <value>
        ///     Setter.
        ///     The wall center offset.
        /// </value>
        /// <value>
        ///     Getter.
        ///     The wall center offset.
        /// </value>
        public unsafe double WallCenterOffset { get { return global::Module1.sinterFrameProfile_wallCenterOffset_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_wallCenterOffset_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for the <a href="fmdental._sinterFrameProfile.html">sinterFrameProfile</a> wall thickness.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     The wall thickness.
        /// </value>
        /// <value>
        ///     Getter.
        ///     The wall thickness.
        /// </value>
        public unsafe double WallThickness { get { return global::Module1.sinterFrameProfile_wallThickness_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_wallThickness_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for the <a href="fmdental._sinterFrameProfile.html">sinterFrameProfile</a> base thickness.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     The base thickness.
        /// </value>
        /// <value>
        ///     Getter.
        ///     The base thickness.
        /// </value>
        public unsafe double BaseThickness { get { return global::Module1.sinterFrameProfile_baseThickness_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_baseThickness_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for the <a href="fmdental._sinterFrameProfile.html">sinterFrameProfile</a> base extended width.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     The base extended width.
        /// </value>
        /// <value>
        ///     Getter.
        ///     The base extended width.
        /// </value>
        public unsafe double BaseExtendedWidth { get { return global::Module1.sinterFrameProfile_baseExtendedWidth_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_baseExtendedWidth_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for the <a href="fmdental._sinterFrameProfile.html">sinterFrameProfile</a> support plate thickness.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     The support plate thickness.
        /// </value>
        /// <value>
        ///     Getter.
        ///     The support plate thickness.
        /// </value>
        public unsafe double SupportPlateThickness { get { return global::Module1.sinterFrameProfile_supportPlateThickness_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_supportPlateThickness_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for whether to add base-connectors to the model.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     Set to <c>true</c> if to add base-connectors.<br />
        /// </value>
        /// <value>
        ///     Getter.
        ///     <c>true</c> if to add base-connectors.<br />
        /// </value>
        public unsafe bool AddBaseConnectors { get { return global::Module1.sinterFrameProfile_addBaseConnectors_get(this.sinterFrameProfile()); } set { global::Module1.sinterFrameProfile_addBaseConnectors_set(this.sinterFrameProfile(), value); } }
        /// <summary>
        ///     Getter for whether to use a base to support the wall.
        /// </summary>
        /// <value>
        ///     <c>true</c> to use a base to support the wall.
        /// </value>
        public unsafe bool UsesBase { get { return global::Module1.sinterFrameProfile_usesBase_get(this.sinterFrameProfile()); } }
        /// <summary>
        ///     Getter for whether to use a support-plate under the wall.
        /// </summary>
        /// <value>
        ///     <c>true</c> to use a support-plate under the wall.
        /// </value>
        public unsafe bool UsesSupportPlate { get { return global::Module1.sinterFrameProfile_usesSupportPlate_get(this.sinterFrameProfile()); } }
        /// <summary>
        ///     Flag whether this profile is a user defined one.
        /// </summary>
        /// <value>
        ///     Returns <c>true</c> if this is a user defined profile, <c>false</c> if not.<br />
        /// </value>
        public unsafe bool IsUserdefined { get { return global::Module1.sinterFrameProfile_isUserdefined(this.sinterFrameProfile()); } }

        /// <summary>
        ///     Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        ///     A string that represents the current object.
        /// </returns>
        public override string  ToString() { return this.Name; }

        /// <summary>
        ///     Compares this instance with a specified object and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the specified .
        /// </summary>
        /// <param name="obj">
        /// An .
        /// </param>
        /// <returns>
        ///     A 32-bit signed integer that indicates whether this instance precedes, follows, or appears in the same position in the sort order as the  parameter. Expected result is less than zero if this instance precedes , zero if this instance has the same position in the sort order as , and greater than zero if this instance follows , If the object does not refer to an instance of , the expected result is less than zero.
        /// </returns>
        public virtual int CompareTo(object obj)
        {
            // Null, or any object that is not a SinterFrameProfile, returns -1, so this instance
            // always sorts before it.
            SinterFrameProfile sfp = obj as SinterFrameProfile;
            if (sfp == null) return -1;

            // Ordering follows the culture-sensitive string.Compare of the names. A null Name
            // sorts before any non-null Name, and equal names compare as 0.
            return string.Compare(this.Name, sfp.Name);
        }
    };

    /// <summary>
    ///     The <a href="fmdental.SinterFrameProfileSet.html">SinterFrameProfileSet</a> .NET class provides access to the underlying <a href="fmdental.sinterFrameProfileSet.html">sinterFrameProfileSet</a> C++ type.
    /// <para>
    ///    
    ///     The set is global, since sinter profiles are supported in multiple views at once using the same set (e.g. MasterModelView).
    /// </para>
    /// </summary>
    public partial class SinterFrameProfileSet : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying <a href="fmdental.sinterFrameProfileSet.html">sinterFrameProfileSet</a> instance.
        /// </summary>
        private unsafe fmdental.sinterFrameProfileSet * mpInstance;

        /// <summary>
        ///     Releases the unmanaged resource of the instance.
        /// </summary>
        private unsafe void  Free()
        {
            // The pointer is checked first, so repeated calls do nothing after the first release.
            if (this.mpInstance == null) return;

            // The field is cleared before release is called. The release call takes no argument,
            // so it acts on the one set shared by all views, not on this pointer.
            this.mpInstance = null;
            global::Module1.sinterFrameProfileSet_release();
        }

        /// <summary>
        ///     Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">
        /// Set to <c>true</c> if disposing. 
        /// <para>Set to <c>false</c> if called from the finalizer.</para>
        /// </param>
        protected virtual unsafe void Dispose(bool disposing)
        {
            // The shared set is released only on explicit disposal. From a finalizer (disposing
            // false) it is left untouched.
            if (disposing) {
                // The null check makes a second Dispose() a no-op, so the shared set is released
                // at most once per instance.
                if (this.mpInstance != null) {
                    this.mpInstance = null;
                    global::Module1.sinterFrameProfileSet_release();
                }
            }
        }

        /// <summary>
        ///     Implements the Dispose pattern to release managed and un-managed resources.
        /// </summary>
        /// <remarks>
        ///     This pattern is implemented especially with having .NET finalizers in-mind, since the GC will call Finalize() by another thread.
        ///     <para />
        ///     http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        /// </remarks>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    ///     Provides a 3D-Control to enable positioning of a SinterFrame in 3D-space using a mouse.
    /// </summary>
    public sealed partial class SinterFrameSetControl : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying <a href="fmdental.sinterFrameSetControl.html">sinterFrameSetControl</a> instance.
        /// </summary>
        private unsafe fmdental.sinterFrameSetControl * mpControl;

        /// <summary>
        ///     Finalizer to release any allocated memory.
        /// </summary>
        /// <remarks>
        ///     It is better to dispose of an instance explicitly.<br />
        ///     Just leave it to the garbage collection usually works as expected, but is not deterministic anymore since the GC thread might run between...<br />
        /// </remarks>
        ~SinterFrameSetControl()
        {
            this.Dispose(false);
        }

        /// <summary>
        ///     Returns the underlying unmanaged <a href="fmdental.sinterFrameSetControl.html">sinterFrameSetControl</a> instance used by this instance.
        /// </summary>
        /// <returns>
        ///     The underlying unmanaged <a href="fmdental.sinterFrameSetControl.html">sinterFrameSetControl</a> instance used by this instance.
        /// </returns>
        internal unsafe fmdental.sinterFrameSetControl * @unmanaged()
        {
            // This returns the raw native pointer without passing ownership. Callers must not
            // delete it or use it after this control has been released.
            return this.mpControl;
        }

        /// <summary>
        ///     Performs the hover action to highlight an item.
        /// </summary>
        /// <param name='x'>
        ///     X-Coordinate of the pointer position in [px].
        /// </param>
        /// <param name='y'>
        ///     Y-Coordinate of the pointer position in [px].
        /// </param>
        /// <param name='selSize'>
        ///     Selection-Window size in [px].
        /// </param>
        public unsafe void  Hover(uint x, uint y, uint selSize) { global::Module1.sinterFrameSetControl_hover(this.mpControl, x, y, selSize); }

        /// <summary>
        ///     Attaches the control to the scene, to enable user actions.
        /// </summary>
        public unsafe void  AttachToScene() { global::Module1.sinterFrameSetControl_attachToScene(this.mpControl); }

        /// <summary>
        ///     Detaches the control from the scene, to disable user actions.
        /// </summary>
        public unsafe void  DetachFromScene() { global::Module1.sinterFrameSetControl_detachFromScene(this.mpControl); }

        /// <summary>
        ///     Getter for the location, where the frame is located.
        /// </summary>
        /// <value>
        ///     Getter.
        ///     The location, where the frame is located.<br />
        ///     <see cref="Sylenix.Dental.SinterFrameSide" />
        /// </value>
        public unsafe SinterFrameSide Side { get { return (SinterFrameSide)global::Module1.sinterFrameSetControl_side_get(this.mpControl); } }

        /// <summary>
        ///     Implements the Dispose pattern to release managed and un-managed resources.
        /// </summary>
        /// <remarks>
        ///     This pattern is implemented especially with having .NET finalizers in-mind, since the GC will call Finalize() by another thread.
        ///     <para />
        ///     http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        /// </remarks>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected  void Dispose(bool disposing)
        {
            // Free() runs both from an explicit Dispose() and from the finalizer.
            this.Free();
        }

        /// <summary>
        ///     Implements the Dispose pattern to release managed and un-managed resources.
        /// </summary>
        /// <remarks>
        ///     This pattern is implemented especially with having .NET finalizers in-mind, since the GC will call Finalize() on the IDisposable interface by another thread.
        ///     <para />
        ///     http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        /// </remarks>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    ///     Parameters of a SinterPinProfile.
    /// </summary>
    public sealed class SinterPinProfileParams
    {
        /// <summary>
        ///     The angle of the attachement point to the wall, in [deg]
        /// </summary>
        private double mAngle;

        /// <summary>
        ///     Diameter of the attachement point to the wall.
        /// </summary>
        private double mDiameter;

        /// <summary>
        ///     Default constructor. Initializes all components using zero.
        /// </summary>
        public SinterPinProfileParams()
        {
            // Both values start at zero until a caller sets them.
            this.mAngle = 0.0;
            this.mDiameter = 0.0;
        }

        /// <summary>
        ///     Gets or sets the angle of the attachement point to the wall, in [deg].
        /// </summary>
        /// <value>
        ///     The angle of the attachement point to the wall, in [deg].
        /// </value>
        public double Angle { get { return this.mAngle; } set { this.mAngle = value; } }
        /// <summary>
        ///     Gets or sets the diameter of the attachement point to the wall.
        /// </summary>
        /// <value>
        ///     The diameter of the attachement point to the wall.
        /// </value>
        public double Diameter { get { return this.mDiameter; } set { this.mDiameter = value; } }
    };

    /// <summary>
    ///     Properties of a SinterPinProfile.
    /// </summary>
    public sealed partial class SinterPinProfile : Properties, IComparable
    {
        /// <summary>
        ///     Getter/Setter for <a href="fmdental._sinterPinProfile.html">sinterPinProfile</a> size.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     The size.
        /// </value>
        /// <value>
        ///     Getter.
        ///     The size.
        /// </value>
        public unsafe double Size { get { return global::Module1.sinterPinProfile_size_get(this.sinterPinProfile()); } set { global::Module1.sinterPinProfile_size_set(this.sinterPinProfile(), value); } }
        /// <summary>
        ///     Flag whether this profile is a user defined one.
        /// </summary>
        /// <value>
        ///     Returns <c>true</c> if this is a user defined profile, <c>false</c> if not.<br />
        /// </value>
        public unsafe bool IsUserdefined { get { return global::Module1.sinterPinProfile_isUserdefined(this.sinterPinProfile()); } }

        /// <summary>
        ///     Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        ///     A string that represents the current object.
        /// </returns>
        public sealed override string  ToString() { return this.Name; }

        /// <summary>
        ///     Compares this instance with a specified object and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the specified .
        /// </summary>
        /// <param name="obj">
        /// An .
        /// </param>
        /// <returns>
        ///     A 32-bit signed integer that indicates whether this instance precedes, follows, or appears in the same position in the sort order as the  parameter. Expected result is less than zero if this instance precedes , zero if this instance has the same position in the sort order as , and greater than zero if this instance follows , If the object does not refer to an instance of , the expected result is less than zero.
        /// </returns>
        public int CompareTo(object obj)
        {
            // Null, or any object that is not a SinterPinProfile, returns -1.
            SinterPinProfile spp = obj as SinterPinProfile;
            if (spp == null) return -1;

            // Ordering follows the culture-sensitive comparison of Name. Two profiles with the
            // same name compare as equal.
            return string.Compare(this.Name, spp.Name);
        }
    };

    /// <summary>
    ///     The <a href="fmdental.SinterPinProfileSet.html">SinterPinProfileSet</a> .NET class provides
    ///     access to the underlying <a href="fmdental.sinterPinProfileSet.html">sinterPinProfileSet</a> C++ type.
    /// <para>
    ///    
    ///     The set is global, since sinter profiles are supported in multiple views at once using
    ///     the same set (for example in MasterModelView).
    /// </para>
    /// </summary>
    public sealed class SinterPinProfileSet : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying sinterPinProfileSet instance.
        /// </summary>
        private unsafe fmdental.sinterPinProfileSet * mpInstance;

        /// <summary>
        ///     Releases the unmanaged resource of the instance.
        /// </summary>
        private unsafe void  Free()
        {
            // The pointer is checked first, so repeated calls do nothing after the first release.
            if (this.mpInstance == null) return;

            // The field is cleared before the argument-less release of the shared set, so a second
            // call returns early.
            this.mpInstance = null;
            global::Module1.sinterPinProfileSet_release();
        }

        /// <summary>
        ///     Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">
        /// Set to <c>true</c> if disposing. 
        /// <para>Set to <c>false</c> if called from the finalizer.</para>
        /// </param>
        protected unsafe void Dispose(bool disposing)
        {
            // The shared set is released only on explicit disposal, never from the finalizer path.
            if (disposing) {
                if (this.mpInstance != null) {
                    this.mpInstance = null;
                    global::Module1.sinterPinProfileSet_release();
                }
            }
        }

        /// <summary>
        ///     Implements the Dispose pattern to release managed and un-managed resources.
        /// </summary>
        /// <remarks>
        ///     This pattern is implemented especially with having .NET finalizers in-mind,
        ///     since the GC will call Finalize() by another thread.
        ///     <para />
        ///     http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        /// </remarks>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    ///     Provides a 3D-Control to enable editing of support pins.
    /// </summary>
    public sealed partial class SLMSupportPinEditControl : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying slmSupportPinEditControl instance.
        /// </summary>
        private unsafe fmdental.slmSupportPinEditControl * mpControl;

        /// <summary>
        ///     Finalizer to release any allocated memory.
        /// </summary>
        /// <remarks>
        ///     It is better to dispose of an instance explicitly.<br />
        ///     Just leave it to the garbage collection usually works as expected,
        ///     but is not deterministic anymore since the GC thread might run between...<br />
        /// </remarks>
        ~SLMSupportPinEditControl()
        {
            // The finalizer passes false, which leads to Free() rather than Destruct().
            this.Dispose(false);
        }

        /// <summary>
        ///     Getter/Setter for the support-pin size.
        /// </summary>
        /// <value>
        ///     Setter.
        ///     The support-pin size.
        /// </value>
        /// <value>
        ///     Getter.
        ///     The support-pin size.
        /// </value>
        public unsafe double Size { get { return global::Module1.slmSupportPinEditControl_size_get(this.mpControl); } set { global::Module1.slmSupportPinEditControl_size_set(this.mpControl, value); } }
        /// <summary>
        ///     Returns the underlying unmanaged slmSupportPinEditControl
        ///     instance used by this instance.
        /// </summary>
        /// <returns>
        ///     The underlying unmanaged slmSupportPinEditControl
        ///     instance used by this instance.
        /// </returns>
        internal unsafe fmdental.slmSupportPinEditControl * @unmanaged()
        {
            // This returns the raw native pointer without passing ownership. Callers must not
            // delete it or use it after this control has been released.
            return this.mpControl;
        }

        /// <summary>
        ///     Marks the user defined triangle region.
        /// </summary>
        public unsafe void  ShowTriangleRegion() { global::Module1.slmSupportPinEditControl_showTriangleRegion(this.mpControl); }

        /// <summary>
        ///     Marks all identified local minima.
        /// </summary>
        public unsafe void  ShowLocalMinima() { global::Module1.slmSupportPinEditControl_showLocalMinima(this.mpControl); }

        /// <summary>
        ///     Marks the indicated pin (works in edit mode).
        /// </summary>
        /// <param name="x">
        ///     X-Coordinate of the pointer position in [px].
        /// </param>
        /// <param name="y">
        ///     Y-Coordinate of the pointer position in [px].
        /// </param>
        /// <param name="selSize">
        ///     Selection-Window size in [px].
        /// </param>
        public unsafe void  MarkPin(uint x, uint y, uint selSize) { global::Module1.slmSupportPinEditControl_markPin(this.mpControl, x, y, selSize); }

        /// <summary>
        ///     Releases the marked pin.
        /// </summary>
        public unsafe void  ReleasePin() { global::Module1.slmSupportPinEditControl_releasePin(this.mpControl); }

        /// <summary>
        ///     Performs the hover action to highlight an item (works in selection and edit mode).
        /// </summary>
        /// <param name="x"> X-Coordinate of the pointer position in [px]. </param>
        /// <param name="y"> Y-Coordinate of the pointer position in [px]. </param>
        /// <param name="selSize">
        ///     Selection-Window size in [px].
        /// </param>
        public unsafe void  Hover(uint x, uint y, uint selSize) { global::Module1.slmSupportPinEditControl_hover(this.mpControl, x, y, selSize); }

        /// <summary>
        ///     Start modification of a marked area (in idle mode, on the containing part (in idle mode)) - (work in edit mode).
        /// </summary>
        /// <param name="x"> X-Coordinate of the pointer position in [px]. </param>
        /// <param name="y"> Y-Coordinate of the pointer position in [px]. </param>
        /// <param name="selSize">
        ///     Selection-Window size in [px].
        /// </param>
        /// <returns>
        ///     <c>true</c> if modification process has been started, <c>false</c> if not.
        /// </returns>
        public unsafe bool StartModify(uint x, uint y, uint selSize) { return global::Module1.slmSupportPinEditControl_startModify(this.mpControl, x, y, selSize); }

        /// <summary>
        ///     Performs the modification at the offered X- and Y-position (in active mode) - (work in edit mode).
        /// </summary>
        /// <param name="x"> X-Coordinate of the pointer position in [px]. </param>
        /// <param name="y"> Y-Coordinate of the pointer position in [px]. </param>
        public unsafe void  Modify(uint x, uint y) { global::Module1.slmSupportPinEditControl_modify(this.mpControl, x, y); }

        /// <summary>
        ///     Ends modification of a marked area (in active mode) - (work in edit mode).
        /// </summary>
        /// <param name="x"> X-Coordinate of the pointer position in [px]. </param>
        /// <param name="y"> Y-Coordinate of the pointer position in [px]. </param>
        public unsafe void  EndModify(uint x, uint y) { global::Module1.slmSupportPinEditControl_endModify(this.mpControl, x, y); }

        /// <summary>
        ///     Erases point (in edit mode).
        /// </summary>
        /// <param name="x">
        ///     X-Coordinate of the pointer position in [px].
        /// </param>
        /// <param name="y">
        ///     Y-Coordinate of the pointer position in [px].
        /// </param>
        /// <param name="selSize">
        ///     Selection-Window size in [px].
        /// </param>
        /// <returns>
        ///     <c>true</c> if an area, the point belongs to, was marked&amp;erased, <c>false</c> if not.
        /// </returns>
        public unsafe bool ErasePoint(uint x, uint y, uint selSize) { return global::Module1.slmSupportPinEditControl_erasePoint(this.mpControl, x, y, selSize); }

        /// <summary>
        ///     Attaches the control to the scene, to enable user actions.
        /// </summary>
        public unsafe void  AttachToScene() { global::Module1.slmSupportPinEditControl_attachToScene(this.mpControl); }

        /// <summary>
        ///     Detaches the control from the scene, to disable user actions.
        /// </summary>
        public unsafe void  DetachFromScene() { global::Module1.slmSupportPinEditControl_detachFromScene(this.mpControl); }

        /// <summary>
        ///     Fires scene invalid.
        /// </summary>
        public unsafe void  FireSceneInvalid() { global::Module1.slmSupportPinEditControl_fireSceneInvalid(this.mpControl); }

        /// <summary>
        ///     Implements the Dispose pattern to release managed and un-managed resources.
        /// </summary>
        /// <remarks>
        ///     This pattern is implemented especially with having .NET finalizers in-mind,
        ///     since the GC will call Finalize() on the IDisposable interface by another thread.
        ///     <para />
        ///     http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        /// </remarks>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected  void Dispose(bool disposing)
        {
            // Explicit disposal calls Destruct(), while the finalizer path calls Free(). The two
            // paths release through different members.
            if (disposing) {
                this.Destruct();
            }
            else {
                this.Free();
            }
        }

        /// <summary>
        ///     Implements the Dispose pattern to release managed and un-managed resources.
        /// </summary>
        /// <remarks>
        ///     This pattern is implemented especially with having .NET finalizers in-mind,
        ///     since the GC will call Finalize() on the IDisposable interface by another thread.
        ///     <para />
        ///     http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        /// </remarks>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    ///     Parameters of a SLMSupportStructureProfile (Single Part Strategy).
    /// </summary>
    public sealed class SLMSupportStructureProfileParamsSinglePart
    {
        /// <summary>
        ///     The algo type of the SLMSupportStructureProfile.
        /// </summary>
        private int mAlgoType;
        /// <summary>
        ///     Diameter of pin part, which contacts part, in [mm].
        /// </summary>
        private double mPinDiameter;
        /// <summary>
        ///     Diameter of cone part, which connects pin part with the stick (usually below and above pin part), in [mm].
        /// </summary>
        private double mConDiameter;
        /// <summary>
        ///     Height of cone part (above and below pin part), in [mm].
        /// </summary>
        private double mConHighness;
        /// <summary>
        ///     Indication how far cone part is extended into part - 2nd non-idle state, in [mm].
        /// </summary>
        private double mConGoInside;
        /// <summary>
        ///     Diameter of stick below cone part, in [mm].
        /// </summary>
        private double mBarDiameter;
        /// <summary>
        ///     Interception point where stick reaches in [mm] the build plate.
        /// </summary>
        private double mBarDistance;
        /// <summary>
        ///     Z-Offset of bar below con.
        /// </summary>
        private double mBarZOffset;
        /// <summary>
        ///     Live length of the pin part in cone border, in [mm].
        /// </summary>
        private double mBorderLength;
        /// <summary>
        ///     If stick is not vetical, use this angle as maximal angle from vertical line to place a stick.
        /// </summary>
        private double mMaximumAngle;
        /// <summary>
        ///     Indication how ar away (in direction of the normal line) gross part shall be moved,
        ///     to have distance between the support structure and the final part, in [mm].
        /// </summary>
        private double mSafetyOffset;
        /// <summary>
        ///     Indication how far away stick structure shall be kept away from fine part of the part, in [mm].
        /// </summary>
        private double mInnerDistance;
        /// <summary>
        ///     The minimal distance between two support structures.
        /// </summary>
        private double mMinimalDistance;
        /// <summary>
        ///     Define length of Clip part of pin, in [mm].
        /// </summary>
        private double mDistToPrep;
        /// <summary>
        ///     Define angle between el1 and el2, -1 for dependent implementation.
        /// </summary>
        private double mPinSegmentAngle;

        /// <summary>
        ///     Getter/Setter for the algo type of the SLMSupportStructureProfile.
        /// </summary>
        public int AlgoType { get { return this.mAlgoType; } set { this.mAlgoType = value; } }
        /// <summary>
        ///     Getter/Setter for diameter of pin part, which contacts part, in [mm].
        /// </summary>
        public double PinDiameter { get { return this.mPinDiameter; } set { this.mPinDiameter = value; } }
        /// <summary>
        ///     Getter/Setter for diameter of cone part, which connects pin part with the stick (usually below and above pin part), in [mm].
        /// </summary>
        public double ConDiameter { get { return this.mConDiameter; } set { this.mConDiameter = value; } }
        /// <summary>
        ///     Getter/Setter for height of cone part (above and below pin part), in [mm].
        /// </summary>
        public double ConHighness { get { return this.mConHighness; } set { this.mConHighness = value; } }
        /// <summary>
        ///     Getter/Setter for indication how far cone part is extended into part - 2nd non-idle state, in [mm].
        /// </summary>
        public double ConGoInside { get { return this.mConGoInside; } set { this.mConGoInside = value; } }
        /// <summary>
        ///     Getter/Setter for diameter of stick below cone part, in [mm].
        /// </summary>
        public double BarDiameter { get { return this.mBarDiameter; } set { this.mBarDiameter = value; } }
        /// <summary>
        ///     Getter/Setter for interception point where stick reaches in [mm] the build plate.
        /// </summary>
        public double BarDistance { get { return this.mBarDistance; } set { this.mBarDistance = value; } }
        /// <summary>
        ///     Getter/Setter for Z-Offset of bar below con.
        /// </summary>
        public double BarZOffset { get { return this.mBarZOffset; } set { this.mBarZOffset = value; } }
        /// <summary>
        ///     Getter/Setter for live length of the pin part in cone border, in [mm].
        /// </summary>
        public double BorderLength { get { return this.mBorderLength; } set { this.mBorderLength = value; } }
        /// <summary>
        ///     Getter/Setter for if stick is not vetical, use this angle as maximal angle from vertical line to place a stick.
        /// </summary>
        public double MaximumAngle { get { return this.mMaximumAngle; } set { this.mMaximumAngle = value; } }
        /// <summary>
        ///     Getter/Setter for indication how ar away (in direction of the normal line) gross part shall be moved,
        ///     to have distance between the support structure and the final part, in [mm].
        /// </summary>
        public double SafetyOffset { get { return this.mSafetyOffset; } set { this.mSafetyOffset = value; } }
        /// <summary>
        ///     Getter/Setter for indication how far away stick structure shall be kept away from fine part of the part, in [mm].
        /// </summary>
        public double InnerDistance { get { return this.mInnerDistance; } set { this.mInnerDistance = value; } }
        /// <summary>
        ///     Getter/Setter for the minimal distance between two support structures.
        /// </summary>
        public double MinimalDistance { get { return this.mMinimalDistance; } set { this.mMinimalDistance = value; } }
        /// <summary>
        ///     Getter/Setter for define length of Clip part of pin, in [mm].
        /// </summary>
        public double DistToPrep { get { return this.mDistToPrep; } set { this.mDistToPrep = value; } }
        /// <summary>
        ///     Getter/Setter for define angle between el1 and el2, -1 for dependent implementation.
        /// </summary>
        public double PinSegmentAngle { get { return this.mPinSegmentAngle; } set { this.mPinSegmentAngle = value; } }
    };

    /// <summary>
    ///     Interface to handle SLM support structure generation processing.
    /// </summary>
    public class SLMSupportStructureGenerationProfile : Properties, IComparable
    {
        /// <summary>
        ///     Strategy type in human readable from.
        /// </summary>
        /// <value>
        ///     Strategy type in human readable from.
        /// </value>
        public string strType { get { return "slmSupportStructureGenerationProfile"; } }
        /// <summary>
        ///     Strategy parameters as human readable from.
        /// </summary>
        /// <value>
        ///     Strategy parameters as human readable from.
        /// </value>
        public string strParams { get { return "slmSupportStructureGenerationProfile"; } }

        /// <summary>
        ///     Compares this instance with a specified object and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the specified .
        /// </summary>
        /// <param name="obj">
        /// An .
        /// </param>
        /// <returns>
        ///     A 32-bit signed integer that indicates whether this instance precedes, follows, or appears in the same position in the sort order as the  parameter. Expected result is less than zero if this instance precedes , zero if this instance has the same position in the sort order as , and greater than zero if this instance follows , If the object does not refer to an instance of , the expected result is less than zero.
        /// </returns>
        public virtual int CompareTo(object obj)
        {
            // Null, or any object that is not an SLMSupportStructureGenerationProfile, returns -1.
            if (null == obj as SLMSupportStructureGenerationProfile) return -1;

            return string.Compare(this.strType, this.strType);
        }

    };

    /// <summary>
    ///     Parameters to be used by a single-part support-structure generation strategy.
    /// </summary>
    public sealed partial class SLMSupportStructureGenerationSinglePartProfile : SLMSupportStructureGenerationProfile
    {
        /// <summary>
        ///     Strategy type in human readable from.
        /// </summary>
        /// <value>
        ///     Strategy type in human readable from.
        /// </value>
        public new string strType { get { return Type.DisplayString; } }
        /// <summary>
        ///     Strategy parameters as human readable from.
        /// </summary>
        /// <value>
        ///     Strategy parameters as human readable from.
        /// </value>
        public new string strParams { get { double value = SafetyOffset; return value.ToString(); } }

        /// <summary>
        ///     Compares this instance with a specified object and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the specified .
        /// </summary>
        /// <param name="obj">
        /// An .
        /// </param>
        /// <returns>
        ///     A 32-bit signed integer that indicates whether this instance precedes, follows, or appears in the same position in the sort order as the  parameter. Expected result is less than zero if this instance precedes , zero if this instance has the same position in the sort order as , and greater than zero if this instance follows , If the object does not refer to an instance of , the expected result is less than zero.
        /// </returns>
        public override int CompareTo(object obj)
        {
            // Null, or any object that is not an SLMSupportStructureGenerationSinglePartProfile,
            // returns -1.
            if (null == obj as SLMSupportStructureGenerationSinglePartProfile) return -1;

            return string.Compare(this.strType, (obj as SLMSupportStructureGenerationSinglePartProfile).strType);
        }
    };

    /// <summary>
    ///     Parameters of a SLMSupportStructureProfile.
    /// </summary>
    public sealed class SLMSupportStructureProfileParams
    {
        /// <summary>
        ///     The algo type of the SLMSupportStructureProfile.
        /// </summary>
        private int mAlgoType;
        /// <summary>
        ///     Diameter of pin part, which contacts part, in [mm].
        /// </summary>
        private double mPinDiameter;
        /// <summary>
        ///     Diameter of cone part, which connects pin part with the stick (usually below and above pin part), in [mm].
        /// </summary>
        private double mConDiameter;
        /// <summary>
        ///     Height of cone part (above and below pin part), in [mm].
        /// </summary>
        private double mConHighness;
        /// <summary>
        ///     Indication how far cone part is extended into part - 2nd non-idle state, in [mm].
        /// </summary>
        private double mConGoInside;
        /// <summary>
        ///     Diameter of stick below cone part, in [mm].
        /// </summary>
        private double mBarDiameter;
        /// <summary>
        ///     Interception point where stick reaches in [mm] the build plate.
        /// </summary>
        private double mBarDistance;
        /// <summary>
        ///     Z-Offset of bar below con.
        /// </summary>
        private double mBarZOffset;
        /// <summary>
        ///     Live length of the pin part in cone border, in [mm].
        /// </summary>
        private double mBorderLength;
        /// <summary>
        ///     If stick is not vetical, use this angle as maximal angle from vertical line to place a stick.
        /// </summary>
        private double mMaximumAngle;
        /// <summary>
        ///     Indication how ar away (in direction of the normal line) gross part shall be moved,
        ///     to have distance between the support structure and the final part, in [mm].
        /// </summary>
        private double mSafetyOffset;
        /// <summary>
        ///     Indication how far away stick structure shall be kept away from fine part of the part, in [mm].
        /// </summary>
        private double mInnerDistance;
        /// <summary>
        ///     The minimal distance between two support structures.
        /// </summary>
        private double mMinimalDistance;
        /// <summary>
        ///     Define length of Clip part of pin, in [mm].
        /// </summary>
        private double mDistToPrep;
        /// <summary>
        ///     Define angle between el1 and el2, -1 for dependent implementation.
        /// </summary>
        private double mPinSegmentAngle;

        /// <summary>
        ///     Getter/Setter for the algo type of the SLMSupportStructureProfile.
        /// </summary>
        public int AlgoType { get { return this.mAlgoType; } set { this.mAlgoType = value; } }
        /// <summary>
        ///     Getter/Setter for diameter of pin part, which contacts part, in [mm].
        /// </summary>
        public double PinDiameter { get { return this.mPinDiameter; } set { this.mPinDiameter = value; } }
        /// <summary>
        ///     Getter/Setter for diameter of cone part, which connects pin part with the stick (usually below and above pin part), in [mm].
        /// </summary>
        public double ConDiameter { get { return this.mConDiameter; } set { this.mConDiameter = value; } }
        /// <summary>
        ///     Getter/Setter for height of cone part (above and below pin part), in [mm].
        /// </summary>
        public double ConHighness { get { return this.mConHighness; } set { this.mConHighness = value; } }
        /// <summary>
        ///     Getter/Setter for indication how far cone part is extended into part - 2nd non-idle state, in [mm].
        /// </summary>
        public double ConGoInside { get { return this.mConGoInside; } set { this.mConGoInside = value; } }
        /// <summary>
        ///     Getter/Setter for diameter of stick below cone part, in [mm].
        /// </summary>
        public double BarDiameter { get { return this.mBarDiameter; } set { this.mBarDiameter = value; } }
        /// <summary>
        ///     Getter/Setter for interception point where stick reaches in [mm] the build plate.
        /// </summary>
        public double BarDistance { get { return this.mBarDistance; } set { this.mBarDistance = value; } }
        /// <summary>
        ///     Getter/Setter for Z-Offset of bar below con.
        /// </summary>
        public double BarZOffset { get { return this.mBarZOffset; } set { this.mBarZOffset = value; } }
        /// <summary>
        ///     Getter/Setter for live length of the pin part in cone border, in [mm].
        /// </summary>
        public double BorderLength { get { return this.mBorderLength; } set { this.mBorderLength = value; } }
        /// <summary>
        ///     Getter/Setter for if stick is not vetical, use this angle as maximal angle from vertical line to place a stick.
        /// </summary>
        public double MaximumAngle { get { return this.mMaximumAngle; } set { this.mMaximumAngle = value; } }
        /// <summary>
        ///     Getter/Setter for indication how ar away (in direction of the normal line) gross part shall be moved,
        ///     to have distance between the support structure and the final part, in [mm].
        /// </summary>
        public double SafetyOffset { get { return this.mSafetyOffset; } set { this.mSafetyOffset = value; } }
        /// <summary>
        ///     Getter/Setter for indication how far away stick structure shall be kept away from fine part of the part, in [mm].
        /// </summary>
        public double InnerDistance { get { return this.mInnerDistance; } set { this.mInnerDistance = value; } }
        /// <summary>
        ///     Getter/Setter for the minimal distance between two support structures.
        /// </summary>
        public double MinimalDistance { get { return this.mMinimalDistance; } set { this.mMinimalDistance = value; } }
        /// <summary>
        ///     Getter/Setter for define length of Clip part of pin, in [mm].
        /// </summary>
        public double DistToPrep { get { return this.mDistToPrep; } set { this.mDistToPrep = value; } }
        /// <summary>
        ///     Getter/Setter for define angle between el1 and el2, -1 for dependent implementation.
        /// </summary>
        public double PinSegmentAngle { get { return this.mPinSegmentAngle; } set { this.mPinSegmentAngle = value; } }
    };

    /// <summary>
    ///     Properties of a <a href="fmDental.Units.SLM.SupportStructureProfile.html">SLMSupportStructureProfile</a>.
    /// </summary>
    public sealed partial class SLMSupportStructureProfile : Properties, IComparable
    {
        /// <summary>
        ///     Getter/Setter for the algo type of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe int AlgoType { get { return global::Module1.slmSupportStructureProfile_algoType_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_algoType_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for diameter of pin part, which contacts part, in [mm] of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double PinDiameter { get { return global::Module1.slmSupportStructureProfile_pinDiameter_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_pinDiameter_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for diameter of cone part, which connects pin part with the stick (usually below and above pin part), in
        ///     [mm] of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double ConDiameter { get { return global::Module1.slmSupportStructureProfile_conDiameter_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_conDiameter_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for height of cone part (above and below pin part), in [mm] of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double ConHighness { get { return global::Module1.slmSupportStructureProfile_conHighness_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_conHighness_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for indication how far cone part is extended into part - 2nd non-idle state, in [mm] of the <a
        /// href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double ConGoInside { get { return global::Module1.slmSupportStructureProfile_conGoInside_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_conGoInside_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for diameter of stick below cone part, in [mm] of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double BarDiameter { get { return global::Module1.slmSupportStructureProfile_barDiameter_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_barDiameter_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for interception point where stick reaches in [mm] the build plate of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double BarDistance { get { return global::Module1.slmSupportStructureProfile_barDistance_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_barDistance_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for Z-Offset of bar below con. of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double BarZOffset { get { return global::Module1.slmSupportStructureProfile_barZOffset_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_barZOffset_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for live length of the pin part in cone border, in [mm] of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double BorderLength { get { return global::Module1.slmSupportStructureProfile_borderLength_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_borderLength_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for indication how ar away (in direction of the normal line) gross part shall be moved,
        ///     to have distance between the support structure and the final part, in [mm] of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double SafetyOffset { get { return global::Module1.slmSupportStructureProfile_safetyOffset_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_safetyOffset_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for indication how far away stick structure shall be kept away from fine part of the part, in [mm] of the <a
        /// href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double InnerDistance { get { return global::Module1.slmSupportStructureProfile_innerDistance_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_innerDistance_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for the minimal distance between two support structures of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double MinimalDistance { get { return global::Module1.slmSupportStructureProfile_minimalDistance_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_minimalDistance_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for define length of Clip part of pin, in [mm] of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a> .
        /// </summary>
        public unsafe double DistToPrep { get { return global::Module1.slmSupportStructureProfile_distToPrep_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_distToPrep_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter for define angle between el1 and el2, -1 for dependent implementation. of the <a href="fmdental._slmSupportStructureProfile.html">slmSupportStructureProfile</a>
        ///     .
        /// </summary>
        public unsafe double PinSegmentAngle { get { return global::Module1.slmSupportStructureProfile_pinSegmentAngle_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_pinSegmentAngle_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Getter/Setter whether the profile is active or not.
        /// </summary>
        /// <value>
        ///     Returns <c>true</c> if this is an active profile, <c>false</c> if not.<br />
        /// </value>
        public unsafe bool IsActive { get { return global::Module1.slmSupportStructureProfile_isActive_get(this.slmSupportStructureProfile()); } set { global::Module1.slmSupportStructureProfile_isActive_set(this.slmSupportStructureProfile(), value); } }
        /// <summary>
        ///     Flag whether this profile is a user defined one.
        /// </summary>
        /// <value>
        ///     Returns <c>true</c> if this is a user defined profile, <c>false</c> if not.<br />
        /// </value>
        public unsafe bool IsUserdefined { get { return global::Module1.slmSupportStructureProfile_isUserdefined(this.slmSupportStructureProfile()); } }

        /// <summary>
        ///     Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        ///     A string that represents the current object.
        /// </returns>
        public sealed override string  ToString() { return this.Name; }

        /// <summary>
        ///     Compares this instance with a specified object and indicates whether
        ///     this instance precedes, follows, or appears in the same position in the sort order
        ///     as the specified .
        /// </summary>
        /// <param name="obj">
        /// An .
        /// </param>
        /// <returns>
        ///     A 32-bit signed integer that indicates whether this instance precedes,
        ///     follows, or appears in the same position in the sort order as the
        ///     parameter. Expected result is less than zero if this instance precedes
        ///     , zero if this instance has the same position in the sort order
        ///     as , and greater than zero if this instance follows ,
        ///     If the object does not refer to an instance of , the expected
        ///     result is less than zero.
        /// </returns>
        public int CompareTo(object obj)
        {
            // Null, or any object that is not an SLMSupportStructureProfile, returns -1.
            SLMSupportStructureProfile sssp = obj as SLMSupportStructureProfile;
            if (sssp == null) return -1;

            // Ordering follows the culture-sensitive comparison of Name. Two profiles with the
            // same name compare as equal.
            return string.Compare(this.Name, sssp.Name);
        }

        /// <summary>
        ///     Removes all SLM support structure generation profiles.
        /// </summary>
        public unsafe void  RemoveAllSLMSupportStructureGenerationProfiles()
        {
            global::Module1.slmSupportStructureProfile_removeAllSLMSupportStructureGenerationProfiles(this.slmSupportStructureProfile());
        }
    };

    /// <summary>
    ///     The <a href="fmdental.SLMSupportStructureProfileSet.html">SLMSupportStructureProfileSet</a>
    ///     .NET class provides access to the underlying <a href="fmdental.slmSupportStructureProfileSet.html">slmSupportStructureProfileSet</a>
    ///     C++ type.
    ///     <para />
    ///     The set is global, since support structures are supported in multiple views at once using the same set
    ///     (for example in MasterModelView).
    /// </summary>
    public sealed partial class SLMSupportStructureProfileSet : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying slmSupportStructureProfileSet instance.
        /// </summary>
        private unsafe fmdental.slmSupportStructureProfileSet * mpInstance;

        /// <summary>
        ///     Releases the unmanaged resource of the instance.
        /// </summary>
        private unsafe void  Free()
        {
            // The pointer is checked first, so repeated calls do nothing after the first release.
            if (this.mpInstance == null) return;

            // The field is cleared before the argument-less release of the shared set, so a second
            // call returns early.
            this.mpInstance = null;
            global::Module1.slmSupportStructureProfileSet_release();
        }

        /// <summary>
        ///     Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">
        /// Set to <c>true</c> if disposing. 
        /// <para>Set to <c>false</c> if called from the finalizer.</para>
        /// </param>
        protected unsafe void Dispose(bool disposing)
        {
            // The shared set is released only on explicit disposal, never from the finalizer path.
            if (disposing) {
                if (this.mpInstance != null) {
                    this.mpInstance = null;
                    global::Module1.slmSupportStructureProfileSet_release();
                }
            }
        }

        /// <summary>
        ///     Implements the Dispose pattern to release managed and un-managed resources.
        /// </summary>
        /// <remarks>
        ///     This pattern is implemented especially with having .NET finalizers in-mind,
        ///     since the GC will call Finalize() by another thread.
        ///     <para />
        ///     http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        /// </remarks>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    ///     Provides a 3D-Control to enable editing of sinter pins top-planes.
    /// </summary>
    public sealed partial class SinterPinTopPlaneControl : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying sinterPinTopPlaneControl instance.
        /// </summary>
        private unsafe fmdental.sinterPinTopPlaneControl * mpControl;

        /// <summary>
        ///     Finalizer to release any allocated memory.
        /// </summary>
        /// <remarks>
        ///     It is better to dispose of an instance explicitly.<br />
        ///     Just leave it to the garbage collection usually works as expected,
        ///     but is not deterministic anymore since the GC thread might run between...<br />
        /// </remarks>
        ~SinterPinTopPlaneControl()
        {
            this.Dispose(false);
        }

        /// <summary>
        ///     Returns the underlying unmanaged sinterPinTopPlaneControl
        ///     instance used by this instance.
        /// </summary>
        /// <returns>
        ///     The underlying unmanaged sinterPinTopPlaneControl
        ///     instance used by this instance.
        /// </returns>
        internal unsafe fmdental.sinterPinTopPlaneControl * @unmanaged()
        {
            // This returns the raw native pointer without passing ownership. Callers must not
            // delete it or use it after this control has been released.
            return this.mpControl;
        }

        /// <summary>
        ///     Performs the hover action to highlight an item.
        /// </summary>
        /// <param name="x"> X-Coordinate of the pointer position in [px]. </param>
        /// <param name="y"> Y-Coordinate of the pointer position in [px]. </param>
        /// <param name="selSize">
        ///     Selection-Window size in [px].
        /// </param>
        public unsafe void  Hover(uint x, uint y, uint selSize) { global::Module1.sinterPinTopPlaneControl_hover(this.mpControl, x, y, selSize); }

        /// <summary>
        ///     Getter for the operation of the currently hot manipulation target.
        /// </summary>
        /// <value>
        ///     The operation of the currently hot manipulation target.
        /// </value>
        public unsafe Sylenix.Graphics.MoveRotationControl.HotOperationType HotOperation { get { fmGraphics.eMoveRotOperation native = global::Module1.sinterPinTopPlaneControl_hotOperation_get(this.mpControl); switch (native) { case fmGraphics.eMoveRotOperation.None : return Sylenix.Graphics.MoveRotationControl.HotOperationType.None; case fmGraphics.eMoveRotOperation.Move : return Sylenix.Graphics.MoveRotationControl.HotOperationType.Move; case fmGraphics.eMoveRotOperation.Scale : return Sylenix.Graphics.MoveRotationControl.HotOperationType.Scale; case fmGraphics.eMoveRotOperation.Rotate : return Sylenix.Graphics.MoveRotationControl.HotOperationType.Rotate; case fmGraphics.eMoveRotOperation.Undefined : return Sylenix.Graphics.MoveRotationControl.HotOperationType.Undefined; } return (Sylenix.Graphics.MoveRotationControl.HotOperationType)(-1); } }

        /// <summary>
        ///     Start modification of a manipulation target.
        /// </summary>
        /// <param name="x">
        ///     X-Coordinate of the pointer position in [px].
        /// </param>
        /// <param name="y">
        ///     Y-Coordinate of the pointer position in [px].
        /// </param>
        /// <param name="selSize">
        ///     Selection-Window size in [px].
        /// </param>
        /// <returns>
        ///     <c>true</c> if modification process has been started, <c>false</c> if not.
        /// </returns>
        public unsafe bool StartModify(uint x, uint y, uint selSize) { return global::Module1.sinterPinTopPlaneControl_startModify(this.mpControl, x, y, selSize); }

        /// <summary>
        ///     Performs the modification at the offered X- and Y-position (in active mode).
        /// </summary>
        /// <param name="x">
        ///     X-Coordinate of the pointer position in [px].
        /// </param>
        /// <param name="y">
        ///     Y-Coordinate of the pointer position in [px].
        /// </param>
        public unsafe void  Modify(uint x, uint y) { global::Module1.sinterPinTopPlaneControl_modify(this.mpControl, x, y); }

        /// <summary>
        ///     Ends modification of a manipulation target.
        /// </summary>
        /// <param name="x"> X-Coordinate of the pointer position in [px]. </param>
        /// <param name="y"> Y-Coordinate of the pointer position in [px]. </param>
        public unsafe void  EndModify(uint x, uint y) { global::Module1.sinterPinTopPlaneControl_endModify(this.mpControl, x, y); }

        /// <summary>
        ///     Attaches the control to the scene, to enable user actions.
        /// </summary>
        public unsafe void  AttachToScene() { global::Module1.sinterPinTopPlaneControl_attachToScene(this.mpControl); }

        /// <summary>
        ///     Detaches the control from the scene, to disable user actions.
        /// </summary>
        public unsafe void  DetachFromScene() { global::Module1.sinterPinTopPlaneControl_detachFromScene(this.mpControl); }

        /// <summary>
        ///     Implements the Dispose pattern to release managed and un-managed resources.
        /// </summary>
        /// <remarks>
        ///     This pattern is implemented especially with having .NET finalizers in-mind,
        ///     since the GC will call Finalize() on the IDisposable interface by another thread.
        ///     <para />
        ///     http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        /// </remarks>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected   void Dispose(bool disposing)
        {
            // Free() runs both from an explicit Dispose() and from the finalizer.
            this.Free();
        }

        /// <summary>
        ///     Implements the Dispose pattern to release managed and un-managed resources.
        /// </summary>
        /// <remarks>
        ///     This pattern is implemented especially with having .NET finalizers in-mind,
        ///     since the GC will call Finalize() on the IDisposable interface by another thread.
        ///     <para />
        ///     http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        /// </remarks>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    /// Plain value holder for the inputs of a connector suggestion. It performs no validation, so
    /// any range checks happen where the values are used.
    /// </summary>
    public sealed class SuggestConnectorsParams
    {
        /// <summary>
        ///     Type of pin in ShapeType enum.
        /// </summary>
        private int mShapeType;
        /// <summary>
        ///     Angle between el1 and el2, -1 for dependent implementation.
        /// </summary>
        private double mAngle;
        /// <summary>
        ///     Diameter of pin, in [mm].
        /// </summary>
        private double mDiameter;
        /// <summary>
        ///     Width of pin, in [mm].
        /// </summary>
        private double mWidth;
        /// <summary>
        ///     Length of Clip part of pin, in [mm].
        /// </summary>
        private double mDistToPrep;
        /// <summary>
        ///     Size of connector groups
        /// </summary>
        private uint mGroupSize;
        /// <summary>
        ///     Whether to honour pontics
        /// </summary>
        private bool mHonourPontics;
        /// <summary>
        ///     Indication how deep connector part is extended into fine part, in [%].
        /// </summary>
        private int mCutDepthPercentage;
        private double mCutSafetyDistToPart;
        /// <summary>
        ///     Whether to ignore the equator or not
        /// </summary>
        private bool mIgnoreEquator;

        /// <summary>
        /// Every field is copied from the profile once. Later changes to the profile are not
        /// reflected here. The profile's Size is stored as Diameter.
        /// </summary>
        public SuggestConnectorsParams(ConnectorProfile cp)
        {
            mShapeType = cp.ShapeType;
            mAngle = cp.Angle;
            mDiameter = cp.Size;
            mWidth = cp.Width;
            mDistToPrep = cp.DistToPrep;
            mIgnoreEquator = cp.IgnoreEquator;
            mGroupSize = cp.GroupSize;
            mHonourPontics = cp.HonourPontics;
            mCutDepthPercentage = cp.CutDepthPercentage;
            mCutSafetyDistToPart = cp.CutSafetyDistToPart;
        }

        /// <summary>
        /// All fields keep their default values: zero for the numbers and false for the flags.
        /// </summary>
        public SuggestConnectorsParams()
        {
            ;
        }

        /// <summary>
        ///     Gets or sets the type of pin in ShapeType enum.
        /// </summary>
        /// <value>
        ///     The type of pin in ShapeType enum.
        /// </value>
        public int ShapeType { get { return mShapeType; } set { mShapeType = value; } }
        /// <summary>
        ///     Gets or sets the angle between el1 and el2, -1 for dependent implementation.
        /// </summary>
        /// <value>
        ///     The angle between el1 and el2, -1 for dependent implementation.
        /// </value>
        public double Angle { get { return mAngle; } set { mAngle = value; } }
        /// <summary>
        ///     Gets or sets the diameter of pin, in [mm].
        /// </summary>
        /// <value>
        ///     The diameter of pin, in [mm].
        /// </value>
        public double Diameter { get { return mDiameter; } set { mDiameter = value; } }
        /// <summary>
        ///     Gets or sets the width of pin, in [mm].
        /// </summary>
        /// <value>
        ///     The width of pin, in [mm].
        /// </value>
        public double Width { get { return mWidth; } set { mWidth = value; } }
        /// <summary>
        ///     Gets or sets the length of Clip part of pin, in [mm].
        /// </summary>
        /// <value>
        ///     The length of Clip part of pin, in [mm].
        /// </value>
        public double DistToPrep { get { return mDistToPrep; } set { mDistToPrep = value; } }
        /// <summary>
        ///     Gets or sets the size of connector groups
        /// </summary>
        /// <value>
        ///     The size of connector groups
        /// </value>
        public uint GroupSize { get { return mGroupSize; } set { mGroupSize = value; } }
        /// <summary>
        ///     Gets or sets a value indicating whether to honour pontics
        /// </summary>
        /// <value>
        /// <c>true</c> if [honour pontics]; otherwise, <c>false</c>.
        /// </value>
        public bool HonourPontics { get { return mHonourPontics; } set { mHonourPontics = value; } }
        /// <summary>
        ///     Gets or sets the indication how deep connector part is extended into fine part, in [%].
        /// </summary>
        /// <value>
        ///     The indication how deep connector part is extended into fine part, in [%].
        /// </value>
        public int CutDepthPercentage { get { return mCutDepthPercentage; } set { mCutDepthPercentage = value; } }
        /// <summary>
        ///     Gets or sets the cut safety dist to part.
        /// </summary>
        /// <value>
        ///     The cut safety dist to part.
        /// </value>
        public double CutSafetyDistToPart { get { return mCutSafetyDistToPart; } set { mCutSafetyDistToPart = value; } }
        /// <summary>
        ///     Gets or sets a value indicating whether to ignore the equator or not
        /// </summary>
        /// <value>
        /// <c>true</c> if [ignore equator]; otherwise, <c>false</c>.
        /// </value>
        public bool IgnoreEquator { get { return mIgnoreEquator; } set { mIgnoreEquator = value; } }
    };

    /// <summary>
    ///     The <a href="fmdental.SuggestConnectors.html">SuggestConnectors</a> .NET class provides
    ///     access to the underlying <a href="fmdental.suggestConnectors.html">suggestConnectors</a> C++ type.
    /// </summary>
    public sealed partial class SuggestConnectors : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying suggestConnectors instance.
        /// </summary>
        private unsafe fmdental.suggestConnectors * mpSuggestConnectors;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public unsafe SuggestConnectors()
        {
            // The native block is allocated with the same size that the finally block below and
            // Free() pass to delete. All three sizes must stay equal, or the allocator gets back a
            // block size it did not hand out.
            fmdental.suggestConnectors * pointer = (fmdental.suggestConnectors *)global::Module1.@new(8);

            // The success flag is set only after the native constructor returns. If
            // suggestConnectors_new throws, the finally block deletes the raw block so it does not
            // leak. On success the field takes ownership and Free() releases it.
            bool success = false;
            // If @new returns null, the field stays null and Free() later does nothing, so a
            // failed allocation never reaches suggestConnectors_new.
            try { this.mpSuggestConnectors = pointer != null ? global::Module1.suggestConnectors_new(pointer) : null; success = true; }
            finally { if (success == false) global::Module1.delete(pointer, 8); }
        }

        /// <summary>
        ///     Releases the unmanaged resource of the instance.
        /// </summary>
        private unsafe void  Free()
        {
            // Free() always runs the native destructor first and only then returns the block to
            // the allocator. Reversed, the destructor would run on memory that has already been
            // handed back.
            fmdental.suggestConnectors * pointer = this.mpSuggestConnectors;

            // A null pointer means nothing was ever constructed, so neither destruct nor delete is
            // called.
            if (pointer != null) {
                this.mpSuggestConnectors = null;
                global::Module1.suggestConnectors_destruct(pointer);
                global::Module1.delete(pointer, 8);
            }
        }

        /// <summary>
        ///     Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">
        /// Set to <c>true</c> if disposing. 
        /// <para>Set to <c>false</c> if called from the finalizer.</para>
        /// </param>
        protected void  Dispose(bool disposing)
        {
            // Only an explicit Dispose() releases the native object here. With disposing false
            // nothing is released.
            if (disposing) {
                this.Free();
            }
        }

        /// <summary>
        ///     <para>Implements the IDisposable Dispose pattern.</para>
        ///     <para>http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx</para>
        /// </summary>
        public void  Dispose()
        {
            // SuppressFinalize follows Dispose(true) so the runtime does not queue this instance
            // for finalization after it has been disposed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    ///     The <a href="fmdental.SuggestFixtureType.html">SuggestFixtureType</a> .NET class provides
    ///     access to the underlying <a href="fmdental.suggestFixtureType.html">suggestFixtureType</a> C++ type.
    /// </summary>
    public sealed class SuggestFixtureType : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying suggestFixtureType instance.
        /// </summary>
        private unsafe fmdental.suggestFixtureType * mpSuggestFixtureType;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public unsafe SuggestFixtureType()
        {
            // The size given to @new must stay equal to the size passed to delete in the finally
            // block and in Free().
            fmdental.suggestFixtureType * pointer = (fmdental.suggestFixtureType *)global::Module1.@new(112);

            // The native constructor runs inside try, and the raw block is deleted only if it
            // throws. Otherwise the field owns the constructed object.
            bool success = false;
            try { this.mpSuggestFixtureType = pointer != null ? global::Module1.suggestFixtureType_new(pointer) : null; success = true; }
            finally { if (success == false) global::Module1.delete(pointer, 112); }
        }

        /// <summary>
        ///     Releases the unmanaged resource of the instance.
        /// </summary>
        private unsafe void  Free()
        {
            // The native destructor runs before delete, with the same size that was used for
            // allocation.
            fmdental.suggestFixtureType * pointer = this.mpSuggestFixtureType;

            if (pointer != null) {
                this.mpSuggestFixtureType = null;
                global::Module1.suggestFixtureType_destruct(pointer);
                global::Module1.delete(pointer, 112);
            }
        }

        /// <summary>
        ///     Enables all fixture types
        /// </summary>
        public unsafe void  EnableAllFixtureTypes() { global::Module1.suggestFixtureType_enableAllFixtureTypes(this.mpSuggestFixtureType); }

        /// <summary>
        ///     Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">
        /// Set to <c>true</c> if disposing. 
        /// <para>Set to <c>false</c> if called from the finalizer.</para>
        /// </param>
        protected void  Dispose(bool disposing)
        {
            // Only the explicit Dispose() path releases the native object. With disposing false
            // nothing is released.
            if (disposing) {
                this.Free();
            }
        }

        /// <summary>
        ///     <para>Implements the IDisposable Dispose pattern.</para>
        ///     <para>http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx</para>
        /// </summary>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    ///     The <a href="fmdental.SuggestMachinetool.html">SuggestMachinetool</a> .NET class provides
    ///     access to the underlying <a href="fmdental.suggestMachinetool.html">suggestMachinetool</a> C++ type.
    /// </summary>
    public sealed class SuggestMachinetool : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying suggestMachinetool instance.
        /// </summary>
        private unsafe fmdental.suggestMachinetool * mpSuggestMachinetool;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public unsafe SuggestMachinetool()
        {
            // The size given to @new must stay equal to the size passed to delete in the finally
            // block and in Free().
            fmdental.suggestMachinetool * pointer = (fmdental.suggestMachinetool *)global::Module1.@new(112);

            // The raw block is deleted only when suggestMachinetool_new throws. After a successful
            // return the field owns the object.
            bool success = false;
            try { this.mpSuggestMachinetool = pointer != null ? global::Module1.suggestMachinetool_new(pointer) : null; success = true; }
            finally { if (success == false) global::Module1.delete(pointer, 112); }
        }

        /// <summary>
        ///     Releases the unmanaged resource of the instance.
        /// </summary>
        private unsafe void  Free()
        {
            // Destruct runs first, then delete with the same size as the allocation.
            fmdental.suggestMachinetool * pointer = this.mpSuggestMachinetool;

            if (pointer != null) {
                this.mpSuggestMachinetool = null;
                global::Module1.suggestMachinetool_destruct(pointer);
                global::Module1.delete(pointer, 112);
            }
        }

        /// <summary>
        ///     Enables all machine tools to be part of a valid solution
        /// </summary>
        public unsafe void  EnableAllMachinetools() { global::Module1.suggestMachinetool_enableAllMachinetools(this.mpSuggestMachinetool); }

        /// <summary>
        ///     Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">
        /// Set to <c>true</c> if disposing. 
        /// <para>Set to <c>false</c> if called from the finalizer.</para>
        /// </param>
        protected void  Dispose(bool disposing)
        {
            // Only the explicit Dispose() path releases the native object. With disposing false
            // nothing is released.
            if (disposing) {
                this.Free();
            }
        }

        /// <summary>
        ///     <para>Implements the IDisposable Dispose pattern.</para>
        ///     <para>http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx</para>
        /// </summary>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    ///     The .NET class provides
    ///     access to the underlying <a href="fmdental.suggestPartTilt.html">suggestPartTilt</a> C++
    ///     instance.
    /// </summary>
    public sealed class SuggestPartTilt : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying suggestPartTilt instance.
        /// </summary>
        private unsafe fmdental.suggestPartTilt * mpSuggestPartTilt;

        /// <summary>
        ///     Gets the pointer to the underlying <a href="fmdental.suggestPartTilt.html">suggestPartTilt</a>
        ///     instance.
        /// </summary>
        /// <value>
        ///     The pointer to the underlying <a href="fmdental.suggestPartTilt.html">suggestPartTilt</a>
        ///     instance.
        /// </value>
        internal unsafe fmdental.suggestPartTilt * suggestPartTilt() { return this.mpSuggestPartTilt; }

        /// <summary>
        ///     Releases the unmanaged resource of the instance.
        /// </summary>
        private unsafe void  Free()
        {
            // The native destructor runs before the block is deleted. A null pointer skips both
            // calls.
            fmdental.suggestPartTilt * pointer = this.mpSuggestPartTilt;

            if (pointer != null) {
                this.mpSuggestPartTilt = null;
                global::Module1.suggestPartTilt_destruct(pointer);
                global::Module1.delete(pointer, 96);
            }
        }

        /// <summary>
        ///     Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">
        /// Set to <c>true</c> if disposing. 
        /// <para>Set to <c>false</c> if called from the finalizer.</para>
        /// </param>
        protected void  Dispose(bool disposing)
        {
            // Only the explicit Dispose() path releases the native object. With disposing false
            // nothing is released.
            if (disposing) {
                this.Free();
            }
        }

        /// <summary>
        ///     <para>Implements the IDisposable Dispose pattern.</para>
        ///     <para>http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx</para>
        /// </summary>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };

    /// <summary>
    ///     The .NET class provides
    ///     access to the underlying <a href="fmdental.suggestPartPositions.html">suggestPartPositions</a> C++ instance.
    /// </summary>
    public sealed partial class SuggestPartPositions : IDisposable
    {
        /// <summary>
        ///     Pointer to the underlying suggestPartPositions instance.
        /// </summary>
        private unsafe fmdental.suggestPartPositions * mpSuggestPartPositions;

        /// <summary>
        ///     Gets the pointer to the underlying <a href="fmdental.suggestPartPositions.html">suggestPartPositions</a> instance.
        /// </summary>
        /// <value>
        ///     The pointer to the underlying <a href="fmdental.suggestPartPositions.html">suggestPartPositions</a> instance.
        /// </value>
        internal unsafe fmdental.suggestPartPositions * suggestPartPositions() { return this.mpSuggestPartPositions; }

        /// <summary>
        ///     Constructor.
        /// </summary>
        public unsafe SuggestPartPositions()
        {
            // The size given to @new must stay equal to the size passed to delete in the finally
            // block and in Free().
            fmdental.suggestPartPositions * pointer = (fmdental.suggestPartPositions *)global::Module1.@new(152);

            // The raw block is deleted only when suggestPartPositions_new throws. After a
            // successful return the field owns the object.
            bool success = false;
            try { this.mpSuggestPartPositions = pointer != null ? global::Module1.suggestPartPositions_new(pointer) : null; success = true; }
            finally { if (success == false) global::Module1.delete(pointer, 152); }
        }

        /// <summary>
        ///     Releases the unmanaged resource of the instance.
        /// </summary>
        private unsafe void  Free()
        {
            // Destruct runs first, then delete with the same size as the allocation.
            fmdental.suggestPartPositions * pointer = this.mpSuggestPartPositions;

            if (pointer != null) {
                this.mpSuggestPartPositions = null;
                global::Module1.suggestPartPositions_destruct(pointer);
                global::Module1.delete(pointer, 152);
            }
        }

        /// <summary>
        ///     Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">
        /// Set to <c>true</c> if disposing. 
        /// <para>Set to <c>false</c> if called from the finalizer.</para>
        /// </param>
        protected void  Dispose(bool disposing)
        {
            // Only the explicit Dispose() path releases the native object. With disposing false
            // nothing is released.
            if (disposing) {
                this.Free();
            }
        }

        /// <summary>
        ///     <para>Implements the IDisposable Dispose pattern.</para>
        ///     <para>http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx</para>
        /// </summary>
        public void  Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    };
}
