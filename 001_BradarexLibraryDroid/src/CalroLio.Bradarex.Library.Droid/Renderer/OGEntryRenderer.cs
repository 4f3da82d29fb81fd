/*
 * For OGEntry fields with AndroidNoUnderline set, hides the native underline with a transparent
 * background and centres the text vertically.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using CalroLio.Bradarex.Library.Droid.Renderer;
using CalroLio.Bradarex.Library.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(OGEntry), typeof(OGEntryRenderer))]
namespace CalroLio.Bradarex.Library.Droid.Renderer
{
    public class OGEntryRenderer : EntryRenderer
    {
        public OGEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // Non-OGEntry elements and detach, where NewElement is null, leave the control as the
            // base renderer made it.
            if (!(e.NewElement is OGEntry element))
            {
                return;
            }

            if (Control == null)
            {
                return;
            }

            if (element.AndroidNoUnderline)
            {
                // Replacing the background removes the default underline drawable; the padding is
                // reset right after.
                Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
                Control.SetPadding(Control.PaddingLeft, Control.PaddingTop, Control.PaddingRight, Control.PaddingTop);
                Control.Gravity = GravityFlags.CenterVertical;
                // SetForegroundGravity is only called on Marshmallow (API 23) and later.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M) Control.SetForegroundGravity(GravityFlags.CenterVertical);
            }
        }
    }
}
