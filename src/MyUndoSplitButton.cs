/*
 * A split button whose drop-down works like an undo list, where pointing at or focusing item N
 * marks it and every item above it. Pointing or focusing sets SelectedIndex to N+1, and the
 * property's change callback highlights the leading items and rewrites the header of a description
 * item from the template. Opening the drop-down resets the index to zero, looks up template parts,
 * and defers hooking each item container to background priority. Leaving the popup or pointing at
 * the description item clears the selection, and clicking the description item closes the
 * drop-down.
 */
namespace Fluent
{
	using System.Threading;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Threading;

	public class MyUndoSplitButton : SplitButton
	{
		/// <summary>
		/// Change callback: each generated container whose index is below SelectedIndex is
		/// highlighted, so a value of 3 highlights items 0, 1 and 2 and clears the rest.
		/// </summary>
		public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register(
		   "SelectedIndex", typeof(int), typeof(MyUndoSplitButton), new UIPropertyMetadata(0,
			 (o, e) =>
			 {
				var control = o as MyUndoSplitButton;
				if (control != null)
				{
					for (var i = 0; i < control.Items.Count; i++)
					{
						// Containers not yet generated come back null and are skipped.
						var container = control.ItemContainerGenerator.ContainerFromIndex(i) as MyMenuItem;
						if (container != null)
						{
							container.IsHighlighted = i < control.SelectedIndex;
						}
					}
					// The header is rewritten only when a format string is set; the count fills
					// its first placeholder, and zero shows the plain Description instead.
					if (control.DescriptionFormatterString != null)
					{
						if (control.SelectedIndex > 0)
						{
							control.DesItem.Header = string.Format(control.DescriptionFormatterString, control.SelectedIndex);
						}	
						else
						{
							control.DesItem.Header = control.Description;
						}
					}
				}
			}));

		/// <summary>
		/// Counts selected leading items rather than naming one item; 0 means none.
		/// </summary>
		public int SelectedIndex
		{
			get { return (int)GetValue(SelectedIndexProperty); }
			set { SetValue(SelectedIndexProperty, value); }
		}

