using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.ViewModel.Interface;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Row for one medication of the profile simulation; it holds a copy of the prescription
    /// service summary and writes it back into a contract for the analysis.
    /// </summary>
    public class ProfileSimulatorProductViewModel : ContainerViewModel, IProfileSimulatorProductViewModel
    {
        #region Constructor

        public ProfileSimulatorProductViewModel() : base(typeof(ProfileSimulatorProductViewModel).Name)
        {
        }

        #endregion

        #region Public Getter Properties

        /// <summary>
        /// Gets the prescription service summary of the medication.
        /// </summary>
        public PrescriptionServiceSummaryDataContract PrescriptionServiceSummary { get; private set; }

        /// <summary>
        /// Gets the DIN of the product.
        /// </summary>
        public string ProductIdentifier { get { return PrescriptionServiceSummary.ProductIdentifier; } }

        /// <summary>
        /// Gets the name of the medication.
        /// </summary>
        public string ProductDescription { get { return PrescriptionServiceSummary.MedicationName; } }

        /// <summary>
        /// Gets the decoded sig.
        /// </summary>
        public string SigDecoded { get { return PrescriptionServiceSummary.SigDecoded; } }

        /// <summary>
        /// Gets the days supply.
        /// </summary>
        public short? DaysSupply { get { return PrescriptionServiceSummary.DaysSupply; } }

        /// <summary>
        /// Gets the remaining days.
        /// </summary>
        public int? RemainingDays { get { return PrescriptionServiceSummary.RemainingDays; } }

        /// <summary>
        /// Gets the service date.
        /// </summary>
        public DateTime? ServiceDate { get { return PrescriptionServiceSummary.ServiceDate; } }

        /// <summary>
        /// Gets the Rx number.
        /// </summary>
        public RxNumber RxNumber { get { return PrescriptionServiceSummary.RxNumber; } }

        /// <summary>
        /// Gets the Rx status.
        /// </summary>
        public RxStatus Status { get { return PrescriptionServiceSummary.RxStatus; } }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the current prescription service summary, clearing local dirty flags while loading.
        /// </summary>
        /// <param name="prescriptionServiceSummaryDataContract">The prescription service summary.</param>
        public void SetCurrentPrescriptionServiceSummary(PrescriptionServiceSummaryDataContract prescriptionServiceSummaryDataContract)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            PrescriptionServiceSummary = (PrescriptionServiceSummaryDataContract)prescriptionServiceSummaryDataContract.Clone();

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Assign datacontext with bound value
        /// </summary>
        /// <param name="dataContract"></param>
        public void AssignDataContext(ref PrescriptionServiceSummaryDataContract dataContract)
        {
            dataContract = (PrescriptionServiceSummaryDataContract)PrescriptionServiceSummary.Clone();
        }

        /// <summary>
        /// The medication added to the analysis of one prescription.
        /// </summary>
        public static implicit operator VigilancePrescription(ProfileSimulatorProductViewModel product)
        {
            return new VigilancePrescription(product.PrescriptionServiceSummary);
        }

        #endregion
    }
}
