/*
 * Application-wide globals for the update application, reached through the base class singleton.
 * The constructor hooks the settings recorder's static get, set, set-undefined and
 * remove-undefined events so that the application's settings store serves them; Destroy unhooks
 * them after the base teardown. The class also supplies the app icon, the images path, a fixed
 * English language, the translated title and a cached executing assembly location.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;
using Sylenix.AppBase;
using Sylenix.Dental;
using landaRex.CultureUtil;
using zalviNor.Converter;
using zalviNor.Utilities;

namespace melreLor
{
    public sealed class Globals : zalviNor.Globals
    {
        #region Members
        private string mExecuingAssemblyLocation;
        #endregion

        #region Factory method
        /// <summary>
        /// The only way to construct an instance, since the constructor is private.
        /// </summary>
        public static Globals Create()
        {
            return new Globals();
        }
        #endregion

        #region Constructors
        private Globals()
        {
            zalviNor.Settings.UserActionRecordings.Property_GetValue += OnProperty_GetValue;
            zalviNor.Settings.UserActionRecordings.Property_SetValue += OnProperty_SetValue;
            zalviNor.Settings.UserActionRecordings.Property_SetUndefinedValue += OnProperty_SetUndefinedValue;
            zalviNor.Settings.UserActionRecordings.Property_RemoveUndefinedValue += OnProperty_RemoveUndefinedValue;
        }
        #endregion

        #region Getter
        public static Globals GetInstance()
        {
            // Returns null if the base instance is absent or of another type.
            return zalviNor.Globals.GetInstance() as Globals;
        }
        #endregion

        #region Destroy
        public override void Destroy()
        {
            base.Destroy();
            // Removes the handlers in reverse order of adding. While they stay attached, the
            // static events keep this instance reachable and keep forwarding to it.
            zalviNor.Settings.UserActionRecordings.Property_RemoveUndefinedValue -= OnProperty_RemoveUndefinedValue;
            zalviNor.Settings.UserActionRecordings.Property_SetUndefinedValue -= OnProperty_SetUndefinedValue;
            zalviNor.Settings.UserActionRecordings.Property_SetValue -= OnProperty_SetValue;
            zalviNor.Settings.UserActionRecordings.Property_GetValue -= OnProperty_GetValue;
        }
        #endregion

        #region Public properties
        public override ImageSource AppIcon => ImageConverter.ConvertImage("appUpdateCenter_icon.ico");

        #region Executing assemly location
        public string ExecutingAssemblyLocation
        {
            get
            {
                if (mExecuingAssemblyLocation == null)
                {
                    // Cached on first access. An empty string is stored when no location is
                    // available; because it is not null, the location is not looked up again.
                    mExecuingAssemblyLocation = Assembly.GetExecutingAssembly()?.Location ?? string.Empty;
                }
                return mExecuingAssemblyLocation;
            }
        }
        #endregion

        #region Images path
        /// <summary>
        /// Builds a new one-entry list with a relative path on each access.
        /// </summary>
        public override List<string> ImagesPath => new List<string>
            {
                @"..\..\config\Images\UpdateCenter"
            };
        #endregion

        #region IsClosing
        public bool IsClosing { get; set; }
        #endregion

        #region Language
        /// <summary>
        /// Always a new English language object, whatever StartLanguage holds.
        /// </summary>
        public landaRex.CultureUtil.Language Language => new landaRex.CultureUtil.Language("en", "english", "English");
        public string StartLanguage { get; set; }
        #endregion

        #region Translated
        public override string TranslatedAppName => MultiLanguageUtil.TranslateStringID("UpdateCenter_App_Title", "FM DorriVex");
        #endregion
        #endregion

        #region Eventhandler
        #region Property_*
        private object OnProperty_GetValue(string key)
        {
            // Each handler does nothing and yields null or false when the application instance or
            // its settings are not available.
            return Application.Instance?.AppSettings?.GetValue(key);
        }
        private void OnProperty_RemoveUndefinedValue(string key)
        {
            Application.Instance?.AppSettings?.RemoveUndefinedValue(key);
        }
        private bool OnProperty_SetUndefinedValue(string key, string value)
        {
            // Comparing with true turns a null result into false.
            return Application.Instance?.AppSettings?.SetUndefinedValue(key, value) == true;
        }
        private bool OnProperty_SetValue(string key, object value)
        {
            var appSettings = Application.Instance?.AppSettings;
            return appSettings != null && appSettings.SetValue(key, value);
        }
        #endregion
        #endregion
    }
}
