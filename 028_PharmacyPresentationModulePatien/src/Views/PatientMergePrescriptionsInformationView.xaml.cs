using System.Windows.Controls;

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;


namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Defines a view for presenting a collection of patient prescriptions.
    /// </summary>
    public partial class PatientMergePrescriptionsInformationView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMergePrescriptionsInformationView"/> class.
        /// </summary>
        public PatientMergePrescriptionsInformationView()
        {
            InitializeComponent();
            // The view model comes from ViewModelCreator rather than being injected, so this view
            // can be built by XAML or a plain constructor call; the bindings resolve once this
            // DataContext is set.
            DataContext = ViewModelCreator.TryCreate<PatientMergePrescriptionsInformationViewModel>();
        }
    }
}
