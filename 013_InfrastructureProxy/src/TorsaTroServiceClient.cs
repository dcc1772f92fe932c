namespace Infrastructure.Proxy
{
    using System;
    using Infrastructure.Common.Interfaces;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;
    using Pharmacy.DataContract.TorsaTro;

    /// <summary>
    /// Each operation below hands its channel method and request to the inherited Execute, so
    /// credentials and call handling stay in one place. A new operation should follow the same
    /// pattern rather than call this.Channel directly.
    /// </summary>
    internal class TorsaTroServiceClient : CredentialChannel<ITorsaTroServiceClientChannel>, IEndPointAddress, ITorsaTroService, IRequestResponseService
    {
        /// <summary>
        /// Both dependencies go straight to the base channel. The call manager comes as a factory,
        /// so the base class decides when to create it.
        /// </summary>
        public TorsaTroServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential) :
            base(serviceCallManagerFactory, serviceCredential)
        {
        }
        
        /// <summary>
        /// Gets or sets the  TorsaTro end point address
        /// </summary>
        public System.ServiceModel.EndpointAddress EndPointAddress
        {
            get 
            {     
                 // Reads the address from the inherited endpoint, so the value returned is
                 // whatever the base channel will use for calls.
                 return base.Endpoint.Address;
            }

            set 
            {          
                 // Replaces the address on the shared endpoint, which affects every operation in
                 // this client. In WCF, a channel that has already been created keeps the address
                 // it was created with, so set this before the first call.
                 base.Endpoint.Address = value;
            }
        }

        /// <summary>
        /// Acknowledges the request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> AcknowledgeRequest(Request<TorsaTroNewRequestDataContract> request)
        {
            // The generic arguments must match the request and response types of the channel
            // operation exactly. Otherwise the method group will not convert and the code will not
            // compile.
            return this.Execute<Request<TorsaTroNewRequestDataContract>, Response<TorsaTroResponseBase>>(this.Channel.AcknowledgeRequest, request);
        }

        /// <summary>
        /// Adds to favorites.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> AddToFavorites(Request<TorsaTroFavoriteDataContract> request)
        {
            return this.Execute<Request<TorsaTroFavoriteDataContract>, Response<TorsaTroResponseBase>>(this.Channel.AddToFavorites, request);
        }
        
        /// <summary>
        /// closes the erar.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> CloseERar(Request<TorsaTroCloseErarRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroCloseErarRequestDataContract>, Response<TorsaTroResponseBase>>(this.Channel.CloseERar, request);
        }
        
        /// <summary>
        /// Declines the request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> DeclineRequestPrescription(Request<TorsaTroDeclineDataContract> request)
        {
            return this.Execute<Request<TorsaTroDeclineDataContract>, Response<TorsaTroResponseBase>>(this.Channel.DeclineRequestPrescription, request);
        }
        
        /// <summary>
        /// Deletes the patient pre authorization.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> DeletePatientPreAuthorization(Request<Guid> request)
        {
            // The request carries only a Guid, unlike most operations here, which take a dedicated
            // request contract.
            return this.Execute<Request<Guid>, Response<TorsaTroResponseBase>>(this.Channel.DeletePatientPreAuthorization, request);
        }

        /// <summary>
        /// Expires the request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> ExpireRequestPrescription(Request<TorsaTroExpireRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroExpireRequestDataContract>, Response<TorsaTroResponseBase>>(this.Channel.ExpireRequestPrescription, request);
        }

        /// <summary>
        /// Gets the authorization.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroAuthorizationDataContract}" />.</returns>
        public Response<TorsaTroAuthorizationDataContract> GetAuthorization(Request<EmptyDataContract> request)
        {
            // EmptyDataContract is used where the operation needs no input beyond what the Request
            // wrapper itself carries. The same applies to the other parameterless-looking calls
            // below.
            return this.Execute<Request<EmptyDataContract>, Response<TorsaTroAuthorizationDataContract>>(this.Channel.GetAuthorization, request);
        }

        /// <summary>
        /// Gets the erar.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroGetERarResponseDataContract}" />.</returns>
        public Response<TorsaTroGetERarResponseDataContract> GetERar(Request<TorsaTroGetErarRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroGetErarRequestDataContract>, Response<TorsaTroGetERarResponseDataContract>>(this.Channel.GetERar, request);
        }

        /// <summary>
        /// Gets the file token by file oid.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroGetFileTokenByFileOIDResponseDataContract}" />.</returns>
        public Response<TorsaTroGetFileTokenByFileOIDResponseDataContract> GetFileTokenByFileOID(Request<TorsaTroGetFileTokenByFileOIDRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroGetFileTokenByFileOIDRequestDataContract>, Response<TorsaTroGetFileTokenByFileOIDResponseDataContract>>(this.Channel.GetFileTokenByFileOID, request);
        }

        /// <summary>
        /// Gets the new requests.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroNewRequestsDataContract}" />.</returns>
        public Response<TorsaTroNewRequestsDataContract> GetNewRequest(Request<EmptyDataContract> request)
        {
            return this.Execute<Request<EmptyDataContract>, Response<TorsaTroNewRequestsDataContract>>(this.Channel.GetNewRequest, request);
        }

        /// <summary>
        /// Gets the pms prescriptions.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroGetPmsPrescriptionsResponseDataContract}" />.</returns>
        public Response<TorsaTroGetPmsPrescriptionsResponseDataContract> GetPmsPrescriptions(Request<TorsaTroGetPmsPrescriptionsRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroGetPmsPrescriptionsRequestDataContract>, Response<TorsaTroGetPmsPrescriptionsResponseDataContract>>(this.Channel.GetPmsPrescriptions, request);
        }

        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroGetRequestResponseDataContract}" />.</returns>
        public Response<TorsaTroGetRequestResponseDataContract> GetRequest(Request<long> request)
        {
            // The request here is keyed by a long, while pre-authorisation deletion uses a Guid.
            // Pass the identifier type the channel operation declares.
            return this.Execute<Request<long>, Response<TorsaTroGetRequestResponseDataContract>>(this.Channel.GetRequest, request);
        }
        
        /// <summary>
        /// Gets the unsubscribe request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroNewRequestUnsubscribeDataContract}" />.</returns>
        public Response<TorsaTroNewRequestUnsubscribeDataContract> GetUnsubscribeRequest(Request<TorsaTroNewRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroNewRequestDataContract>, Response<TorsaTroNewRequestUnsubscribeDataContract>>(this.Channel.GetUnsubscribeRequest, request);
        }

        /// <summary>
        /// Lists the document.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroListDocumentResponseDataContract}" />.</returns>
        public Response<TorsaTroListDocumentResponseDataContract> ListDocument(Request<TorsaTroListDocumentRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroListDocumentRequestDataContract>, Response<TorsaTroListDocumentResponseDataContract>>(this.Channel.ListDocument, request);
        }

        /// <summary>
        /// Lists the ERar.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroListERarResponseDataContract}" />.</returns>
        public Response<TorsaTroListERarResponseDataContract> ListERar(Request<TorsaTroListERarRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroListERarRequestDataContract>, Response<TorsaTroListERarResponseDataContract>>(this.Channel.ListERar, request);
        }

        /// <summary>
        /// Lists the ERar by prescription.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroListERarPrescriptionResponseDataContract}" />.</returns>
        public Response<TorsaTroListERarPrescriptionResponseDataContract> ListERarByPrescription(Request<TorsaTroListERarByPrescriptionRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroListERarByPrescriptionRequestDataContract>, Response<TorsaTroListERarPrescriptionResponseDataContract>>(this.Channel.ListERarByPrescription, request);
        }

        /// <summary>
        /// Lists the favorites.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroSearchHealthProviderResponseDataContract}" />.</returns>
        public Response<TorsaTroSearchHealthProviderResponseDataContract> ListFavorites(Request<EmptyDataContract> request)
        {
            // Favourites are returned in the same response shape as a provider search, so callers
            // can treat both results the same way.
            return this.Execute<Request<EmptyDataContract>, Response<TorsaTroSearchHealthProviderResponseDataContract>>(this.Channel.ListFavorites, request);
        }

        /// <summary>
        /// Lists the pending rx request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroListPendingRxRequestResponseDataContract}" />.</returns>
        public Response<TorsaTroListPendingRxRequestResponseDataContract> ListPendingRxRequest(Request<EmptyDataContract> request)
        {
            return this.Execute<Request<EmptyDataContract>, Response<TorsaTroListPendingRxRequestResponseDataContract>>(this.Channel.ListPendingRxRequest, request);
        }

        /// <summary>
        /// Lists the physicians.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroListPhysiciansResponseDataContract}" />.</returns>
        public Response<TorsaTroListPhysiciansResponseDataContract> ListPhysicians(Request<TorsaTroListPhysiciansRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroListPhysiciansRequestDataContract>, Response<TorsaTroListPhysiciansResponseDataContract>>(this.Channel.ListPhysicians, request);
        }

        /// <summary>
        /// Lists the transactions count.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroListTransactionsCountResponseDataContract}" />.</returns>
        public Response<TorsaTroListTransactionsCountResponseDataContract> ListTransactionsCount(Request<TorsaTroListTransactionsCountRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroListTransactionsCountRequestDataContract>, Response<TorsaTroListTransactionsCountResponseDataContract>>(this.Channel.ListTransactionsCount, request);
        }
        
        /// <summary>
        /// Publishes the pending documents notification.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> PublishPendingDocumentsNotification(Request<EmptyDataContract> request)
        {
            // The Publish operations take no payload and return only the base response. All the
            // outcome information is in that response.
            return this.Execute<Request<EmptyDataContract>, Response<TorsaTroResponseBase>>(this.Channel.PublishPendingDocumentsNotification, request);
        }

        /// <summary>
        /// Publishes the pending erars notification.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> PublishPendingErarsNotification(Request<EmptyDataContract> request)
        {
            return this.Execute<Request<EmptyDataContract>, Response<TorsaTroResponseBase>>(this.Channel.PublishPendingErarsNotification, request);
        }

        /// <summary>
        /// Publishes the pending pre-authorized refills notification.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> PublishPendingPreAuthorizedRefillsNotification(Request<EmptyDataContract> request)
        {
            return this.Execute<Request<EmptyDataContract>, Response<TorsaTroResponseBase>>(this.Channel.PublishPendingPreAuthorizedRefillsNotification, request);
        }

        /// <summary>
        /// Publishes the pending rx requests notification.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> PublishPendingRxRequestsNotification(Request<EmptyDataContract> request)
        {
            return this.Execute<Request<EmptyDataContract>, Response<TorsaTroResponseBase>>(this.Channel.PublishPendingRxRequestsNotification, request);
        }
        
        /// <summary>
        /// Removes from favorites.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> RemoveFromFavorites(Request<TorsaTroFavoriteDataContract> request)
        {
            return this.Execute<Request<TorsaTroFavoriteDataContract>, Response<TorsaTroResponseBase>>(this.Channel.RemoveFromFavorites, request);
        }

        /// <summary>
        /// Searches the health provider.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroSearchHealthProviderResponseDataContract}" />.</returns>
        public Response<TorsaTroSearchHealthProviderResponseDataContract> SearchHealthProvider(Request<TorsaTroSearchHealthProviderDataContract> request)
        {
            return this.Execute<Request<TorsaTroSearchHealthProviderDataContract>, Response<TorsaTroSearchHealthProviderResponseDataContract>>(this.Channel.SearchHealthProvider, request);
        }

        /// <summary>
        /// Searches the patient enrollment.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroSearchPatientEnrollmentResponseDataContract}" />.</returns>
        public Response<TorsaTroSearchPatientEnrollmentResponseDataContract> SearchPatientEnrollment(Request<TorsaTroSearchPatientEnrollmentRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroSearchPatientEnrollmentRequestDataContract>, Response<TorsaTroSearchPatientEnrollmentResponseDataContract>>(this.Channel.SearchPatientEnrollment, request);
        }

        /// <summary>
        /// Sends the erar.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> SendERar(Request<TorsaTroSendErarRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroSendErarRequestDataContract>, Response<TorsaTroResponseBase>>(this.Channel.SendERar, request);
        }

        /// <summary>
        /// Sends the ready to pickup.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroResponseBase}" />.</returns>
        public Response<TorsaTroResponseBase> SendReadyToPickup(Request<TorsaTroNewRequestCommonDataContract> request)
        {
            return this.Execute<Request<TorsaTroNewRequestCommonDataContract>, Response<TorsaTroResponseBase>>(this.Channel.SendReadyToPickup, request);
        }
        
        /// <summary>
        /// Updates the document.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroUpdateDocumentResponseDataContract}" />.</returns>
        public Response<TorsaTroUpdateDocumentResponseDataContract> UpdateDocument(Request<TorsaTroUpdateDocumentRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroUpdateDocumentRequestDataContract>, Response<TorsaTroUpdateDocumentResponseDataContract>>(this.Channel.UpdateDocument, request);
        }

        /// <summary>
        /// Validates the patient enrollment.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroValidatePatientEnrollmentResponseDataContract}" />.</returns>
        public Response<TorsaTroValidatePatientEnrollmentResponseDataContract> ValidatePatientEnrollment(Request<TorsaTroValidatePatientEnrollmentRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroValidatePatientEnrollmentRequestDataContract>, Response<TorsaTroValidatePatientEnrollmentResponseDataContract>>(this.Channel.ValidatePatientEnrollment, request);
        }

        /// <summary>
        /// Validates the renewal request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the response<see cref="Response{TorsaTroValidateRenewalResponseDataContract}" />.</returns>
        public Response<TorsaTroValidateRenewalResponseDataContract> ValidateRenewalRequest(Request<TorsaTroValidateRenewalRequestDataContract> request)
        {
            return this.Execute<Request<TorsaTroValidateRenewalRequestDataContract>, Response<TorsaTroValidateRenewalResponseDataContract>>(this.Channel.ValidateRenewalRequest, request);
        }
    }
}
