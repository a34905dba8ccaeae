/*
 * Holds one machine's identity, state and status, the file in progress, elapsed and remaining
 * time, and its tools, as plain mutable data with no checks. Machine owns a list of Tool records,
 * and both types are property bags over private fields that any code can read or overwrite in any
 * order.
 */
using System;
using System.Collections.Generic;

namespace talneZo.Machine
{
    public class Machine
    {
        string mName;
        string mSerial;
        string mFirmware;
        MachineState mState;
        MachineStatus mStatus;
        /// <summary>
        /// Unlike the other strings, these two text forms are not set in the constructor, so they
        /// stay null until assigned, and nothing here derives them from State or Status.
        /// </summary>
        string mStateStr;
        string mStatusStr;
        string mCurrentFileProcessed;
        TimeSpan mTimePassed;
        TimeSpan mTimeRemain;
        List<Tool> mToolCollection;

        public Machine()
        {
            mName = string.Empty;
            mSerial = string.Empty;
            mFirmware = string.Empty;
            mState = MachineState.unknown;
            // The starting Status is NO_UPDATA (the enum default), while State starts at unknown.
            mStatus = MachineStatus.NO_UPDATA;
            mCurrentFileProcessed = string.Empty;
            // A new TimeSpan is zero, so both timers start at 00:00:00.
            mTimePassed = new TimeSpan();
            mTimeRemain = new TimeSpan();
            mToolCollection = new List<Tool>();
        }

        public string Name { get => mName; set => mName = value; }
        public string Serial { get => mSerial; set => mSerial = value; }
        public string Firmware { get => mFirmware; set => mFirmware = value; }
        public MachineState State { get => mState; set => mState = value; }
        public MachineStatus Status { get => mStatus; set => mStatus = value; }
        public string StateStr { get => mStateStr; set => mStateStr = value; }
        public string StatusStr { get => mStatusStr; set => mStatusStr = value; }
        public string CurrentFileProcessed { get => mCurrentFileProcessed; set => mCurrentFileProcessed = value; }
        public TimeSpan TimePassed { get => mTimePassed; set => mTimePassed = value; }
        public TimeSpan TimeRemain { get => mTimeRemain; set => mTimeRemain = value; }
        /// <summary>
        /// The getter returns the stored list itself, so adding or removing tools through it
        /// changes this machine; the setter replaces the whole list.
        /// </summary>
        public List<Tool> ToolCollection { get => mToolCollection; set => mToolCollection = value; }

        /// <summary>
        /// A new machine shows as an empty string until Name is set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class Tool
    {
        string mName;
        long mStockNumber;
        long mReplaceTime;
        long mWorkTime;

        /// <summary>
        /// Leaves Name null and the three counters at zero.
        /// </summary>
        public Tool()
        {
        }
        public Tool(string name, long stockNumber, long replaceTime, long workTime)
        {
            Name = name;
            StockNumber = stockNumber;
            ReplaceTime = replaceTime;
            WorkTime = workTime;
        }

        public string Name { get => mName; set => mName = value; }
        public long StockNumber { get => mStockNumber; set => mStockNumber = value; }
        public long ReplaceTime { get => mReplaceTime; set => mReplaceTime = value; }
        public long WorkTime { get => mWorkTime; set => mWorkTime = value; }

    }
}
