namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    using System.Windows.Controls;
    using Microsoft.Practices.Prism.Regions;
    using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;
    using Pharmacy.Presentation.Helpers;

    /// <summary>
    /// Provides the ability for the user to save or cancel.
    /// </summary>
    public partial class ProfessionalServiceSaveCancelButtons : UserControl, IRegionMemberLifetime
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfessionalServiceSaveCancelButtons" /> class.  Setup
        /// cancel and save commands, and check command.
        /// </summary>
        /// <remarks>
        /// For display, we should make it so that when an item in the list is selected, it makes
        /// that area dirty (e.g. the ClinicalService region).
        /// </remarks>
        public ProfessionalServiceSaveCancelButtons()
        {
            // The view model is set after the XAML is loaded; TryCreate may yield no view model,
            // leaving the buttons without a data context.
            this.InitializeComponent();
            this.DataContext = ViewModelCreator.TryCreate<ProfessionalServiceSaveCancelButtonsViewModel>();
        }

        /// <summary>
        /// Gets a value indicating whether the view should be kept alive whenever deactivated.
        /// </summary>
        /// <value><c>true</c> to keep view alive after deactivation, <c>false</c> otherwise.</value>
        public bool KeepAlive
        {
            // Always true, so the region keeps these buttons alive when they are deactivated.
            get { return true; }
        }
    }
}
