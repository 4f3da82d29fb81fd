// Stand-in for App Center and the Forms plug-ins (FFImageLoading, CarouselView, Rg.Plugins.Popup): nothing to set up, nothing sent.
using System;
using Android.Content;
using Android.OS;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }
        /// <summary>
        /// Ignores the secret and service types, only marking the SDK configured.
        /// </summary>
        public static void Start(string appSecret, params Type[] services) => Configured = true;
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes { }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer { public static void Init(bool? enableFastRenderer) { } }
}

namespace CarouselView.FormsPlugin.Android
{
    public static class CarouselViewRenderer { public static void Init() { } }
}

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context, Bundle bundle) { }
        public static void SendBackPressed(Action backPressedHandler) => backPressedHandler();
    }
}
