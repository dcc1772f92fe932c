/*
 * Code-behind for the prescription buttons view. It loads the markup and sets DataContext to a
 * PrescriptionButtonsViewModel from ViewModelCreator. It also implements Prism's
 * IRegionMemberLifetime to control how long the view stays in its region.
 */
using System.Windows;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    ///     Interaction logic for PrescriptionButtons.xaml
    /// </summary>
    public partial class PrescriptionButtons : IRegionMemberLifetime
    {
        public PrescriptionButtons()
        {
            InitializeComponent();

            DataContext =
                ViewModelCreator.TryCreate<PrescriptionButtonsViewModel>();
        }

        /// <summary>
        /// Returning true tells Prism region navigation to keep this view in its region when it is
        /// deactivated, rather than removing it.
        /// </summary>
        public bool KeepAlive => true;
    }
}
