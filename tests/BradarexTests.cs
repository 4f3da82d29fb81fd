/*
 * xUnit tests that start the Engels app and check its platform services, renderers, crash logging
 * and token event. xUnit builds a new instance for every test, so the constructor re-runs
 * OnCreate, replacing the service registrations, and launches a fresh activity. Static state lasts
 * across tests and is shared by all of them, which is why tests run one at a time. That state
 * includes Application.Current, settings, notifications, Locale.Default, Build values and event
 * subscribers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CalroLio.Bradarex.Engels;
using CalroLio.Bradarex.Engels.Droid;
using CalroLio.Bradarex.Library.Droid;
using CalroLio.Bradarex.Library.Events;
using CalroLio.Bradarex.Library.Interfaces.DependencyServices;
using CalroLio.Bradarex.Library.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using AndroidSpecific = Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using MainApplication = CalroLio.Bradarex.Engels.Droid.MainApplication;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalroLio.Bradarex.Tests;

public class BradarexTests
{
    static readonly string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify);
    readonly Activity activity;

    public BradarexTests()
    {
        new MainApplication(IntPtr.Zero, default).OnCreate();
        Directory.CreateDirectory(personal);
        // Launching the splash screen resumes it, and its OnResume starts MainActivity, which
        // Launch then returns.
        activity = Activity.Launch(typeof(MainApplication).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
    }

    [Fact]
    public void Launcher_starts_the_Engels_app()
    {
        Assert.IsType<MainActivity>(activity);
        var app = Assert.IsType<App>(Xamarin.Forms.Application.Current);
        Assert.True(Microsoft.AppCenter.AppCenter.Configured);
        Assert.Equal(AndroidSpecific.WindowSoftInputModeAdjust.Resize, AndroidSpecific.Application.GetWindowSoftInputModeAdjust(app));
        Assert.Equal((Resource.Layout.Tabbar, Resource.Layout.Toolbar), (FormsAppCompatActivity.TabLayoutResource, FormsAppCompatActivity.ToolbarResource));
        Assert.Equal(personal, DependencyService.Get<ISQLite>().DatabaseDirectory);
    }

    [Fact]
    public void Back_press_finishes_the_activity()
    {
        activity.OnBackPressed();
        Assert.True(activity.IsFinishing);
    }

    [Fact]
    public void Unhandled_exception_is_logged()
    {
        var log = new StringWriter();
        // Log.Error writes to Console.Error, so redirecting it captures the app's log line.
        Console.SetError(log);
        // Raises AppDomain.UnhandledException for this exception without ending the process.
        ExceptionHandling.RaiseAppDomainUnhandledExceptionEvent(new InvalidOperationException("outer", new ArgumentException("inner")));
        // Traced: the CalroLio tag, the outer type and message, an empty line for the outer
        // exception's null stack trace, then the inner exception.
        Assert.Contains($"E/CalroLio: System.InvalidOperationException: outer{Environment.NewLine}{Environment.NewLine}System.ArgumentException: inner", log.ToString());
    }

    [Fact]
    public async Task HybridWebView_talks_both_ways()
    {
        var view = new HybridWebView { Html = "<script>function twice(x) { return x * 2; }</script>" };
        string sent = null;
        view.ActionInvoked += (sender, data) => sent = data;
        Platform.CreateRendererWithContext(view, activity);
        var js = view.Functions;
        // Results arrive as JSON text: 10 gives "10", 'abc' gives a quoted "abc", and the
        // bradarexApp call yields null while passing 'hi' on to ActionInvoked.
        Assert.Equal(("10", "\"abc\"", "null"), (await js.CSharpToJavascript("twice(5)"), await js.CSharpToJavascript("'abc'"), await js.CSharpToJavascript("bradarexApp('hi')")));
        Assert.Equal("hi", sent);
        // A cyclic object cannot be serialized to JSON, so a JavaScriptException is expected.
        // WaitAsync fails the test after 5 seconds rather than letting it hang.
        await Assert.ThrowsAsync<Jint.Runtime.JavaScriptException>(() => js.CSharpToJavascript("var o = {}; o.o = o; o").WaitAsync(TimeSpan.FromSeconds(5)));
    }

    [Fact]
    public async Task HybridWebView_reloads_swaps_and_hides_keyboard()
    {
        var first = new HybridWebView { Html = "<script>var page = 1;</script>" };
        var renderer = Platform.CreateRendererWithContext(first, activity);
        // Changing BindingContext reloads the page in a new engine, so var page = 1 runs again and
        // the 3 set here is gone.
        first.BindingContext = await first.Functions.CSharpToJavascript("page = 3");
        Assert.Equal("1", await first.Functions.CSharpToJavascript("page"));
        var second = new HybridWebView { Html = "<script>var page = 2;</script>" };
        string sent = null;
        second.ActionInvoked += (sender, data) => sent = data;
        // After the swap, first has no Functions and its BindingContext changes no longer reload
        // anything, so page keeps the 5 set below.
        renderer.SetElement(second);
        first.BindingContext = await second.Functions.CSharpToJavascript("page = 5");
        Assert.Null(first.Functions);
        // The comma expression calls bradarexApp, then returns page, so the result is "5" and sent
        // is "hi".
        Assert.Equal(("5", "hi"), (await second.Functions.CSharpToJavascript("bradarexApp('hi'), page"), sent));

        var keyboard = (InputMethodManager)activity.GetSystemService(Android.Content.Context.InputMethodService);
        keyboard.ShowSoftInput(activity.CurrentFocus = new EditText(activity), 0);
        second.Functions.HideKeyboard();
        Assert.False(keyboard.IsAcceptingText);
        activity.CurrentFocus = null;
        // With nothing focused, HideKeyboard must still return without throwing; no assertion
        // follows.
        second.Functions.HideKeyboard();
    }

    [Fact]
    public void OGEntry_loses_underline_when_asked()
    {
        var plain = ((EntryRenderer)Platform.CreateRendererWithContext(new OGEntry(), activity)).Control;
        var flat = ((EntryRenderer)Platform.CreateRendererWithContext(new OGEntry { AndroidNoUnderline = true }, activity)).Control;
        // Without the flag, the field has no background, keeps the bottom padding of 13 that
        // EditText starts with, and has gravity 0.
        Assert.Equal((null, 13, 0), (plain.Background, plain.PaddingBottom, plain.Gravity));
        // With the flag, the background is transparent, the bottom padding drops to 10 to match
        // the top, and both gravities are CenterVertical.
        Assert.Equal((Android.Graphics.Color.Transparent, 10, GravityFlags.CenterVertical, GravityFlags.CenterVertical), (flat.Background, flat.PaddingBottom, flat.Gravity, flat.ForegroundGravity));
    }

    [Fact]
    public void OGButton_loses_rounding_when_asked()
    {
        var round = new OGButton();
        var square = new OGButton { AndroidNoRoundedCorners = true };
        Platform.CreateRendererWithContext(round, activity);
        Platform.CreateRendererWithContext(square, activity);
        // CornerRadius keeps its default of -1 unless the flag is set, in which case the renderer
        // makes it 0.
        Assert.Equal((-1, 0), (round.CornerRadius, square.CornerRadius));
    }

    /// <summary>
    /// Sets Java's default locale and reads back the culture name that Localize derives; the locale
    /// stays changed afterwards.
    /// </summary>
    static string CultureFor(string language, string country)
    {
        Java.Util.Locale.Default = new Java.Util.Locale(language, country);
        return DependencyService.Get<ILocalize>().GetCurrentCultureInfo().Name;
    }

    [Fact]
    public void Localize_maps_falls_back_caches_and_sets()
    {
        // Java's old code in for Indonesian becomes id-ID and gsw_CH becomes de-CH, while ms_MY
        // gives plain ms.
        Assert.Equal(("ms", "id-ID", "de-CH"), (CultureFor("ms", "MY"), CultureFor("in", "ID"), CultureFor("gsw", "CH")));
        // An unknown country falls back to the language alone (fr_XX gives fr), gsw still maps to
        // de-CH, and an unknown language gives en.
        Assert.Equal(("fr", "de-CH", "en"), (CultureFor("fr", "XX"), CultureFor("gsw", "XX"), CultureFor("xx", "YY")));
        var localize = DependencyService.Get<ILocalize>();
        Assert.Same(localize.GetCurrentCultureInfo(), localize.GetCurrentCultureInfo());
        var culture = CultureInfo.CurrentCulture;
        localize.SetLocale(new CultureInfo("fr-FR"));
        // SetLocale changes both the formatting culture and the UI culture; the saved culture is
        // applied again afterwards.
        Assert.Equal(("fr-FR", "fr-FR"), (CultureInfo.CurrentCulture.Name, CultureInfo.CurrentUICulture.Name));
        localize.SetLocale(culture);
    }

    [Fact]
    public async Task DeviceInfo_reads_manifest_build_and_Firebase()
    {
        (Build.Manufacturer, Build.Model, Build.VERSION.Release) = ("Fairphone", "FP4", "13");
        var device = DependencyService.Get<IDeviceInfo>();
        // Version name 1.0 and code 1 come from the AndroidManifest.xml that PackageManager reads;
        // the code arrives as the string "1".
        Assert.Equal(("Android", "1.0", "1", "Fairphone", "FP4", "13"), (device.Platform, device.AppVersion.Name, device.AppVersion.Code, device.OEM, device.Model, device.OSVersion));
        Assert.Equal(await device.GetFirebaseDeviceID(), await device.GetFirebaseDeviceID());
        Assert.Equal(Firebase.Iid.FirebaseInstanceId.Instance.Token, await device.GetFirebaseToken());
    }

    [Fact]
    public void Animations_are_off_only_at_scale_zero()
    {
        var checker = DependencyService.Get<IAnimationsChecker>();
        var enabled = checker.AreAnimationsEnabled;
        Settings.Global.PutFloat(activity.ContentResolver, Settings.Global.AnimatorDurationScale, 0);
        // A stored scale of 0 turns animations off, while the 0.5 set next counts as on.
        Assert.Equal((true, false), (enabled, checker.AreAnimationsEnabled));
        Settings.Global.PutFloat(activity.ContentResolver, Settings.Global.AnimatorDurationScale, 0.5f);
        Assert.True(checker.AreAnimationsEnabled);
    }

    [Fact]
    public void ClearNotifications_removes_all()
    {
        var notifications = NotificationManager.FromContext(activity);
        notifications.Notify(1, new Notification());
        notifications.Notify(2, new Notification());
        DependencyService.Get<IClearNotifications>().ClearAllNotifications();
        Assert.Empty(notifications.GetActiveNotifications());
    }

    [Fact]
    public async Task New_token_is_fired_and_forgotten()
    {
        var gate = new ManualResetEventSlim();
        var received = new TaskCompletionSource<string>();
        // The handler blocks until gate is set, so OnNewToken must return first, which needs the
        // handler on another thread. Run inline, it would wait 5 seconds and report "waited for",
        // failing the check.
        NotificationDeviceTokenChangedEvent.TokenChanged += (sender, e) => received.TrySetResult(gate.Wait(5000) ? e.Token : "waited for");
        new MyFirebaseMessagingService().OnNewToken("token");
        gate.Set();
        Assert.Equal("token", await received.Task);
    }
}
