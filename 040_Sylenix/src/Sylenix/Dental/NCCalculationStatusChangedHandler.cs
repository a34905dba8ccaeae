/*
 * Callback with a one-byte final-event flag and a status file string.
 */
namespace Sylenix.Dental
{
	using System;
using System.Runtime.InteropServices;

    public delegate void NCCalculationStatusChangedHandler(object pSender, [MarshalAs(UnmanagedType.U1)] bool finalEvent, String statusfile);
}
