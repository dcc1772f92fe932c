using Pharmacy.Presentation.Module.Prescription.Interface;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionListSearchCriteriaQC.xaml
    /// </summary>
    public partial class PrescriptionListSearchCriteriaQC : UserControl
    {
        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionListSearchCriteriaQC"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public PrescriptionListSearchCriteriaQC(IPrescriptionListSearchCriteriaViewModel viewModel)
        {
            InitializeComponent();
            // The display option box, date pickers and save and reset buttons inherit this view
            // model as their data context.
            DataContext = viewModel;
        }

        #endregion
    }
}
