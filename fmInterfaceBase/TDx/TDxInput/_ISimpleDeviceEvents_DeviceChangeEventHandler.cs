/*
 * COM event delegate raised on a device change; its single int input parameter is named reserved
 * and carries no documented meaning here.
 */
using System.Runtime.InteropServices;

namespace TDx.TDxInput;

[TypeIdentifier("7858b9e0-5793-4be4-9b53-661d922790d2", "TDx.TDxInput._ISimpleDeviceEvents_DeviceChangeEventHandler")]
public delegate void _ISimpleDeviceEvents_DeviceChangeEventHandler(
    [In] int reserved);
