namespace Fluent
{
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Holds helpers shared by ribbon controls.
    /// </summary>
    public static class RibbonControl
    {
        /// <summary>
        /// Binds the target's property to the path on the source.
        /// </summary>
        /// <param name="source">Binding source</param>
        /// <param name="target">Binding target</param>
        /// <param name="path">Property path on the source</param>
        /// <param name="property">Property of the target</param>
        /// <param name="mode">Binding mode</param>
        public static void Bind(object source, FrameworkElement target, string path, DependencyProperty property, BindingMode mode)
        {
            var binding = new Binding(path)
            {
                Source = source,
                Mode = mode
            };

            target.SetBinding(property, binding);
        }
    }
}
