using System;

using Sylenix.Utils;

namespace Sylenix.Dental
{
    /// <summary>
    /// A data class ONLY for the UI layer.  One of it's functions is to
    /// present the IsAngledScrewChannel query.
    /// </summary>
    public class ScrewChannelDataUIAccess
    {
        /// <summary>
        /// The channel is stored without a null check; IsAngledScrewChannel would fail on null.
        /// </summary>
        public ScrewChannelDataUIAccess(ScrewChannel screwChannel)
        {
            mScrewChannel = screwChannel;
        }   // ScrewChannelDataUIAccess


        /// <summary>
        /// Query method
        /// </summary>
        public unsafe Boolean IsAngledScrewChannel
        {
            get
            {
                return Module1.screwChannel_isAngledScrewChannel(mScrewChannel.screwChannel());
            }   // get
        }   // IsAngledScrewChannel

        private ScrewChannel mScrewChannel;

    }   // public class ScrewChannelDataUIAccess
}   // namespace Sylenix.Dental
