/*
 * Entry whose flag gives its Android field a transparent background.
 */
using Xamarin.Forms;

namespace CalroLio.Bradarex.Library.Views
{
    public class OGEntry : Entry
    {
        public bool AndroidNoUnderline { get; set; }
    }
}
