namespace Pharmacy.Presentation.Module.ProfessionalService.Interface
{
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModel.Interface;
    using System;

    /// <summary>
    /// The view model must expose both the base web browser view model and the narrower
    /// Rx-Vigilance contract.
    /// </summary>
    public interface IRxVigilanceViewModel : IWebViewModel
    {
        /// <summary>
        /// Gets the child browser view model
        /// </summary>
        new IBrowserViewModel BrowserViewModel { get; }

        /// <summary>
        /// Gets the view model for an error from the Rx-Vigilance load
        /// </summary>
        VigilanceErrorViewModel VigilanceError { get; }

        /// <summary>
        /// Gets whether the browser is navigating
        /// </summary>
        bool IsNavigating { get; }

        /// <summary>
        /// Load the product monograph page
        /// </summary>
        /// <param name="prescriptionServiceDataContract">prescription service</param>
        /// <param name="forceReload">whether to bypass the cache</param>
        void LoadProductMonographPage(PrescriptionServiceDataContract prescriptionServiceDataContract, bool forceReload = false);

        /// <summary>
        /// Load the patient leaflet page
        /// </summary>
        /// <param name="prescriptionServiceDataContract">prescription service</param>
        /// <param name="includeAuxiliarySheetByDefault">whether to include the auxiliary sheet by default</param>
        /// <param name="forceReload">whether to bypass the cache</param>
        void LoadPatientLeafletPage(PrescriptionServiceDataContract prescriptionServiceDataContract, bool includeAuxiliarySheetByDefault, bool forceReload = false);

        /// <summary>
        /// Cancel navigation of the browser
        /// </summary>
        void CancelNavigation();

        /// <summary>
        /// Gets or sets whether a load error occurred (i.e. the document was not found).
        /// </summary>
        bool HasLoadError { get; set; }

        /// <summary>
        /// Gets or sets the event which callers may subscribe to, to receive a notification that the view should be closed.
        /// </summary>
        EventHandler CloseEvent { get; set; }

        /// <summary>
        /// Gets or sets an event which is invoked after the counselling sheet has been printed, requesting the client to close the viewer
        /// </summary>
        EventHandler<DisplayCounsellingSheetResponseDataContract> CloseAfterPrint { get; set; }

        /// <summary>
        /// Dispose of resources
        /// </summary>
        void Dispose();
    }
}
