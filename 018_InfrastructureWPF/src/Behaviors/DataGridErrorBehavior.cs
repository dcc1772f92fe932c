/*
 * Publishes through HasErrors whether any realised row of the DataGrid has a validation error. The
 * check reruns each time CommandManager raises RequerySuggested, so the value follows input and
 * focus activity rather than data changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Infrastructure.WPF.Behaviors
{
	public class DataGridErrorBehavior : Behavior<DataGrid>
	{
		public static readonly DependencyProperty HasErrorsProperty = DependencyProperty.Register("HasErrors", typeof(bool), typeof(DataGridErrorBehavior), new PropertyMetadata(false));

		public bool HasErrors
		{
			get
			{
				return (bool)GetValue(HasErrorsProperty);
			}
			set
			{
				SetValue(HasErrorsProperty, value);
			}
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			CommandManager.RequerySuggested += RequerySuggested;
		}

		protected override void OnDetaching()
		{
			CommandManager.RequerySuggested -= RequerySuggested;
			base.OnDetaching();
		}

		private void RequerySuggested(object sender, EventArgs e)
		{
			bool hasErrors = false;
			// A hidden grid always reports false.
			if (base.AssociatedObject.IsVisible && base.AssociatedObject.Items != null)
			{
				for (int i = 0; i < base.AssociatedObject.Items.Count; i++)
				{
					// ContainerFromIndex returns null for rows without a generated container, such
					// as rows virtualised out of view, so their errors are not counted.
					if (base.AssociatedObject.ItemContainerGenerator.ContainerFromIndex(i) is DataGridRow row && Validation.GetHasError(row))
					{
						hasErrors = true;
					}
				}
			}
			HasErrors = hasErrors;
		}
	}
}
