/*
 * Specifies the dispensing-option grid view model, which persists an array of clinical-information
 * items. It is loaded in one call with the items, compliance-pack flags and preparation-fee
 * details. It also offers add, save, cancel, option lookup by data contract and an
 * externally-prepared toggle.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Persistence;
namespace Pharmacy.Presentation.Container.Interface
{
    public interface IDispensingOptionGridViewModel : IContainerViewModel, IPersistenceService<ClinicalInformationItemDataContract[]>
    {
        CompliancePackTypeModel SelectedCompliancePackType { get; }

        /// <summary>
        /// The patient-level items are passed apart from the current items, and both the fee and
        /// its fee type are nullable, so null is a valid argument for either.
        /// </summary>
        void SetCurrentClinicalInformation(ClinicalInformationItemDataContract[] clinicalInformationItems
            , bool includeInCompliancePack
            , bool excludeInCompliancePack
            , bool isDispensingOptionSourceFromPrescription
            , ClinicalInformationItemDataContract[] patientClinicalInformationItems
            , bool isCompliancePackPreparationFeeAtPatientFile
            , decimal? compliancePackPreparationFee
            , CompliancePackPreparationFeeType? compliancePackPreparationFeeType);
        void DoAddCustomizedOptions();

        void DoSave(ClinicalInformationItemDataContract[] contracts, bool isNewOne);
        void DoCancel();
        DispensingOptionDataContract GetDispensingOption(DataContractBase itemCode);
        void SetExternallyPrepared(bool isExternallyPrepared);
    }
}
