/*
 * Code-behind for a menu-style notification control that opens its submenu while the pointer is
 * over it and closes it about a second after the pointer leaves both the control and the submenu
 * popup. One DispatcherTimer is shared: leaving the control or the popup starts it, entering the
 * control stops it, and its tick (CloseSubmenu) checks whether the popup is still hovered before
 * closing. Menu and MenuContainer come from the XAML, so event wiring waits for Loaded.
 * OpenForKeyBoard opens the submenu and focuses its first item, and Return on a menu item runs
 * that item's command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Workflow.Controls.NotificationControl
{
	public partial class NotificationControl
	{
		/// <summary>
		/// Each Start yields a single tick, because CloseSubmenu stops the timer first.
		/// </summary>
		private readonly DispatcherTimer _closeTimer;
		public NotificationControl()
		{
			// With a one-second interval, a pointer that leaves and re-enters within a second
			// keeps the menu open, because ShowContextList stops the pending tick.
			_closeTimer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Normal, CloseSubmenu, Dispatcher);
			InitializeComponent();
			ContextMenu = new ContextMenu();
			Loaded += NotificationControl_Loaded;
		}

		/// <summary>
		/// Wired on Loaded rather than in the constructor so the named Menu exists and the handlers
		/// attach to the live control.
		/// </summary>
		private void NotificationControl_Loaded(object sender, RoutedEventArgs e)
		{
			Menu.SubmenuOpened += menu_SubmenuOpened;
			Menu.SubmenuClosed += Menu_SubmenuClosed;

			MouseEnter += (s, args) =>
			{
				ShowContextList();
			};

			MouseLeave += (s, args) =>
			{
				_closeTimer.Start();
			};
		}

		/// <summary>
		/// Walks up the visual tree one parent at a time until it finds an ancestor of type T; for
		/// example, from a TextBlock inside a Border inside a MenuItem, FindParent&lt;MenuItem&gt;
		/// returns after two steps, and reaching the root returns null.
		/// </summary>
		private T FindParent<T>(DependencyObject child) where T : DependencyObject
		{   //get parent item
			DependencyObject parentObject = VisualTreeHelper.GetParent(child);

			//we've reached the end of the tree
			if (parentObject == null)
				return null;

			//check if the parent matches the type we're looking for
			var parent = VisualTreeHelper.GetParent(child) as T;
			if (parent != null)
			{
				return parent;
			}
			else
			{   //use recursion to proceed with next level
				return FindParent<T>(parentObject);
			}
		}

		private void Menu_SubmenuClosed(object sender, RoutedEventArgs e)
		{
			// SubmenuClosed bubbles up from nested items; only the top Menu closing releases the
			// container's capture.
			if (e.OriginalSource != Menu)
				return; 

			MenuContainer.ReleaseMouseCapture();
		}

		private void menu_SubmenuOpened(object sender, RoutedEventArgs e)
		{
			// Requires the Menu template to contain a Popup named SubMenuPopup whose Child is a
			// FrameworkElement.
			var popup = (Popup) Menu.Template.FindName("SubMenuPopup", Menu);
			var submenu = (FrameworkElement)popup.Child;
			// Removing before adding keeps exactly one handler on the popup content, however often
			// the submenu reopens.
			submenu.MouseLeave -= GridMouseLeave;
			submenu.MouseLeave += GridMouseLeave;
		}

		private void GridMouseLeave(object sender, MouseEventArgs e)
		{
			_closeTimer.Start();
		}

		public const string ItemsSourcePropertyName = "ItemsSource";

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			ItemsSourcePropertyName, typeof(object), typeof(NotificationControl),
			new UIPropertyMetadata());

		public object ItemsSource
		{
			get { return GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		/// <summary>
		/// Detaches itself, so each registration made in CloseSubmenu restarts the timer once.
		/// </summary>
		private void MenuMouseLeave(object sender, MouseEventArgs e)
		{
			Menu.MouseLeave -= MenuMouseLeave;
			_closeTimer.Start();
		}

		private void ShowContextList()
		{
			// Stopping the timer cancels any pending close.
			_closeTimer.Stop();
			
			// make sure the menu items are displayed
			this.Menu.IsSubmenuOpen = true;
		}
		
		private void CloseSubmenu(object b, EventArgs __)
		{
			// this code is executed when the user moved the mouse away from the context menu and the submenu items. 
			// if the submenu items are hovered, keep the submenu open.
			// otherwise close the submenu
			_closeTimer.Stop();
			var popup = (Popup)Menu.Template.FindName("SubMenuPopup", Menu);
			FrameworkElement subMenu = null;
			if (popup != null)
			{
				subMenu = (FrameworkElement)popup.Child;
			}

			// For example, if the pointer has left the control but is over the popup when the
			// timer fires, the submenu stays open, and a one-shot MouseLeave handler restarts the
			// timer once the pointer leaves the popup.
			if (subMenu != null && subMenu.IsMouseOver)
			{
				subMenu.MouseLeave -= MenuMouseLeave;
				subMenu.MouseLeave += MenuMouseLeave;

				return;
			}

			// Otherwise close and release mouse capture on both Menu and MenuContainer.
			Menu.IsSubmenuOpen = false;
			Menu.ReleaseMouseCapture();
			MenuContainer.ReleaseMouseCapture();
		}

		public void OpenForKeyBoard()
		{
			ShowContextList();

			var items = Menu.Items;
			if (items == null || items.Count <= 0) return;

			//Move focus to first item.
			var item = items[0];
			// The container can be null if the item's container has not been generated yet; focus
			// then falls back to the Menu itself.
			var container = Menu.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
			if (container != null)
			{
				container.Focus(); 
				Keyboard.Focus(container);
			}
			else
			{
				Menu.Focus(); 
				Keyboard.Focus(Menu);
			}
		}

		public const string MessageBoxDataTemplatePropertyName = "MessageBoxDataTemplate";

		public static readonly DependencyProperty MessageBoxDataTemplateProperty = DependencyProperty.Register(
			MessageBoxDataTemplatePropertyName, typeof(DataTemplate), typeof(NotificationControl),
			new UIPropertyMetadata());

		public DataTemplate MessageBoxDataTemplate
		{
			get { return (DataTemplate)GetValue(MessageBoxDataTemplateProperty); }
			set { SetValue(MessageBoxDataTemplateProperty, value); }
		}

		public const string MessageBoxDataTemplateSelectorPropertyName = "MessageBoxDataTemplateSelector";

		public static readonly DependencyProperty MessageBoxDataTemplateSelectorProperty = DependencyProperty.Register(
			MessageBoxDataTemplateSelectorPropertyName, typeof(DataTemplateSelector), typeof(NotificationControl),
			new UIPropertyMetadata());

		public DataTemplateSelector MessageBoxDataTemplateSelector
		{
			get { return (DataTemplateSelector)GetValue(MessageBoxDataTemplateSelectorProperty); }
			set { SetValue(MessageBoxDataTemplateSelectorProperty, value); }
		}

		public const string ItemDataTemplatePropertyName = "ItemDataTemplate";

		public static readonly DependencyProperty ItemDataTemplateProperty = DependencyProperty.Register(
			ItemDataTemplatePropertyName, typeof(DataTemplate), typeof(NotificationControl),
			new UIPropertyMetadata());

		public DataTemplate ItemDataTemplate
		{
			get { return (DataTemplate)GetValue(ItemDataTemplateProperty); }
			set { SetValue(ItemDataTemplateProperty, value); }
		}

		public const string ItemDataTemplateSelectorPropertyName = "ItemDataTemplateSelector";

		public static readonly DependencyProperty ItemDataTemplateSelectorProperty = DependencyProperty.Register(
			ItemDataTemplateSelectorPropertyName, typeof(DataTemplateSelector), typeof(NotificationControl),
			new UIPropertyMetadata());

		public DataTemplateSelector ItemDataTemplateSelector
		{
			get { return (DataTemplateSelector)GetValue(ItemDataTemplateSelectorProperty); }
			set { SetValue(ItemDataTemplateSelectorProperty, value); }
		}

		public const string MenuFlowDirectionPropertyName = "MenuFlowDirection";

		public static readonly DependencyProperty MenuFlowDirectionProperty = DependencyProperty.Register(
			MenuFlowDirectionPropertyName, typeof(FlowDirection), typeof(NotificationControl),
			new UIPropertyMetadata(FlowDirection.LeftToRight));

		public FlowDirection MenuFlowDirection
		{
			get { return (FlowDirection)GetValue(MenuFlowDirectionProperty); }
			set { SetValue(MenuFlowDirectionProperty, value); }
		}

		public const string HeaderContentPropertyName = "HeaderContent";

		public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register(
			HeaderContentPropertyName, typeof(object), typeof(NotificationControl),
			new UIPropertyMetadata());

		public object HeaderContent
		{
			get { return GetValue(HeaderContentProperty); }
			set { SetValue(HeaderContentProperty, value); }
		}

		/// <summary>
		/// Only Return is handled, and only when the item has a command that CanExecute accepts
		/// with its CommandParameter; e.Handled is not set, so the key event keeps routing.
		/// </summary>
		private void EventSetter_OnHandler(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Return)
				return;
			var menuItem = (MenuItem)sender;
			if (menuItem.Command == null)
				return;
			if (!menuItem.Command.CanExecute(menuItem.CommandParameter))
				return;
			menuItem.Command.Execute(menuItem.CommandParameter);
		}
	}
}
