/*
 * Holds one machine's snapshot as plain mutable properties: its identity text, state and status
 * codes with their joined text forms, milling progress times and its list of tools. Every property
 * reads and writes its backing field directly with no checks, so any value, including null, can be
 * stored. VirtualAPI fills instances from the mill machine API and compares them field by field to
 * decide whether a new log entry is written.
 */
using System;
using System.Collections.Generic;

namespace talneZo.Machine
{
    public class Machine
    {
        private string mName;
        private string mSerial;
        private string mFirmware;

        private MachineState mState;
        private MachineStatus mStatus;
        /// <summary>
        /// Left null by the constructor; VirtualAPI sets these only when the API returns a non-null
        /// list of text parts, so they may stay null.
        /// </summary>
        private string mStateStr;
        private string mStatusStr;
       
        private string mCurrentFileProcessed;
        private TimeSpan mTimePassed;
        private TimeSpan mTimeRemain;

        private List<Tool> mToolCollection;


        /// <summary>
        /// Starts Name, Serial, Firmware and CurrentFileProcessed as empty strings, the state and
        /// status at MachineState.unknown and MachineStatus.NO_UPDATA, both times at zero and the
        /// tool list empty.
        /// </summary>
        public Machine()
        {
            mName = string.Empty;
            mSerial = string.Empty;
            mFirmware = string.Empty;

            mState = MachineState.unknown;
            mStatus = MachineStatus.NO_UPDATA;

            mCurrentFileProcessed = string.Empty;
            mTimePassed = new TimeSpan();
            mTimeRemain = new TimeSpan();

            mToolCollection = new List<Tool>();
        }

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        public string Serial
        {
            get
            {
                return mSerial;
            }
            set
            {
                mSerial = value;
            }
        }

        public string Firmware
        {
            get
            {
                return mFirmware;
            }
            set
            {
                mFirmware = value;
            }
        }

        public MachineState State
        {
            get
            {
                return mState;
            }
            set
            {
                mState = value;
            }
        }

        public MachineStatus Status
        {
            get
            {
                return mStatus;
            }
            set
            {
                mStatus = value;
            }
        }

        public string StateStr
        {
            get
            {
                return mStateStr;
            }
            set
            {
                mStateStr = value;
            }
        }

        public string StatusStr
        {
            get
            {
                return mStatusStr;
            }
            set
            {
                mStatusStr = value;
            }
        }

        public string CurrentFileProcessed
        {
            get
            {
                return mCurrentFileProcessed;
            }
            set
            {
                mCurrentFileProcessed = value;
            }
        }

        public TimeSpan TimePassed
        {
            get
            {
                return mTimePassed;
            }
            set
            {
                mTimePassed = value;
            }
        }

        public TimeSpan TimeRemain
        {
            get
            {
                return mTimeRemain;
            }
            set
            {
                mTimeRemain = value;
            }
        }

        /// <summary>
        /// The setter replaces the list reference and accepts null; VirtualAPI's comparison treats
        /// a null tool list and a non-null one as different.
        /// </summary>
        public List<Tool> ToolCollection
        {
            get
            {
                return mToolCollection;
            }
            set
            {
                mToolCollection = value;
            }
        }

        /// <summary>
        /// Returns Name, so a freshly constructed machine shows as an empty string.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
