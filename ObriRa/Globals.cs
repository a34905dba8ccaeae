/*
 * Specialises the shared globals singleton for this app, supplying its title, icon, image search
 * paths and about text. The constructor routes the property reads and writes of
 * UserActionRecordings to the loaded app settings, and Destroy removes those hooks after the base
 * teardown. Instances come from Create, which App supplies to the base factory event. GetInstance
 * casts the base singleton back to this type and gives null if it is of another type.
 */
using System;
using System.Text;
using System.Windows.Media;
using System.Collections.Generic;
using zalviNor.Utilities;
using zalviNor.Image;
using zalviNor.Converter;

namespace ObriRa
{
    public class Globals : zalviNor.Globals
    {
        #region INSTANCE MANAGEMENT

        public static Globals Create()
        {
            return new Globals();
        }

        public static Globals GetInstance()
        {
            return zalviNor.Globals.GetInstance() as Globals;
        }

        protected Globals()
        {
            zalviNor.Settings.UserActionRecordings.Property_GetValue               += OnProperty_GetValue;
            zalviNor.Settings.UserActionRecordings.Property_SetValue               += OnProperty_SetValue;
            zalviNor.Settings.UserActionRecordings.Property_SetUndefinedValue      += OnProperty_SetUndefinedValue;
        }

        public override void Destroy()
        {
            base.Destroy();
            zalviNor.Settings.UserActionRecordings.Property_GetValue               -= OnProperty_GetValue;
            zalviNor.Settings.UserActionRecordings.Property_SetValue               -= OnProperty_SetValue;
            zalviNor.Settings.UserActionRecordings.Property_SetUndefinedValue      -= OnProperty_SetUndefinedValue;
        }
        #endregion

        #region PUBLIC INTERFACE

        public override string Copyright
        {
            get {
                StringBuilder sb = new StringBuilder();
                sb.Append(this.TranslatedAppName);
                sb.Append("\n");
                sb.Append(MultiLanguageUtil.TranslateStringID("Form_Dialog_About_Version", "Version"));
                sb.Append(": ");
                sb.Append(Sylenix.AppBase.Application.Instance.AppVersion);
                sb.Append("\n\n");
                sb.Append("Copyright ©2013-2025 by\n");
                sb.Append("SYLENIX! Technology GmbH");
                return sb.ToString();
            }
        }

        public override string TranslatedAppName
        {
            get {return MultiLanguageUtil.TranslateStringID("Connect_Title", "hyperDENT Connect");}
        }

        public override ImageSource AppIcon
        {
            get {return ImageConverter.ConvertImage("appCompact_icon.ico");}
        }

        public override List<String> ImagesPath
        {
            // Both paths are relative, and a new list is returned on every read.
            get {return new List<String>(new String[] { @"..\..\config\Images\Base17\", @"..\..\config\Images\3SConnect\"});}
        }

        #endregion
        
        #region EVENT HANDLER

        private object OnProperty_GetValue(string key)
        {
            // Returns null when no settings are loaded; otherwise the key is read from the
            // settings cast to Properties.
            return null!=Sylenix.AppBase.Application.Instance.AppSettings ? ((Sylenix.Dental.Properties)Sylenix.AppBase.Application.Instance.AppSettings).GetValue(key) : null;
        }

        private bool OnProperty_SetValue(string key, object val)
        {
            // Returns false without writing when no settings are loaded; the && makes sure the
            // cast and SetValue run only when settings exist.
            return null!=Sylenix.AppBase.Application.Instance.AppSettings && ((Sylenix.Dental.Properties)Sylenix.AppBase.Application.Instance.AppSettings).SetValue(key, val);
        }

        private bool OnProperty_SetUndefinedValue(string key, string val)
        {
            // Same guard as the other setters, but the value is passed as a string to
            // SetUndefinedValue on the settings object without a cast.
            return null!=Sylenix.AppBase.Application.Instance.AppSettings && Sylenix.AppBase.Application.Instance.AppSettings.SetUndefinedValue(key, val);
        }

        #endregion
    }
}
