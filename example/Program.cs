// The start: plays Android's part for the Engels app, then uses the library as a page of the app would.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using CalroLio.Bradarex.Library.Interfaces.DependencyServices;
using CalroLio.Bradarex.Library.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using EngelsApplication = CalroLio.Bradarex.Engels.Droid.MainApplication;

// OnCreate is called by hand here, as Android would call it, so the service registrations exist
// before the DependencyService.Get calls below.
new EngelsApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer).OnCreate();
// DoNotVerify gives the Personal path without creating the folder, so it is created here.
Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
// Single throws unless exactly one activity is marked MainLauncher. Launch resumes that splash
// screen, whose OnResume starts MainActivity, so activity ends up holding the MainActivity.
var activity = Activity.Launch(typeof(EngelsApplication).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
Console.WriteLine($"{activity.GetType().Name} showing {Xamarin.Forms.Application.Current}");

var device = DependencyService.Get<IDeviceInfo>();
Console.WriteLine($"{device.Platform}, app version {device.AppVersion.Name} ({device.AppVersion.Code}), Firebase id {await device.GetFirebaseDeviceID()}");
Console.WriteLine($"culture {DependencyService.Get<ILocalize>().GetCurrentCultureInfo().Name}, animations {DependencyService.Get<IAnimationsChecker>().AreAnimationsEnabled}");
Console.WriteLine($"database folder {DependencyService.Get<ISQLite>().DatabaseDirectory}");

// args[0] names the HTML file; each later argument is a script run against it.
var page = new HybridWebView { Html = File.ReadAllText(args[0]) };
page.ActionInvoked += (sender, data) => Console.WriteLine($"page sent: {data}");
// Creating the renderer loads the HTML and fills page.Functions, which the loop below needs.
Platform.CreateRendererWithContext(page, activity);
foreach (var script in args.Skip(1))
    Console.WriteLine($"{script} => {await page.Functions.CSharpToJavascript(script)}");

activity.OnBackPressed();
Console.WriteLine($"back pressed, finishing: {activity.IsFinishing}");
activity.Destroy();
