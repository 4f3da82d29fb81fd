/*
 * Supplies device and app details: a fixed platform name, the manufacturer, model and OS release
 * from Build, the package version, and the Firebase installation ID and token.
 */
using System.Threading.Tasks;
using Android.Content.PM;
using Android.Gms.Extensions;
using Android.OS;
using Firebase.Iid;
using Firebase.Installations;
using CalroLio.Bradarex.Library.Interfaces.DependencyServices;
using ApplicationContext = Android.App.Application;

namespace CalroLio.Bradarex.Library.Droid.DependencyServices
{
    public class DeviceInfo : IDeviceInfo
    {
        public string Platform => "Android";

        private AppVersion appVersion;

        /// <summary>
        /// The package lookup runs on first access only; the result is cached in appVersion for
        /// later reads.
        /// </summary>
        public AppVersion AppVersion => appVersion ?? (appVersion = getAppVersion());

        public string OEM => Build.Manufacturer;

        public string Model => Build.Model;

        public string OSVersion => Build.VERSION.Release;

        public async Task<string> GetFirebaseDeviceID()
        {
            // Awaits the Java task for the installation ID and converts the returned Java object
            // to a string.
            return (await FirebaseInstallations.Instance.GetId().AsAsync<Java.Lang.Object>()).ToString();
        }

        public async Task<string> GetFirebaseToken()
        {
            return FirebaseInstanceId.Instance.Token;
        }

        private AppVersion getAppVersion()
        {
            var context = ApplicationContext.Context.ApplicationContext;
            var packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);

            // VersionCode is turned into text so Code is a string like Name.
            return new AppVersion
            {
                Name = packageInfo.VersionName,
                Code = packageInfo.VersionCode.ToString()
            };
        }
    }
}
