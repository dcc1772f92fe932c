/*
 * Hosts the appointment validation request composite view and, right after its XAML is loaded,
 * sets its DataContext to whatever ViewModelCreator.TryCreate returns for
 * AppointmentValidationRequestCompositeViewModel.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Logique d'interaction pour AppointmentValidationRequestCompositeView.xaml
    /// </summary>
    public partial class AppointmentValidationRequestCompositeView : UserControl
    {
        public AppointmentValidationRequestCompositeView()
        {
            this.InitializeComponent();
            this.DataContext = ViewModelCreator.TryCreate<AppointmentValidationRequestCompositeViewModel>();
        }
    }
}
