using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;
using System.ServiceModel;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Defines the DIS Service interface with methods used to query DIS established connections
	/// </summary>
	[ServiceContract]
	[Binding(BindingAttribute.BindingType.CyvivexServiceBinding)]
	public interface IDisService : IRequestResponseService
	{
		/// <summary>
		/// Executes a DIS Patient Query to perform patient search
		/// </summary>
		/// <param name="request">Search criteria represented by message contract</param>
		/// <returns>Patient DIS search list</returns>
		[OperationContract]
		Response<DisQueryResponse<List<PatientDisSearchResultDataContract>>> PatientQuery(Request<DisPatientSearchRequestDataContract> request);

		/// <summary>
		/// Executes a patient demographic query
		/// </summary>
		/// <param name="request">Search criteria represented by message contract</param>
		/// <returns>Patient DIS search list</returns>
		[OperationContract]
		Response<DisQueryResponse<PatientDisSearchResultDataContract>> PatientDemographicQuery(Request<DisPatientDemographicSearchRequestDataContract> request);

		/// <summary>
		/// Executes a DIS prescription detail query to perform prescription detail search
		/// </summary>
		/// <param name="request">The request message containing a service location requested for DIS prescription results</param>
		/// <returns>A prescription detail record</returns>
		[OperationContract]
		Response<DisQueryResponse<DisPrescriptionDetailResponseDataContract>> GetOriginalPrescription(Request<PrescriptionServiceDataContract> request);

		/// <summary>
		/// Executes a DIS medical condition history query to perform medical condition search
		/// </summary>
		/// <param name="request">Search criteria represented by message contract</param>
		/// <returns>Medical condition DIS response list</returns>
		[OperationContract]
		Response<DisQueryResponse<DisMedicalConditionHistoryDataContract>> MedicalConditionHistoryQuery(Request<DisMedicalConditionHistoryDataContract> request);

		/// <summary>
		/// Executes a DIS allergy and intolerance history query
		/// </summary>
		/// <param name="request">Search criteria represented by message contract</param>
		/// <returns>Allergy and intolerance DIS response list</returns>
		[OperationContract]
		Response<DisQueryResponse<DisClinicalProblemHistoryDataContract>> AllergyIntoleranceHistoryQuery(Request<DisClinicalProblemHistoryDataContract> request);

		/// <summary>
		/// Executes a request for a full DIS profile
		/// </summary>
		/// <param name="request">Message contract containing the service location for DIS prescription results</param>
		/// <returns>A full DIS profile message</returns>
		[OperationContract]
		Response<DisQueryResponse<DisProfileDataContract>> ReadFullProfile(Request<DataContractBase> request);

		/// <summary>
		/// Executes a request to get DIS service location summaries where available
		/// </summary>
		/// <param name="request">Search criteria represented by message contract</param>
		/// <returns>Service location summaries</returns>
		[OperationContract]
		Response<DisQueryResponse<DisServiceLocationSummaryResponseDataContract>> GetServiceLocationSummary(Request<DisSearchMatchLocationDataContract> request);

		/// <summary>
		/// Executes a request to get DIS service location detail where available
		/// </summary>
		/// <param name="request">Search criteria represented by message contract</param>
		/// <returns>Service location detail</returns>
		[OperationContract]
		Response<DisQueryResponse<DisServiceLocationDetailResponseDataContract>> GetServiceLocationDetail(Request<DisSearchMatchLocationDetailDataContract> request);

		/// <summary>
		/// Executes a request to get DIS provider detail
		/// </summary>
		/// <param name="requestDataContract">Search criteria represented by message contract</param>
		/// <returns>Provider detail</returns>
		[OperationContract]
		Response<DisQueryResponse<DisProviderDetailResponseDataContract>> GetProviderDetail(Request<DisProviderDetailRequestDataContract> requestDataContract);

		/// <summary>
		/// Queues the processing of all Dispense records associated with facilities of a DIS (Connection Endpoint) type.
		/// </summary>
		/// <returns>The current number of dispenses queued.</returns>
		[OperationContract]
		Response<int> QueueAllDispenses(Request<DataContractBase> request);

		/// <summary>
		/// Invalidates patient safety profile so that they can be recalculated.
		/// </summary>
		/// <param name="request">Patient profile is required.</param>
		/// <returns>Empty message.</returns>
		[OperationContract]
		Response<EmptyDataContract> InvalidatePatientProfile(Request<DataContractBase> request);

		/// <summary>
		/// Sets the DIS Endpoint Credential for the given EndpointId in the message.
		/// </summary>
		/// <param name="request">DIS Credentials.</param>
		/// <returns>Empty response.</returns>
		[OperationContract]
		Response<EmptyDataContract> SetCredential(Request<DisCredential> request);

		/// <summary>
		/// Retrieves the stage of credentials for the given endpoint ID in the request message
		/// </summary>
		/// <param name="request">Request containing EndpointId</param>
		/// <returns>The credential stage</returns>
		[OperationContract]
		Response<DisAuthenticationStage> GetCredentialStage(Request<EmptyDataContract> request);

		/// <summary>
		/// Send request to change password
		/// </summary>
		/// <param name="request">Details containing new password and timestamp of previous request</param>
		/// <returns>Information about request success including error message</returns>
		[OperationContract]
		Response<DisResponse> ChangePassword(Request<DisChangePasswordDataContract> request);

		/// <summary>
		/// Reads common request information, such as the cache store key being used in the DIS response queue
		/// </summary>
		/// <param name="request">The request</param>
		/// <returns>The common request information</returns>
		[OperationContract]
		Response<DisCommonRequestInformationDataContract> ReadDisCommonRequestInformation(Request<ReadDisCommonRequestInformation> request);
	}
}
