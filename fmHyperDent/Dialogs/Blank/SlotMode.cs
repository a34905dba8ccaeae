/*
 * Declares SlotMode, an enumeration of SlotBlank, SlotPart, SlotSelection and SlotRelocate; with
 * no explicit values these map to 0 through 3 in declaration order.
 */
using System.Windows.Forms;




using fmGraphics.Helper;
using fmGraphics;
using landaRex;
using InfoBox;
using fmHyperDent.db;
using fmHyperDent.Settings;
using fmGraphics.Windows;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmHyperDent.AppLogic.Rendering;
using fmHyperDent.AppLogic;
using fmCompute;
using fmGraphics.Controls;
using fmInterfaceBase.NavigatorElements;
using fmHyperDent.Devices;


using Sylenix.Dental;


namespace fmHyperDent.Dialogs.Blank
{
    public enum SlotMode { SlotBlank, SlotPart, SlotSelection, SlotRelocate }

}
