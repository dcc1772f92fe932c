using Pharmacy.Presentation.Module.Prescription.Interface;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
	/// <summary>
	/// Interaction logic for PrescriptionListSearchCriteriaNL.xaml
	/// </summary>
	public partial class PrescriptionListSearchCriteriaNL : UserControl
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionListSearchCriteriaNL"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public PrescriptionListSearchCriteriaNL(IPrescriptionListSearchCriteriaViewModel viewModel)    
        {
        	// Required to initialize variables
        	InitializeComponent();
            // This panel holds only the date range pickers and warning, yet it takes the same
            // search view model as the other provinces.
            DataContext = viewModel;
        }

        #endregion
    }
}
