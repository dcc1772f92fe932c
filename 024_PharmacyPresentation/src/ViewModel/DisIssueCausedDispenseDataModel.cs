/*
 * Exposes a DisCausedDispense as display text. Medication and facility are formatted by static
 * helpers on DisIssueManagementItemDataModel, and the dispense date is formatted as a short date.
 */
using System;
using Infrastructure.DataContract.DIS;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public class DisIssueCausedDispenseDataModel : ContainerViewModel
    {
        public DisCausedDispense Dispense { get; set; }

        /// <summary>
        /// Rejects null so that every text property can read Dispense without checking.
        /// </summary>
        public DisIssueCausedDispenseDataModel(DisCausedDispense dispense)
            : base(typeof(DisIssueCausedDispenseDataModel).Name)
        {
            if (dispense == null)
                throw new ArgumentNullException(nameof(dispense));

            Dispense = dispense;
        }

        public string MedicationText
        {
            get { return DisIssueManagementItemDataModel.GetMedicationText(Dispense.Medication); }
        }

        public string FacilityText
        {
            get { return DisIssueManagementItemDataModel.GetFacilityText(Dispense.Facility); }
        }

        /// <summary>
        /// Empty when no dispense date is set. Otherwise the date uses the current culture's short
        /// format.
        /// </summary>
        public string DispensedDateText
        {
            get
            {
                if (!Dispense.DispensedDate.HasValue)
                    return string.Empty;

                return Dispense.DispensedDate.Value.ToShortDateString();
            }
        }
    }
}
