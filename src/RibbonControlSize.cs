namespace Fluent
{
    /// <summary>
    /// Represents the size of a ribbon control.
    /// </summary>
    public enum RibbonControlSize
    {
        /// <summary>
        /// The small size, as in a quick access toolbar.
        /// </summary>
        Small,

        /// <summary>
        /// The ordinary large size.
        /// </summary>
        Large
    }
}
