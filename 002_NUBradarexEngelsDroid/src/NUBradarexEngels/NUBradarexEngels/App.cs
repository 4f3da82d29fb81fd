/*
 * The Engels Forms application, adding nothing to BradarexApp.
 */
using CalroLio.Bradarex.Library;

namespace CalroLio.Bradarex.Engels
{
    public class App : BradarexApp
    {
    }
}
