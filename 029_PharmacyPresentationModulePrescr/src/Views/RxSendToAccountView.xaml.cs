using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.Windows;
using System.Windows.Controls;
namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for RxSendToAccountView
    /// </summary>
    public partial class RxSendToAccountView : UserControl
    {
        public RxSendToAccountView()
        {
            InitializeComponent();
            //ViewModel for Preview to show sample data or null for production ...
            DataContext = ViewModelCreator.TryCreate<RxSendToAccountViewModel>();

            // Deferred so focus lands on the account list only after loading completes.
            Loaded += (sender, args) => { Dispatcher.BeginInvoke(new System.Action(() => { Accounts.Focus(); })); };
        }
    }
}
