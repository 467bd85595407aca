namespace Fluent
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Represents a ribbon whose state is kept from one start of the application to the next.
    /// </summary>
    public class Ribbon : Control
    {
        /// <summary>
        /// Identifies the <see cref="IsMinimized"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMinimizedProperty = DependencyProperty.Register(
            nameof(IsMinimized), typeof(bool), typeof(Ribbon),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Initializes a new instance of the <see cref="Ribbon"/> class.
        /// </summary>
        public Ribbon()
        {
            this.RibbonStateStorage = new RibbonStateStorageCustom(this);
            this.Loaded += this.OnFirstLoaded;
        }

        /// <summary>
        /// Gets or sets whether the state is loaded and saved automatically.
        /// </summary>
        public bool AutomaticStateManagement { get; set; } = true;

        /// <summary>
        /// Gets or sets whether the ribbon is minimized.
        /// </summary>
        public bool IsMinimized
        {
            get { return (bool)this.GetValue(IsMinimizedProperty); }
            set { this.SetValue(IsMinimizedProperty, value); }
        }

        /// <summary>
        /// Gets the storage that keeps the ribbon's state.
        /// </summary>
        public RibbonStateStorage RibbonStateStorage { get; }

        private void OnFirstLoaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= this.OnFirstLoaded;
            this.RibbonStateStorage.Load();

            var window = Window.GetWindow(this);
            if (window != null)
            {
                window.Closed += this.OnWindowClosed;
            }
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            this.RibbonStateStorage.Save();
        }
    }
}
