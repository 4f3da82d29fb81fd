/*
 * Defines the Android application object, which requests internet and storage-read permissions and
 * names SplashScreenActivity as the main activity.
 */
using System;

using Android.App;
using Android.Runtime;

[assembly: UsesPermission(Android.Manifest.Permission.Internet)]
[assembly: UsesPermission(Android.Manifest.Permission.ReadExternalStorage)]

namespace CalroLio.Bradarex.Engels.Droid
{
    [Application(Debuggable = false)]
    public class MainApplication : CalroLio.Bradarex.Library.Droid.MainApplication
    {
        public override Type MainActivityType => typeof(SplashScreenActivity);

        /// <summary>
        /// The Android runtime uses this handle-taking constructor when it creates the object; it
        /// only passes both values to the base.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
