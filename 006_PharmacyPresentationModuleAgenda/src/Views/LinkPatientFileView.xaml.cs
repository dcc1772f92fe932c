/*
 * Code-behind that gives the patient-file linking view its view model from the shared creator
 * helper, then builds its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Agenda.ViewModels;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    public partial class LinkPatientFileView
    {
        public LinkPatientFileView()
        {
            // Assigning the DataContext before InitializeComponent lets the XAML bindings find the
            // view model when the elements are created.
            DataContext = ViewModelCreator.TryCreate<LinkPatientFileViewModel>();
            InitializeComponent();
        }
    }
}
