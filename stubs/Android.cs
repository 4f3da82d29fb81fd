// Stand-in for Mono.Android (Xamarin.Android): the Android API that the project calls, run in this process as the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;

namespace Android
{
    public static class Manifest { public static class Permission { public const string Internet = "android.permission.INTERNET", ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE"; } }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer }
    public static class ResourceIdManager { public static void UpdateIdValues() { } }
}

namespace Android.App
{
    public class ActivityAttribute : Attribute { public string Theme { get; set; } public bool MainLauncher { get; set; } public bool NoHistory { get; set; } public ConfigChanges ConfigurationChanges { get; set; } }
    public class ApplicationAttribute : Attribute { public bool Debuggable { get; set; } }
    public class ServiceAttribute : Attribute { }
    public class IntentFilterAttribute : Attribute { public IntentFilterAttribute(string[] actions) { } }
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class UsesPermissionAttribute : Attribute { public UsesPermissionAttribute(string name) { } }
    public class Notification { }

    public class Application : Context
    {
        public Application(IntPtr javaReference, JniHandleOwnership transfer) => Context = this;
        public static Context Context { get; private set; }
        public virtual void OnCreate() { }
    }

    public class Activity : Context
    {
        static Activity foreground;
        readonly InputMethodManager inputMethodManager = new();
        public static Activity Launch(Type type) { var activity = foreground = (Activity)Activator.CreateInstance(type); activity.OnCreate(null); activity.OnResume(); return foreground; }
        /// <summary>
        /// Creates, starts and resumes the activity at once inside this call, unlike Android, which
        /// starts it later through the system.
        /// </summary>
        public void StartActivity(Type type) => Launch(type);
        public bool IsFinishing { get; private set; }
        public View CurrentFocus { get; set; }
        public void Finish() => IsFinishing = true;
        public Java.Lang.Object GetSystemService(string name) => name == InputMethodService ? inputMethodManager : null;
        public void Destroy() => OnDestroy();
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnDestroy() { }
        public virtual void OnBackPressed() => Finish();
    }

    public class NotificationManager
    {
        static readonly NotificationManager instance = new();
        readonly Dictionary<int, Notification> active = new();
        public static NotificationManager FromContext(Context context) => instance;
        public void Notify(int id, Notification notification) => active[id] = notification;
        public Notification[] GetActiveNotifications() => active.Values.ToArray();
        public void CancelAll() => active.Clear();
    }
}

namespace Android.Content
{
    public class ContentResolver { internal readonly Dictionary<string, float> Global = new(); }

    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        static readonly ContentResolver contentResolver = new();
        public Context ApplicationContext => Android.App.Application.Context;
        public ContentResolver ContentResolver => contentResolver;
        public PackageManager PackageManager => new();
        public string PackageName => (string)PackageManager.Manifest.Attribute("package");
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
    public class PackageInfo { public string VersionName; public int VersionCode; }

    public class PackageManager
    {
        internal static readonly XElement Manifest = XElement.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml"));
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        /// <summary>
        /// Ignores both arguments and reads the AndroidManifest.xml next to the program, unlike
        /// Android, which looks up the named installed package and throws NameNotFoundException
        /// when it is missing.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => new() { VersionName = (string)Manifest.Attribute(android + "versionName"), VersionCode = (int)Manifest.Attribute(android + "versionCode") };
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Global
        {
            public const string AnimatorDurationScale = "animator_duration_scale";
            public static float GetFloat(ContentResolver resolver, string name, float def) => resolver.Global.TryGetValue(name, out var value) ? value : def;
            public static void PutFloat(ContentResolver resolver, string name, float value) => resolver.Global[name] = value;
        }
    }
}

namespace Android.OS
{
    public class Bundle { }
    public interface IBinder { }
    public class Binder : IBinder { }
    public enum BuildVersionCodes { Kitkat = 19, M = 23, Q = 29 }

    public static class Build
    {
        public static string Manufacturer { get; set; } = "unknown";
        public static string Model { get; set; } = Environment.MachineName;
        public static class VERSION { public static string Release { get; set; } = Environment.OSVersion.Version.ToString(); public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Q; }
    }

    public static class Process
    {
        public static int MyPid() => Environment.ProcessId;
        public static void KillProcess(int pid) { if (pid == MyPid()) Environment.Exit(0); }
    }
}

namespace Android.Util
{
    public static class Log { public static void Error(string tag, string msg) => Console.Error.WriteLine($"E/{tag}: {msg}"); }
}

namespace Android.Graphics
{
    public struct Color { public static Color Transparent => default; }
}

namespace Android.Views
{
    [Flags]
    public enum GravityFlags { CenterVertical = 0x10 }

    public class View(Context context) : Java.Lang.Object
    {
        public Context Context => context;
        /// <summary>
        /// Every view here has a window token from the start, unlike Android, where it is null
        /// until the view is attached to a window.
        /// </summary>
        public IBinder WindowToken { get; } = new Binder();
        public int PaddingLeft, PaddingTop, PaddingRight, PaddingBottom;
        public Graphics.Color? Background { get; private set; }
        public GravityFlags ForegroundGravity { get; private set; }
        public void SetPadding(int left, int top, int right, int bottom) => (PaddingLeft, PaddingTop, PaddingRight, PaddingBottom) = (left, top, right, bottom);
        public void SetBackgroundColor(Graphics.Color color) => Background = color;
        public void SetForegroundGravity(GravityFlags gravity) => ForegroundGravity = gravity;
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags { None }

    public class InputMethodManager : Java.Lang.Object
    {
        View served;
        public bool IsAcceptingText => served != null;
        public void ShowSoftInput(View view, int flags) => served = view;
        /// <summary>
        /// Ignores the token and always hides, unlike Android, which hides only when the token is
        /// that of the window holding the served view.
        /// </summary>
        public void HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => served = null;
    }
}

namespace Android.Widget
{
    public class TextView(Context context) : View(context) { public GravityFlags Gravity { get; set; } }
    public class EditText : TextView { public EditText(Context context) : base(context) => SetPadding(12, 10, 12, 13); }
    public class Button(Context context) : TextView(context);
}
