/*
 * Declares the WCF service contract for professional-service records, drug utilization review
 * requests, vigilance session checks and images attached to professional services. Every operation
 * takes its argument wrapped in Request<T> and returns a Response<T>, and each one declares the
 * same fault type, so a client handles errors the same way across all of them.
 */
using System.ServiceModel;

using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Vigilance;

namespace Infrastructure.Interface
{
    /// <summary>
    /// Operation names default to the method names, so renaming a method here changes the wire
    /// contract and breaks existing clients unless an OperationContract Name keeps the old name.
    /// </summary>
    [ServiceContract]
    [Binding(BindingAttribute.BindingType.CyvivexServiceBindingExtremeFields)]
    public interface IProfessionalService : IRequestResponseService
    {
        #region public methods
        /// <summary>
        /// ValidationJalsavanError is the only declared fault, so clients can catch it as a typed
        /// FaultException. Other server exceptions reach them only as general faults.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalServiceDataContract> CreateProfessionalService(Request<ProfessionalServiceDataContract> request);

        /// <summary>
        /// Read, Delete and Count take the base DataContractBase as their argument;
        /// DataContractSerializer can deserialize a derived instance sent in its place only if that
        /// derived type is registered as a known type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalServiceDataContract> ReadProfessionalService(Request<Infrastructure.DataContract.DataContractBase> request);

        /// <summary>
        /// Update returns a DataContractBase rather than the ProfessionalServiceDataContract that
        /// Create and Read return, so callers get the base contract back and must cast it if they
        /// need more.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> UpdateProfessionalService(Request<ProfessionalServiceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeleteProfessionalService(Request<Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalServicesDataContract> GetProfessionalServices(Request<GetProfessionalServicesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalServiceInputDataContract> GetProfessionalServiceInput(Request<ProfessionalServiceInputParamDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<int> GetProfessionalServicesCount(Request<Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SessionKeyDataContract> GetRxVigilanceSessionKey(Request<SessionKeyType> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CheckIsVigilanceOffline(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DURAlertsInfoContract> GetDrugUtilizationReviewAlerts(Request<PrescriptionServiceDataContract> request);

        /// <summary>
        /// The parameter name becomes the element name in the message body, so this one, named
        /// patientDataContract unlike the others, must keep its name for existing clients to keep
        /// matching it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DURDataContract> RequestCompleteDrugUtilizationReview(Request<CompleteDURRequestDataContract> patientDataContract);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DURDataContract> RequestPartialDrugUtilizationReview(Request<PartialDURRequestDataContract> request);

        /// <summary>
        /// The complete, partial and custom review requests each take a different request contract
        /// but share the DURDataContract result type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DURDataContract> RequestCustomDrugUtilizationReview(Request<DURRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<MonographCountResultDataContract> GetMonographCount(Request<MonographDIN> request);

        /// <summary>
        /// Attaching images has a multi-target form and a single-target form, each reporting
        /// success only as Response&lt;bool&gt;; DetachImages takes the same
        /// ProfessionalServiceAttachedImagesDataContract as AddAttachedImages.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> AddAttachedImagesToMultipleProfessionalServices(Request<ProfessionalServiceAttachedImagesDataContractList> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> AddAttachedImages(Request<ProfessionalServiceAttachedImagesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FileInfoDataContract[]> ReadAttachedImages(Request<ReadAttachedImageParameterDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DetachImages(Request<ProfessionalServiceAttachedImagesDataContract> request);
        #endregion

    }
}
