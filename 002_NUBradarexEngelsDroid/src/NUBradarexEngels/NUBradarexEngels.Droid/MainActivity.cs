/*
 * Registers this app's main activity by binding the shared BradarexDroidApp base to this app's App
 * type.
 */
using Android.App;
using Android.Content.PM;

using CalroLio.Bradarex.Library.Droid;

namespace CalroLio.Bradarex.Engels.Droid
{
    /// <summary>
    /// The launcher does not start this activity directly, and it handles rotation and resizing
    /// itself instead of being recreated.
    /// </summary>
    [Activity(
        Theme = "@style/MainTheme",
        MainLauncher = false,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : BradarexDroidApp<App>
    {
        protected override string AppCenterAppID => "APP_CENTER_APP_ID";
    }
}
