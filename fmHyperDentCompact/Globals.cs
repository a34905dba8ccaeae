using zalviNor.Utilities;

namespace fmHyperDentCompact
{
    /// <summary>
    /// The Compact program's globals: its name and splash image, over what the wizard programs share.
    /// </summary>
    public sealed class Globals : fmHyperDentWPF.WizardProgramGlobals
    {
        public static Globals Create()
        {
            return new Globals();
        }

        public static new Globals GetInstance()
        {
            return zalviNor.Globals.GetInstance() as Globals;
        }

        private Globals() : base(new ProductDistributorCompact())
        {
        }

        public override string TranslatedAppName
        {
            get { return MultiLanguageUtil.TranslateStringID("AppName_Compact", "hyperDENT Compact"); }
        }

        public string imageSplash
        {
            get { return "splashCompact.png"; }
        }
    }
}
