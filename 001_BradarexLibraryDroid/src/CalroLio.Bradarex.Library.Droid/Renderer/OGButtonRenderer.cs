/*
 * Applies the OGButton option that removes rounded corners on Android by setting the corner radius
 * to zero once the native button exists.
 */
using Android.Content;
using Android.Widget;
using CalroLio.Bradarex.Library.Droid.Renderer;
using CalroLio.Bradarex.Library.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Button = Xamarin.Forms.Button;

[assembly: ExportRenderer(typeof(OGButton), typeof(OGButtonRenderer))]
namespace CalroLio.Bradarex.Library.Droid.Renderer
{
    public class OGButtonRenderer : ButtonRenderer
    {
        public OGButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            // Plain buttons and element removal, where NewElement is null, exit here with no
            // change.
            if (!(e.NewElement is OGButton element))
            {
                return;
            }

            if (Control == null)
            {
                return;
            }

            if (element.AndroidNoRoundedCorners)
            {
                element.CornerRadius = 0;
            }
        }
    }
}
