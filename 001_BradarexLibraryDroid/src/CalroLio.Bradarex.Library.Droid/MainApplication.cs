/*
 * Abstract base for an app's Android Application. OnCreate first runs the platform's own OnCreate.
 * It then registers the Android implementations of the library's five service interfaces with the
 * Xamarin.Forms DependencyService, so shared code can later fetch them with DependencyService.Get.
 */
using System;
using Android.Runtime;
using CalroLio.Bradarex.Library.Droid.DependencyServices;
using CalroLio.Bradarex.Library.Interfaces.DependencyServices;
using Xamarin.Forms;

namespace CalroLio.Bradarex.Library.Droid
{
    public abstract class MainApplication : Android.App.Application
    {
        public abstract Type MainActivityType { get; }

        protected MainApplication(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            DependencyService.Register<ISQLite, SQLite>();
            DependencyService.Register<IAnimationsChecker, AnimationsChecker>();
            DependencyService.Register<IClearNotifications, ClearNotifications>();
            DependencyService.Register<ILocalize, Localize>();
            DependencyService.Register<IDeviceInfo, DeviceInfo>();
        }
    }
}
