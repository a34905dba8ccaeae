/*
 * Builds snapshots of every machine known to the mill machine API and writes a log entry through
 * MachineWriter when a new snapshot differs from the stored one. The static Instance holds the
 * stored snapshot. CheckLogging is called on it with a live API object, which the private
 * constructor turns into a VirtualAPI holding Machine and Tool objects. Reset arms a single
 * unconditional write on the next check. When a change is detected, the new snapshot replaces the
 * static instance, so later checks through Instance compare against the most recently logged data.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace talneZo.Machine
{
    public class VirtualAPI
    {
        /// <summary>
        /// Shared stored snapshot returned by Instance and swapped out by CheckLogging when the
        /// data changes.
        /// </summary>
        private static VirtualAPI mVirtualAPI;

        private string mInterfaceName;
        private string mAPIVersion;
        private List<Machine> mMachineCollection;

        /// <summary>
        /// False by default, so checks write only on a detected change until Reset sets it; the
        /// next check then writes once and clears it.
        /// </summary>
        private bool mFirstLogging;


        /// <summary>
        /// Used by Instance: gives an empty machine list and leaves the interface name and version
        /// null.
        /// </summary>
        public VirtualAPI()
        {
            mMachineCollection = new List<Machine>();
        }

        /// <summary>
        /// Reads everything from the API in one pass, and a null api yields an empty snapshot. For
        /// each machine index the name is fetched first, because every other query is keyed by that
        /// name.
        /// </summary>
        private VirtualAPI(Sylenix.Dental.MillMachineAPI api)
        {
            mMachineCollection = new List<Machine>();
            if (api != null)
            {
                InterfaceName = api.InterfaceName;
                APIVersion = api.APIVersion;

                for (int i = 0; i < (long)api.MachineCount; i++)
                {
                    Machine machine = new Machine();

                    string machineName = api.GetMachineName(i);
                    machine.Name = machineName;

                    machine.Firmware = api.GetFirmwareVer(machineName);
                    machine.Serial = api.GetSerialNumber(machineName);
                    machine.State = (MachineState)api.GetMachineState(machineName);
                    machine.Status = (MachineStatus)api.GetMachineStatus(machineName);

                    // The state text parts are joined with "; ", skipping null or empty parts,
                    // e.g. ["A", "", "B"] gives "A; B"; a null list leaves StateStr null and an
                    // empty list gives an empty string.
                    List<string> machineState = api.MachineStateToString(machineName);
                    if (machineState != null)
                    {
                        StringBuilder sB = new StringBuilder();
                        foreach (string part in machineState)
                        {
                            if (!string.IsNullOrEmpty(part))
                            {
                                if (sB.Length > 0)
                                {
                                    sB.Append("; ");
                                }
                                sB.Append(part);
                            }
                        }
                        machine.StateStr = sB.ToString();
                    }

                    // Same joining rule as for the state text.
                    List<string> machineStatus = api.MachineStatusToString(machineName);
                    if (machineStatus != null)
                    {
                        StringBuilder sB = new StringBuilder();
                        foreach (string part in machineStatus)
                        {
                            if (!string.IsNullOrEmpty(part))
                            {
                                if (sB.Length > 0)
                                {
                                    sB.Append("; ");
                                }
                                sB.Append(part);
                            }
                        }
                        machine.StatusStr = sB.ToString();
                    }

                    TimeSpan timePassed;
                    TimeSpan timeRemain;
                    string currentMillPath;
                    api.GetMillProgress(machineName, out currentMillPath, out timePassed, out timeRemain);
                    machine.TimePassed = timePassed;
                    machine.TimeRemain = timeRemain;

                    // Scans tool slots 0 to Constants.ToolStockMAX - 1 and keeps only slots with a
                    // non-empty name, so the list holds occupied slots in slot order and its count
                    // can differ between snapshots.
                    for (int j = 0; j < Constants.ToolStockMAX; j++)
                    {
                        string toolName = api.GetToolName(machineName, j);
                        if (!string.IsNullOrEmpty(toolName))
                        {
                            ulong replaceTime = api.GetToolReplaceTime(machineName, toolName);
                            ulong workTime = api.GetToolWorkTime(machineName, toolName);
                            machine.ToolCollection.Add(new Tool(toolName, i, (long)replaceTime, (long)workTime));
                        }
                    }

                    mMachineCollection.Add(machine);
                }
            }
        }

        /// <summary>
        /// Lazily creates an empty snapshot on first access; because it has no machines, the first
        /// compared snapshot that contains any machine counts as a change.
        /// </summary>
        public static VirtualAPI Instance
        {
            get
            {
                if (mVirtualAPI == null)
                {
                    mVirtualAPI = new VirtualAPI();
                }
                return mVirtualAPI;
            }
        }

        /// <summary>
        /// Makes the next CheckLogging call write regardless of differences.
        /// </summary>
        public void Reset()
        {
            mFirstLogging = true;
        }


        public string InterfaceName
        {
            get
            {
                return mInterfaceName;
            }
            set
            {
                mInterfaceName = value;
            }
        }

        public string APIVersion
        {
            get
            {
                return mAPIVersion;
            }
            set
            {
                mAPIVersion = value;
            }
        }

        public List<Machine> MachineCollection
        {
            get
            {
                return mMachineCollection;
            }
            set
            {
                mMachineCollection = value;
            }
        }

        /// <summary>
        /// Takes a fresh snapshot of the API and runs the snapshot overload with it.
        /// </summary>
        public void CheckLogging(string logDir, Sylenix.Dental.MillMachineAPI api)
        {
            CheckLogging(logDir, new VirtualAPI(api));
        }

        /// <summary>
        /// Writes the snapshot into logDir on the first check after Reset, or when CompareTo finds
        /// a difference from this instance's data.
        /// </summary>
        public void CheckLogging(string logDir, VirtualAPI virtAPI)
        {
            if (mFirstLogging)
            {
                mFirstLogging = false;
                MachineWriter.WriteAPI(virtAPI, logDir);
            }
            else if (CompareTo(virtAPI))
            {
                MachineWriter.WriteAPI(virtAPI, logDir);
                // The stored snapshot is replaced in this branch, so the next check compares
                // against what was just logged.
                mVirtualAPI = virtAPI;
            }
        }


        /// <summary>
        /// Returns true when the snapshots differ and false when they match. Machines and tools are
        /// compared by position, so the same machines in another order count as a change. Only
        /// Name, State, Status, TimePassed, TimeRemain and each tool's four fields are checked, so
        /// changes in Serial, Firmware, StateStr, StatusStr or CurrentFileProcessed alone never
        /// trigger a write. A null api counts as different.
        /// </summary>
        private bool CompareTo(VirtualAPI api)
        {
            if (api == null)
            {
                return true;
            }

            if (api.MachineCollection == null && MachineCollection != null)
            {
                return true;
            }

            if (api.MachineCollection != null && MachineCollection == null)
            {
                return true;
            }

            if (api.MachineCollection != null && MachineCollection != null)
            {
                // Differing machine counts end the comparison at once; otherwise the loop pairs
                // machines by index.
                if (api.MachineCollection.Count != MachineCollection.Count)
                {
                    return true;
                }

                for (int i = 0; i < api.MachineCollection.Count; i++)
                {
                    Machine machineCompare = api.MachineCollection[i];
                    Machine machineCurr = MachineCollection.Count > i ? MachineCollection[i] : null;

                    if (machineCompare == null && machineCurr != null)
                    {
                        return true;
                    }

                    if (machineCompare != null && machineCurr == null)
                    {
                        return true;
                    }

                    if (machineCompare != null && machineCurr != null)
                    {
                        if (machineCompare.Name != machineCurr.Name)
                        {
                            return true;
                        }

                        if (machineCompare.State != machineCurr.State)
                        {
                            return true;
                        }

                        if (machineCompare.Status != machineCurr.Status)
                        {
                            return true;
                        }

                        // Times are compared exactly, so any change in elapsed or remaining time
                        // while milling counts as a difference and causes a write.
                        if (machineCompare.TimePassed != machineCurr.TimePassed)
                        {
                            return true;
                        }

                        if (machineCompare.TimeRemain != machineCurr.TimeRemain)
                        {
                            return true;
                        }

                        if (machineCompare.ToolCollection == null && machineCurr.ToolCollection != null)
                        {
                            return true;
                        }

                        if (machineCompare.ToolCollection != null && machineCurr.ToolCollection == null)
                        {
                            return true;
                        }

                        if (machineCompare.ToolCollection != null && machineCurr.ToolCollection != null)
                        {
                            // Tools are paired by index in the same way once their counts match.
                            if (machineCompare.ToolCollection.Count != machineCurr.ToolCollection.Count)
                            {
                                return true;
                            }

                            for (int j = 0; j < machineCompare.ToolCollection.Count; j++)
                            {
                                Tool toolCompare = machineCompare.ToolCollection[j];
                                Tool toolCurr = machineCurr.ToolCollection.Count > j ? machineCurr.ToolCollection[j] : null;

                                if (toolCompare == null && toolCurr != null)
                                {
                                    return true;
                                }

                                if (toolCompare != null && toolCurr == null)
                                {
                                    return true;
                                }

                                if (toolCompare != null && toolCurr != null)
                                {
                                    if (toolCompare.Name != toolCurr.Name)
                                    {
                                        return true;
                                    }

                                    if (toolCompare.StockNumber != toolCurr.StockNumber)
                                    {
                                        return true;
                                    }

                                    if (toolCompare.ReplaceTime != toolCurr.ReplaceTime)
                                    {
                                        return true;
                                    }

                                    if (toolCompare.WorkTime != toolCurr.WorkTime)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached only when every compared field matches, or when both machine lists are null.
            return false;
        }
    }
}
