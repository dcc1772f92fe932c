/*
 * Picks a style for each tree item: group view models get the group style, and all other items,
 * null included, get the item style.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Transaction.ViewModels;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
	public class PendingTransactionStyleSelector : StyleSelector
	{
		public Style PendingTransactionGroupItemStyle { get; set; }
		public Style PendingTransactionItemStyle { get; set; }

		/// <summary>
		/// If a style property is left unset, this returns null for that case.
		/// </summary>
		public override Style SelectStyle(object item, DependencyObject container)
		{
			var timeGroup = item as PrescriptionTransactionGroupTreeItemViewModel;
			if (timeGroup != null)
				return PendingTransactionGroupItemStyle;

			return PendingTransactionItemStyle;
		}
	}
}
