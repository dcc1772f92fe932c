using System.Windows;
using System.Windows.Controls;
using Pharmacy.DataContract;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using Infrastructure.Common;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for DashboardCompositeView.xaml
    /// </summary>
    public partial class DashboardCompositeView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the DashboardCompositeView class.
        /// </summary>
        public DashboardCompositeView()
        {
            // InitializeComponent runs first so the filter controls and the five stage columns
            // exist. The view model assigned next reaches them all through DataContext
            // inheritance.
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<DashboardCompositeViewModel>();
        }
    }
}
