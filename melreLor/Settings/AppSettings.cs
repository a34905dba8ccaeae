/*
 * Process-wide settings holder created on first access to Instance. Construction creates a fresh
 * Properties store and relays its PropertyChangedEvent through this class's own event, and Destroy
 * removes that relay.
 */
using landaRex.Data;

namespace melreLor.Settings
{
    using Properties = landaRex.Data.Properties;

    public sealed class AppSettings
    {
        public enum TransactionMode
        {
            TransactionCompleted,
            TransactionRunning
        };


        #region Create
        private static AppSettings mInstance;
        public static AppSettings Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new AppSettings();
                }
                return mInstance;
            }
        }

        private AppSettings()
        {
            Read();
            mProperties.PropertyChangedEvent += PropertyChanged;
        }

        internal void Destroy()
        {
            mProperties.PropertyChangedEvent -= PropertyChanged;
        }
        #endregion
        #region Read / Save values
        /// <summary>
        /// Static, so it is shared by the whole type even though the instance constructor assigns
        /// it.
        /// </summary>
        private static Properties mProperties;

        private void Read()
        {
            mProperties = new Properties();
        }

        internal void Save()
        {
        }
        #endregion

        public event Properties.PropertyChangedHandler PropertyChangedEvent;
        /// <summary>
        /// Forwards the field name and value unchanged; with no subscribers nothing happens.
        /// </summary>
        void PropertyChanged(string field, string value)
        {
            PropertyChangedEvent?.Invoke(field, value);
        }
    }
}
