/*
 * COM event delegate for key-down notifications that receives the key code as an int input.
 */
using System.Runtime.InteropServices;

namespace TDx.TDxInput;

/// <summary>
/// TypeIdentifier lets the runtime treat this delegate as equivalent to the same-named type in that
/// COM type library scope.
/// </summary>
[TypeIdentifier("7858b9e0-5793-4be4-9b53-661d922790d2", "TDx.TDxInput._IKeyboardEvents_KeyDownEventHandler")]
public delegate void _IKeyboardEvents_KeyDownEventHandler([In] int keyCode);
