/*
 * Builds the compliance pack shell from XAML, then creates its composite view model and assigns it
 * as the data context.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class ShellCompliancePackView
	{
		public ShellCompliancePackView()
		{
			InitializeComponent();

			DataContext = ViewModelCreator.TryCreate<ShellCompliancePackViewModel>();
		}
	}
}
