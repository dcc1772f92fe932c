namespace Pharmacy.Presentation.Views.Interface
{
    #region Using Directives

    using System;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.DataContract.Prescription;

    #endregion Using Directives

    /// <summary>
    /// Interface of the Rx Vigilance view model
    /// </summary>
    public interface IRxVigilanceViewModel : IWebViewModel
    {
        #region Properties

        /// <summary>
        /// Browser view model object holding the browser control
        /// </summary>
        IBrowserViewModel BrowserViewModel { get; }

        /// <summary>
        /// Vigilance errors view model object
        /// </summary>
        VigilanceErrorViewModel VigilanceError { get; }

        /// <summary>
        /// The flag to determine if the web page is currently navigating
        /// </summary>
        bool IsNavigating { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Navigates the browser to Product Monograph of a given product.
        /// </summary>
        /// <param name="prescriptionServiceDataContract">The Rx served for extraction of criteria to navigate.</param>
        /// <param name="forceReload">Determines if the web browser should be forced to reloaded or not</param>
        void LoadProductMonographPage(PrescriptionServiceDataContract prescriptionServiceDataContract, bool forceReload = false);

        /// <summary>
        /// Navigates the browser to show the leaflet of a given product.
        /// </summary>
        /// <param name="prescriptionServiceDataContract">The Rx served for extraction of criteria to navigate.</param>
        /// <param name="includeAuxiliarySheetByDefault">determine if the user wish to include auxiliary sheet by default</param>
        /// <param name="forceReload">Determines if the web browser should be forced to reloaded or not</param>
        void LoadPatientLeafletPage(PrescriptionServiceDataContract prescriptionServiceDataContract, bool includeAuxiliarySheetByDefault, bool forceReload = false);

        /// <summary>
        /// Cancels the navigation in progress.
        /// </summary>
        void CancelNavigation();

        #endregion Methods

        #region Attributes

        /// <summary>
        /// Determine that the web browser is in error
        /// </summary>
        bool HasLoadError{ get; set; }

        /// <summary>
        /// Event used to close the Pop out window by the Medication Info page
        /// </summary>
        EventHandler CloseEvent { get; set; }

        /// <summary>
        /// Event raised for printing and closing the Pop out window after panel Rx print
        /// </summary>
        EventHandler<DisplayCounsellingSheetResponseDataContract> CloseAfterPrint { get; set; }

        #endregion Attributes

        #region Methods

        /// <summary>
        /// Dispose the view model logic
        /// </summary>
        void Dispose();

        #endregion Methods
    }
}
