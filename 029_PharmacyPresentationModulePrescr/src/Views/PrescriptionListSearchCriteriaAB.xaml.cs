using Pharmacy.Presentation.Module.Prescription.Interface;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionListSearchCriteriaAB.xaml
    /// </summary>
    public partial class PrescriptionListSearchCriteriaAB : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionListSearchCriteriaAB"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public PrescriptionListSearchCriteriaAB(IPrescriptionListSearchCriteriaViewModel viewModel)
        {
            InitializeComponent();
            // The status and date check boxes, pickers and number box all inherit this view model,
            // the same search interface the other province panels take.
            DataContext = viewModel;
        }

        #endregion
    }
}
