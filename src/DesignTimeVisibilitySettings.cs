namespace Fluent
{
    using System;

    /// <summary>
    /// Holds one compile-time flag, so callers get the value baked in.
    /// </summary>
    internal class DesignTimeVisibilitySettings
    {
        /// <summary>
        /// Defines initial visibility of controls at design time.
        /// </summary>
        public const Boolean IsVisible = false;
    }
}
