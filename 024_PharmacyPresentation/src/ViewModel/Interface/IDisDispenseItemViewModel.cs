/*
 * Read-only presentation of one Dis dispense record. It exposes the underlying data contract and
 * its fields as display strings: identity, type and status, dates, drug, quantities, substitution,
 * container, sig, administration period, route and dosage, people and service location.
 * OnLanguageChanged receives the new culture.
 */
using Pharmacy.DataContract.Prescription;
using System;
using System.Globalization;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IDisDispenseItemViewModel
    {
        DisDispenseDataContract DataContract { get; }

        String DispenseId { get; }

        /// <summary>
        /// Lets the view know whether there is a dispense id before it shows DispenseId.
        /// </summary>
        bool IsDispenseIdAvailable { get; }

        String DispenseType { get; }

        String DispenseStatus { get; }

        String DispenseServiceDate { get; }

        String DispensePickupDate { get; }

        String DispenseDrugAndStrength { get; }

        String DispenseDrugName { get; }

        String DispenseDin { get; }

        String DispenseQty { get; }

        String DispenseDaysSupply { get; }

        String DispenseResponsible { get; }

        String DispenseSubstitutionReason { get; }

        String DispenseSubstitutionCode{ get; }

        String DispenseDescription { get; }

        String DispenseDrugForm { get; }

        String DispenseContainerType { get; }

        String DispenseContainerQuantity { get; }

        String DispenseSig { get; }

        String DispenseAdministrationPeriodFrom { get; }
        
        /// <summary>
        /// The end of the administration period has its own visibility flag, separate from the
        /// DispenseAdministrationPeriodTo text.
        /// </summary>
        bool IsDispenseAdministrationPeriodToVisible { get; }

        String DispenseAdministrationPeriodTo { get; }

        String DispenseRouteCode { get; }

        String DispenseDosageInstruction { get; }

        String DispenseMaximumDoses { get; }

        String DispenseAdditionalSig { get; }

        String DispenseSupervisorName { get; }

        String DispenseDataEntererName { get; }

        String DispenseServiceLocation { get; }

        void OnLanguageChanged(CultureInfo culture);
    }
}
