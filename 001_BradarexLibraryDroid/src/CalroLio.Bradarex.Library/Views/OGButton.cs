/*
 * Button whose flag makes its Android renderer set CornerRadius to 0.
 */
using Xamarin.Forms;

namespace CalroLio.Bradarex.Library.Views
{
    public class OGButton : Button
    {
        public bool AndroidNoRoundedCorners { get; set; }
    }
}
