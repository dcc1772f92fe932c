/*
 * Declares the client WCF contract for the remote ProfessionalService. Each method is one
 * request-reply exchange selected by its Action header, with the single argument as the body and
 * the return value read from the reply. Most Actions use the ProfessionalService path under the
 * contract namespace. The last two carry PharmacyCommerceService paths under other prefixes and
 * are routed purely by those literal strings. None sets IsOneWay, so void calls also block until
 * the service replies.
 */
using System;
using System.ServiceModel;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// The Name attribute exposes this contract as ProfessionalService, which is also the path
    /// segment in most of the Actions.
    /// </summary>
    [ServiceContract(Name = "ProfessionalService",
        Namespace = "http://Pharmacy.Services.Contract")]
    public interface IProfessionalServiceSimpleClient
    {
        /// <summary>
        /// Among the image calls, AddAttachedImages and DetachImages share
        /// ProfessionalServiceAttachedImagesDataContract, and the multi-service variant takes a
        /// list contract instead.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/ReadAttachedImages",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/ReadAttachedImagesResponse")]
        FileInfoDataContract[] ReadAttachedImages(ReadAttachedImageParameterDataContract request);

        /// <summary>
        /// Returns a bool, unlike the void DetachImages, so the caller gets an explicit success
        /// value in the reply.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/AddAttachedImages",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/AddAttachedImagesResponse")]
        bool AddAttachedImages(ProfessionalServiceAttachedImagesDataContract request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/AddAttachedImagesToMultipleProfessionalServices",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/AddAttachedImagesToMultipleProfessionalServicesResponse")]
        bool AddAttachedImagesToMultipleProfessionalServices(ProfessionalServiceAttachedImagesDataContractList request);

        /// <summary>
        /// Create hands back a full ProfessionalServiceDataContract, while Update returns only a
        /// Guid; read and delete are keyed by a Guid named uniqueId, and that name is part of the
        /// message body.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/CreateProfessionalService",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/CreateProfessionalServiceResponse")]
        ProfessionalServiceDataContract CreateProfessionalService(ProfessionalServiceDataContract request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/DeleteProfessionalService",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/DeleteProfessionalServiceResponse")]
        void DeleteProfessionalService(Guid uniqueId);

        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/DetachImages",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/DetachImagesResponse")]
        void DetachImages(ProfessionalServiceAttachedImagesDataContract request);

        /// <summary>
        /// Takes the PrescriptionServiceDataContract from the prescription contracts, so an
        /// instance used with the prescription service can be sent here unchanged.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/GetDrugUtilizationReviewAlerts",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/GetDrugUtilizationReviewAlertsResponse")]
        DURAlertsInfoContract GetDrugUtilizationReviewAlerts(PrescriptionServiceDataContract request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/GetProfessionalServiceInput",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/GetProfessionalServiceInputResponse")]
        ProfessionalServiceInputDataContract GetProfessionalServiceInput(ProfessionalServiceInputParamDataContract request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/GetProfessionalServices",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/GetProfessionalServicesResponse")]
        ProfessionalServicesDataContract GetProfessionalServices(GetProfessionalServicesDataContract request);

        /// <summary>
        /// The int count for the Guid named uniqueId is the only content of the reply.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/GetProfessionalServicesCount",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/GetProfessionalServicesCountResponse")]
        int GetProfessionalServicesCount(Guid uniqueId);

        /// <summary>
        /// The three review requests differ only in their request contracts and all return
        /// DURDataContract, so callers can handle results the same way whichever review was asked
        /// for.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/RequestCompleteDrugUtilizationReview",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/RequestCompleteDrugUtilizationReviewResponse")]
        DURDataContract RequestCompleteDrugUtilizationReview(CompleteDURRequestDataContract request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/RequestCustomDrugUtilizationReview",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/RequestCustomDrugUtilizationReviewResponse")]
        DURDataContract RequestCustomDrugUtilizationReview(DURRequestDataContract request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/RequestPartialDrugUtilizationReview",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/RequestPartialDrugUtilizationReviewResponse")]
        DURDataContract RequestPartialDrugUtilizationReview(PartialDURRequestDataContract request);

        /// <summary>
        /// The SessionKeyType value travels as the body part named request, and the key comes back
        /// inside a contract rather than as a raw value.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/GetRxVigilanceSessionKey",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/GetRxVigilanceSessionKeyResponse")]
        SessionKeyDataContract GetRxVigilanceSessionKey(SessionKeyType request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/ReadProfessionalService",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/ReadProfessionalServiceResponse")]
        ProfessionalServiceDataContract ReadProfessionalService(Guid uniqueId);

        [OperationContract(Action="http://Pharmacy.Services.Contract/ProfessionalService/UpdateProfessionalService",
            ReplyAction="http://Pharmacy.Services.Contract/ProfessionalService/UpdateProfessionalServiceResponse")]
        Guid UpdateProfessionalService(ProfessionalServiceDataContract request);

        /// <summary>
        /// This Action sits under Infrastructure.Services.Contract/PharmacyCommerceService although
        /// it is declared on this ProfessionalService contract; the endpoint must accept that exact
        /// Action, or the call fails with an action-not-supported fault.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/CheckIsVigilanceOffline",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/CheckIsVigilanceOfflineResponse")]
        bool CheckIsVigilanceOffline();

        /// <summary>
        /// This Action uses yet another prefix, Vigilance.Services.Contract, and the MonographDIN
        /// argument travels as the request part.
        /// </summary>
        [OperationContract(Action="http://Vigilance.Services.Contract/PharmacyCommerceService/GetMonographCount",
            ReplyAction="http://Vigilance.Services.Contract/PharmacyCommerceService/GetMonographCountResponse")]
        MonographCountResultDataContract GetMonographCount(MonographDIN request);
    }
}
