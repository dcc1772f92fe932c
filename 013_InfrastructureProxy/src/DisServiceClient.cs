/*
 * Exposes a set of remote operations through one client class, which also implements the
 * IDisService interface. Each public method takes a typed Request, hands it to the inherited
 * Execute helper together with the matching operation on the inherited Channel, and returns the
 * Response that Execute produces unchanged. No method adds logic of its own, so any retry,
 * credential or error behaviour comes from the CredentialChannel base and the service call manager
 * it is built with. The endpoint address can be read or replaced through the IEndPointAddress
 * property.
 */
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Internal, so callers outside this assembly reach it only through IDisService or
    /// IEndPointAddress.
    /// </summary>
    internal class DisServiceClient : CredentialChannel<IDisServiceClientChannel>, IDisService, IEndPointAddress
    {
        /// <summary>
        /// Holds no state of its own: the call-manager factory and the credential provider go
        /// straight to the base, which owns them.
        /// </summary>
        public DisServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }
        /// <summary>
        /// Both get and set go to the Address of the inherited Endpoint, so a new value changes
        /// where later calls are sent.
        /// </summary>
        public System.ServiceModel.EndpointAddress EndPointAddress { get { return this.Endpoint.Address; } set { this.Endpoint.Address = value; } }

        /// <summary>
        /// Every method below has the same shape. The type arguments spell out the request and
        /// response types, which must match the signature of the channel operation passed beside
        /// them. Writing this.Channel.Method reads the Channel property when this wrapper runs, so
        /// the delegate is bound to the channel that is current at that moment.
        /// </summary>
        public Response<DisQueryResponse<DisClinicalProblemHistoryDataContract>> AllergyIntoleranceHistoryQuery(Request<DisClinicalProblemHistoryDataContract> request)
        {
            return this.Execute<Request<DisClinicalProblemHistoryDataContract>, Response<DisQueryResponse<DisClinicalProblemHistoryDataContract>>>(this.Channel.AllergyIntoleranceHistoryQuery, request);
        }

        /// <summary>
        /// The same Execute path serves credential-related operations. That is why password, stage
        /// and credential calls appear next to the data queries.
        /// </summary>
        public Response<DisResponse> ChangePassword(Request<DisChangePasswordDataContract> request)
        {
            return this.Execute<Request<DisChangePasswordDataContract>, Response<DisResponse>>(this.Channel.ChangePassword, request);
        }

        /// <summary>
        /// The call needs no input data, so the request carries an EmptyDataContract.
        /// </summary>
        public Response<DisAuthenticationStage> GetCredentialStage(Request<EmptyDataContract> request)
        {
            return this.Execute<Request<EmptyDataContract>, Response<DisAuthenticationStage>>(this.Channel.GetCredentialStage, request);
        }

        public Response<DisQueryResponse<DisPrescriptionDetailResponseDataContract>> GetOriginalPrescription(Request<PrescriptionServiceDataContract> request)
        {
            return this.Execute<Request<PrescriptionServiceDataContract>, Response<DisQueryResponse<DisPrescriptionDetailResponseDataContract>>>(this.Channel.GetOriginalPrescription, request);
        }

        public Response<DisQueryResponse<DisProviderDetailResponseDataContract>> GetProviderDetail(Request<DisProviderDetailRequestDataContract> request)
        {
            return this.Execute<Request<DisProviderDetailRequestDataContract>, Response<DisQueryResponse<DisProviderDetailResponseDataContract>>>(this.Channel.GetProviderDetail, request);
        }

        public Response<DisQueryResponse<DisServiceLocationDetailResponseDataContract>> GetServiceLocationDetail(Request<DisSearchMatchLocationDetailDataContract> request)
        {
            return this.Execute<Request<DisSearchMatchLocationDetailDataContract>, Response<DisQueryResponse<DisServiceLocationDetailResponseDataContract>>>(this.Channel.GetServiceLocationDetail, request);
        }

        public Response<DisQueryResponse<DisServiceLocationSummaryResponseDataContract>> GetServiceLocationSummary(Request<DisSearchMatchLocationDataContract> request)
        {
            return this.Execute<Request<DisSearchMatchLocationDataContract>, Response<DisQueryResponse<DisServiceLocationSummaryResponseDataContract>>>(this.Channel.GetServiceLocationSummary, request);
        }

        /// <summary>
        /// Takes the DataContractBase request, the same type QueueAllDispenses and ReadFullProfile
        /// use. It returns an EmptyDataContract response, so the result tells the caller only what
        /// the Response wrapper itself carries.
        /// </summary>
        public Response<EmptyDataContract> InvalidatePatientProfile(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<EmptyDataContract>>(this.Channel.InvalidatePatientProfile, request);
        }

        public Response<DisQueryResponse<DisMedicalConditionHistoryDataContract>> MedicalConditionHistoryQuery(Request<DisMedicalConditionHistoryDataContract> request)
        {
            return this.Execute<Request<DisMedicalConditionHistoryDataContract>, Response<DisQueryResponse<DisMedicalConditionHistoryDataContract>>>(this.Channel.MedicalConditionHistoryQuery, request);
        }

        public Response<DisQueryResponse<PatientDisSearchResultDataContract>> PatientDemographicQuery(Request<DisPatientDemographicSearchRequestDataContract> request)
        {
            return this.Execute<Request<DisPatientDemographicSearchRequestDataContract>, Response<DisQueryResponse<PatientDisSearchResultDataContract>>>(this.Channel.PatientDemographicQuery, request);
        }

        /// <summary>
        /// Differs from PatientDemographicQuery: this query's payload is a List of results, while
        /// the demographic query's payload is a single result contract.
        /// </summary>
        public Response<DisQueryResponse<List<PatientDisSearchResultDataContract>>> PatientQuery(Request<DisPatientSearchRequestDataContract> request)
        {
            return this.Execute<Request<DisPatientSearchRequestDataContract>, Response<DisQueryResponse<List<PatientDisSearchResultDataContract>>>>(this.Channel.PatientQuery, request);
        }

        /// <summary>
        /// The response payload is a plain int rather than a data contract. Its meaning is defined
        /// by the service operation.
        /// </summary>
        public Response<int> QueueAllDispenses(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<int>>(this.Channel.QueueAllDispenses, request);
        }

        public Response<DisCommonRequestInformationDataContract> ReadDisCommonRequestInformation(Request<ReadDisCommonRequestInformation> request)
        {
            return this.Execute<Request<ReadDisCommonRequestInformation>, Response<DisCommonRequestInformationDataContract>>(this.Channel.ReadDisCommonRequestInformation, request);
        }

        public Response<DisQueryResponse<DisProfileDataContract>> ReadFullProfile(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<DisQueryResponse<DisProfileDataContract>>>(this.Channel.ReadFullProfile, request);
        }

        /// <summary>
        /// Forwarded through Execute like every other operation, with the DisCredential request
        /// passed on as received.
        /// </summary>
        public Response<EmptyDataContract> SetCredential(Request<DisCredential> request)
        {
            return this.Execute<Request<DisCredential>, Response<EmptyDataContract>>(this.Channel.SetCredential, request);
        }
    }
}
