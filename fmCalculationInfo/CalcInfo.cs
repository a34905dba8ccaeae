/*
 * Base for all calculation info objects: a name and a text value, both freely settable.
 */
using System;

namespace fmCalculationInfo
{
    public class CalcInfo
    {
        public  String  Name
        { get; set; }

        public string Value
        { get; set; }

        public CalcInfo(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }
    } // calcInfo
}
