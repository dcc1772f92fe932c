using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.TorsaTro;
using System;
using System.ServiceModel;
using Infrastructure.DataContract.Error;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The operations of the TorsaTro service, as its client calls them on its channel.
    /// Each declares ValidationJalsavanError as its typed fault.
    /// </summary>
    [ServiceContract]
    public interface ITorsaTroService : IRequestResponseService
    {
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> AcknowledgeRequest(Request<TorsaTroNewRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> AddToFavorites(Request<TorsaTroFavoriteDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> CloseERar(Request<TorsaTroCloseErarRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> DeclineRequestPrescription(Request<TorsaTroDeclineDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> DeletePatientPreAuthorization(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> ExpireRequestPrescription(Request<TorsaTroExpireRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroAuthorizationDataContract> GetAuthorization(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroGetERarResponseDataContract> GetERar(Request<TorsaTroGetErarRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroGetFileTokenByFileOIDResponseDataContract> GetFileTokenByFileOID(Request<TorsaTroGetFileTokenByFileOIDRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroNewRequestsDataContract> GetNewRequest(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroGetPmsPrescriptionsResponseDataContract> GetPmsPrescriptions(Request<TorsaTroGetPmsPrescriptionsRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroGetRequestResponseDataContract> GetRequest(Request<long> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroNewRequestUnsubscribeDataContract> GetUnsubscribeRequest(Request<TorsaTroNewRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroListDocumentResponseDataContract> ListDocument(Request<TorsaTroListDocumentRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroListERarResponseDataContract> ListERar(Request<TorsaTroListERarRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroListERarPrescriptionResponseDataContract> ListERarByPrescription(Request<TorsaTroListERarByPrescriptionRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroSearchHealthProviderResponseDataContract> ListFavorites(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroListPendingRxRequestResponseDataContract> ListPendingRxRequest(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroListPhysiciansResponseDataContract> ListPhysicians(Request<TorsaTroListPhysiciansRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroListTransactionsCountResponseDataContract> ListTransactionsCount(Request<TorsaTroListTransactionsCountRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> PublishPendingDocumentsNotification(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> PublishPendingErarsNotification(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> PublishPendingPreAuthorizedRefillsNotification(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> PublishPendingRxRequestsNotification(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> RemoveFromFavorites(Request<TorsaTroFavoriteDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroSearchHealthProviderResponseDataContract> SearchHealthProvider(Request<TorsaTroSearchHealthProviderDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroSearchPatientEnrollmentResponseDataContract> SearchPatientEnrollment(Request<TorsaTroSearchPatientEnrollmentRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> SendERar(Request<TorsaTroSendErarRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroResponseBase> SendReadyToPickup(Request<TorsaTroNewRequestCommonDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroUpdateDocumentResponseDataContract> UpdateDocument(Request<TorsaTroUpdateDocumentRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroValidatePatientEnrollmentResponseDataContract> ValidatePatientEnrollment(Request<TorsaTroValidatePatientEnrollmentRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TorsaTroValidateRenewalResponseDataContract> ValidateRenewalRequest(Request<TorsaTroValidateRenewalRequestDataContract> request);
    }
}

