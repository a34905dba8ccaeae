/*
 * Three-value enum; Any comes first, so it is the default (zero) value.
 */
using System.Windows;
using renveDor.Settings;
using zalviNor;
using Xceed.Wpf.Toolkit;
using System.ComponentModel;
using InfoBox;

namespace renveDor.DataHandling
{
    public enum StartLicenseCenterMode
    {
        Any,
        License,
        Maintenance
    }
}
