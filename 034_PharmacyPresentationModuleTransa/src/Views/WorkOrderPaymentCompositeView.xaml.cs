using System.Windows;
using System.Windows.Controls;
using Pharmacy.DataContract;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using Infrastructure.Common;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderPaymentCompositeView.xaml
    /// </summary>
    public partial class WorkOrderPaymentCompositeView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the WorkOrderPaymentCompositeView class.
        /// </summary>
        public WorkOrderPaymentCompositeView()
        {
            // The XAML tree must exist before DataContext is set. The item grid, the totals block
            // and the payments grid then inherit the view model through WPF property inheritance.
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<WorkOrderPaymentCompositeViewModel>();
        }
    }
}
