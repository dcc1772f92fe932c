/*
 * Exposes a DisCausedPrescription as display text. Medication is formatted by
 * DisIssueManagementItemDataModel's shared helper, and the two dates use the current culture's
 * short date format.
 */
using System;
using Infrastructure.DataContract.DIS;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public class DisIssueCausedPrescriptionDataModel : ContainerViewModel
    {
        public DisCausedPrescription Prescription { get; set; }

        /// <summary>
        /// Rejects null so that every text property can read Prescription without checking.
        /// </summary>
        public DisIssueCausedPrescriptionDataModel(DisCausedPrescription prescription)
            : base(typeof(DisIssueCausedPrescriptionDataModel).Name)
        {
            if (prescription == null)
                throw new ArgumentNullException(nameof(prescription));

            Prescription = prescription;
        }

        public string MedicationText
        {
            get { return DisIssueManagementItemDataModel.GetMedicationText(Prescription.Medication); }
        }

        public string MedicationDate
        {
            get
            {
                if (!Prescription.Date.HasValue)
                    return string.Empty;
                return Prescription.Date.Value.ToShortDateString();
            }
        }

        /// <summary>
        /// Shows only the DateRange value in short date format, and is empty when that value is
        /// unset.
        /// </summary>
        public string MedicationDateRange
        {
            get
            {
                if (!Prescription.DateRange.HasValue)
                    return string.Empty;

                return Prescription.DateRange.Value.ToShortDateString();
            }
        }
    }
}
