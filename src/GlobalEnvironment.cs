namespace Fluent
{
    using System.IO;

    /// <summary>
    /// Desktop environment for application.
    /// </summary>
    internal static class GlobalEnvironment
    {
        /// <summary>
        /// Initializes static members of the <see cref="GlobalEnvironment"/> class.
        /// </summary>
        static GlobalEnvironment()
        {
            // Captured once, when first used; later changes of the current directory are not seen.
            // The trailing backslash lets callers append a file name directly.
            WorkDirectoryPath = Directory.GetCurrentDirectory() + "\\";
        }

        /// <summary>
        /// Gets working directory
        /// </summary>
        internal static string WorkDirectoryPath { get; private set; }
    }
}
