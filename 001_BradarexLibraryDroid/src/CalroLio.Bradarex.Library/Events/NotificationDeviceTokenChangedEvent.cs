/*
 * A static event passes a changed device token to subscribers. FireAndForget raises it on a
 * thread-pool task, so the caller returns at once and never sees handler exceptions.
 */
using System;
using System.Threading.Tasks;

namespace CalroLio.Bradarex.Library.Events
{
    public class NotificationDeviceTokenChangedEventArgs : EventArgs
    {
        public NotificationDeviceTokenChangedEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public static class NotificationDeviceTokenChangedEvent
    {
        public static event EventHandler<NotificationDeviceTokenChangedEventArgs> TokenChanged;

        public static void FireAndForget(object sender, NotificationDeviceTokenChangedEventArgs args)
        {
            Task.Run(() => TokenChanged?.Invoke(sender, args));
        }
    }
}
