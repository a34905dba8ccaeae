using Sylenix.Dental;
using System;

namespace Sylenix.DentalDB
{
    /// <summary>
    /// the base class for all implant connector categories
    /// </summary>
    public class ConnectorGenerationProfile : Properties, IComparable
    {
        /// <summary>
        /// not for use in GUI applications
        /// </summary>
        public string strType
        {
            // Both strings on the base class are constant; the derived classes hide them with new,
            // so a call through a base-typed reference returns the constant.
            get { return "connectorGenerationProfile"; }
        }

        /// <summary>
        /// not for use in GUI applications
        /// </summary>
        public string strParams
        {
            get { return "connectorGenerationProfile"; }
        }

        /// <summary>
        /// Compares this with another connectorGenerationProfile
        /// </summary>
        /// <param name="obj">the other connectorGenerationProfile to compare against</param>
        /// <returns>less than zero if this precedes obj
        ///          equal to zero if this and obj are equal
        ///          greater than zero if this follows obj
        /// </returns>
        public virtual int CompareTo(object obj)
        {
            // Any two profiles compare as equal, because comparing two empty strings always
            // returns 0; only null or a foreign type gives -1.
            ConnectorGenerationProfile o = obj as ConnectorGenerationProfile;
            if (o == null)
            {
                return -1;
            }

            return String.Compare("", "");
        }
    }

    /// <summary>
    /// specialization for profiles of single part elements
    /// </summary>
    public sealed partial class ConnectorGenerationSinglePartProfile : ConnectorGenerationProfile
    {
        /// <summary>
        /// the shape type of the connector profile (one element from the bgProfileShapeType list in the databse: <see cref="Sylenix.DentalDB.BackgroundProfileShapeType"/>)
        /// </summary>
        public int ShapeType
        {
            get { return GetShapeType(); }
            set { SetShapeType(value); }
        }

        /// <summary>
        /// the width of the part that cannot be added when connecting to a prep (also dependend on the shape type)
        /// </summary>
        public double Width
        {
            get { return GetWidth(); }
            set { SetWidth(value); }
        }

        /// <summary>
        /// gets or sets the size of the connector profile as one value, depending on shape type, differs for circular profiles on every cut plane
        /// </summary>
        public double Size
        {
            get { return GetSize(); }
            set { SetSize(value); }
        }

        /// <summary>
        /// the distance of the connector from prep
        /// </summary>
        public double DistToPrep
        {
            get { return GetDistToPrep(); }
            set { SetDistToPrep(value); }
        }

        /// <summary>
        /// if true, the pins are to be generated below the emergence profile
        /// </summary>
        public bool PinBelowEmergenceProfile
        {
            get { return GetPinBelowEmergenceProfile(); }
            set { SetPinBelowEmergenceProfile(value); }
        }

        /// <summary>
        /// ignore the equator of the part that results from the connector generation
        /// </summary>
        public bool IgnoreEquator
        {
            get { return GetIgnoreEquator(); }
            set { SetIgnoreEquator(value); }
        }

        /// <summary>
        /// group size for group generation
        /// </summary>
        public uint GroupSize
        {
            get { return GetGroupSize(); }
            set { SetGroupSize(value); }
        }

        /// <summary>
        /// distance for pin distance generation
        /// </summary>
        public double PinDistance
        {
            get { return GetPinDistance(); }
            set { SetPinDistance(value); }
        }

        /// <summary>
        /// generation strategy for connectors
        /// </summary>
        public int StrategyType
        {
            get { return GetStrategyType(); }
            set { SetStrategyType(value); }
        }

        /// <summary>
        /// not for use in GUI applications
        /// </summary>
        public new string strType
        {
            // These members hide rather than override the base ones, so the result depends on the
            // static type of the reference.
            get { return Type.DisplayString; }
        }

        /// <summary>
        /// not for use in GUI applications
        /// </summary>
        public new string strParams
        {
            // This returns the group size for the group strategy, the pin distance for the
            // pin-distance strategy, and an empty string for any other strategy. ToString follows
            // the current culture, so a distance such as 2.5 can come out as "2,5".
            get {

                string strtype = "";
                switch (StrategyType)
                {
                    case (int)eConnectorGenerationStrategy.cConnectorGenerationStrategyGroup:
                        {
                            uint groupSize = GroupSize;
                            strtype = groupSize.ToString(); // group size
                            break;
                        }
                    case (int)eConnectorGenerationStrategy.cConnectorGenerationStrategyPinDistance:
                        {
                            double distance = PinDistance;
                            strtype = distance.ToString(); // pin distance
                            break;
                        }
                    default:
                        break;
                }

                return strtype;
            }
        }

