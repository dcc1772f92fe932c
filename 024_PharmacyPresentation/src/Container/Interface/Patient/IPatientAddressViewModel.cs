/*
 * Describes the patient address view model, which persists an AddressDataContract. It can be
 * filled from an address with an optional type or from a DIS profile with its patient. It can
 * compare home and EHR addresses, be refreshed from a list of patient differences, or be cleared,
 * and it holds the patient demographic view model.
 */
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Infrastructure.DataContract.Address;
using Pharmacy.DataContract.DIS;
using System.Collections.Generic;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientAddressViewModel : IContainerViewModel, IPersistenceService<AddressDataContract>
    {
        void SetPatientAddressData(AddressDataContract address, AddressType? addressType);
        void SetPatientEhrAddressData(DisProfileDataContract disProfile, PatientDataContract patient);

        void CompareHomeEhrAddresses(PatientDataContract patient);

        /// <summary>
        /// The refresh flag is a nullable bool, so callers may pass null as well as true or false.
        /// </summary>
        void RefreshPatientAddress(List<PatientCompare> patientDifferences, bool? refreshRequiredFields);
        
        void ClearPatientAddress();

        IPatientDetailDemographicViewModel PatientDetailDemographicViewModel { get; set; }
        
    }
}
