/*
 * Platform service naming the folder where the app keeps its database files.
 */
namespace CalroLio.Bradarex.Library.Interfaces.DependencyServices
{
    public interface ISQLite
    {
        string DatabaseDirectory { get; }
    }
}
