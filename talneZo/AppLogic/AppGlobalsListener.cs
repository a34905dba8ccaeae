/*
 * Keeps the program's language in step with the application settings. ListenToAppGlobals hooks two
 * static handlers onto the settings object's change events, and DetachFromAppGlobals removes the
 * same pair. Each listen call adds another subscription, so calls to the two should be paired. A
 * change to the "language" field updates the default language for localized strings, reloads the
 * language file, applies the settings' overlay id if there is one, and tells the shared globals
 * object.
 */
using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Utils;

using fmInterfaceBase.AppLogic;

using InfoBox;

using System;
using System.IO;
using System.Reflection;

namespace talneZo.AppLogic
{
  public static class AppGlobalsListener
  {
    public static void ListenToAppGlobals()
    {
      var appGlobals = Sylenix.AppBase.Application.Instance.AppSettings;
      if (appGlobals == null)
      {
        return;
      }
      appGlobals.FieldChanged += AppGlobalsListener_FieldChanged;
      appGlobals.PropertyInfoChanged += appGlobals_PropertyInfoChanged;
    }

    public static void DetachFromAppGlobals()
    {
      var appGlobals = Sylenix.AppBase.Application.Instance.AppSettings;
      if (appGlobals == null)
      {
        return;
      }
      appGlobals.FieldChanged -= AppGlobalsListener_FieldChanged;
      appGlobals.PropertyInfoChanged -= appGlobals_PropertyInfoChanged;
    }

    private static void AppGlobalsListener_FieldChanged(object sender, string name)
    {
      try
      {
        var appGlobals = sender as AppGlobals;
        if (appGlobals == null)
        {
          return;
        }

        // Only the "language" field is handled; any other name leaves everything unchanged.
        switch (name)
        {
          case "language":
            var newLanguage = appGlobals.GetValue("language") as string;
            if (newLanguage != null)
            {
              LocString.SetDefaultLanguage(newLanguage);

              // The language folder is found relative to the executing assembly's file location,
              // not the working directory.
              MultiLanguageUtil.SetLanguage(Path.Combine(Assembly.GetExecutingAssembly().Location, @"..\..\config\Language\"),
                                            "language.loc", newLanguage);

              var overlay = appGlobals.OverlayId();
              if (overlay != null)
              {
                LocString.SetOverlayId(overlay);
              }

              ((zalviNor.Globals)Globals.GetInstance()).LanguageChanged(newLanguage);
            }
            break;
        }
      }
      catch (Exception e)
      {
        // Errorhandling
        var caption = new LocString("Msg_Title_Error", "Error");
        // Errors are shown to the user instead of being thrown back into the settings object that
        // raised the event.
        CustomMessageBox.ShowMessageBox(e.Message, caption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
      }
    }

    private static void appGlobals_PropertyInfoChanged(object sender, string infoName)
    {
    }
  }
}
