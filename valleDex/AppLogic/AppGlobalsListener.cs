/*
 * Applies a changed language setting. ListenToAppGlobals subscribes OnFieldChanged to the
 * settings' FieldChanged event and DetachFromAppGlobals removes it; both do nothing without an
 * application or settings. OnFieldChanged reacts only to the "language" field. It sets LocString's
 * default language, loads the language file, applies the overlay id when there is one and tells
 * Globals. SendAppGlobalsMessage runs the same path for the current value.
 */
using System;
using System.IO;
using System.Reflection;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;
using zalviNor.Utilities;

namespace valleDex.AppLogic
{
  /// <summary>
  /// Follows changes of the application settings: a new language is applied at once.
  /// </summary>
  public static class AppGlobalsListener
  {
    public static void ListenToAppGlobals()
    {
      AppGlobals appGlobals = Sylenix.AppBase.Application.Instance?.AppSettings;
      if (appGlobals == null)
        return;
      appGlobals.FieldChanged += OnFieldChanged;
    }

    public static void DetachFromAppGlobals()
    {
      AppGlobals appGlobals = Sylenix.AppBase.Application.Instance?.AppSettings;
      if (appGlobals == null)
        return;
      appGlobals.FieldChanged -= OnFieldChanged;
    }

    /// <summary>
    /// Applies the settings as they are now, as after a change of each: called after the
    /// settings dialog.
    /// </summary>
    public static void SendAppGlobalsMessage()
    {
      AppGlobals appGlobals = Sylenix.AppBase.Application.Instance?.AppSettings;
      if (appGlobals != null)
        OnFieldChanged(appGlobals, "language");
    }

    private static void OnFieldChanged(object sender, string name)
    {
      try
      {
        AppGlobals appGlobals = sender as AppGlobals;
        if (appGlobals == null || name != "language")
          return;

        string language = appGlobals.GetValue("language") as string;
        if (language == null)
          return;

        LocString.SetDefaultLanguage(language);
        // The first ".." leaves the assembly's file name and the second its folder, so the file is
        // looked up in config\Language beside the program's folder.
        fmInterfaceBase.AppLogic.MultiLanguageUtil.SetLanguage(Path.Combine(Assembly.GetExecutingAssembly().Location, @"..\..\config\Language\"), "language.loc", language);
        if (appGlobals.OverlayId() != null)
          LocString.SetOverlayId(appGlobals.OverlayId());
        Globals.GetInstance()?.LanguageChanged(language);
      }
      catch (Exception e)
      {
        // Any failure is shown to the user rather than thrown back into whatever raised the
        // settings event.
        CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
      }
    }
  }
}
