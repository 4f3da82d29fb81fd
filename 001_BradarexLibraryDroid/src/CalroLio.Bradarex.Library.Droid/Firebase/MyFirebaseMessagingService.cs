/*
 * Android service for Firebase Cloud Messaging: new device tokens are published through
 * NotificationDeviceTokenChangedEvent, while incoming messages only reach the base implementation.
 */
using Android.App;
using Android.Content;
using Firebase.Messaging;
using CalroLio.Bradarex.Library.Events;

namespace CalroLio.Bradarex.Library.Droid
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        public override void OnNewToken(string token)
        {
            try
            {
                // Any exception from publishing is swallowed so the base token handling still
                // runs.
                NotificationDeviceTokenChangedEvent.FireAndForget(this, new NotificationDeviceTokenChangedEventArgs(token));
            }
            catch (System.Exception)
            {

            }
            base.OnNewToken(token);
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            
            base.OnMessageReceived(message);
        }
    }
}
