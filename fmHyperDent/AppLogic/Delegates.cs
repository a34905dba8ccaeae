using System;

using Sylenix.Dental;


namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// Delegate for environment load events.
    /// Used if an environment should be loaded from outside of the Name controller.
    /// Environment load shall only be done in the Name controller class. Therefore, 
    /// this delegate can call the method in name controller which actually performs 
    /// the loading.
    /// </summary>
    /// <param name="loadBegins">false meand: all environments have been loaded. Can be used to renew displayed info f. e.</param>
    public delegate void EnvironmentLoadHandler(bool loadBegins);

    /// <summary>
    /// used if a part should be loaded from outside of the Name controller.
    /// Part load shall only be done in the Name controller class. Therefore, 
    /// this delegate can call the method in name controller which actually performs 
    /// the loading
    /// </summary>
    /// <param name="loadBegins">false meand: all parts have been loaded. Can be used to renew displayed info f. e.</param>
    public delegate void PartLoadHandler(bool loadBegins);

    /// <summary>
    /// Lets callers obtain the current operation window without holding a reference to it.
    /// </summary>
    public delegate fmInterfaceBase.OperationWindow GetOperationWindowHandler();

    /// <summary>
    /// used if a blankSelection shall be handled from outside of the name controller
    /// </summary>
    public delegate int ExternalBlankSelectionHandler();

}
