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
}
