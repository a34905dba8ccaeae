/*
 * Message callback whose overwrite and serious flags each marshal as one byte.
 */
namespace Sylenix.Dental
{
	using System;
using System.Runtime.InteropServices;

    public delegate void MessageOutputHandler(object pSender, String message, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool serious);
}
