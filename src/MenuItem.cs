namespace Fluent
{
    /// <summary>
    /// Represents a menu item of this library, told apart from other menu items by its type.
    /// </summary>
    public class MenuItem : System.Windows.Controls.MenuItem
    {
    }
}
