using System; 

namespace Sylenix.Dental 
{
    ///<section>Super declaration for SinterFrame</section>
    public sealed partial class SinterFrame : DomainObject, IDeleteable
    {
        ///<summary>How to switch the base centre location</summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool SwitchBaseSide()
        {
            // GC.KeepAlive(this) must stay after the native call and before the return. Without it
            // the wrapper could become unreachable as soon as frame() has produced the pointer,
            // and finalization could free the native object while the call is still using it.
            // Every wrapper member below follows the same pattern.
            bool ReturnX = Module1.ajjn(frame()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// This property is read-only and is decided on the native side.
        /// </summary>
        public unsafe bool UsesReducedHeight
        {
            // The native side returns a one-byte bool. U1 makes the marshaller read exactly one
            // byte, not the four-byte Win32 BOOL it would otherwise assume. Every bool getter and
            // setter in this file depends on this.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqf(frame()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>The height of the cut slot at the base, in mm.</summary>
        public unsafe double WallHeight
        {
            get{double ReturnX = Module1.agpm(frame()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agpl(frame(), value);GC.KeepAlive(this);}
        }
        
        public unsafe bool WallTopAlignPart
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agpo(frame()); GC.KeepAlive(this); return ReturnX;}
            // Setter counterpart of the U1 rule: the value is passed to native code as a single
            // byte.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agpn(frame(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>Extra height of the walls above the maximum height of the workpiece, in mm.</summary>
        public unsafe double WallTopOffset
        {
            get{double ReturnX = Module1.agpq(frame()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agpp(frame(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>The distance of the line indicated by the walls from the activation axis, in mm.</summary>
        public unsafe double WallCenterOffset
        {
            get{double ReturnX = Module1.agps(frame()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agpr(frame(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>The thickness of active walls, in mm.</summary>
        public unsafe double WallThickness
        {
            get{double ReturnX = Module1.agpu(frame()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agpt(frame(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>Whether this sinter frame has a base (a solid bottom part) or not.</summary>
        public unsafe bool UsesBase
        {
            // This property is read-only. Whether a base exists can be read here but not set.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqg(frame()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>The height of the base, in mm.</summary>
        public unsafe double BaseThickness
        {
            get{double ReturnX = Module1.agpw(frame()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agpv(frame(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>Extra width to the base apart from the active side, in mm.</summary>
        public unsafe double BaseExtendedWidth
        {
            get{double ReturnX = Module1.agpy(frame()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agpx(frame(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>Whether this sinter frame has one (solid bottom side) or not.</summary>
        public unsafe bool UsesSupportPlate
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqh(frame()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>The height of the bottom side, in mm.</summary>
        public unsafe double SupportPlateThickness
        {
            get{double ReturnX = Module1.agqa(frame()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agpz(frame(), value);GC.KeepAlive(this);}
        }
        
        /// <summary>
        /// This property is read-only. It is derived on the native side and has no setter here.
        /// </summary>
        public unsafe double SupportPlateCenterOffset
        {
            get{double ReturnX = Module1.agqb(frame()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>Whether the resulting part shall have connecting parts at the side for better bending stability.</summary>
        public unsafe bool AddBaseConnectors
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqd(frame()); GC.KeepAlive(this); return ReturnX;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agqc(frame(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>Announce a parameter change (activates the preview generation again).</summary>
        public unsafe void ParameterChanged()
        {
            // The setters above only pass values to native code. Call this afterwards to restart
            // preview generation.
            Module1.agqe(frame()); GC.KeepAlive(this);
        }
    }
    ///<section>Super declaration for PartTag</section>
    public sealed partial class PartTag : DomainObject, IDeleteable
    {
        ///<summary>True, if the spline that represents the shape of this part tag is closed (as curve, not as surface).</summary>
        public unsafe bool OutlineClosed
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agws(tag()); GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe double TextHeight
        {
            get{double ReturnX = Module1.agwq(tag()); GC.KeepAlive(this); return ReturnX;}
        }
    }
    ///<section>Super declaration for TagParams</section>
    public sealed partial class TagParams
    {
        /// <summary>
        /// These fields are plain holders with no validation. Until set, the strings are null, the
        /// numbers 0 and the flags false, and those values are passed on unchanged.
        /// </summary>
        private System.String mFontType;
        private System.Double mTextHeight;
        private System.Boolean mOutlineClosed;
        private System.String mText;
        private System.Boolean mOcclusal;
        
        ///<summary>Name of "True Type font" that is used to generate the 3D text.</summary>
        public System.String FontType
        {
            get{return mFontType;}
            set{mFontType = value;}
        }
        
        ///<summary>Height of the text, from base line to extreme, in millimeters.</summary>
        public System.Double TextHeight
        {
            get{return mTextHeight;}
            set{mTextHeight = value;}
        }
        
        ///<summary>True, if the spline that represents the shape of this part tag is closed (as curve, not as surface).</summary>
        public System.Boolean OutlineClosed
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{return mOutlineClosed;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{mOutlineClosed = value;}
        }
        
        ///<summary>Content text of the tag, typically the work order job numbers</summary>
        public System.String Text
        {
            get{return mText;}
            set{mText = value;}
        }
        
        ///<summary>Whether to prefer adding text to the occlusal facet instead.</summary>
        public System.Boolean Occlusal
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{return mOcclusal;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{mOcclusal = value;}
        }
    }
    ///<section>Super declaration for Tags</section>
    public sealed partial class Tags
    {
    }
    ///<section>Super declaration for LabeledTag</section>
    public sealed partial class LabeledTag : DomainObject, IDeleteable
    {
        public unsafe double TextHeight
        {
            get{double ReturnX = Module1.agzu(slmlt()); GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe double TextDepth
        {
            get{double ReturnX = Module1.agzw(slmlt()); GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe double PartDistance
        {
            get{double ReturnX = Module1.agzz(slmlt()); GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe double PlaneThickness
        {
            get{double ReturnX = Module1.ahab(slmlt()); GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe double PlaneSlope
        {
            get{double ReturnX = Module1.ahad(slmlt()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// This reads back as a signed int, while LabeledTagParams.ConnectorCount is unsigned.
        /// </summary>
        public unsafe int ConnectorCount
        {
            get{int ReturnX = Module1.ahaf(slmlt()); GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe double ConnectorRadius
        {
            get{double ReturnX = Module1.ahah(slmlt()); GC.KeepAlive(this); return ReturnX;}
        }
    }
    ///<section>Super declaration for LabeledTagParams</section>
    public sealed partial class LabeledTagParams
    {
        /// <summary>
        /// These fields are plain holders with no range checks. Until set, the strings are null and
        /// the numbers and flags 0 or false.
        /// </summary>
        private System.String mFontType;
        private System.Double mTextHeight;
        private System.Double mTextDepth;
        private System.Boolean mOutlineClosed;
        private System.String mText;
        private System.Double mPartDistance;
        private System.Double mPlaneThickness;
        private System.Double mPlaneSlope;
        /// <summary>
        /// This is unsigned here, while LabeledTag.ConnectorCount reads back as int.
        /// </summary>
        private System.UInt32 mConnectorCount;
        private System.Double mConnectorRadius;
        private System.Double mConnectorSlope;
        private System.Boolean mSupportsOnPlane;
        private System.Double mResampleRes;
        private System.Double mMaximumAngle;
        private System.Double mOffset;
        private System.Double mDistToPrep;
        
        ///<summary>Name of "True Type font" that is used to generate the 3D text.</summary>
        public System.String FontType
        {
            get{return mFontType;}
            set{mFontType = value;}
        }
        
        ///<summary>Height of the text, from base line to extreme, in millimeters.</summary>
        public System.Double TextHeight
        {
            get{return mTextHeight;}
            set{mTextHeight = value;}
        }
        
        ///<summary>Depth of the cut text, operationally equal to the depth of sink to create the text marks.</summary>
        public System.Double TextDepth
        {
            get{return mTextDepth;}
            set{mTextDepth = value;}
        }
        
        ///<summary>True, if the spline that represents the shape of this part tag is closed (as curve, not as surface).</summary>
        public System.Boolean OutlineClosed
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{return mOutlineClosed;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{mOutlineClosed = value;}
        }
        
        ///<summary>Content text of the tag, typically the work order job numbers</summary>
        public System.String Text
        {
            get{return mText;}
            set{mText = value;}
        }
        
        ///<summary>Minimum distance of the tag to the enclosing parts it tags, in mm</summary>
        public System.Double PartDistance
        {
            get{return mPartDistance;}
            set{mPartDistance = value;}
        }
        
        ///<summary>Thickness of the cut plane in mm, where the thickness is measured orthogonally outwards from the plane.</summary>
        public System.Double PlaneThickness
        {
            get{return mPlaneThickness;}
            set{mPlaneThickness = value;}
        }
        
        ///<summary>Slope of the cut plane in mm per mm of distance to the top of the text cut characters.</summary>
        public System.Double PlaneSlope
        {
            // Worked example: a slope of 0.2 at 3 mm from the top of the text gives a 0.6 mm rise.
            get{return mPlaneSlope;}
            set{mPlaneSlope = value;}
        }
        
        ///<summary>Number of fillets (attachments to the support structure)</summary>
        public System.UInt32 ConnectorCount
        {
            get{return mConnectorCount;}
            set{mConnectorCount = value;}
        }
        
        ///<summary>Radius of a single fillet (support structure connection to the label)</summary>
        public System.Double ConnectorRadius
        {
            get{return mConnectorRadius;}
            set{mConnectorRadius = value;}
        }
        
        ///<summary>How to transform connectors downwards from goal positions (if negative), outside otherwise.</summary>
        public System.Double ConnectorSlope
        {
            get{return mConnectorSlope;}
            set{mConnectorSlope = value;}
        }
        
        ///<summary>If true, any label is placed on the surface of the support structure, else elsewhere below the support structure.</summary>
        public System.Boolean SupportsOnPlane
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{return mSupportsOnPlane;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{mSupportsOnPlane = value;}
        }
        
        ///<summary>Resample tolerance in the construction model</summary>
        public System.Double ResampleRes
        {
            get{return mResampleRes;}
            set{mResampleRes = value;}
        }
        
        ///<summary>How much allowed deviation from 90° allowed for crossings between the support structures and the surface of the part, in degrees</summary>
        public System.Double MaximumAngle
        {
            // Worked example: a value of 10 allows crossings between 80 and 100 degrees.
            get{return mMaximumAngle;}
            set{mMaximumAngle = value;}
        }
        
        ///<summary>Offset of the label from the support structure, in mm (negative is away, positive towards).</summary>
        public System.Double Offset
        {
            get{return mOffset;}
            set{mOffset = value;}
        }
        
        ///<summary>Whether to exclude the text from being placed in the preparation line area of the enclosing part, the distance in mm.</summary>
        public System.Double DistToPrep
        {
            get{return mDistToPrep;}
            set{mDistToPrep = value;}
        }
    }
    ///<section>Super declaration for LabeledTags</section>
    public sealed partial class LabeledTags
    {
    }
    ///<section>Super declaration for SLMSupportStructureParams</section>
    public sealed partial class SLMSupportStructureParams
    {
        /// <summary>
        /// These fields are plain holders. Zero, negative and unset values reach the consumer
        /// unchanged; only ConGoInside documents a meaning for negative values.
        /// </summary>
        private System.Double mPinDiameter;
        private System.Double mConDiameter;
        private System.Double mConHighness;
        private System.Double mConGoInside;
        private System.Double mBarDiameter;
        private System.Double mBarDistance;
        private System.Double mBarZOffset;
        private System.Double mResampleRes;
        private System.Double mGridDistance;
        private System.Double mBorderLength;
        private System.Double mMaximumAngle;
        private System.Double mSurfaceAreas;
        private System.Double mSafetyOffset;
        private System.Double mMinimalDistance;
        private System.Double mDistToPrep;
        private System.Double mPinSegmentAngle;
        /// <summary>
        /// This is an unsigned raw code. Its values are not defined in this type.
        /// </summary>
        private System.UInt32 mAlgoType;
        
        ///<summary>Diameter of the pins.</summary>
        public System.Double PinDiameter
        {
            get{return mPinDiameter;}
            set{mPinDiameter = value;}
        }
        
        ///<summary>Diameter of the bigger cone structure to connect the pins to the part.</summary>
        public System.Double ConDiameter
        {
            get{return mConDiameter;}
            set{mConDiameter = value;}
        }
        
        ///<summary>Height of the cones</summary>
        public System.Double ConHighness
        {
            get{return mConHighness;}
            set{mConHighness = value;}
        }
        
        ///<summary>Distance by which the pin tip goes into the mold part. If negative, the pin tip is constructed above the attachment point in the mold part.</summary>
        public System.Double ConGoInside
        {
            get{return mConGoInside;}
            set{mConGoInside = value;}
        }
        
        ///<summary>Diameter of the grid bars</summary>
        public System.Double BarDiameter
        {
            get{return mBarDiameter;}
            set{mBarDiameter = value;}
        }
        
        ///<summary>Distance of the grid bars</summary>
        public System.Double BarDistance
        {
            get{return mBarDistance;}
            set{mBarDistance = value;}
        }
        
        ///<summary>Height of the grid bars</summary>
        public System.Double BarZOffset
        {
            get{return mBarZOffset;}
            set{mBarZOffset = value;}
        }
        
        public System.Double ResampleRes
        {
            get{return mResampleRes;}
            set{mResampleRes = value;}
        }
        
        public System.Double GridDistance
        {
            get{return mGridDistance;}
            set{mGridDistance = value;}
        }
        
        public System.Double BorderLength
        {
            get{return mBorderLength;}
            set{mBorderLength = value;}
        }
        
        public System.Double MaximumAngle
        {
            get{return mMaximumAngle;}
            set{mMaximumAngle = value;}
        }
        
        public System.Double SurfaceAreas
        {
            get{return mSurfaceAreas;}
            set{mSurfaceAreas = value;}
        }
        
        public System.Double SafetyOffset
        {
            get{return mSafetyOffset;}
            set{mSafetyOffset = value;}
        }
        
        public System.Double MinimalDistance
        {
            get{return mMinimalDistance;}
            set{mMinimalDistance = value;}
        }
        
        public System.Double DistToPrep
        {
            get{return mDistToPrep;}
            set{mDistToPrep = value;}
        }
        
        public System.Double PinSegmentAngle
        {
            get{return mPinSegmentAngle;}
            set{mPinSegmentAngle = value;}
        }
        
        public System.UInt32 AlgoType
        {
            get{return mAlgoType;}
            set{mAlgoType = value;}
        }
    }
    ///<section>Super declaration for SLMSupportStructures</section>
    public sealed partial class SLMSupportStructures
    {
    }
    ///<section>Super declaration for SLMSupportStructure</section>
    public sealed partial class SLMSupportStructure : DomainObject, IDeleteable
    {
        ///<summary>Diameter of the pins.</summary>
        public unsafe double PinDiameter
        {
            get{double ReturnX = Module1.agud(slmss()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>Diameter of the bigger cone structure to connect the pins to the part.</summary>
        public unsafe double ConDiameter
        {
            get{double ReturnX = Module1.aguf(slmss()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>Height of the cones</summary>
        public unsafe double ConHighness
        {
            get{double ReturnX = Module1.aguh(slmss()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>Distance by which the pin tip goes into the mold part. If negative, the pin tip is constructed above the attachment point in the mold part.</summary>
        public unsafe double ConGoInside
        {
            get{double ReturnX = Module1.aguj(slmss()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>Diameter of the grid bars</summary>
        public unsafe double BarDiameter
        {
            get{double ReturnX = Module1.agul(slmss()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>Distance of the grid bars</summary>
        public unsafe double BarDistance
        {
            get{double ReturnX = Module1.agun(slmss()); GC.KeepAlive(this); return ReturnX;}
        }
        
        ///<summary>Height of the grid bars</summary>
        public unsafe double BarZOffset
        {
            get{double ReturnX = Module1.agup(slmss()); GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe double PinSegmentAngle
        {
            get{double ReturnX = Module1.agur(slmss()); GC.KeepAlive(this); return ReturnX;}
        }
    }
    ///<section>Super declaration for Bar (Machining.)</section>
    public sealed partial class Bar : DomainObject, IDeleteable
    {
        ///<summary>Radius of the ball end mill to use to machine this support bar.</summary>
        public unsafe double Radius
        {
            // Setting this sends the value straight to native code. No range check is made here.
            get{double ReturnX = Module1.agwu(bar()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agwv(bar(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>Width of the support bar, orthogonally to the centre line.</summary>
        public unsafe double Width
        {
            get{double ReturnX = Module1.agww(bar()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agwx(bar(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>Height of the bar, in millimeters.</summary>
        public unsafe double Height
        {
            get{double ReturnX = Module1.agwy(bar()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agwz(bar(), value);GC.KeepAlive(this);}
        }
        
        public unsafe double ConeHeight
        {
            get{double ReturnX = Module1.agxc(bar()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agxd(bar(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>Length that the bar intersects the unit model.</summary>
        public unsafe double IntrusionDistance
        {
            get{double ReturnX = Module1.agxe(bar()); GC.KeepAlive(this); return ReturnX;}
            set{Module1.agxf(bar(), value);GC.KeepAlive(this);}
        }
        
        ///<summary>Form of the ends of the bar.</summary>
        public unsafe BarEndsType EndsType
        {
            // The native enum is cast straight to the managed one, so both must keep the same
            // numeric values. No range check is made, and an unknown native value comes through as
            // an undeclared BarEndsType value.
            get{veltezo.barEndsType ReturnX = Module1.agxg(bar()); GC.KeepAlive(this); return (BarEndsType)ReturnX;}
            // The reverse cast has the same rule: a managed value with no native counterpart is
            // passed on unchecked.
            set{Module1.agxh(bar(), (veltezo.barEndsType)value);GC.KeepAlive(this);}
        }
        
        ///<summary>Profile of the bar.</summary>
        public unsafe BarProfileType ProfileType
        {
            // Same cast rule as EndsType. The BarProfileType numbering must match the native enum.
            get{veltezo.barProfileType ReturnX = Module1.agxi(bar()); GC.KeepAlive(this); return (BarProfileType)ReturnX;}
            set{Module1.agxj(bar(), (veltezo.barProfileType)value);GC.KeepAlive(this);}
        }
    }
    ///<section>Super declaration for NestedPart</section>
    [System.Diagnostics.DebuggerDisplay("{Part.Name}")]    public sealed partial class NestedPart : DomainObject, IDeleteable
    {
        /// <summary>
        /// If this is non-negative, then the part was nested on a blank, and given this ID.
        /// </summary>
        public unsafe int BlankSlotIndex
        {
            // This value is computed by native code on each read. A negative value means the part
            // has not been nested on a blank.
            get{int ReturnX = Module1.adhc(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// The status of this part in the workflow.
        /// </summary>
        public unsafe ProcessStatus ProcessStatus
        {
            get{veltezo.processStatus ReturnX = Module1.adhg(nestedPart()); GC.KeepAlive(this); return (ProcessStatus)ReturnX;}
        }
        
        /// <summary>
        /// If true, then the model is allowed to modify any part on the blank, any
        /// time that the blank gets regenerated. If false, then other parts won't
        /// be changed when this part is updated by its user.
        /// </summary>
        public unsafe bool UpdateDependents
        {
            // This property is write-only. The current value cannot be read back through this
            // wrapper.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agqp(nestedPart(), value);GC.KeepAlive(this);}
        }
        
        /// <summary>
        /// True if present.
        /// </summary>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool HasWarningMessage()
        {
            bool ReturnX = Module1.agqy(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// True if present.
        /// </summary>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool HasErrorMessage()
        {
            bool ReturnX = Module1.agqz(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// True if this part shall be fixed to its current position.
        /// </summary>
        public unsafe bool FixedPosition
        {
            // The native call yields an integer-like value, not a bool. Zero maps to false, and
            // any non-zero value maps to true.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool z; if ((Module1.aiwx(nestedPart()) == 0)){z = false;} else {z = true;}GC.KeepAlive(this); return z;}
        }
        
        /// <summary>
        /// Turns the part by 180 degrees around an axis orthogonal to the
        /// connection between the centers of gravity of this part and the activation
        /// centroid.
        /// </summary>
        public unsafe void Rotate180Deg()
        {
            // Turning twice returns the part to its starting orientation, as long as the axis has
            // not changed in between.
            Module1.aizb(nestedPart()); GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Rotates the part in a way that it touches a plane that is defined usually
        /// by the 2D projection of the activation path, preventing the part from
        /// touching any spline with its bounding box, and shifting as near as
        /// possible to its original position. Potentially, this should be equal to
        /// placing the part in its pareto-optimal position in the position
        /// optimization.
        /// </summary>
        public unsafe void OptimizeMachiningInclinations()
        {
            Module1.aiyy(nestedPart()); GC.KeepAlive(this);
        }
        
        /// <summary>
        /// True if the tilt axis of this part is locked.
        /// </summary>
        public unsafe bool TiltAxisLocked
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.aizg(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// True if the machining inclination of this part is already user-definable.
        /// </summary>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool IsTilted()
        {
            // A wrapper with no native part reports false instead of calling into native code.
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aixe(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// Tilt such that the machining boundary is canonical again. Then from this,
        /// one will be able to tilt again.
        /// </summary>
        public unsafe void ResetTilting()
        {
            // Call this before tilting again once the machining boundary is no longer canonical.
            Module1.aiza(nestedPart()); GC.KeepAlive(this);
        }
        
        /// <summary>
        /// True, if the rotation axis of this part is locked by user.
        /// </summary>
        public unsafe bool RotationUserLock
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqs(nestedPart()); GC.KeepAlive(this); return ReturnX;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agqr(nestedPart(), value);GC.KeepAlive(this);}
        }
        
        public unsafe bool XYPositionUserLock
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqu(nestedPart()); GC.KeepAlive(this); return ReturnX;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agqt(nestedPart(), value);GC.KeepAlive(this);}
        }
        
        public unsafe bool ZPositionUserLock
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqw(nestedPart()); GC.KeepAlive(this); return ReturnX;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agqv(nestedPart(), value);GC.KeepAlive(this);}
        }
        
        /// <summary>
        /// True, if any user or even system lock for the rotation is active.
        /// </summary>
        public unsafe bool RotationLock
        {
            // Unlike RotationUserLock this property has no setter. It also reflects system locks,
            // so it can be true while RotationUserLock is false.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqx(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// Set whether this part is user locked (user made a definitive decision about
        /// its position).
        /// </summary>
        /// <param name="locked">the new value.</param>
        public unsafe void SetUserLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool locked)
        {
            // Without a native part the lock request is dropped silently. No error is raised, and
            // GetUserLocked then reports false.
            if ((nestedPart() != null)) {Module1.aiyr(nestedPart(), locked); GC.KeepAlive(this); return;}
            return;
        }
        
        /// <summary>
        /// Query whether this part is user locked (user made a definitive decision
        /// about its position).
        /// </summary>
        /// <returns>value.</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool GetUserLocked()
        {
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aiys(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// Set whether this part is system locked (system made a definitive decision
        /// about its position). This should preserve the part's position from
        /// re-optimizing.
        /// </summary>
        /// <param name="locked">the new value.</param>
        public unsafe void SetSystemLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool locked)
        {
            // Same rule as SetUserLocked: with no native part the call does nothing and
            // GetSystemLocked reports false.
            if ((nestedPart() != null)) {Module1.aiyt(nestedPart(), locked); GC.KeepAlive(this); return;}
            return;
        }
        
        /// <summary>
        /// Query whether this part is system locked (system made a definitive
        /// decision about its position).
        /// </summary>
        /// <returns>value.</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool GetSystemLocked()
        {
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aiyu(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        ///  True if all asynchronous calculations on the part inside the blank
        ///  are finished.
        /// </summary>
        public unsafe bool AsynchronousCalculationsFinished
        {
            // The pointer is read once into a local, so the null check and the call use the same
            // value. Without a native part this reports true, because nothing is left to wait for.
            // A caller that polls until true therefore stops at once on a detached wrapper.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{veltezo.nestedPart* a = nestedPart(); if ((a != null)){bool ReturnX = Module1.aiyv(a); GC.KeepAlive(this); return ReturnX;} GC.KeepAlive(this); return true;}
        }
        
        public unsafe double RequiredHeight
        {
            get{double ReturnX = Module1.agqq(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// The smallest possible bounding sphere radius including all (fixed by
        /// user) mounted elements.
        /// </summary>
        public unsafe double BoundingSphereRadius
        {
            get{double ReturnX = Module1.agqo(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// If this method returns true, all toolpaths to mill this nested part have
        /// been already calculated.
        /// </summary>
        /// <returns>True if calculated..</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool GetToolPathsExist()
        {
            // With no native part this reports that no toolpaths exist.
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aich(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// Whether a calculation is in progress at this point.
        /// </summary>
        /// <returns>true if so.</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool GetInProgress()
        {
            // With no native part this reports no calculation in progress.
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aiyo(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
    }
    ///<summary>
    /// Class to construct and manage the blank model.
    /// </summary>
    public sealed partial class BlankModel : DomainObject
    {
        /// <summary>
        /// Explicit-dispose path. It frees the same native model the finalizer path frees, so the
        /// two must stay in step.
        /// </summary>
        private void Destructor()
        {
            release();
        }
        
        /// <summary>
        /// Finalizer path. It may run on the finalizer thread, so release must not rely on other
        /// managed objects still being alive.
        /// </summary>
        private void Finalizer()
        {
            release();
        }
        
        public unsafe void EnableNestingController([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool v)
        {
            Module1.ahbe(model(), @v); GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Find whether this object can be edited in its current state. Currently,
        /// this means if this object is part of a part on the blank that has the
        /// CanEdit() property, for which we do also provide a separate function
        /// here.
        /// </summary>
        /// <param name="dObj"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public bool CanEdit(DomainObject dObj)
        {
            // An object that belongs to no nested part, including null, is never editable.
            NestedPart npart = FindPartOf(dObj); if ((npart != null)) {return npart.CanEdit();} return false;
        }
        
        /// <summary>
        /// Find the enclosing part on the blank for a given implant interface corner.
        /// </summary>
        /// <param name="pImplantInterfaceCorner">the implant interface corner.</param>
        /// <returns>null on error, else the pointer.</returns>
        public NestedPart FindPartOf(ImplantInterfaceCorner pImplantInterfaceCorner)
        {
            // An implant interface corner is linked to a part only through its screw channel. If
            // there is no channel the result is null.
            NestedPart np = null; ScrewChannel sc = FindScrewChannelOf(pImplantInterfaceCorner); if ((sc != null)) {np = FindPartOf(sc);} return np;
        }
        
        /// <summary>
        /// Find the enclosing part on the blank for a given mill boundary.
        /// </summary>
        /// <param name="pMillBoundary">the mill boundary.</param>
        /// <returns>null on error, else the pointer.</returns>
        public NestedPart FindPartOf(MillBoundary pMillBoundary)
        {
            // Same route as the corner overload: mill boundary, then screw channel, then part. The
            // result is null when any link is missing.
            NestedPart np = null; ScrewChannel sc = FindScrewChannelOf(pMillBoundary); if ((sc != null)) {np = FindPartOf(sc);} return np;
        }
        
        /// <summary>
        /// The lookup goes by the runtime type of the object. A NestedPart is returned as itself.
        /// MillBoundary and ImplantInterfaceCorner have no direct route and go through their screw
        /// channel. A null argument, or an object of any other type, gives null.
        /// </summary>
        public NestedPart FindPartOf(DomainObject pDObject)
        {
            if ((pDObject != null)) 
            {
                NestedPart p1 = pDObject as NestedPart; if ((p1 != null)) {return p1;}
                PrepLine p2 = pDObject as PrepLine; if ((p2 != null)) {return FindPartOf(p2);}
                FeatureCurve p3 = pDObject as FeatureCurve; if ((p3 != null)) {return FindPartOf(p3);}
                PonticPos p5 = pDObject as PonticPos; if ((p5 != null)) {return FindPartOf(p5);}
                Locator p6 = pDObject as Locator; if ((p6 != null)) {return FindPartOf(p6);}
                ScrewChannel p7 = pDObject as ScrewChannel; if ((p7 != null)) {return FindPartOf(p7);}
                // A mill boundary with no screw channel returns null here. The remaining type
                // tests are not tried.
                MillBoundary p8 = pDObject as MillBoundary; if ((p8 != null)) {ScrewChannel sc = FindScrewChannelOf(p8); if ((sc != null)) {return FindPartOf(sc);} return null;}
                ImplantInterfaceCorner p10 = pDObject as ImplantInterfaceCorner; if ((p10 != null)) {ScrewChannel sc = FindScrewChannelOf(p10); if ((sc != null)) {return FindPartOf(sc);} return null;}
            } return null;
        }
        
        public unsafe double GetMinimumBlankHeight()
        {
            double ReturnX = Module1.ahbn(model()); GC.KeepAlive(this); return ReturnX;
        }
        
        public unsafe void SetProjectType(ProjectType prType)
        {
            // The ProjectType value is cast to the native enum unchecked, so the two enums must
            // keep identical numbering.
            Module1.ahbs(model(), (veltezo.eProjectType)prType); GC.KeepAlive(this);
        }
        
        public unsafe ProjectType GetProjectType()
        {
            // The native value is cast back unchecked. Any value the managed enum does not declare
            // still comes through.
            veltezo.eProjectType ReturnX = Module1.ahbt(model()); GC.KeepAlive(this); return (ProjectType)ReturnX;
        }
        
        public unsafe ProjectSubType GetProjectSubType()
        {
            // Same unchecked cast rule for ProjectSubType.
            veltezo.eProjectSubType ReturnX = Module1.ahbu(model()); GC.KeepAlive(this); return (ProjectSubType)ReturnX;
        }
        
        public unsafe ModelType ModelingType
        {
            // Without a native model this falls back to Preview rather than reading native state.
            get{ModelType ReturnX; if ((model() != null)) {ReturnX = (ModelType)Module1.ahbf(model());} else {ReturnX = ModelType.Preview;}GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe bool IsModified
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX; if ((model() != null)) {ReturnX = Module1.ahbg(model());} else {ReturnX = false;}GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe int Generation
        {
            // Without a native model the generation is reported as 1, not 0. Code that compares
            // generations sees a detached model as generation 1.
            get{int ReturnX; if ((model() != null)) {ReturnX = Module1.ahbd(model());} else {ReturnX = 1;}GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// Process-corrupting faults, such as an access violation raised by the native release, are
        /// normally not delivered to this method's finally blocks. This attribute lets those blocks
        /// see them, so base.Dispose still runs on both paths.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            // A_0 is true for an explicit Dispose and false when called from the finalizer. Both
            // branches end in the same native release. The finally guarantees the base class is
            // disposed with the matching flag even if release throws; swapping the flags would
            // make the base run its explicit-dispose work on the finalizer thread.
            if (A_0){try{Destructor();} finally {base.Dispose(true);}}
            else{try{Finalizer();} finally {base.Dispose(false);}}
        }
    }
}
