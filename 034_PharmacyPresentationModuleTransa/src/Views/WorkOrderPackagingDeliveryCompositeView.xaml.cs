using System.Windows;
using System.Windows.Controls;
using Infrastructure.Common;
using Pharmacy.DataContract;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderPackagingDeliveryCompositeView.xaml
    /// </summary>
    public partial class WorkOrderPackagingDeliveryCompositeView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the WorkOrderPackagingDeliveryCompositeView class.
        /// </summary>
        public WorkOrderPackagingDeliveryCompositeView()
        {
            // The element tree is built from the XAML before DataContext is set, so the item grid,
            // progress bar and empty message sharing its row all inherit the view model.
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<WorkOrderPackagingDeliveryCompositeViewModel>();
        }
    }
}
