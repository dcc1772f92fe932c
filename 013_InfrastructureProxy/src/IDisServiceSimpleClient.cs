using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface IDisServiceSimpleClient
    {
        /// <summary>
        /// A method to return a list of allergies or intolleranc based on a the following:
        /// 
        ///  NameOfClinicalHistoryRecordType (AllergyAndIntolerance, Deprecated)
        ///  File number 
        ///  Start Date 
        ///  End Date
        /// 
        /// Optional Parameters:
        /// 
        ///  ParticipantIdOrdered
        ///  ParticipantIdDispensed
        /// </summary>
        /// <param name="request">DataContract for the parameters used to search for Allergies or Intolerances</param>
        /// <returns>Allergy Result</returns>
        DisQueryResponse<DisClinicalProblemHistoryDataContract> AllergyIntoleranceHistoryQuery(DisClinicalProblemHistoryDataContract request);

        /// <summary>
        /// A method to change the password within DIS.  Intended to be used when the DIS Stage "Change Password" is reached
        /// </summary>
        /// <param name="request">DataContract defining the input parameters needed to change the password</param>
        /// <returns>Response that may contains detailed information</returns>
        DisResponse ChangePassword(DisChangePasswordDataContract request);

        /// <summary>
        /// A method to indicate if changes should be made to the pharmacies credentialing, or if authentication has occured.
        /// </summary>
        DisAuthenticationStage GetCredentialStage();

        /// <summary>
        /// A method to retrieve the original prescription at the dispensing pharmacy.  This method requires a PrescriptionNumber and RefillNumber.
        /// </summary>
        /// <param name="request">Datacontract defining the input parameters</param>
        /// <returns>Response which contains the output of this method</returns>
        DisQueryResponse<DisPrescriptionDetailResponseDataContract> GetOriginalPrescription(PrescriptionServiceDataContract request);

        /// <summary>
        /// A method that returns information about a pharmacy provider.
        /// </summary>
        /// <param name="request">The DataContract defining the input parameter for this method</param>
        /// <returns>The DataContract defining the output parameter for this method</returns>
        DisQueryResponse<DisProviderDetailResponseDataContract> GetProviderDetail(DisProviderDetailRequestDataContract request);

        /// <summary>
        /// A method that will return the detail information of a specific dispensing service location.
        /// </summary>
        /// <param name="request">The DataContract defining the input parameter for this method</param>
        /// <returns>The DataContract defining the output parameter for this method</returns>
        DisQueryResponse<DisServiceLocationDetailResponseDataContract> GetServiceLocationDetail(DisSearchMatchLocationDetailDataContract request);

        /// <summary>
        /// A method that will return the summary information of servce locations.
        /// </summary>
        /// <param name="request">The DataContract defining the input parameter for this method</param>
        /// <returns>The DataContract defining the output parameter for this method</returns>
        DisQueryResponse<DisServiceLocationSummaryResponseDataContract> GetServiceLocationSummary(DisSearchMatchLocationDataContract request);

        /// <summary>
        /// A method to invalidate the DIS profile for a specific patient
        /// </summary>
        /// <param name="uniqueId">Patient unique numerical identifier</param>
        void InvalidatePatientProfile(Guid uniqueId);

        /// <summary>
        /// A method to perform a query for a patient's medical condition history
        /// </summary>
        /// <param name="request">Datacontract defining the input parameters</param>
        /// <returns>Response which contains the output of this method</returns>
        DisQueryResponse<DisMedicalConditionHistoryDataContract> MedicalConditionHistoryQuery(DisMedicalConditionHistoryDataContract request);

        /// <summary>
        /// A method to perform a patient query on the DIS based on provided demographic information.
        /// </summary>
        /// <param name="request">A DatContract containing the demographic information for a specific patient</param>
        /// <returns>A list of patients that meet the input criteria.</returns>
        DisQueryResponse<PatientDisSearchResultDataContract> PatientDemographicQuery(DisPatientDemographicSearchRequestDataContract request);

        /// <summary>
        /// A method to perform a patient query on the DIS.
        /// </summary>
        /// <param name="request">A DatContract containing the input parameters for the query</param>
        /// <returns>A list of patients that meet the input criteria.</returns>
        DisQueryResponse<List<PatientDisSearchResultDataContract>> PatientQuery(DisPatientSearchRequestDataContract request);

        /// <summary>
        /// A method that will queue all dispenses to the Message Queue.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns>Count of how many messages were queued</returns>
        int QueueAllDispenses(Guid uniqueId);

        /// <summary>
        /// A method that will return common information shown in the DIS Common Request Information, such as rate limit and licensing.
        /// </summary>
        /// <param name="request">The DataContract defining the input parameter for this method</param>
        /// <returns>The DataContract defining the output parameter for this method</returns>
        DisCommonRequestInformationDataContract ReadDisCommonRequestInformation(ReadDisCommonRequestInformation request);

        /// <summary>
        /// A method to read the full DIS profile for a specific patient
        /// </summary>
        /// <param name="uniqueId">unique numeric identifier for the patient</param>
        /// <returns>Full DIS profile for the patient</returns>
        DisQueryResponse<DisProfileDataContract> ReadFullProfile(Guid uniqueId);

        /// <summary>
        /// Sets the pharmacy's credential for the DIS services.
        /// </summary>
        /// <param name="request">The request.</param>
        void SetCredential(DisCredential request);
    }
}
