/*
 * Declares an internal static class whose static constructor does nothing.
 */
namespace Fluent
{
    using System.Windows;

    internal static class Initializer
    {
        static Initializer()
        {
        }
    }
}