        /// <summary>
        /// Compares this with another connectorGenerationSinglePartProfile
        /// </summary>
        /// <param name="obj">the other connectorGenerationSinglePartProfile to compare against</param>
        /// <returns>less than zero if this precedes obj
        ///          equal to zero if this and obj are equal
        ///          greater than zero if this follows obj
        /// </returns>
        public new int CompareTo(object obj)
        {
            // Every pair of single-part profiles compares equal; this hides the virtual base
            // method and does not override it.
            ConnectorGenerationSinglePartProfile o = obj as ConnectorGenerationSinglePartProfile;
            if (o == null)
            {
                return -1;
            }

            return String.Compare("", "");
        }
    }

    /// <summary>
    /// specialization for profiles of bridge part elements
    /// </summary>
    public sealed partial class ConnectorGenerationBridgePartProfile : ConnectorGenerationProfile
    {
        /// <summary>
        /// the shape type of the connector profile (one element from the bgProfileShapeType list in the databse: <see cref="Sylenix.DentalDB.BackgroundProfileShapeType"/>)
        /// </summary>
        public int ShapeType
        {
            get { return GetShapeType(); }
            set { SetShapeType(value); }
        }

        /// <summary>
        /// the width of the part that cannot be added when connecting to a prep (also dependend on the shape type)
        /// </summary>
        public double Width
        {
            get { return GetWidth(); }
            set { SetWidth(value); }
        }

        /// <summary>
        /// gets or sets the size of the connector profile as one value, depending on shape type, differs for circular profiles on every cut plane
        /// </summary>
        public double Size
        {
            get { return GetSize(); }
            set { SetSize(value); }
        }

        /// <summary>
        /// the distance of the connector from prep
        /// </summary>
        public double DistToPrep
        {
            get { return GetDistToPrep(); }
            set { SetDistToPrep(value); }
        }

        /// <summary>
        /// if true, the pins are to be generated below the emergence profile
        /// </summary>
        public bool PinBelowEmergenceProfile
        {
            get { return GetPinBelowEmergenceProfile(); }
            set { SetPinBelowEmergenceProfile(value); }
        }

        /// <summary>
        /// ignore the equator of the part that results from the connector generation
        /// </summary>
        public bool IgnoreEquator
        {
            get { return GetIgnoreEquator(); }
            set { SetIgnoreEquator(value); }
        }

        /// <summary>
        /// honour the pontic distance for inner pins in bridges
        /// </summary>
        public bool HonourPontics
        {
            get { return GetHonourPontics(); }
            set { SetHonourPontics(value); }
        }

        /// <summary>
        /// pin distance for inner connector points in the bridge part
        /// </summary>
        public double PinDistanceInner
        {
            get { return GetPinDistanceInner(); }
            set { SetPinDistanceInner(value); }
        }

        /// <summary>
        /// pin distance for outer connector point in the bridge part
        /// </summary>
        public double PinDistanceOuter
        {
            get { return GetPinDistanceOuter(); }
            set { SetPinDistanceOuter(value); }
        }

        /// <summary>
        /// pin distance for the innermost connector point in the bridge part
        /// </summary>
        public double PinDistanceInnerS
        {
            get { return GetPinDistanceInnerS(); }
            set { SetPinDistanceInnerS(value); }
        }

        /// <summary>
        /// pin distance for the outermost connector point in the bridge part
        /// </summary>
        public double PinDistanceOuterS
        {
            get { return GetPinDistanceOuterS(); }
            set { SetPinDistanceOuterS(value); }
        }

        /// <summary>
        /// not for use in GUI applications
        /// </summary>
        public new string strType
        {
            get { return Type.DisplayString; }
        }

        /// <summary>
        /// not for use in GUI applications
        /// </summary>
        public new string strParams
        {
            get {

                // The result is always "True" or "False", from bool.ToString.
                string strParams = HonourPontics.ToString();

                return strParams;
            }
        }

        /// <summary>
        /// Compares this with another connectorGenerationBridgePartProfile
        /// </summary>
        /// <param name="obj">the other connectorGenerationBridgePartProfile to compare against</param>
        /// <returns>less than zero if this precedes obj
        ///          equal to zero if this and obj are equal
        ///          greater than zero if this follows obj
        /// </returns>
        public new int CompareTo(object obj)
        {
            // Every pair of bridge-part profiles compares equal; this method hides the base one.
            ConnectorGenerationBridgePartProfile o = obj as ConnectorGenerationBridgePartProfile;
            if (o == null)
            {
                return -1;
            }

            return String.Compare("", "");
        }
    }

}
