// Stand-in for Firebase (Installations, Instance ID, Messaging) and Google Play services' Task: ids made here, nothing sent.
using System;

namespace Android.Gms.Tasks
{
    public class Task : Java.Lang.Object { public Java.Lang.Object Result { get; init; } }
}

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        public static System.Threading.Tasks.Task<T> AsAsync<T>(this Android.Gms.Tasks.Task task) where T : Java.Lang.Object => System.Threading.Tasks.Task.FromResult((T)task.Result);
    }
}

namespace Firebase.Installations
{
    public class FirebaseInstallations
    {
        /// <summary>
        /// A new random id for each run of the process, unlike Firebase, whose installation id
        /// survives restarts.
        /// </summary>
        readonly Java.Lang.String id = new(Guid.NewGuid().ToString("N"));
        public static FirebaseInstallations Instance { get; } = new();
        public Android.Gms.Tasks.Task GetId() => new() { Result = id };
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceId
    {
        public static FirebaseInstanceId Instance { get; } = new();
        public string Token { get; } = Guid.NewGuid().ToString("N");
    }
}

namespace Firebase.Messaging
{
    public class RemoteMessage { }

    public class FirebaseMessagingService : Android.Content.Context
    {
        public virtual void OnNewToken(string token) { }
        public virtual void OnMessageReceived(RemoteMessage message) { }
    }
}
