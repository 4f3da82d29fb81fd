/*
 * Reports whether system animations are on by reading the global animator duration scale; a scale
 * of zero means animations are off.
 */
using Android.Provider;
using CalroLio.Bradarex.Library.Interfaces.DependencyServices;

namespace CalroLio.Bradarex.Library.Droid.DependencyServices
{
    public class AnimationsChecker : IAnimationsChecker
    {
        public bool AreAnimationsEnabled => IsSystemAnimationsEnabled();

        private bool IsSystemAnimationsEnabled()
        {
            try
            {
                var contentResolver = Android.App.Application.Context.ContentResolver;
                // A missing setting defaults to 1.0, so it counts as enabled.
                var animatorDurationScale = Settings.Global.GetFloat(contentResolver, Settings.Global.AnimatorDurationScale, 1.0f);
                return animatorDurationScale > 0.0f;
            }
            catch
            {
                // Any failure while reading the setting is treated as enabled.
                return true;
            }
        }
    }
}
