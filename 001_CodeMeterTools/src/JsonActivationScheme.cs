/*
 * Field holder for one activation scheme, nested in JsonLicensingSystem.ActivationScheme.
 */
using System;

namespace CodeMeterTools
{
    public class JsonActivationScheme
    {
        public string Name;
        public string CmActId;
        public string ActivationMethod;
        public string[] OperatingSystem;
    }
}
