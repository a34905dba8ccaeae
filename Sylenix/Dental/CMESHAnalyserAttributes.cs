using System;
using System.Runtime.InteropServices;

using Sylenix.Utils;


namespace Sylenix.Dental
{
    /// <summary>
    /// A container of CMESHAnalyser output attributes.  It is declared with 
    /// unmanaged code and supplied to the CMESHAnalyser process.  Upon compleiton
    /// of the process, instances of this class are returned to the app.
    /// are returned.
    /// </summary>
    public class CMESHAnalyserAttributes
    {
        //
        // Default constructourt
        //
        public CMESHAnalyserAttributes()
        {
            // Every flag starts false until the analyser sets it.
            m_isOriented = false;
            m_isOrientable = false;
            m_isConnected = false;
            m_isClosed = false;
            m_isInvalid = false;
            m_isSingular = false;
            m_hasPreciseDuplicates = false;
            m_hasEpsilonDuplicates = false;
            m_hasSelfIntersections = false;
            m_isInclusion = false;
        }


        #region "Access methods"
        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "is oriented" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean isOriented()
        {
            // Getter and setter share one overloaded name; the getter returns a one-byte bool for
            // native callers.
            return m_isOriented;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "is oriented".</param>
        public void isOriented([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_isOriented = value;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "is orientable" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean isOrientable()
        {
            return m_isOrientable;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "is orientable".</param>
        public void isOrientable([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_isOrientable = value;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "is connected" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean isConnected()
        {
            return m_isConnected;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "is connected".</param>
        public void isConnected([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_isConnected = value;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "is closed" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean isClosed()
        {
            return m_isClosed;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "is closed".</param>
        public void isClosed([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_isClosed = value;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "is invalid" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean isInvalid()
        {
            return m_isInvalid;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "is invalid".</param>
        public void isInvalid([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_isInvalid = value;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "is singular" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean isSingular()
        {
            return m_isSingular;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "is singular".</param>
        public void isSingular([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_isSingular = value;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "has precise duplicates" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean hasPreciseDuplicates()
        {
            return m_hasPreciseDuplicates;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "has precise duplicates".</param>
        public void hasPreciseDuplicates([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_hasPreciseDuplicates = value;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "has epsilon duplicates" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean hasEpsilonDuplicates()
        {
            return m_hasEpsilonDuplicates;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "has epsilon duplicates".</param>
        public void hasEpsilonDuplicates([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_hasEpsilonDuplicates = value;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "has self intersections" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean hasSelfIntersections()
        {
            return m_hasSelfIntersections;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "has self intersections".</param>
        public void hasSelfIntersections([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_hasSelfIntersections = value;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <returns>The current value of "is inclusion" attribute..</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean isInclusion()
        {
            return m_isInclusion;
        }

        /// <summary>
        /// Pascal case naming convention is here replaced with Java naming conention.
        /// The legacy name is supplied to make for a simple switch to the API.
        /// </summary>
        /// <param name="value">The desired value of "is inclusion".</param>
        public void isInclusion([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_isInclusion = value;
        }


        #endregion "Access methods"


        //
        // Internal members
        //
        private Boolean m_isOriented;
        /// <summary>
        /// Each flag is a plain field with no link between them; for example, closed does not imply
        /// connected.
        /// </summary>
        private Boolean m_isOrientable;
        private Boolean m_isConnected;
        private Boolean m_isClosed;
        private Boolean m_isInvalid;
        private Boolean m_isSingular;
        private Boolean m_hasPreciseDuplicates;
        private Boolean m_hasEpsilonDuplicates;
        private Boolean m_hasSelfIntersections;
        private Boolean m_isInclusion;
    }   // public class CMESHAnalyserAttributes
}
