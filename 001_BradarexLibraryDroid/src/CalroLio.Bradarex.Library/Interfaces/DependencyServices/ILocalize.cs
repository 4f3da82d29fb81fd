/*
 * Platform service that reads the device culture and applies a chosen one.
 */
using System.Globalization;

namespace CalroLio.Bradarex.Library.Interfaces.DependencyServices
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();

        void SetLocale(CultureInfo cultureInfo);
    }
}
