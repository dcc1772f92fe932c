/*
 * Declares the calls a client makes to the TorsaTro service. Each call takes at most one argument:
 * a data contract from the imported namespace, a Guid or a long. Each call hands its result back
 * directly as a response contract, with no void and no task-based results. Operations that only
 * perform an action share TorsaTroResponseBase as their result type, while queries get their own
 * response contracts.
 */
using Pharmacy.DataContract.TorsaTro;

namespace Infrastructure.Proxy
{
    public interface ITorsaTroServiceSimpleClient
    {
        /// <summary>
        /// Uses the same request contract type as GetUnsubscribeRequest, so one received request
        /// object can be passed to either call.
        /// </summary>
        TorsaTroResponseBase AcknowledgeRequest(TorsaTroNewRequestDataContract request);
        TorsaTroResponseBase AddToFavorites(TorsaTroFavoriteDataContract request);
        TorsaTroResponseBase CloseERar(TorsaTroCloseErarRequestDataContract request);
        TorsaTroResponseBase DeclineRequestPrescription(TorsaTroDeclineDataContract request);
        /// <summary>
        /// Identifies its target by a bare Guid rather than a request contract.
        /// </summary>
        TorsaTroResponseBase DeletePatientPreAuthorization(System.Guid request);
        TorsaTroResponseBase ExpireRequestPrescription(TorsaTroExpireRequestDataContract request);
        /// <summary>
        /// Takes no argument, so whatever selects the authorization returned is left to the
        /// implementation.
        /// </summary>
        TorsaTroAuthorizationDataContract GetAuthorization();
        TorsaTroGetERarResponseDataContract GetERar(TorsaTroGetErarRequestDataContract request);
        TorsaTroGetFileTokenByFileOIDResponseDataContract GetFileTokenByFileOID(TorsaTroGetFileTokenByFileOIDRequestDataContract request);
        TorsaTroNewRequestsDataContract GetNewRequest();
        TorsaTroGetPmsPrescriptionsResponseDataContract GetPmsPrescriptions(TorsaTroGetPmsPrescriptionsRequestDataContract request);
        /// <summary>
        /// Looks up a single request by a long value, unlike the other Get calls, which take
        /// contracts or nothing.
        /// </summary>
        TorsaTroGetRequestResponseDataContract GetRequest(long request);
        TorsaTroNewRequestUnsubscribeDataContract GetUnsubscribeRequest(TorsaTroNewRequestDataContract request);
        TorsaTroListDocumentResponseDataContract ListDocument(TorsaTroListDocumentRequestDataContract request);
        TorsaTroListERarResponseDataContract ListERar(TorsaTroListERarRequestDataContract request);
        TorsaTroListERarPrescriptionResponseDataContract ListERarByPrescription(TorsaTroListERarByPrescriptionRequestDataContract request);
        /// <summary>
        /// Returns the same contract type as SearchHealthProvider, so the same code can read
        /// favorites and search results.
        /// </summary>
        TorsaTroSearchHealthProviderResponseDataContract ListFavorites();
        TorsaTroListPendingRxRequestResponseDataContract ListPendingRxRequest();
        TorsaTroListPhysiciansResponseDataContract ListPhysicians(TorsaTroListPhysiciansRequestDataContract request);
        TorsaTroListTransactionsCountResponseDataContract ListTransactionsCount(TorsaTroListTransactionsCountRequestDataContract request);
        /// <summary>
        /// The four Publish calls take no input and report only through the base response.
        /// </summary>
        TorsaTroResponseBase PublishPendingDocumentsNotification();
        TorsaTroResponseBase PublishPendingErarsNotification();
        TorsaTroResponseBase PublishPendingPreAuthorizedRefillsNotification();
        TorsaTroResponseBase PublishPendingRxRequestsNotification();
        TorsaTroResponseBase RemoveFromFavorites(TorsaTroFavoriteDataContract request);
        TorsaTroSearchHealthProviderResponseDataContract SearchHealthProvider(TorsaTroSearchHealthProviderDataContract request);
        TorsaTroSearchPatientEnrollmentResponseDataContract SearchPatientEnrollment(TorsaTroSearchPatientEnrollmentRequestDataContract request);
        TorsaTroResponseBase SendERar(TorsaTroSendErarRequestDataContract request);
        /// <summary>
        /// Takes the common request contract rather than TorsaTroNewRequestDataContract.
        /// </summary>
        TorsaTroResponseBase SendReadyToPickup(TorsaTroNewRequestCommonDataContract request);
        TorsaTroUpdateDocumentResponseDataContract UpdateDocument(TorsaTroUpdateDocumentRequestDataContract request);
        TorsaTroValidatePatientEnrollmentResponseDataContract ValidatePatientEnrollment(TorsaTroValidatePatientEnrollmentRequestDataContract request);
        TorsaTroValidateRenewalResponseDataContract ValidateRenewalRequest(TorsaTroValidateRenewalRequestDataContract request);
    }
}
