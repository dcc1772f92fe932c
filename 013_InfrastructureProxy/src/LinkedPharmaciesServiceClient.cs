/*
 * WCF proxy for the linked pharmacies service, taking its Channel, Endpoint and Execute helper
 * from CredentialChannel. Each of the six ILinkedPharmaciesService operations forwards its Request
 * envelope unchanged to the same-named channel operation through Execute and returns the typed
 * Response. Apart from exposing the endpoint address, the class adds no logic of its own and keeps
 * no fields.
 */
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.USS;
using Infrastructure.Interface;
using System;
using System.ServiceModel;
using Pharmacy.DataContract.USS;

namespace Infrastructure.Proxy
{
    internal class LinkedPharmaciesServiceClient : CredentialChannel<ILinkedPharmaciesServiceClientChannel>, IEndPointAddress, ILinkedPharmaciesService, IRequestResponseService
    {
        #region Constructors

        /// <summary>
        /// Both dependencies are handed straight to the base constructor.
        /// </summary>
        public LinkedPharmaciesServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential) : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        #endregion Constructors

        #region IEndPointAddress

        /// <summary>
        /// Reads and writes the address on the endpoint inherited from CredentialChannel.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get { return Endpoint.Address; }
            set { Endpoint.Address = value; }
        }

        #endregion IEndPointAddress

        #region ILinkedPharmaciesService
        /// <summary>
        /// The request carries an EmptyDataContract, since the operation takes no parameters of its
        /// own.
        /// </summary>
        public Response<GetExternalProvidersResultDataContract> GetExternalProviders(Request<EmptyDataContract> request)
        {
            return Execute(Channel.GetExternalProviders, request);
        }
        public Response<GetPatientDetailResultDataContract> GetPatientDetail(Request<GetPatientDetailParamDataContract> request)
        {
            return Execute(Channel.GetPatientDetail, request);
        }
        public Response<GetPatientSummaryResultDataContract> GetPatientSummary(Request<GetPatientParamDataContract> request)
        {
            return Execute(Channel.GetPatientSummary, request);
        }
        public Response<GetPrescriptionFilesResultDataContract> GetPrescriptionFiles(Request<GetPrescriptionFilesParamDataContract> request)
        {
            return Execute(Channel.GetPrescriptionFiles, request);
        }
        /// <summary>
        /// Like every operation here, the search result comes back inside a Response envelope, and
        /// the caller unwraps it.
        /// </summary>
        public Response<LinkedMembersSearchResultsDataContract> SearchLinkedPharmacies(Request<LinkedMembersSearchParamDataContract> request)
        {
            return Execute(Channel.SearchLinkedPharmacies, request);
        }
        public Response<PatientSearchResultsDataContract> SearchPatient(Request<PatientSearchParamDataContract> request)
        {
            return Execute(Channel.SearchPatient, request);
        }
        #endregion ILinkedPharmaciesService


    }
}
