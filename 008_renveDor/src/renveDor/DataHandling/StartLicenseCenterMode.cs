using System.Windows;
using renveDor.Model;
using renveDor.Settings;
using renveDor.ViewModel;
using zalviNor;
using zalviNor.ViewModel;
using Xceed.Wpf.Toolkit;
using zalviNor.UserControls;
using fmRegistration;
using System.ComponentModel;
using InfoBox;

namespace renveDor.DataHandling
{
    /// <summary>
    /// Modes the tool can start in; Any puts no restriction on the mode.
    /// </summary>
    public enum StartLicenseCenterMode
    {
        Any,
        License,
        Maintenance
    }
}
