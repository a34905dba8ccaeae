/*
 * Describes one tool reported for a machine: its name, a stock number and two long values for
 * replace time and work time, each stored as given with no validation.
 */
namespace talneZo.Machine
{
    public class Tool
    {
        private string mName;
        private long mStockNumber;
        private long mReplaceTime;
        private long mWorkTime;


        /// <summary>
        /// Leaves Name null and all three numbers at zero.
        /// </summary>
        public Tool()
        {
        }

        /// <summary>
        /// Assigns through the property setters; VirtualAPI builds tools this way, casting the
        /// API's unsigned replace and work times to long.
        /// </summary>
        public Tool(string name, long stockNumber, long replaceTime, long workTime)
        {
            Name = name;
            StockNumber = stockNumber;
            ReplaceTime = replaceTime;
            WorkTime = workTime;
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

        public long StockNumber
        {
            get
            {
                return mStockNumber;
            }
            set
            {
                mStockNumber = value;
            }
        }

        public long ReplaceTime
        {
            get
            {
                return mReplaceTime;
            }
            set
            {
                mReplaceTime = value;
            }
        }

        public long WorkTime
        {
            get
            {
                return mWorkTime;
            }
            set
            {
                mWorkTime = value;
            }
        }
    }
}
