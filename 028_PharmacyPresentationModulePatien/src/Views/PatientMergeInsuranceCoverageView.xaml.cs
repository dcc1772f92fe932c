/*
 * Builds a user control from its XAML markup and binds it to a view model for merging insurance
 * coverage.
 */
namespace Pharmacy.Presentation.Module.Patient.Views
{
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Module.Patient.ViewModels;
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for PatientMergeInsuranceCoverageView.xaml
    /// </summary>
    public partial class PatientMergeInsuranceCoverageView : UserControl
	{
		public PatientMergeInsuranceCoverageView()
		{
			InitializeComponent();

			// Assigned after InitializeComponent, so the loaded element tree inherits this view
			// model as its binding source.
			DataContext = ViewModelCreator.TryCreate<PatientMergeInsuranceCoverageViewModel>();
		}
	}
}
