/*
 * Defines a callback type that receives a BlankModel argument named newModel.
 */
using System.Windows;
using Sylenix.Dental;
using fmUtils;


namespace alroTia.AppLogic
{
    public delegate void BlankModelChangedHandler(BlankModel newModel);
}
