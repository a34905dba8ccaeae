/*
 * Defines connector settings in two forms. Plain holders, ConnectorProfileParamsLowerDenture and
 * ConnectorProfileParams, keep their values in private fields. Wrapper classes keep nothing
 * themselves: each property get and set goes to a Module1 function along with the native pointer
 * returned by the class's accessor method. The four ConnectorGeneration profile kinds derive from
 * ConnectorGenerationProfile and each hides strType and strParams with its own text, while
 * ConnectorProfile sorts by Name and clamps its cut depth. Each set method sizes an unmanaged
 * buffer from a native string length, and ConnectorProfileSet hands its native set back through
 * Module1 once when disposed.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental {
  /// <summary>
  /// Plain value holder with no native link. Every property reads and writes its own private field
  /// without checks, and all fields start at zero or false until set.
  /// </summary>
  public class ConnectorProfileParamsLowerDenture {
    private Int32 mShapeType;
    private Double mAngle;
    private Double mDiameter;
    private Double mWidth;
    private Double mDistToPrep;
    private Int32 mStrategyType;
    /// <summary>
    /// GroupSize and GroupSizeInner are unsigned, so negative counts cannot be stored. The pin
    /// distances are doubles with no range limit.
    /// </summary>
    private UInt32 mGroupSize;
    private UInt32 mGroupSizeInner;
    private Double mPinDistance;
    private Double mPinDistanceInner;
    private Boolean mPinBelowEmergenceProfile;
    private Boolean mIgnoreEquator;

    /// <summary>
    /// The constructor leaves every field at its default, zero or false.
    /// </summary>
    public ConnectorProfileParamsLowerDenture() {
    }

    public Int32 ShapeType {
      get { return mShapeType; }
      set { mShapeType = value; }
    }

    public Double Angle {
      get { return mAngle; }
      set { mAngle = value; }
    }

    public Double Diameter {
      get { return mDiameter; }
      set { mDiameter = value; }
    }

    public Double Width {
      get { return mWidth; }
      set { mWidth = value; }
    }

    public Double DistToPrep {
      get { return mDistToPrep; }
      set { mDistToPrep = value; }
    }

    public Int32 StrategyType {
      get { return mStrategyType; }
      set { mStrategyType = value; }
    }

    public UInt32 GroupSize {
      get { return mGroupSize; }
      set { mGroupSize = value; }
    }

    public UInt32 GroupSizeInner {
      get { return mGroupSizeInner; }
      set { mGroupSizeInner = value; }
    }

    public Double PinDistance {
      get { return mPinDistance; }
      set { mPinDistance = value; }
    }

    public Double PinDistanceInner {
      get { return mPinDistanceInner; }
      set { mPinDistanceInner = value; }
    }

    public Boolean PinBelowEmergenceProfile {
      // The U1 attributes marshal these Booleans as single bytes at an interop boundary; inside
      // managed code they behave as ordinary bool.
      [return: MarshalAs(UnmanagedType.U1)]
      get { return mPinBelowEmergenceProfile; }
      [param: MarshalAs(UnmanagedType.U1)]
      set { mPinBelowEmergenceProfile = value; }
    }

    public Boolean IgnoreEquator {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return mIgnoreEquator; }
      [param: MarshalAs(UnmanagedType.U1)]
      set { mIgnoreEquator = value; }
    }

  };

  /// <summary>
  /// Base of the four connector generation profile kinds. It holds no profile values of its own,
  /// and its strType and strParams both return the fixed text connectorGenerationProfile.
  /// </summary>
  public class ConnectorGenerationProfile : Sylenix.Utils.Properties, System.IComparable {
    private unsafe void setConnectorGenerationProfile(
          NativeCore.ConnectorGenerationProfileData* pProfile) {
      // Sizes the unmanaged buffer as the native type string's size plus the four bytes of an
      // Int32. For example, a size of 12 gives SetUnmanaged(16), and a size of 0 skips the call
      // entirely.
      UInt32 strTypeSize = pProfile->type.size;
      if (strTypeSize != 0) {
        Int32 sizeTotal = (Int32)strTypeSize + sizeof(Int32);
        SetUnmanaged(sizeTotal);
      }
    }

    public String strType {
      // Not virtual. Each subclass hides it with new, so a caller holding a
      // ConnectorGenerationProfile reference gets this fixed text whatever the runtime type is,
      // and only a reference typed as the subclass reaches the subclass text.
      get { return "connectorGenerationProfile"; }
    }

    public String strParams {
      get { return "connectorGenerationProfile"; }
    }

    public virtual Int32 CompareTo(Object obj) {
      // Returns 0 for any ConnectorGenerationProfile argument, subclasses included, and -1 for
      // anything else, null included. No property takes part, so sorting cannot order profiles by
      // content.
      if (!(obj is ConnectorGenerationProfile)) {
        return -1;
      }
      else {
        return 0;
      }
    }
  };

  public partial class ConnectorGenerationSinglePartProfile : ConnectorGenerationProfile {
    private unsafe void setConnectorGenerationSinglePartProfile(
          NativeCore.SinglePartProfileData* pProfile) {
      // Same sizing rule as the base class, read from the type field of SinglePartProfileData:
      // size plus four, or no call when the size is 0.
      UInt32 strTypeSize = pProfile->type.size;
      if (strTypeSize != 0) {
        Int32 sizeTotal = (Int32)strTypeSize + sizeof(Int32);
        SetUnmanaged(sizeTotal);
      }
    }

    public unsafe Int32 ShapeType {
      get {
        // Every property of this class stores nothing in managed memory. Get and set go straight
        // to the native profile returned by connectorGenerationSinglePartProfile(), so each read
        // fetches the current native value.
        return Module1.SinglePartProfileGetShapeType(connectorGenerationSinglePartProfile());
      }
      set {
        Module1.SinglePartProfileSetShapeType(connectorGenerationSinglePartProfile(), value);
      }
    }

    public unsafe Double Width {
      get {
        return Module1.SinglePartProfileGetWidth(
            connectorGenerationSinglePartProfile());
      }
      set {
        Module1.SinglePartProfileSetWidth(connectorGenerationSinglePartProfile(), value);
      }
    }

    public unsafe Double Size {
      get {
        return Module1.SinglePartProfileGetSize(connectorGenerationSinglePartProfile());
      }
      set {
        Module1.SinglePartProfileSetSize(connectorGenerationSinglePartProfile(), value);
      }
    }

    public unsafe Double DistToPrep {
      get {
        return Module1.SinglePartProfileGetDistToPrep(connectorGenerationSinglePartProfile());
      }
      set {
        Module1.SinglePartProfileSetDistToPrep(connectorGenerationSinglePartProfile(), value);
      }
    }

    public unsafe Boolean PinBelowEmergenceProfile {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.SinglePartProfileGetPinBelowEmergenceProfile(connectorGenerationSinglePartProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.SinglePartProfileSetPinBelowEmergenceProfile(connectorGenerationSinglePartProfile(), value);
      }
    }

    public unsafe Boolean IgnoreEquator {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.SinglePartProfileGetIgnoreEquator(
            connectorGenerationSinglePartProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.SinglePartProfileSetIgnoreEquator(connectorGenerationSinglePartProfile(), value);
      }
    }

    public unsafe UInt32 GroupSize {
      get {
        // strParams shows this value when StrategyType is 0.
        return Module1.SinglePartProfileGetGroupSize(connectorGenerationSinglePartProfile());
      }
      set {
        Module1.SinglePartProfileSetGroupSize(connectorGenerationSinglePartProfile(), value);
      }
    }

    public unsafe Double PinDistance {
      get {
        // strParams shows this value when StrategyType is 1.
        return Module1.SinglePartProfileGetPinDistance(
            connectorGenerationSinglePartProfile());
      }
      set {
        Module1.SinglePartProfileSetPinDistance(connectorGenerationSinglePartProfile(), value);
      }
    }

    public unsafe Int32 StrategyType {
      get {
        // This value selects what strParams displays: 0 for GroupSize, 1 for PinDistance.
        return Module1.SinglePartProfileGetStrategyType(
            connectorGenerationSinglePartProfile());
      }
      set {
        Module1.SinglePartProfileSetStrategyType(connectorGenerationSinglePartProfile(), value);
      }
    }

    public new String strType {
      // Hides the base text with the DisplayString of Type. It is reached only through a reference
      // typed as this class.
      get { return Type.DisplayString; }
    }

    public new String strParams {
      get {
        // Shows the parameter that the strategy uses. StrategyType 0 gives GroupSize, 1 gives
        // PinDistance and any other value gives an empty string. For example, StrategyType 1 with
        // PinDistance 2.5 returns 2.5 formatted by the current culture.
        if (StrategyType == 0) {
          return GroupSize.ToString();
        }
        else if (StrategyType == 1) {
          return PinDistance.ToString();
        }
        else {
          return "";
        }
      }
    }

    public override Int32 CompareTo(object obj) {
      // Returns 0 for any single part profile and -1 for anything else, so profiles of this kind
      // are never ordered among themselves.
      if (!(obj is ConnectorGenerationSinglePartProfile)) {
        return -1;
      }
      else {
        return 0;
      }
    }
  };

  public partial class ConnectorGenerationBridgePartProfile : ConnectorGenerationProfile {
    private unsafe void setConnectorGenerationBridgePartProfile(
          NativeCore.BridgePartProfileData* pProfile) {
      // Same sizing rule as the other profiles, read from the type field of BridgePartProfileData.
      UInt32 strTypeSize = pProfile->type.size;
      if (strTypeSize != 0) {
        Int32 sizeTotal = (Int32)strTypeSize + sizeof(Int32);
        SetUnmanaged(sizeTotal);
      }
    }

    public unsafe Int32 ShapeType {
      get {
        // Every property forwards to the native bridge profile. This kind adds HonourPontics and
        // has no strategy, group size or pin distance.
        return Module1.BridgePartProfileGetShapeType(connectorGenerationBridgePartProfile());
      }
      set {
        Module1.BridgePartProfileSetShapeType(connectorGenerationBridgePartProfile(), value);
      }
    }

    public unsafe Double Width {
      get {
        return Module1.BridgePartProfileGetWidth(
            connectorGenerationBridgePartProfile());
      }
      set {
        Module1.BridgePartProfileSetWidth(connectorGenerationBridgePartProfile(), value);
      }
    }

    public unsafe Double Size {
      get {
        return Module1.BridgePartProfileGetSize(connectorGenerationBridgePartProfile());
      }
      set {
        Module1.BridgePartProfileSetSize(connectorGenerationBridgePartProfile(), value);
      }
    }

    public unsafe Double DistToPrep {
      get {
        return Module1.BridgePartProfileGetDistToPrep(connectorGenerationBridgePartProfile());
      }
      set {
        Module1.BridgePartProfileSetDistToPrep(connectorGenerationBridgePartProfile(), value);
      }
    }

    public unsafe Boolean PinBelowEmergenceProfile {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.BridgePartProfileGetPinBelowEmergenceProfile(connectorGenerationBridgePartProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.BridgePartProfileSetPinBelowEmergenceProfile(connectorGenerationBridgePartProfile(), value);
      }
    }

    public unsafe Boolean IgnoreEquator {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.BridgePartProfileGetIgnoreEquator(
            connectorGenerationBridgePartProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.BridgePartProfileSetIgnoreEquator(connectorGenerationBridgePartProfile(), value);
      }
    }

    public unsafe Boolean HonourPontics {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        // strParams shows this flag.
        return Module1.BridgePartProfileGetHonourPontics(
            connectorGenerationBridgePartProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.BridgePartProfileSetHonourPontics(connectorGenerationBridgePartProfile(), value);
      }
    }

    public new String strType {
      // Hides the base text with the DisplayString of Type.
      get { return Type.DisplayString; }
    }

    public new String strParams {
      get {
        // The shown parameter is the HonourPontics flag as Boolean.ToString text, True or False.
        return HonourPontics.ToString();
      }
    }

    public override Int32 CompareTo(object obj) {
      // Returns 0 for any bridge part profile and -1 otherwise, including null.
      if (!(obj is ConnectorGenerationBridgePartProfile)) {
        return -1;
      }
      else {
        return 0;
      }
    }
  };

  public partial class ConnectorGenerationUpperDentureProfile : ConnectorGenerationProfile {
    private unsafe void setConnectorGenerationUpperDentureProfile(
          NativeCore.UpperDentureProfileData* pProfile) {
      // Same sizing rule, read from the type field of UpperDentureProfileData.
      UInt32 strTypeSize = pProfile->type.size;
      if (strTypeSize != 0) {
        Int32 sizeTotal = (Int32)strTypeSize + sizeof(Int32);
        SetUnmanaged(sizeTotal);
      }
    }

    public unsafe Int32 ShapeType {
      get {
        // Has the same property set as the single part profile, with every get and set forwarded
        // to the native upper denture profile.
        return Module1.UpperDentureProfileGetShapeType(
            connectorGenerationUpperDentureProfile());
      }
      set {
        Module1.UpperDentureProfileSetShapeType(connectorGenerationUpperDentureProfile(), value);
      }
    }

    public unsafe Double Width {
      get {
        return Module1.UpperDentureProfileGetWidth(
            connectorGenerationUpperDentureProfile());
      }
      set {
        Module1.UpperDentureProfileSetWidth(connectorGenerationUpperDentureProfile(), value);
      }
    }

    public unsafe Double Size {
      get {
        return Module1.UpperDentureProfileGetSize(connectorGenerationUpperDentureProfile());
      }
      set {
        Module1.UpperDentureProfileSetSize(connectorGenerationUpperDentureProfile(), value);
      }
    }

    public unsafe Double DistToPrep {
      get {
        return Module1.UpperDentureProfileGetDistToPrep(
            connectorGenerationUpperDentureProfile());
      }
      set {
        Module1.UpperDentureProfileSetDistToPrep(connectorGenerationUpperDentureProfile(), value);
      }
    }

    public unsafe Boolean PinBelowEmergenceProfile {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.UpperDentureProfileGetPinBelowEmergenceProfile(
            connectorGenerationUpperDentureProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.UpperDentureProfileSetPinBelowEmergenceProfile(connectorGenerationUpperDentureProfile(), value);
      }
    }

    public unsafe Boolean IgnoreEquator {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.UpperDentureProfileGetIgnoreEquator(
            connectorGenerationUpperDentureProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.UpperDentureProfileSetIgnoreEquator(connectorGenerationUpperDentureProfile(), value);
      }
    }

    public unsafe UInt32 GroupSize {
      get {
        return Module1.UpperDentureProfileGetGroupSize(
            connectorGenerationUpperDentureProfile());
      }
      set {
        Module1.UpperDentureProfileSetGroupSize(connectorGenerationUpperDentureProfile(), value);
      }
    }

    public unsafe Double PinDistance {
      get {
        return Module1.UpperDentureProfileGetPinDistance(
            connectorGenerationUpperDentureProfile());
      }
      set {
        Module1.UpperDentureProfileSetPinDistance(connectorGenerationUpperDentureProfile(), value);
      }
    }

    public unsafe Int32 StrategyType {
      get {
        // Selects the strParams text, using the same 0 and 1 meanings as the single part profile.
        return Module1.UpperDentureProfileGetStrategyType(
            connectorGenerationUpperDentureProfile());
      }
      set {
        Module1.UpperDentureProfileSetStrategyType(connectorGenerationUpperDentureProfile(), value);
      }
    }

    public new String strType {
      // Hides the base text with the DisplayString of Type.
      get { return Type.DisplayString; }
    }

    public new String strParams {
      get {
        // StrategyType 0 gives GroupSize, 1 gives PinDistance and any other value gives an empty
        // string. For example, StrategyType 0 with GroupSize 4 returns 4.
        if (StrategyType == 0) {
          return GroupSize.ToString();
        }
        else if (StrategyType == 1) {
          return PinDistance.ToString();
        }
        else {
          return "";
        }
      }
    }

    public override Int32 CompareTo(object obj) {
      // Returns 0 for any upper denture profile and -1 otherwise.
      if (!(obj is ConnectorGenerationUpperDentureProfile)) {
        return -1;
      }
      else {
        return 0;
      }
    }
  };

  public partial class ConnectorGenerationLowerDentureProfile : ConnectorGenerationProfile {
    private unsafe void setConnectorGenerationLowerDentureProfile(
          NativeCore.LowerDentureProfileData* pProfile) {
      // Same sizing rule, read from the type field of LowerDentureProfileData.
      UInt32 strTypeSize = pProfile->type.size;
      if (strTypeSize != 0) {
        Int32 sizeTotal = (Int32)strTypeSize + sizeof(Int32);
        SetUnmanaged(sizeTotal);
      }
    }

    public unsafe Int32 ShapeType {
      get {
        // Has the properties of the upper denture profile plus inner variants of group size and
        // pin distance, all forwarded to the native lower denture profile.
        return Module1.LowerDentureProfileGetShapeType(
            connectorGenerationLowerDentureProfile());
      }
      set {
        Module1.LowerDentureProfileSetShapeType(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe Double Width {
      get {
        return Module1.LowerDentureProfileGetWidth(
            connectorGenerationLowerDentureProfile());
      }
      set {
        Module1.LowerDentureProfileSetWidth(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe Double Size {
      get {
        return Module1.LowerDentureProfileGetSize(
            connectorGenerationLowerDentureProfile());
      }
      set {
        Module1.LowerDentureProfileSetSize(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe Double DistToPrep {
      get {
        return Module1.LowerDentureProfileGetDistToPrep(
            connectorGenerationLowerDentureProfile());
      }
      set {
        Module1.LowerDentureProfileSetDistToPrep(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe Boolean PinBelowEmergenceProfile {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.LowerDentureProfileGetPinBelowEmergenceProfile(
            connectorGenerationLowerDentureProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.LowerDentureProfileSetPinBelowEmergenceProfile(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe Boolean IgnoreEquator {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.LowerDentureProfileGetIgnoreEquator(
            connectorGenerationLowerDentureProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.LowerDentureProfileSetIgnoreEquator(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe UInt32 GroupSizeInner {
      get {
        // strParams never shows this inner value, whatever StrategyType is.
        return Module1.LowerDentureProfileGetGroupSizeInner(
            connectorGenerationLowerDentureProfile());
      }
      set {
        Module1.LowerDentureProfileSetGroupSizeInner(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe UInt32 GroupSize {
      get {
        return Module1.LowerDentureProfileGetGroupSize(
            connectorGenerationLowerDentureProfile());
      }
      set {
        Module1.LowerDentureProfileSetGroupSize(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe Double PinDistanceInner {
      get {
        // Like GroupSizeInner, this inner value is never shown by strParams.
        return Module1.LowerDentureProfileGetPinDistanceInner(
            connectorGenerationLowerDentureProfile());
      }
      set {
        Module1.LowerDentureProfileSetPinDistanceInner(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe Double PinDistance {
      get {
        return Module1.LowerDentureProfileGetPinDistance(
            connectorGenerationLowerDentureProfile());
      }
      set {
        Module1.LowerDentureProfileSetPinDistance(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public unsafe Int32 StrategyType {
      get {
        return Module1.LowerDentureProfileGetStrategyType(
            connectorGenerationLowerDentureProfile());
      }
      set {
        Module1.LowerDentureProfileSetStrategyType(connectorGenerationLowerDentureProfile(), value);
      }
    }

    public new String strType {
      // Hides the base text with the DisplayString of Type.
      get { return Type.DisplayString; }
    }

    public new String strParams {
      get {
        // Only the outer values appear here. StrategyType 0 gives GroupSize, 1 gives PinDistance
        // and any other value gives an empty string. For example, StrategyType 0 with GroupSize 3
        // and GroupSizeInner 5 returns 3.
        if (StrategyType == 0) {
          return GroupSize.ToString();
        }
        else if (StrategyType == 1) {
          return PinDistance.ToString();
        }
        else {
          return "";
        }
      }
    }

    public override Int32 CompareTo(object obj) {
      // Returns 0 for any lower denture profile and -1 otherwise.
      if (!(obj is ConnectorGenerationLowerDentureProfile)) {
        return -1;
      }
      else {
        return 0;
      }
    }
  };

  /// <summary>
  /// Plain holder for most of ConnectorProfile's settings, with no native link and no
  /// UseForScrewchannel. Unlike ConnectorProfile, it keeps GroupSize as Int32 and stores
  /// CutDepthPercentage without clamping.
  /// </summary>
  public class ConnectorProfileParams {
    private Int32 mShapeType;
    private Double mAngle;
    private Double mDiameter;
    private Double mWidth;
    private Double mDistToPrep;
    private Int32 mGroupSize;
    private Boolean mHonourPontics;
    private Boolean mIgnoreEquator;
    private Int32 mCutDepthPercentage;
    private Double mCutSafetyDistToPart;

    public ConnectorProfileParams() {
    }

    public Int32 ShapeType {
      get { return mShapeType; }
      set { mShapeType = value; }
    }

    public Double Angle {
      get { return mAngle; }
      set { mAngle = value; }
    }

    public Double Diameter {
      get { return mDiameter; }
      set { mDiameter = value; }
    }

    public Double Width {
      get { return mWidth; }
      set { mWidth = value; }
    }

    public Double DistToPrep {
      get { return mDistToPrep; }
      set { mDistToPrep = value; }
    }

    public Int32 GroupSize {
      get { return mGroupSize; }
      set { mGroupSize = value; }
    }

    public Boolean HonourPontics {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return mHonourPontics; }
      [param: MarshalAs(UnmanagedType.U1)]
      set { mHonourPontics = value; }
    }

    public Boolean IgnoreEquator {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return mIgnoreEquator; }
      [param: MarshalAs(UnmanagedType.U1)]
      set { mIgnoreEquator = value; }
    }

    public Int32 CutDepthPercentage {
      // Any Int32 is accepted here, including values outside 0 to 100; only
      // ConnectorProfile.CutDepthPercentage clamps.
      get { return mCutDepthPercentage; }
      set { mCutDepthPercentage = value; }
    }

    public Double CutSafetyDistToPart {
      get { return mCutSafetyDistToPart; }
      set { mCutSafetyDistToPart = value; }
    }
  };

  public partial class ConnectorProfile : Properties, System.IComparable {
    private unsafe void setConnectorProfile(
          NativeCore.ConnectorProfileData* p) {
      // Sizes the buffer from the native name string rather than a type string. A name size of 8
      // gives SetUnmanaged(12), and an empty name skips the call.
      UInt32 strNameSize = p->name.size;
      if (strNameSize != 0) {
        Int32 sizeTotal = (Int32)strNameSize + sizeof(Int32);
        SetUnmanaged(sizeTotal);
      }
    }

    public unsafe Boolean IsUserdefined {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.ConnectorProfileIsUserdefined(connectorProfile());
      }
    }

    public unsafe Int32 ShapeType {
      get {
        // As in the generation profiles, every property forwards to the native object returned by
        // connectorProfile(), so nothing is cached on the managed side.
        return Module1.ConnectorProfileGetShapeType(connectorProfile());
      }
      set {
        Module1.ConnectorProfileSetShapeType(connectorProfile(), value);
      }
    }

    public unsafe Double Size {
      get {
        return Module1.ConnectorProfileGetSize(connectorProfile());
      }
      set {
        Module1.ConnectorProfileSetSize(connectorProfile(), value);
      }
    }

    public unsafe Double Width {
      get {
        return Module1.ConnectorProfileGetWidth(connectorProfile());
      }
      set {
        Module1.ConnectorProfileSetWidth(connectorProfile(), value);
      }
    }

    public unsafe Double DistToPrep {
      get {
        return Module1.ConnectorProfileGetDistToPrep(connectorProfile());
      }
      set {
        Module1.ConnectorProfileSetDistToPrep(connectorProfile(), value);
      }
    }

    public unsafe Boolean IgnoreEquator {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.ConnectorProfileGetIgnoreEquator(connectorProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.ConnectorProfileSetIgnoreEquator(connectorProfile(), value);
      }
    }

    public unsafe UInt32 GroupSize {
      get {
        // The native call works in Int32. Under the default unchecked context the getter
        // reinterprets it as UInt32 and the setter casts back, so a native -1 reads as 4294967295.
        return (UInt32)Module1.ConnectorProfileGetGroupSize(connectorProfile());
      }
      set {
        Module1.ConnectorProfileSetGroupSize(connectorProfile(), (Int32)value);
      }
    }

    public unsafe Boolean HonourPontics {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.ConnectorProfileGetHonourPontics(connectorProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.ConnectorProfileSetHonourPontics(connectorProfile(), value);
      }
    }

    public unsafe Int32 CutDepthPercentage {
      get {
        return Module1.ConnectorProfileGetCutDepthPercentage(connectorProfile());
      }
      set {
        // Clamps the value to 0 through 100 before storing it. For example, 150 is stored as 100,
        // -5 as 0 and 40 unchanged.
        if (value > 100) {
          Module1.ConnectorProfileSetCutDepthPercentage(connectorProfile(), 100);
        }
        else if (value < 0) {
          Module1.ConnectorProfileSetCutDepthPercentage(connectorProfile(), 0);
        }
        else {
          Module1.ConnectorProfileSetCutDepthPercentage(connectorProfile(), value);
        }
      }
    }

    public unsafe Double CutSafetyDistToPart {
      get {
        return Module1.ConnectorProfileGetCutSafetyDistToPart(connectorProfile());
      }
      set {
        Module1.ConnectorProfileSetCutSafetyDistToPart(connectorProfile(), value);
      }
    }

    public unsafe Boolean UseForScrewchannel {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return Module1.ConnectorProfileGetUseForScrewchannel(connectorProfile());
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        Module1.ConnectorProfileSetUseForScrewchannel(connectorProfile(), value);
      }
    }

    public override String ToString() {
      // Lists and combo boxes show the profile Name.
      return Name;
    }

    public virtual Int32 CompareTo(Object obj) {
      // Orders profiles by Name with the culture-sensitive String.Compare, where a null Name sorts
      // before any other name. An argument that is not a ConnectorProfile, including null, gives
      // -1.
      ConnectorProfile cp = obj as ConnectorProfile;
      if (cp == null) {
        return -1;
      }
      else {
        return String.Compare(Name, cp.Name);
      }
    }

    public unsafe void RemoveAllConnectorGenerationProfiles() {
      // Passes the native profile to Module1.ConnectorProfileRemoveAllConnectorGenerationProfiles;
      // no managed state changes here.
      Module1.ConnectorProfileRemoveAllConnectorGenerationProfiles(connectorProfile());
    }
  };

  public class ConnectorProfileSet : IDisposable {
    /// <summary>
    /// Native set pointer. While it is non-null, DestroyInstance will still call
    /// Module1.ReleaseConnectorProfileSet.
    /// </summary>
    private unsafe veltezo.connectorProfileSet* mpInstance;

    private unsafe void DestroyInstance() {
      // The pointer is cleared before the native release, so a second Dispose finds null and skips
      // the release.
      if (mpInstance != null) {
        mpInstance = null;
        Module1.ReleaseConnectorProfileSet();
      }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing) {
      // Only explicit disposal releases the native set; the non-disposing path does nothing.
      if (disposing) {
        DestroyInstance();
      }
    }

    public void Dispose() {
      // Suppresses finalization once the native set has been released.
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  };
}
