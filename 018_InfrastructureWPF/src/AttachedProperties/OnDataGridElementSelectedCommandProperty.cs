using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Infrastructure.WPF.AttachedProperties
{
	public class OnDataGridElementSelectedCommandProperty
	{
		public static readonly DependencyProperty CommandProperty =
				DependencyProperty.RegisterAttached(
				"Command", typeof(ICommand),
				typeof(OnDataGridElementSelectedCommandProperty),
				new PropertyMetadata(null, CommandSet));

		public static readonly DependencyProperty CommandParamaterProperty =
			   DependencyProperty.RegisterAttached(
			   "CommandParamater", typeof(object),
			   typeof(OnDataGridElementSelectedCommandProperty),
			   new PropertyMetadata(null));

		public static object GetCommandParamater(DependencyObject obj)
		{
			return obj.GetValue(CommandParamaterProperty);
		}

		public static void SetCommandParamater(DependencyObject obj, object value)
		{
			obj.SetValue(CommandParamaterProperty, value);
		}

		/// <summary>
		/// Get the value for the 'Command' attached property.
		/// If it was not set, null is returned.
		/// </summary>
		public static ICommand GetCommand(DependencyObject obj)
		{
			return (ICommand)obj.GetValue(CommandProperty);
		}

		/// <summary>
		/// Set the value for the 'Command' attached property.
		/// </summary>
		public static void SetCommand(DependencyObject obj, ICommand value)
		{
			obj.SetValue(CommandProperty, value);
		}

		/// <summary>
		/// This method is set to listen for changes to the value of
		/// Command. When Command is assigned, it hooks up the desired 
		/// events and sets up the corresponding handlers to execute the 
		/// assigned command when the event is raised.
		/// </summary>
		private static void CommandSet(
			DependencyObject dependencyObject,
			DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			// Handlers are removed before being added, so assigning Command repeatedly leaves one
			// subscription of each. Non-DataGrid targets are ignored. The handlers remain attached
			// after Command is reset to null, and CallCommand then does nothing.
			var dataGrid = dependencyObject as DataGrid;
			if (dataGrid != null)
			{
				dataGrid.MouseDoubleClick -= DataGridMouseDoubleClick;
				dataGrid.PreviewKeyDown -= DataGridPreviewKeyDown;
				dataGrid.MouseDoubleClick += DataGridMouseDoubleClick;
				dataGrid.PreviewKeyDown += DataGridPreviewKeyDown;
			}
		}

		/// <summary>
		/// Handled in the preview phase and marked handled, so the grid's own Enter key handling
		/// does not also run.
		/// </summary>
		private static void DataGridPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return || e.Key == Key.Return)
			{
				CallCommand(sender);
				e.Handled = true;
			}
		}

		private static void CallCommand(object sender)
		{
			var dataGrid = sender as DataGrid;
			if (dataGrid != null)
			{
				var command = GetCommand(dataGrid);
				if (command != null)
				{
					// The parameter is read from the grid at call time, so it reflects the current
					// binding value, such as the selected item.
					command.Execute(GetCommandParamater(dataGrid));
				}
			}
		}

		private static void DataGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Only the element directly under the mouse is checked, and its logical parent must be
			// a DataGridCell. Double clicks on headers, scroll bars or empty space do nothing, as
			// do clicks on elements nested deeper inside a cell's template.
			var directlyOver = e.MouseDevice.DirectlyOver;
			if (directlyOver != null && directlyOver is FrameworkElement &&
				((FrameworkElement)directlyOver).Parent is DataGridCell)
			{
				CallCommand(sender);
			}
		}
	}
}
