/*
 * Hosts a Xamarin.Forms app of type TBradarexApp inside an Android activity that subclasses derive
 * from. OnCreate hooks an unhandled-exception logger, sets tab and toolbar layouts, starts App
 * Center crash reporting, initialises the image, popup, Forms and carousel libraries, then creates
 * and loads the app. Back presses go to the popup plugin first, and destroying the activity ends
 * the whole process.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using CalroLio.Bradarex.Library.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace CalroLio.Bradarex.Library.Droid
{
    public abstract class BradarexDroidApp<TBradarexApp> : FormsAppCompatActivity where TBradarexApp : BradarexApp, new()
    {
        /// <summary>
        /// Subclasses supply the App Center app identifier used for crash reporting.
        /// </summary>
        protected abstract string AppCenterAppID { get; }

        protected override void OnCreate(Bundle bundle)
        {
            // Registered first so exceptions thrown during the remaining startup steps are logged
            // too.
            AppDomain.CurrentDomain.UnhandledException += HandleExceptions;

            FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;
            FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);

            AppCenter.Start(AppCenterAppID, typeof(Crashes));
            
            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);

            Rg.Plugins.Popup.Popup.Init(this, bundle);
            Forms.Init(this, bundle);
            CarouselView.FormsPlugin.Android.CarouselViewRenderer.Init();

            // The new() constraint lets the activity build the app instance itself.
            var theApp = new TBradarexApp();

            LoadApplication(theApp);
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(theApp, Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// base.OnBackPressed is handed over as the fallback the plugin calls when no popup
        /// consumes the press.
        /// </summary>
        public override void OnBackPressed() => Rg.Plugins.Popup.Popup.SendBackPressed(base.OnBackPressed);

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Killing the process means the next launch starts a new process and reruns all of
            // OnCreate's setup.
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        private void HandleExceptions(object sender, UnhandledExceptionEventArgs e)
        {
            var TAG = "CalroLio";

            // Non-Exception objects are logged via ToString, or a fixed message when null.
            var ex = e.ExceptionObject as Exception;
            if (ex != null)
                Android.Util.Log.Error(TAG, ex.GetLog());
            else
                Android.Util.Log.Error(TAG, e.ExceptionObject?.ToString() ?? "No exception object was provided by Xamarin :(");
        }
    }
}
