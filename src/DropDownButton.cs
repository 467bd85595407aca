namespace Fluent
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;

    /// <summary>
    /// Represents a button that opens a list of items in a popup.
    /// </summary>
    [TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
    public abstract class DropDownButton : ItemsControl
    {
        /// <summary>
        /// Identifies the <see cref="IsDropDownOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
            nameof(IsDropDownOpen), typeof(bool), typeof(DropDownButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsDropDownOpenChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownButton"/> class.
        /// </summary>
        protected DropDownButton()
        {
            // A click on a menu item inside the list closes the list.
            this.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler((sender, e) => this.IsDropDownOpen = false));
        }

        /// <summary>
        /// Occurs when the list opens.
        /// </summary>
        public event EventHandler DropDownOpened;

        /// <summary>
        /// Gets or sets whether the list is open.
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return (bool)this.GetValue(IsDropDownOpenProperty); }
            set { this.SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the button.
        /// </summary>
        public RibbonControlSize Size { get; set; } = RibbonControlSize.Large;

        /// <summary>
        /// Gets the popup of the template that shows the list.
        /// </summary>
        public Popup DropDownPopup { get; private set; }

        /// <summary>
        /// Creates a copy of this button for a quick access toolbar.
        /// </summary>
        /// <returns>The copy.</returns>
        public abstract FrameworkElement CreateQuickAccessItem();

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.DropDownPopup = this.GetTemplateChild("PART_Popup") as Popup;
        }

        /// <summary>
        /// Binds what a quick access copy shares with this button.
        /// </summary>
        /// <param name="element">The copy.</param>
        protected virtual void BindQuickAccessItem(FrameworkElement element)
        {
            RibbonControl.Bind(this, element, nameof(this.IsEnabled), IsEnabledProperty, BindingMode.OneWay);
        }

        /// <summary>
        /// Raises this button's <see cref="DropDownOpened"/> whenever the copy's list opens.
        /// </summary>
        /// <param name="element">The copy.</param>
        protected void BindQuickAccessItemDropDownEvents(DropDownButton element)
        {
            element.DropDownOpened += (sender, e) => this.DropDownOpened?.Invoke(this, e);
        }

        /// <summary>
        /// Gives the opening copy this button's entries.
        /// </summary>
        /// <param name="sender">The copy.</param>
        /// <param name="e">Event data.</param>
        protected void OnQuickAccessOpened(object sender, EventArgs e)
        {
            ((DropDownButton)sender).ItemsSource = this.Items;
        }

        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (DropDownButton)d;
            if ((bool)e.NewValue)
            {
                control.DropDownOpened?.Invoke(control, EventArgs.Empty);
            }
        }
    }
}
