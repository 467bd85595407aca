namespace Fluent.StyleSelectors
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Provides an implementation of a custom resource selection for template selection.
    /// </summary>
    public class SplitedApplicationMenuItemItemContainerStyleSelector : StyleSelector
	{
		/// <summary>
		/// Returns a static instance of <see cref="SplitedApplicationMenuItemItemContainerStyleSelector" />.
		/// </summary>
		public static SplitedApplicationMenuItemItemContainerStyleSelector Instance { get; } = new ();

        /// <summary>
        /// Selects a style based on the item and container.
        /// </summary>
        /// <param name="item">The item being handled.</param>
        /// <param name="container">The container for item.</param>
        /// <returns>The selected style.</returns>
		public override Style? SelectStyle(object? item, DependencyObject? container)
		{
			// Only Fluent.MenuItem items get the second-level style; a container that isn't a
			// FrameworkElement, or a missing or non-Style resource, yields null.
			if (item is Fluent.MenuItem)
			{
				// Doesn't use the base implementation for MenuItems
				return (container as FrameworkElement)?.TryFindResource("Fluent.Ribbon.Styles.ApplicationMenu.MenuItemSecondLevel") as Style;
			}

			// Other items fall back to the base StyleSelector, which returns null.
			return base.SelectStyle(item, container);
		}
	}
}
