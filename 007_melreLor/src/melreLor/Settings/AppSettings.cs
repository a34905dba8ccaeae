/*
 * Lazily created singleton around a property store. The first access to Instance runs the
 * constructor, which creates the store and relays its change events through PropertyChangedEvent.
 * Initialize records the class and application names and then forces that creation. All state is
 * static, so there is one store per process.
 */
namespace melreLor.Settings {
    public sealed class AppSettings {
        #region Nested types
        public enum TransactionMode {
            TransactionCompleted,
            TransactionRunning
        }
        #endregion

        #region Members
        private static string mAppName;
        private static string mClassName;
        private static AppSettings mInstance;
        private static landaRex.Data.Properties mProperties;
        #endregion

        #region Constructors
        private AppSettings() {
            // Read must run before the subscription, because it creates the store the subscription
            // attaches to.
            Read();
            mProperties.PropertyChangedEvent += PropertyChanged;
        }
        #endregion

        #region Getter
        public static AppSettings Instance {
            get {
                if (mInstance == null) {
                    mInstance = new AppSettings();
                }
                return mInstance;
            }
        }
        #endregion

        #region Eventhandler
        public event landaRex.Data.Properties.PropertyChangedHandler PropertyChangedEvent;
        #endregion

        #region Eventhandler
        void PropertyChanged(string field, string value) {
            // The null-conditional drops changes when there are no subscribers.
            PropertyChangedEvent?.Invoke(field, value);
        }
        #endregion

        #region Random
        internal void Destroy() {
        }
        #endregion

        #region Private methods
        void Read() {
            mProperties = new landaRex.Data.Properties();
        }
        #endregion

        #region Random
        public static void Initialize(string className, string appName)
        {
            mClassName = className;
            mAppName = appName;
            // Reads Instance only for its side effect of building the singleton.
            var x = Instance;
        }
        #endregion

        #region Settings
        internal void Save()
        {
        }
        #endregion
    }
}
