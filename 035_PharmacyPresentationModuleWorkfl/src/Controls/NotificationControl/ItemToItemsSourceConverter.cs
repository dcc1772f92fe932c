/*
 * Wraps a single non-null value in a one-element list so it can feed an ItemsSource; null stays
 * null rather than becoming an empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Workflow.Controls.NotificationControl
{
	// Converts an item to an enumerable which contains the item.
	public class ItemToItemsSourceConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value != null ? (new List<object> { value }) : null;
		}

		/// <summary>
		/// One-way only: binding a target value back throws.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
