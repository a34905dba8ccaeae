/*
 * Callback signatures a machine connection raises: data changes, job progress with elapsed and
 * remaining time and percent done, status moves between MachineConnect values, and lists of
 * machine names added or removed.
 */
using System;
using System.Collections.Generic;

namespace Sylenix.Dental
{
  public delegate void MachineDataChangedHandler(object sender);

  public delegate void MachineProgressChangedHandler(object sender, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percComplete);

  public delegate void MachineStatusChangedHandler(object sender, MachineConnect status);

  public delegate void MachinesAddedHandler(object sender, List<string> machines);

  public delegate void MachinesRemovedHandler(object sender, List<string> machines);
}
