using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;
using melreLor.Controls;
using melreLor.DataHandling;
using static landaRex.CultureUtil;
using zalviNor.Converter;
using zalviNor.Settings;
using zalviNor.Utilities;
using Sylenix.AppBase;

namespace melreLor
{
    public sealed class Globals : zalviNor.Globals
    {
        #region Create
        public static Globals Create()
        {
            return new Globals();
        }

        private Globals()
        {
            UserActionRecordings.Property_GetValue += OnProperty_GetValue;
            UserActionRecordings.Property_SetValue += OnProperty_SetValue;
            UserActionRecordings.Property_SetUndefinedValue += OnProperty_SetUndefinedValue;
            UserActionRecordings.Property_RemoveUndefinedValue += OnProperty_RemoveUndefinedValue;
        }

        public static new Globals GetInstance()
        {
            // The base instance is cast with as, so the result is null when that instance is not
            // of this type.
            return zalviNor.Globals.GetInstance() as Globals;
        }

        public override void Destroy()
        {
            base.Destroy();
            UserActionRecordings.Property_RemoveUndefinedValue -= OnProperty_RemoveUndefinedValue;
            UserActionRecordings.Property_SetUndefinedValue -= OnProperty_SetUndefinedValue;
            UserActionRecordings.Property_SetValue -= OnProperty_SetValue;
            UserActionRecordings.Property_GetValue -= OnProperty_GetValue;
        }
        #endregion
        #region Properties
        public override ImageSource AppIcon
        {
            get
            {
                return ImageConverter.ConvertImage("appUpdateCenter_icon.ico");
            }
        }

        private string mExecuingAssemblyLocation;
        public string ExecutingAssemblyLocation
        {
            get
            {
                // Resolved once and cached. A missing location is stored as an empty string, which
                // is non-null, so it is not looked up again either.
                if (mExecuingAssemblyLocation == null)
                {
                    mExecuingAssemblyLocation = Assembly.GetExecutingAssembly()?.Location ?? string.Empty;
                }
                return mExecuingAssemblyLocation;
            }
        }

        public override List<string> ImagesPath
        {
            get
            {
                // A new list is returned on each call, holding one relative path.
                return new List<string> { @"..\..\config\Images\UpdateCenter" };
            }
        }

        public bool IsClosing { get; set; }

        public Language Language
        {
            // Always a fresh English Language object, regardless of StartLanguage.
            get { return new Language("en", "english", "English"); }
        }

        public string StartLanguage { get; set; }

        public override string TranslatedAppName
        {
            get { return MultiLanguageUtil.TranslateStringID("UpdateCenter_App_Title", "DorriVex"); }
        }

        public override string Copyright
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("Copyright ");
                sb.Append("©");
                sb.Append("2020-2025 by");
                sb.AppendLine();
                sb.Append("Example Software Ltd.");
                return sb.ToString();
            }
        }
        #endregion

        #region UserActionRecordings

        /// <summary>
        /// Each bridge tolerates a missing application or settings object: reads then yield null
        /// and writes report false, because comparing the nullable result with true turns null into
        /// false.
        /// </summary>
        private object OnProperty_GetValue(string key)
        {
            return Application.Instance?.AppSettings?.GetValue(key);
        }

        private void OnProperty_RemoveUndefinedValue(string key)
        {
            Application.Instance?.AppSettings?.RemoveUndefinedValue(key);
        }

        private bool OnProperty_SetUndefinedValue(string key, string value)
        {
            return Application.Instance?.AppSettings?.SetUndefinedValue(key, value) == true;
        }

        private bool OnProperty_SetValue(string key, object value)
        {
            return Application.Instance?.AppSettings?.SetValue(key, value) == true;
        }
        #endregion
    }
}
