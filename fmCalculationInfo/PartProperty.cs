/*
 * A named part attribute carrying a display label and the two flags Hidden and Mandatory alongside
 * the inherited name and value.
 */
using System.Text;

namespace fmCalculationInfo
{
    public class PartProperty : CalcInfo
    {

        /// <summary>
        /// localization for UI
        /// </summary>
        public string Label
        { get; set; }

        /// <summary>
        /// should be shown in UI ?
        /// </summary>
        public bool Hidden
        { get; set; }

        /// <summary>
        /// is this a mandatory field ?
        /// </summary>
        public bool Mandatory
        { get; set; }

        /// <summary>
        /// The arguments come in the order name, label, value, while the base takes name then
        /// value; val is stored as Value.
        /// </summary>
        public PartProperty(string name, string label, string val, bool hidden, bool mandatory)
            : base(name, val)
        {
            this.Label = label;
            this.Hidden = hidden;
            this.Mandatory = mandatory;
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("PartProperty:");
            result.Append("\t|\t");
            // Name, Value and Label must all be non-null here, since ToString is called on each.
            result.Append("Name = "); result.Append(this.Name.ToString());
            result.Append("\t|\t");
            result.Append("Value = "); result.Append(this.Value.ToString());
            result.Append("\t|\t");
            result.Append("Label = "); result.Append(this.Label.ToString());
            result.Append("\t|\t");
            result.Append("Hidden = "); result.Append(this.Hidden.ToString());
            result.Append("\t|\t");
            result.Append("Mandatory = "); result.Append(this.Mandatory.ToString());
            result.Append("\t|\t");
            return result.ToString();
        }
    }
}
