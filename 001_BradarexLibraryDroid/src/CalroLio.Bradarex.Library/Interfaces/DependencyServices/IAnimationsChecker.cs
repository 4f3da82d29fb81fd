/*
 * Platform service reporting whether the device currently has animations switched on.
 */
namespace CalroLio.Bradarex.Library.Interfaces.DependencyServices
{
    public interface IAnimationsChecker
    {
        bool AreAnimationsEnabled { get; }
    }
}
