/*
 * Names the machine tool of a calculation, passing name and value to the base unchanged.
 */
using System.Text;

namespace fmCalculationInfo
{
    public class MachinetoolCalcInfo  :CalcInfo
    {

        #region constructors
        public MachinetoolCalcInfo(string name, string value)
            : base(name, value)
        {
        }
        #endregion

        #region methods

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("MachinetoolCalcInfo:");
            result.Append("\t|\t");
            // Only Name is printed, and it must be non-null; Value is left out of the text.
            result.Append("Name = "); result.Append(this.Name.ToString());
            result.Append("\t|\t");
            return result.ToString();
        }
        #endregion

    } // class MachinetoolCalcInfo
}
