/*
 * COM event delegate raised on sensor input, carrying no arguments, so handlers must query the
 * state themselves.
 */
using System.Runtime.InteropServices;

namespace TDx.TDxInput;

[TypeIdentifier("7858b9e0-5793-4be4-9b53-661d922790d2", "TDx.TDxInput._ISensorEvents_SensorInputEventHandler")]
public delegate void _ISensorEvents_SensorInputEventHandler();
