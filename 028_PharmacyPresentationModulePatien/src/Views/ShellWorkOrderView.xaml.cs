/*
 * Builds the work order shell from XAML, then sets its composite view model as the data context.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class ShellWorkOrderView
	{
		public ShellWorkOrderView()
		{
			InitializeComponent();

			DataContext = ViewModelCreator.TryCreate<ShellWorkOrderViewModel>();
		}
	}
}
