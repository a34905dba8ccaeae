using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace fmHyperDentWPF
{
    /// <summary>
    /// The globals the wizard programs share: the assemblies whose commands they run, the command
    /// context of their main window, their product's menus and toolbars, and the side the
    /// operation panel is docked on.
    /// </summary>
    public abstract class WizardProgramGlobals : alroTia.Globals
    {
        protected WizardProgramGlobals(ProductDistributor productDistributor)
        {
            ProjectAssemblies = new List<Assembly>
            {
                GetType().Assembly,
                typeof(ProductDistributor).Assembly,
                typeof(fmHyperDent.AppLogic.AutoNester).Assembly,
                typeof(alroTia.Globals).Assembly,
                typeof(fmInterfaceBase.Commands.Command).Assembly,
            };
            fmInterfaceBase.Globals.GetCommandContextEvent += GetCommandContext;
            // The product's menus and toolbars are read once the settings are, before the UI
            // overlay that is looked for in the same UI component folder.
            productDistributor.Init();
        }

        public override void Destroy()
        {
            fmInterfaceBase.Globals.GetCommandContextEvent -= GetCommandContext;
            base.Destroy();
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
