using zalviNor.Utilities;

namespace rallaRix
{
    /// <summary>
    /// The Express program's globals: its name and splash image, over what the wizard programs share.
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

        private Globals() : base(new ProductDistributorExpress())
        {
        }

        public override string TranslatedAppName
        {
            get { return MultiLanguageUtil.TranslateStringID("AppName_Express", "hyperDENT Express"); }
        }

        public string imageSplash
        {
            get { return "splashExpress.png"; }
        }
    }
}
