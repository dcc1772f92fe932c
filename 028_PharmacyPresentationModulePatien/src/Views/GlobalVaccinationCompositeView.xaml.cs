/*
 * Hosts the global vaccination composite markup and binds it to a
 * GlobalVaccinationCompositeViewModel that is created after the markup is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class GlobalVaccinationCompositeView : UserControl
    {
        #region Constructor

        public GlobalVaccinationCompositeView()
        {
            InitializeComponent();
            // Uses plain TryCreate here, unlike the model-factory variant in GlobalTaskItemsView.
            DataContext = ViewModelCreator.TryCreate<GlobalVaccinationCompositeViewModel>();
        }

        #endregion
    }
}