		public string DescriptionFormatterString { get; set; }
		public string Description { get; set; }
		static MyUndoSplitButton()
		{
			// Closing the drop-down detaches the popup mouse-leave handler that OnDropDownOpened
			// attached.
			DropDownButton.IsDropDownOpenProperty.OverrideMetadata(typeof(MyUndoSplitButton), new FrameworkPropertyMetadata(
					(o, e) =>
					{
						var control = o as MyUndoSplitButton;
						if ((bool)e.NewValue == false)
						{
							if (control.DropDownPopup != null)
							{
								control.DropDownPopup.MouseLeave -= control.DropDownPopup_MouseLeave;
							}
						}

					}));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MyUndoSplitButton), new FrameworkPropertyMetadata(typeof(MyUndoSplitButton)));
			// A null style is coerced to the resource keyed by this type.
			FrameworkElement.StyleProperty.OverrideMetadata(typeof(MyUndoSplitButton), new FrameworkPropertyMetadata(null, OnCoerceStyle));

		}

		ScrollViewer MenuScrollViewer;
		public MyUndoSplitButton()
		{
			this.DropDownOpened += this.OnDropDownOpened;
		}
		public override FrameworkElement CreateQuickAccessItem()
		{
			var control = new MyUndoSplitButton();

			// Clicks on the quick access copy are re-raised on this button.
			control.Click += (sender, e) =>
			{
				this.RaiseEvent(e);
			};

			control.Size = RibbonControlSize.Small;
			control.CanAddButtonToQuickAccessToolBar = false;
			control.Description = this.Description;
			control.DescriptionFormatterString = this.DescriptionFormatterString;
			this.BindQuickAccessItem(control);
			this.BindQuickAccessItemDropDownEvents(control);
			control.DropDownOpened += this.OnQuickAccessOpened;
			return control;
		}

		// Quick access item binding
		protected override void BindQuickAccessItem(FrameworkElement element)
		{
			base.BindQuickAccessItem(element);

			// Binds the copy's SelectedIndex to this button's, so both show the same selection.
			RibbonControl.Bind(this, element, "SelectedIndex", MyUndoSplitButton.SelectedIndexProperty, BindingMode.Default);
		}

		void OnDropDownOpened(object sender, System.EventArgs e)
		{
			// Every opening starts with nothing selected.
			this.SelectedIndex = 0;
			if (this.DesItem == null)
			{
				this.DesItem = this.GetTemplateChild("PART_MeunDes") as System.Windows.Controls.MenuItem;
			}
			if (this.MenuScrollViewer == null)
			{
				this.MenuScrollViewer = this.GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
			}
			if (this.MenuScrollViewer != null)
			{
				this.MenuScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
			}
			if (this.DropDownPopup != null)
			{
				// Removing before adding keeps repeated openings from stacking duplicate handlers.
				this.DropDownPopup.MouseLeave -= DropDownPopup_MouseLeave;
				this.DropDownPopup.MouseLeave += DropDownPopup_MouseLeave;
			}
			// Deferred to background priority, after item containers have been generated for the
			// opened popup.
			this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
			{
				foreach (var item in this.Items)
				{

					MyMenuItem container = this.ItemContainerGenerator.ContainerFromItem(item) as MyMenuItem;
					if (container != null)
					{
						container.GotKeyboardFocus -= container_GotKeyboardFocus;
						container.GotKeyboardFocus += container_GotKeyboardFocus;

						container.MouseEnter -= container_MouseEnter;
						container.MouseEnter += container_MouseEnter;
					}

				}
			}));
		}

		void container_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if (sender is MyMenuItem)
			{
				var element = sender as MyMenuItem;
				// Adding one turns a zero-based index into a count: focusing the item at index 2
				// gives 3.
				this.SelectedIndex = this.ItemContainerGenerator.IndexFromContainer(element) + 1;
			}
		}

		void DropDownPopup_MouseLeave(object sender, MouseEventArgs e)
		{
			this.SelectedIndex = 0;
		}

		void container_MouseEnter(object sender, MouseEventArgs e)
		{
			if (sender is MyMenuItem)
			{
				var element = sender as MyMenuItem;
				this.SelectedIndex = this.ItemContainerGenerator.IndexFromContainer(element) + 1;
			}
		}

		/// <summary>
		/// Items are wrapped in MyMenuItem so the change callback can set IsHighlighted on them.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride()
		{
			return new MyMenuItem();
		}
		protected System.Windows.Controls.MenuItem DesItem { get; set; }
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Handlers are detached from the previous template's part before the new part is
			// looked up.
			if (this.DesItem != null)
			{
				this.DesItem.MouseEnter -= DesItem_MouseEnter;
				this.DesItem.Click -= DesItem_Click;
			}
			this.DesItem = this.GetTemplateChild("PART_MeunDes") as System.Windows.Controls.MenuItem;
			if (this.DesItem != null)
			{
				this.DesItem.MouseEnter += DesItem_MouseEnter;
				this.DesItem.Click += DesItem_Click;
			}


			this.MenuScrollViewer = this.GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
		}

		void DesItem_Click(object sender, RoutedEventArgs e)
		{
			this.IsDropDownOpen = false;
		}

		void DesItem_MouseEnter(object sender, MouseEventArgs e)
		{
			this.SelectedIndex = 0;
		}

		/// <summary>
		/// Only a null base value is replaced; an explicitly set style passes through unchanged.
		/// </summary>
		static object OnCoerceStyle(DependencyObject d, object basevalue)
		{
			if (basevalue == null)
			{
				basevalue = (d as FrameworkElement).TryFindResource(typeof(MyUndoSplitButton));
			}
			return basevalue;
		}
	}
}
