using Sylenix.Dental;

namespace fmHyperDentWPF.AppLogic
{
    /// <summary>
    /// What is being prepared now: the part the prepare view works on.
    /// </summary>
    public sealed class PrepareObjectGlobals
    {
        public static PrepareObjectGlobals Instance { get; } = new PrepareObjectGlobals();

        public NestedPart PartToPrepare { get; set; }
    }
}
