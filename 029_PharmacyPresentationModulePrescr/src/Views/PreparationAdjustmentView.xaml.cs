/*
 * Code-behind for the preparation adjustment view: it builds the XAML content, then sets
 * DataContext to a view model that ViewModelCreator resolves from the
 * IPreparationAdjustmentViewModel interface.
 */
using System.Windows;
using Infrastructure.WPF;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PreparationAdjustmentView
    {
        public PreparationAdjustmentView()
        {
            InitializeComponent();

            DataContext =
                ViewModelCreator.TryCreateByInterface<IPreparationAdjustmentViewModel>();
        }
    }
}
