/*
 * Progress callback: message, job name, part index, elapsed and remaining time, percent.
 */
namespace Sylenix.Dental
{
	using System;
	public delegate void MachineProgressChangedHandler(object sender, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percComplete);
}
