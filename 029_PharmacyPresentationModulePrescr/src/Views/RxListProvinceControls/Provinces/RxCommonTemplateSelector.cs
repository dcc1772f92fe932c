/*
 * Chooses one of three templates for a tree item from its service state. Items that are not
 * service tree view models, or that have no selected item, get the default. An administrative
 * service takes its template before any transfer check. A transfer item gets the transfer-out
 * template only when it is not also a transfer in.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces
{
	public class RxCommonTemplateSelector : DataTemplateSelector
	{
		public DataTemplate DefaultTemplate { get; set; }
		public DataTemplate TransferOutTemplate { get; set; }
		public DataTemplate AdministrativeTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			var serviceView = item as ServiceTreeItemViewModel;
			if (serviceView == null)
			{
				return DefaultTemplate;
			}

			// This check runs before the attribute tests, so an item with no selection gets the
			// default even when it is administrative.
			if (serviceView.GetSelectedItem() == null)
			{
				return DefaultTemplate;
			}

			// Administrative
			if (serviceView.PrescriptionAttribute == PrescriptionAttribute.AdministrativeService)
			{
				return AdministrativeTemplate;
			}

			// TransferOut/ Rx Exported ⁄(Rx Moved)
			if (serviceView.IsTransferRx)
			{
				if (!serviceView.IsTransferIn)
				{
					return TransferOutTemplate;
				}
			}

			// Pharmacy or TxTransfer (Rx Moved)
			return DefaultTemplate;
		}

	}
}
