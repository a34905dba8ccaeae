/*
 * Describes the fixture used by a calculation, identified by a name and an optional instance id
 * that PrintName adds in parentheses for display.
 */
using System;
using System.Text;

namespace fmCalculationInfo
{
    public class FixtureCalcInfo : CalcInfo
    {
        #region Properties
        /// <summary>
        /// id for the use in fixture manager
        /// </summary>
        public string InstanceId { get; set; }

        #endregion

        #region constructors
        /// <summary>
        /// Value starts empty; the fixture carries its data in Name and InstanceId.
        /// </summary>
        public FixtureCalcInfo(string name, string instanceId)
            : base(name, String.Empty)
        {
            this.InstanceId = instanceId;
        }
        #endregion

        /// <summary>
        /// to be shown in UI
        /// </summary>
        public string PrintName
        {
            get
            {
                StringBuilder print = new StringBuilder();
                print.Append(this.Name);
                // Example: Name "F1" with InstanceId "7" gives "F1 (7)"; a null or empty
                // InstanceId gives just "F1".
                if (!String.IsNullOrEmpty(this.InstanceId))
                {
                    print.Append(" (");
                    print.Append(this.InstanceId);
                    print.Append(")");
                }
                return print.ToString();
            }
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("FixtureCalcInfo:");
            result.Append("\t|\t");
            // Name must be non-null here, since ToString is called on it.
            result.Append("Name = "); result.Append(this.Name.ToString());
            result.Append("\t|\t");
            // A null InstanceId is appended as empty text, as PrintName also allows null.
            result.Append("Instance = "); result.Append(this.InstanceId);
            result.Append("\t|\t");
            return result.ToString();
        }

    }
}
