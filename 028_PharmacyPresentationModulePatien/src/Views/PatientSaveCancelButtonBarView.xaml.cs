using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientSaveCancelButtonBarView : UserControl, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime
    {
        public PatientSaveCancelButtonBarView()
        {
            this.InitializeComponent();
            // Created once in the constructor; because KeepAlive keeps this view instance, the
            // same view model is reused each time navigation reactivates it.
            this.DataContext = ViewModelCreator.TryCreate<ToolBarViewModel>();

        }

        // Implementing the IRegionMemberLifetime interface marks the view so that navigation away from the view
        // do not clear the underlying view reference and the view itself can later be reactivated by region navigation.
        public bool KeepAlive
        {
            get { return true; }
        }
    }
}
