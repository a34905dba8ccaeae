/*
 * Display modes a machine connection view can use, with None=0.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace talneZo.Controls
{
    public enum MachineConnectViewModes
    { None=0, List=1, ImageList=2, Symbol=3, Tiles=4 }
}
