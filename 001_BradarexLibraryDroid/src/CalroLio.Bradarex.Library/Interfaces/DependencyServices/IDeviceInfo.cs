/*
 * Platform service describing the device and the app: platform name, app version name and code,
 * maker, model and OS version, plus asynchronous Firebase id and token lookups.
 */
using System.Threading.Tasks;

namespace CalroLio.Bradarex.Library.Interfaces.DependencyServices
{
    public interface IDeviceInfo
    {
        string Platform { get; }

        AppVersion AppVersion { get; }

        string OEM { get; }

        string Model { get; }

        string OSVersion { get; }

        Task<string> GetFirebaseDeviceID();

        Task<string> GetFirebaseToken();
    }

    public class AppVersion
    {
        public string Name { get; set; }

        public string Code { get; set; }
    }
}
