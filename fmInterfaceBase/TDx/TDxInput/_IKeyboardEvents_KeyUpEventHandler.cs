/*
 * COM event delegate for key-up notifications that receives the key code as an int input.
 */
using System.Runtime.InteropServices;

namespace TDx.TDxInput;

[TypeIdentifier("7858b9e0-5793-4be4-9b53-661d922790d2", "TDx.TDxInput._IKeyboardEvents_KeyUpEventHandler")]
public delegate void _IKeyboardEvents_KeyUpEventHandler([In] int keyCode);
