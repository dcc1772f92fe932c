/*
 * Wraps one DIS dispense data contract for display and exposes read-only strings built from its
 * fields. Dates use ToShortDateString, so they follow the current culture. Status and unit texts
 * come from localization helpers, and OnLanguageChanged makes bound views re-read every property.
 */
using System;
using System.ComponentModel;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Common.Converter;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class DisDispenseItemViewModel : NotificationObject, IDisDispenseItemViewModel
    {
        /// <summary>
        /// Every getter reads this contract when it is called and nothing is cached, so the values
        /// are only as fresh as the last change notification.
        /// </summary>
        private readonly DisDispenseDataContract _disDispense;

        public DisDispenseItemViewModel(DisDispenseDataContract disDispense)
        {
            _disDispense = disDispense;
        }

        public DisDispenseDataContract DataContract => _disDispense;

        public string DispenseId => _disDispense.DispenseId;

        public bool IsDispenseIdAvailable => !string.IsNullOrEmpty(_disDispense.DispenseId);

        public string DispenseType => _disDispense.Type;

        public string DispenseStatus => EnumHelper<DisPrescriptionActionStatus>.GetLocalizedText(_disDispense.Status, null);

        /// <summary>
        /// A missing service date gives an empty string rather than null, and the pickup and
        /// administration-start dates follow the same rule.
        /// </summary>
        public string DispenseServiceDate => _disDispense.ServiceDate?.ToShortDateString() ?? string.Empty;

        public string DispensePickupDate => _disDispense.PickupDate?.ToShortDateString() ?? string.Empty;

        /// <summary>
        /// With no strength the drug name stands alone; otherwise name and strength are joined by
        /// one space, so name "A" and strength "500 mg" give "A 500 mg".
        /// </summary>
        public string DispenseDrugAndStrength => string.IsNullOrEmpty(_disDispense.DrugStrength) ? _disDispense.DrugName : string.Format("{0} {1}", _disDispense.DrugName, _disDispense.DrugStrength);

        public string DispenseDrugName => _disDispense.DrugName;

        public string DispenseDin => _disDispense.Din;

        /// <summary>
        /// When the issued unit is Undefined, only the raw issued quantity is shown; otherwise a
        /// space and the unit's localized text are appended after it.
        /// </summary>
        public string DispenseQty => _disDispense.IssuedQtyUnit != ObservationUnit.Undefined ? $"{_disDispense.IssuedQty} {ObservationUnitConverter.GetLocalizeText(_disDispense.IssuedQtyUnit)}" : _disDispense.IssuedQty;

        /// <summary>
        /// The localized days text is always appended, so a DaysSupply of 28 shows as 28, a space,
        /// then that text.
        /// </summary>
        public string DispenseDaysSupply => $"{_disDispense.DaysSupply} {ObservationUnitConverter.GetLocalizeText(ObservationUnit.Days)}";

        public string DispenseResponsible => _disDispense.Responsible;

        public string DispenseSubstitutionReason => _disDispense.SubstitutionReasonCode;

        public string DispenseSubstitutionCode => _disDispense.SubtitutionCode;

        public string DispenseDescription => _disDispense.Description;

        public string DispenseDrugForm => _disDispense.DrugFormDescription.Current;

        public string DispenseContainerType => _disDispense.ContainerType;

        public string DispenseContainerQuantity
        {
            get
            {
                var dispenseContainerQuantity = _disDispense.Qty;
                // A null unit becomes an empty string, so a quantity of 5 with no unit yields "5 "
                // with a trailing space.
                var dispenseContainerQuantityUnit = _disDispense.QtyUnit ?? string.Empty;

                return $"{dispenseContainerQuantity} {dispenseContainerQuantityUnit}";
            }
        }

        public string DispenseSig => _disDispense.SigDecoded;

        public string DispenseAdministrationPeriodFrom => _disDispense.AdministrationPeriodStart?.ToShortDateString() ?? string.Empty;

        public bool IsDispenseAdministrationPeriodToVisible => !string.IsNullOrEmpty(DispenseAdministrationPeriodTo);

        /// <summary>
        /// Unlike the other dates, a missing end date is shown as "N/A" instead of an empty string.
        /// </summary>
        public string DispenseAdministrationPeriodTo => _disDispense.AdministrationPeriodEnd?.ToShortDateString() ?? "N/A";

        public string DispenseRouteCode => _disDispense.RouteCode;

        public string DispenseDosageInstruction => _disDispense.DosageInstruction;

        public string DispenseMaximumDoses => _disDispense.MaximumDoses;

        public string DispenseAdditionalSig => _disDispense.AdditionalInstructions;

        public string DispenseSupervisorName => IPersonDataContractExtensions.FullName(_disDispense.Supervisor, FullNameFormat.FirstSpaceLast, true, false, default(EnumMiddleSecondNameFormat), null);

        public string DispenseDataEntererName => IPersonDataContractExtensions.FullName(_disDispense.DataEnterer, FullNameFormat.FirstSpaceLast, true, false, default(EnumMiddleSecondNameFormat), null);

        public string DispenseServiceLocation => _disDispense.ServiceLocation?.Name;

        public void OnLanguageChanged(CultureInfo culture)
        {
            // An empty property name signals that all properties changed, so localized status,
            // unit texts and dates are recomputed; the culture argument is not read.
            RaisePropertyChanged(string.Empty);
        }
    }
}
