/*
 * Composite view for patient synchronisation that keeps the injected region manager and takes its
 * view model from ViewModelCreator.TryCreate.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientSyncCompositeView : UserControl
    {
        public PatientSyncCompositeView(IRegionManager regionManager)
        {
            this.RegionManager = regionManager;
            InitializeComponent();
            this.DataContext = ViewModelCreator.TryCreate<PatientSyncDisCompositeViewModel>();
        }

        /// <summary>
        /// Protected, so only this class and derived views can reach it, and nothing shown here
        /// reads it.
        /// </summary>
        protected IRegionManager RegionManager { get; set; }
    }
}
