/*
 * Patient search across linked pharmacies. It finds linked members, then searches patients, reads
 * a patient's summary and detail, lists external providers, and reads prescription files. Each
 * call answers through a success callback.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.USS;
using Pharmacy.DataContract.USS;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    /// <summary>
    /// Searches for patients and their files in linked pharmacies. Each call takes an optional
    /// exceptionCallback that receives service faults of type UssJalsavanError.
    /// </summary>
    public interface IPatientSearchLinkedPharmaciesController
    {
        /// <summary>
        /// Returns the linked members matching the parameters; their results feed the patient
        /// searches below.
        /// </summary>
        void SearchLinkedPharmacies(LinkedMembersSearchParamDataContract param, Action<LinkedMembersSearchResultsDataContract> callback, Action<FaultException<UssJalsavanError>> exceptionCallback = null);
        void SearchPatient(PatientSearchParamDataContract param, Action<PatientSearchResultsDataContract> callback, Action<FaultException<UssJalsavanError>> exceptionCallback = null);
        /// <summary>
        /// GetPatientSummary and GetPatientDetail take separate parameter types and return separate
        /// result types.
        /// </summary>
        void GetPatientSummary(GetPatientParamDataContract param, Action<GetPatientSummaryResultDataContract> callback, Action<FaultException<UssJalsavanError>> exceptionCallback = null);
        void GetPatientDetail(GetPatientDetailParamDataContract param, Action<GetPatientDetailResultDataContract> callback, Action<FaultException<UssJalsavanError>> exceptionCallback = null); 
        /// <summary>
        /// Takes no search parameter and returns the full external provider result.
        /// </summary>
        void GetExternalProviders(Action<GetExternalProvidersResultDataContract> callback, Action<FaultException<UssJalsavanError>> exceptionCallback = null);
        void GetPrescriptionFiles(GetPrescriptionFilesParamDataContract param, Action<GetPrescriptionFilesResultDataContract> callback, Action<FaultException<UssJalsavanError>> exceptionCallback = null);
    }
}
