/*
 * Code-behind for the prescription shell view. It only loads its markup and sets DataContext to a
 * ShellPrescriptionViewModel obtained from ViewModelCreator.TryCreate.
 */
using System.Windows;
using Infrastructure.WPF;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    ///     Interaction logic for ShellPrescriptionView.xaml
    /// </summary>
    public partial class ShellPrescriptionView
    {
        public ShellPrescriptionView()
        {
            InitializeComponent();

            DataContext =
                ViewModelCreator.TryCreate<ShellPrescriptionViewModel>();
        }
    }
}
