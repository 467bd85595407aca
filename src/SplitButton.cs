namespace Fluent
{
    using System.Windows;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// Represents a button with a main part that raises <see cref="Click"/> and an arrow that opens the list.
    /// </summary>
    [TemplatePart(Name = "PART_Button", Type = typeof(ButtonBase))]
    public abstract class SplitButton : DropDownButton
    {
        /// <summary>
        /// Identifies the <see cref="Click"/> routed event.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent(
            nameof(Click), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SplitButton));

        private ButtonBase button;

        /// <summary>
        /// Occurs when the main part of the button is clicked.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add { this.AddHandler(ClickEvent, value); }
            remove { this.RemoveHandler(ClickEvent, value); }
        }

        /// <summary>
        /// Gets or sets whether the button can be added to the quick access toolbar.
        /// </summary>
        public bool CanAddButtonToQuickAccessToolBar { get; set; } = true;

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            if (this.button != null)
            {
                this.button.Click -= this.OnButtonClick;
            }

            this.button = this.GetTemplateChild("PART_Button") as ButtonBase;
            if (this.button != null)
            {
                this.button.Click += this.OnButtonClick;
            }

            base.OnApplyTemplate();
        }

        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(ClickEvent, this));
        }
    }
}
