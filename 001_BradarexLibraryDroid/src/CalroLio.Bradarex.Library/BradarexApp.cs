/*
 * Empty Xamarin.Forms Application base that the Engels App class derives from.
 */
using Xamarin.Forms;

namespace CalroLio.Bradarex.Library
{
    public class BradarexApp : Application
    {
    }
}
