/*
 * Backs a tooltip listing a prescription's pre-authorized refills, and caches the loaded items
 * until Invalidate is called. ShowPreAuthorizedRefillTooltip either answers from the cached
 * collection or asks the patient controller for refills asynchronously. It fills the collection
 * and reports through the callback whether any items exist. CancelShowPreAuthorizedRefillTooltip
 * forwards cancellation to the same controller.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Represent the Pre-Authorized Refill Tooltip View Model.
    /// </summary>
    public class PreAuthorizedRefillTooltipViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>Lazy Patient Module Controller, used by this view model.</summary>
        private readonly Lazy<IPatientModuleController> _patientController;

        /// <summary>
        /// Created once in the constructor and only cleared afterwards, so bindings keep the same
        /// instance.
        /// </summary>
        private ObservableConcurrentCollection<PreAuthorizedRefillListItemViewModel> _preAuthorizedRefillCollection;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the patient controller.
        /// </summary>
        protected IPatientModuleController PatientController => _patientController.Value;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PreAuthorizedRefillTooltipViewModel"/> class.
        /// </summary>
        /// <param name="patientController">The <see cref="PatientController"/>.</param>
        public PreAuthorizedRefillTooltipViewModel(Func<IPatientModuleController> patientController)
            : base(nameof(PreAuthorizedRefillTooltipViewModel))
        {
            // The factory is not called until PatientController is first read, which happens on
            // the first show or cancel request.
            _patientController = new Lazy<IPatientModuleController>(patientController);
            PreAuthorizedRefillCollection = new ObservableConcurrentCollection<PreAuthorizedRefillListItemViewModel>();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Shows the pre-authorized refill tooltip.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique identifier.</param>
        /// <param name="prescriptionIdentifier">The prescription identifier.</param>
        public void ShowPreAuthorizedRefillTooltip(Guid patientUniqueId, Guid prescriptionIdentifier, Action<bool> callback)
        {
            // A non-empty collection serves as the cache: the callback gets true at once and no
            // request is made. An empty collection always triggers a new request.
            if (PreAuthorizedRefillCollection.Any())
            {
                callback(PreAuthorizedRefillCollection.Any());
                return;
            }

            PatientController.GetPreAuthorizedRefillsAsync(new GetPreAuthorizedRefillsRequestDataContract
            {
                PatientUniqueId = patientUniqueId,
                PrescriptionIdentifier = prescriptionIdentifier
            },
                preAuthorizedRefills =>
                {
                    if (preAuthorizedRefills != null)
                    {
                        // Items are appended to the existing collection; each data contract is
                        // wrapped in a list item view model.
                        PreAuthorizedRefillCollection.AddRange(preAuthorizedRefills.Select(i => new PreAuthorizedRefillListItemViewModel(i)));

                        // Raised even though the reference is unchanged, so bindings that watch
                        // the property rather than the collection refresh.
                        RaisePropertyChanged(() => PreAuthorizedRefillCollection);
                        callback(PreAuthorizedRefillCollection.Any());
                    }
                });
        }

        /// <summary>
        /// Cancels the show pre-authorized refill tooltip.
        /// </summary>
        public void CancelShowPreAuthorizedRefillTooltip()
        {
            // Only the pending controller request is cancelled; items already in the collection
            // stay.
            PatientController.CancelGetPatientPreAuthorizedRefillsAsync();
        }

        public ObservableConcurrentCollection<PreAuthorizedRefillListItemViewModel> PreAuthorizedRefillCollection
        {
            get
            {
                return _preAuthorizedRefillCollection;
            }
            private set
            {
                _preAuthorizedRefillCollection = value;
                RaisePropertyChanged(() => PreAuthorizedRefillCollection);
            }
        }

        /// <summary>
        /// Invalidates the cached data.
        /// </summary>
        public void Invalidate()
        {
            // Clearing, rather than replacing, keeps the bound instance and makes the next show
            // request fetch again.
            if (PreAuthorizedRefillCollection != null)
            {
                PreAuthorizedRefillCollection.Clear();
            }
        }

        #endregion Methods
    }
}
