/*
 * Platform service that clears the app's notifications in a single call.
 */
namespace CalroLio.Bradarex.Library.Interfaces.DependencyServices
{
    public interface IClearNotifications
    {
        void ClearAllNotifications();
    }
}
