/*
 * Wraps a single-part connector generation profile. Each Gsd property reads or writes one value
 * through a pair of Module1 functions on the value from connectorGenerationSinglePartProfile(),
 * followed by GC.KeepAlive. strType and strParams turn the profile into display text, and
 * strParams picks GroupSize or PinDistance by StrategyType. These two members and CompareTo hide
 * the base members of the same name, so code holding a ConnectorGenerationProfile or IComparable
 * reference gets the base versions.
 */
using System;
using System.Runtime.CompilerServices;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed unsafe partial class ConnectorGenerationSinglePartProfile : ConnectorGenerationProfile
    {
        #region Gsd properties
        public int ShapeType
        {
            get
            {
                int result = Module1.prd(connectorGenerationSinglePartProfile());
                // GC.KeepAlive keeps this wrapper reachable until Module1.prd has returned; each
                // accessor here repeats the pattern.
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.prc(connectorGenerationSinglePartProfile(), value);
                GC.KeepAlive( this );
            }
        }

        public double Width
        {
            get
            {
                double result = Module1.prf(connectorGenerationSinglePartProfile());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.pre(connectorGenerationSinglePartProfile(), value);
                GC.KeepAlive( this );
            }
        }

        public double Size
        {
            get
            {
                double result = Module1.prj(connectorGenerationSinglePartProfile());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.pri(connectorGenerationSinglePartProfile(), value);
                GC.KeepAlive( this );
            }
        }

        public double DistToPrep
        {
            get
            {
                double result = Module1.prl(connectorGenerationSinglePartProfile());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.prk(connectorGenerationSinglePartProfile(), value);
                GC.KeepAlive( this );
            }
        }

        public bool PinBelowEmergenceProfile
        {
            get
            {
                bool result = Module1.prn(connectorGenerationSinglePartProfile());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.prm(connectorGenerationSinglePartProfile(), value);
                GC.KeepAlive( this );
            }
        }

        public bool IgnoreEquator
        {
            get
            {
                bool result = Module1.prp(connectorGenerationSinglePartProfile());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.pro(connectorGenerationSinglePartProfile(), value);
                GC.KeepAlive( this );
            }
        }

        /// <summary>
        /// GroupSize is unsigned, so a negative count cannot be stored. strParams shows it when
        /// StrategyType is 0.
        /// </summary>
        public uint GroupSize
        {
            get
            {
                uint result = Module1.prr(connectorGenerationSinglePartProfile());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.prq(connectorGenerationSinglePartProfile(), value);
                GC.KeepAlive( this );
            }
        }

        /// <summary>
        /// The value strParams shows when StrategyType is 1.
        /// </summary>
        public double PinDistance
        {
            get
            {
                double result = Module1.prt(connectorGenerationSinglePartProfile());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.prs(connectorGenerationSinglePartProfile(), value);
                GC.KeepAlive( this );
            }
        }

        /// <summary>
        /// strParams recognises only 0 and 1; other values are stored but yield empty parameter
        /// text.
        /// </summary>
        public int StrategyType
        {
            get
            {
                int result = Module1.prv(connectorGenerationSinglePartProfile());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.pru(connectorGenerationSinglePartProfile(), value);
                GC.KeepAlive( this );
            }
        }
        #endregion

        public string strType
        {
            get
            {
                // Returns Type.DisplayString, whereas the base class returns a fixed string.
                return Type.DisplayString;
            }
        }

        public string strParams
        {
            get
            {
                // StrategyType is read through Module1 on each test, so a value of 1 costs two
                // reads before PinDistance is fetched. Example: StrategyType 1 with PinDistance
                // 2.5 gives "2.5" in a culture with a decimal point, or "2,5" where the current
                // culture uses a decimal comma, because ToString uses the current culture.
                if (this.StrategyType == 0)
                {
                    uint groupSize = this.GroupSize;
                    return groupSize.ToString();
                }
                else if (this.StrategyType == 1)
                {
                    double pinDistance = this.PinDistance;
                    return pinDistance.ToString();
                }
                // Any StrategyType other than 0 or 1 gives an empty string, never null.
                return "";
            }
        }

        public int CompareTo(object obj)
        {
            // A null argument or an object of another type gives -1.
            if (!(obj is ConnectorGenerationSinglePartProfile))
                return -1;
            return System.String.Compare("", "");
        }
    }
}
