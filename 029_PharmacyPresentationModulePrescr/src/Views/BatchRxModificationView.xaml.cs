/*
 * Wires the view to a view model from ViewModelCreator.TryCreate and, once loaded, puts keyboard
 * focus on the batch management status check box.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for BatchRxModificationView.xaml
    /// </summary>
    public partial class BatchRxModificationView
    {
        public BatchRxModificationView()
        {
            InitializeComponent();
             this.DataContext = ViewModelCreator.TryCreate<BatchRxModificationViewModel>();
             // BeginInvoke defers the focus call until the Loaded handler has returned.
             Loaded += (a, b) =>
                 Dispatcher.BeginInvoke(new System.Action(() =>
                 {
                     BatchManagementStatusCheckBox.Focus();
                 }));
        }
    }
}
