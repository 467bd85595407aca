namespace Example
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using Fluent;

    /// <summary>
    /// The example's window: an undo button over a list of actions, and its quick access copy.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly ObservableCollection<string> actions = new ObservableCollection<string> { "Typing", "Paste", "Bold", "Delete" };

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            this.InitializeComponent();
            this.undoButton.ItemsSource = this.actions;

            var quickAccessItem = this.undoButton.CreateQuickAccessItem();
            quickAccessItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(this.OnEntryClick));
            this.quickAccessToolBar.Items.Add(quickAccessItem);
        }

        private void OnUndoClick(object sender, RoutedEventArgs e)
        {
            this.Undo(1);
        }

        private void OnEntryClick(object sender, RoutedEventArgs e)
        {
            this.Undo(((MyUndoSplitButton)sender).SelectedIndex);
        }

        private void Undo(int count)
        {
            for (var i = 0; i < count && this.actions.Count > 0; i++)
            {
                this.actions.RemoveAt(0);
            }
        }
    }
}
