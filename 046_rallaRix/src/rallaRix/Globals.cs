using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using zalviNor.Utilities;

namespace rallaRix
{
    /// <summary>
    /// The Express program's globals: its name, splash image, the side the operation panel is
    /// docked on, and the assemblies whose commands it runs.
    /// </summary>
    public sealed class Globals : alroTia.Globals
    {
        public static Globals Create()
        {
            return new Globals();
        }

        public static new Globals GetInstance()
        {
            return zalviNor.Globals.GetInstance() as Globals;
        }

        private Globals()
        {
            ProjectAssemblies = new List<Assembly>
            {
                typeof(Globals).Assembly,
                typeof(fmHyperDentWPF.ProductDistributor).Assembly,
                typeof(fmHyperDent.AppLogic.AutoNester).Assembly,
                typeof(alroTia.Globals).Assembly,
                typeof(fmInterfaceBase.Commands.Command).Assembly,
            };
            fmInterfaceBase.Globals.GetCommandContextEvent += GetCommandContext;
            // The product's menus and toolbars are read once the settings are, before the UI
            // overlay that is looked for in the same UI component folder.
            new ProductDistributorExpress().Init();
        }

        public override void Destroy()
        {
            fmInterfaceBase.Globals.GetCommandContextEvent -= GetCommandContext;
            base.Destroy();
        }

        public override string TranslatedAppName
        {
            get { return MultiLanguageUtil.TranslateStringID("AppName_Express", "hyperDENT Express"); }
        }

        public string imageSplash
        {
            get { return "splashExpress.png"; }
        }

        /// <summary>
        /// The side of the window the operation panel (control bar) is docked on.
        /// </summary>
        public HorizontalAlignment OperationAlignment
        {
            get { return HorizontalAlignment.Left; }
        }

        public override bool UsesBaseMenuSettings { get { return true; } }
    }
}
