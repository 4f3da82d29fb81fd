/*
 * Launcher activity that starts MainActivity each time it resumes; NoHistory keeps it off the back
 * stack.
 */
using Android.App;

namespace CalroLio.Bradarex.Engels.Droid
{
    [Activity(
        Theme = "@style/MainTheme",
        MainLauncher = true,
        NoHistory = true)]
    public class SplashScreenActivity : Activity
    {
        protected override void OnResume()
        {
            base.OnResume();
            StartActivity(typeof(MainActivity));
        }
    }
}
