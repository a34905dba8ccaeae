// Part of the InfoBox stand-in: the hook through which a program offers the message boxes its
// translations (text id and default text in, translated text out). The plain dialog of the
// stand-in shows its button texts untranslated.
namespace InfoBox
{
    public static class TranslationHelperInfoBox
    {
        public delegate string TranslationInfoBoxEventHandler(string stringID, string defaultText);

        public static event TranslationInfoBoxEventHandler TranslationInfoBoxEvent;
    }
}
