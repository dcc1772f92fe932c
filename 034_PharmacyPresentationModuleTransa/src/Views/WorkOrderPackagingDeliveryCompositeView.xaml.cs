using System.Windows;
using System.Windows.Controls;
using Infrastructure.Common;
using Infrastructure.WPF.Events;
using Infrastructure.WPF.SearchControl.Interfaces;
using Pharmacy.Common.Constants;
using Pharmacy.DataContract;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using Pharmacy.Presentation.Module.Transaction.SharedData;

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
