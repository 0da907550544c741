using System.Threading;

namespace BELNETEC.Utilities
{
    /// <summary>
    /// The language of the user interface, as the report layouts are localized: English, or the
    /// default Portuguese for any other culture.
    /// </summary>
    public static class GlobalizationUtils
    {
        public enum Language { Portuguese, English }

        public static Language GetCurrentUILanguage()
        {
            return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "en" ? Language.English : Language.Portuguese;
        }
    }
}
