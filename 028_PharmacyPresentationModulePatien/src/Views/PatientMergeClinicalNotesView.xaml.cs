/*
 * Code-behind for a user control that loads its XAML, then sets its data context to a view model
 * requested from ViewModelCreator.
 */
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.Helpers;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientMergeClinicalNotesView : UserControl
    {
        public PatientMergeClinicalNotesView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientMergeClinicalNotesViewModel>();
        }
    }
}
