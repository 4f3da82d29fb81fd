/*
 * Removes every notification this app has posted, using the application context so no activity is
 * needed.
 */
using Android.App;
using CalroLio.Bradarex.Library.Interfaces.DependencyServices;
using ApplicationContext = Android.App.Application;

namespace CalroLio.Bradarex.Library.Droid.DependencyServices
{
    internal class ClearNotifications : IClearNotifications
    {
        public void ClearAllNotifications()
        {
            NotificationManager.FromContext(ApplicationContext.Context).CancelAll();
        }
    }
}
