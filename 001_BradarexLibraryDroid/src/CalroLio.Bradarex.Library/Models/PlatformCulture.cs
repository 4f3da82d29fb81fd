/*
 * Keeps the part before the first dash: "fr-FR" gives "fr", "fr" stays "fr", and null throws.
 */
namespace CalroLio.Bradarex.Library.Models
{
    public class PlatformCulture
    {
        public PlatformCulture(string platformCultureString)
        {
            LanguageCode = platformCultureString.Split('-')[0];
        }

        public string LanguageCode { get; }
    }
}
