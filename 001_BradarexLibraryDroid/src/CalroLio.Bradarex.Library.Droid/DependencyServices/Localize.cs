using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Java.Lang;
using CalroLio.Bradarex.Library.Interfaces.DependencyServices;
using CalroLio.Bradarex.Library.Models;
using Exception = System.Exception;

namespace CalroLio.Bradarex.Library.Droid.DependencyServices
{
    public class Localize : ILocalize
    {
        private Dictionary<string, CultureInfo> cultureInfos = new Dictionary<string, CultureInfo>();

        /// <summary>
        /// Sets both formatting and resource-lookup culture, but only for the calling thread.
        /// </summary>
        public void SetLocale(CultureInfo cultureInfo)
        {
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
        }

        /// <summary>
        /// Resolves the device locale to a .NET culture by trying the mapped name, then the
        /// fallback name, then English, and caches the result per Android locale.
        /// </summary>
        public CultureInfo GetCurrentCultureInfo()
        {
            var netLanguage = "en";
            var androidLocale = Java.Util.Locale.Default.ToString();

            if (cultureInfos.ContainsKey(androidLocale))
            {
                return cultureInfos[androidLocale];
            }

            // Android joins the parts with an underscore and .NET with a hyphen, so "pt_BR"
            // becomes "pt-BR".
            netLanguage = AndroidToDotnetLanguage(androidLocale.Replace("_", "-"));
            CultureInfo cultureInfo = null;

            try
            {
                cultureInfo = new CultureInfo(netLanguage);
            }
            catch (CultureNotFoundException)
            {
                // check if it's a two letter code
                try
                {
                    cultureInfo = new CultureInfo(ToDotnetFallbackLanguage(new PlatformCulture(netLanguage)));
                }
                catch (CultureNotFoundException)
                {
                    // fall back to English
                    cultureInfo = new CultureInfo("en");
                }
            }

            // The English fallback is cached too, so an unresolvable locale is only attempted
            // once.
            cultureInfos.Add(androidLocale, cultureInfo);

            return cultureInfo;
        }

        private string AndroidToDotnetLanguage(string androidLanguage)
        {
            var netLanguage = androidLanguage;
            // Only these exact hyphenated names are remapped; any other name passes through
            // unchanged.
            switch (androidLanguage)
            {
                case "ms-BN":   // "Malaysian (Brunei)" not supported .NET culture
                case "ms-MY":   // "Malaysian (Malaysia)" not supported .NET culture
                case "ms-SG":   // "Malaysian (Singapore)" not supported .NET culture
                    netLanguage = "ms"; // closest supported
                    break;
                case "in-ID":  // "Indonesian (Indonesia)" has different code in  .NET
                    netLanguage = "id-ID"; // correct code for .NET
                    break;
                case "gsw-CH":  // "Schwiizertüütsch (Swiss German)" not supported .NET culture
                    netLanguage = "de-CH"; // closest supported
                    break;
            }
            return netLanguage;
        }

        private string ToDotnetFallbackLanguage(PlatformCulture platCulture)
        {
            var netLanguage = platCulture.LanguageCode; // use the first part of the identifier (two chars, usually);

            switch (platCulture.LanguageCode)
            {
                case "gsw":
                    netLanguage = "de-CH"; // equivalent to German (Switzerland) for this app
                    break;
            }
            return netLanguage;
        }
    }
}
