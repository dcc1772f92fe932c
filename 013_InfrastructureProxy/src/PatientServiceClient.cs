using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.Interface;
using System.Collections.Generic;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Receipt;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Implements IPatientService by handing each call, together with its request, to the inherited
    /// Execute helper, so every operation runs through the same service call manager and credential
    /// provider given to the constructor. A new operation needs a matching member on
    /// IPatientServiceClientChannel, because each method passes the channel's operation of the same
    /// name as a delegate.
    /// </summary>
    internal class PatientServiceClient : CredentialChannel<IPatientServiceClientChannel>, IEndPointAddress, IPatientService
    {
        #region PublicProperties

        /// <summary>
        /// Gets or sets the end point address of the service
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            // The address is read from and written to the endpoint this client holds, so this
            // property and the endpoint always report the same value.
            get { return Endpoint.Address; }
            // The new address replaces the endpoint's address in place; code that reads
            // Endpoint.Address afterwards sees this value.
            set { Endpoint.Address = value; }
        }

        #endregion PublicProperties

        #region Constructors

        /// <summary>
        /// Creates a new instance of PatientServiceClient
        /// </summary>
        /// <param name="serviceCallManagerFactory">Initialization parameters for each service call</param>
        /// <param name="serviceCredential">Credentials to use when delivering service calls</param>
        public PatientServiceClient(System.Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        #endregion Constructors

        #region Proxy Methods

        /// <summary>
        /// Proxy method for AddFullProfile
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientDataContract> AddFullProfile(Request<PatientDataContract> request)
        {
            // The two type arguments must match the request and response types of
            // Channel.AddFullProfile exactly, or the method group will not convert to the delegate
            // Execute expects and the build fails. The same rule holds for every method below.
            return Execute<Request<PatientDataContract>, Response<PatientDataContract>>(Channel.AddFullProfile,request);
        }

        /// <summary>
        /// Proxy method for AddFullProfiles
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<List<PatientDataContract>> AddFullProfiles(Request<List<PatientForConversionDataContract>> request)
        {
            // The request carries conversion records, but the response carries ordinary patient
            // contracts, so callers cannot assume the two lists share an element type.
            return Execute<Request<List<PatientForConversionDataContract>>, Response<List<PatientDataContract>>>(Channel.AddFullProfiles,request);
        }

        /// <summary>
        /// Proxy method for AddPatientToUserPatientAccessHistory
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> AddPatientToUserPatientAccessHistory(Request<DataContractBase> request)
        {
            // The request is the base contract type, so any derived contract can be sent here.
            return Execute<Request<DataContractBase>, Response<EmptyDataContract>>(Channel.AddPatientToUserPatientAccessHistory,request);
        }

        /// <summary>
        /// Proxy method for AttachCarePlanNoteImages
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> AttachCarePlanNoteImages(Request<CarePlanNoteAttachedImagesDataContract> request)
        {
            return Execute<Request<CarePlanNoteAttachedImagesDataContract>, Response<EmptyDataContract>>(Channel.AttachCarePlanNoteImages,request);
        }

        /// <summary>
        /// Proxy method for AttachImages
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> AttachImages(Request<PatientAttachedImagesDataContract> request)
        {
            return Execute<Request<PatientAttachedImagesDataContract>, Response<EmptyDataContract>>(Channel.AttachImages,request);
        }

        /// <summary>
        /// Proxy method for CreateAndSendARPayment
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<CreateAndSendARPaymentResultDataContract> CreateAndSendARPayment(Request<ARPaymentDataContract> request)
        {
            // Unlike most create calls here, this one returns a dedicated result contract rather
            // than the base contract, so callers read the outcome from that type.
            return Execute<Request<ARPaymentDataContract>, Response<CreateAndSendARPaymentResultDataContract>>(Channel.CreateAndSendARPayment,request);
        }

        /// <summary>
        /// Proxy method for CreateCarePlanTemplate
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> CreateCarePlanTemplate(Request<CarePlanTemplateDataContract> request)
        {
            // Returns the base contract type rather than the template type, so callers get the
            // base contract back, not a full template.
            return Execute<Request<CarePlanTemplateDataContract>, Response<DataContractBase>>(Channel.CreateCarePlanTemplate,request);
        }

        /// <summary>
        /// Proxy method for CreateCommunicationTemplate
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> CreateCommunicationTemplate(Request<CommunicationTemplateDataContract> request)
        {
            return Execute<Request<CommunicationTemplateDataContract>, Response<DataContractBase>>(Channel.CreateCommunicationTemplate,request);
        }

        /// <summary>
        /// Proxy method for CreateOrUpdateLabResult
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> CreateOrUpdateLabResult(Request<LabResultDataContract> request)
        {
            return Execute<Request<LabResultDataContract>, Response<DataContractBase>>(Channel.CreateOrUpdateLabResult,request);
        }

        /// <summary>
        /// Proxy method for CreateOrUpdatePatientIncident
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> CreateOrUpdatePatientIncident(Request<PatientIncidentDataContract> request)
        {
            return Execute<Request<PatientIncidentDataContract>, Response<DataContractBase>>(Channel.CreateOrUpdatePatientIncident,request);
        }

        /// <summary>
        /// Proxy method for CreateOrUpdatePatientTaskItem
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> CreateOrUpdatePatientTaskItem(Request<TaskItemDataContract> request)
        {
            return Execute<Request<TaskItemDataContract>, Response<DataContractBase>>(Channel.CreateOrUpdatePatientTaskItem,request);
        }

        /// <summary>
        /// Proxy method for CreateOrUpdateTaskItemException
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> CreateOrUpdateTaskItemException(Request<TaskItemExceptionDataContract> request)
        {
            return Execute<Request<TaskItemExceptionDataContract>, Response<DataContractBase>>(Channel.CreateOrUpdateTaskItemException,request);
        }

        /// <summary>
        /// Proxy method for CreatePatientConsent
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> CreatePatientConsent(Request<PatientConsentDataContract> request)
        {
            return Execute<Request<PatientConsentDataContract>, Response<DataContractBase>>(Channel.CreatePatientConsent,request);
        }

        /// <summary>
        /// Proxy method for CreatePersonalAccount
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> CreatePersonalAccount(Request<DataContractBase> request)
        {
            // Request and response both use the base contract type, so any derived contract fits
            // either side.
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.CreatePersonalAccount,request);
        }

        /// <summary>
        /// Proxy method for CreatePreAuthorizedRefill
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> CreatePreAuthorizedRefill(Request<PreAuthorizedRefillDataContract> request)
        {
            return Execute<Request<PreAuthorizedRefillDataContract>, Response<DataContractBase>>(Channel.CreatePreAuthorizedRefill,request);
        }

        /// <summary>
        /// Proxy method for CreateWorkOrderWithRxDataEntryTaskItems
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<WorkOrderDataContract> CreateWorkOrderWithRxDataEntryTaskItems(Request<CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract> request)
        {
            // The request type is specific to this operation, while the response is the plain work
            // order contract.
            return Execute<Request<CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract>, Response<WorkOrderDataContract>>(Channel.CreateWorkOrderWithRxDataEntryTaskItems,request);
        }

        /// <summary>
        /// Proxy method for DeleteCarePlanTemplate
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> DeleteCarePlanTemplate(Request<CarePlanTemplateDataContract> request)
        {
            // Delete calls here take the same contract type as the matching create or update call
            // and return the empty contract, so only the response's status carries the result.
            return Execute<Request<CarePlanTemplateDataContract>, Response<EmptyDataContract>>(Channel.DeleteCarePlanTemplate,request);
        }

        /// <summary>
        /// Proxy method for DeleteCommunicationTemplate
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> DeleteCommunicationTemplate(Request<CommunicationTemplateDataContract> request)
        {
            return Execute<Request<CommunicationTemplateDataContract>, Response<EmptyDataContract>>(Channel.DeleteCommunicationTemplate,request);
        }

        /// <summary>
        /// Proxy method for DeleteLabResult
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> DeleteLabResult(Request<LabResultDataContract> request)
        {
            return Execute<Request<LabResultDataContract>, Response<EmptyDataContract>>(Channel.DeleteLabResult,request);
        }

        /// <summary>
        /// Proxy method for DeletePatientIncident
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> DeletePatientIncident(Request<PatientIncidentDataContract> request)
        {
            return Execute<Request<PatientIncidentDataContract>, Response<EmptyDataContract>>(Channel.DeletePatientIncident,request);
        }

        /// <summary>
        /// Proxy method for DeletePatientTaskItem
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> DeletePatientTaskItem(Request<DataContractBase> request)
        {
            // Unlike the other delete calls, this one takes only the base contract type.
            return Execute<Request<DataContractBase>, Response<EmptyDataContract>>(Channel.DeletePatientTaskItem,request);
        }

        /// <summary>
        /// Proxy method for DetachCarePlanNoteImages
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> DetachCarePlanNoteImages(Request<CarePlanNoteAttachedImagesDataContract> request)
        {
            return Execute<Request<CarePlanNoteAttachedImagesDataContract>, Response<EmptyDataContract>>(Channel.DetachCarePlanNoteImages,request);
        }

        /// <summary>
        /// Proxy method for DetachImages
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> DetachImages(Request<PatientAttachedImagesDataContract> request)
        {
            return Execute<Request<PatientAttachedImagesDataContract>, Response<EmptyDataContract>>(Channel.DetachImages,request);
        }

        /// <summary>
        /// Proxy method for GetAccounts
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<AccountDataContract[]> GetAccounts(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<AccountDataContract[]>>(Channel.GetAccounts,request);
        }

        /// <summary>
        /// Proxy method for GetActiveTaskItemCount
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<GetActiveTaskItemResponseDataContract> GetActiveTaskItemCount(Request<bool> request)
        {
            // The request wraps a single bool and the response is a dedicated contract, so the
            // count is read from that contract rather than from an int.
            return Execute<Request<bool>, Response<GetActiveTaskItemResponseDataContract>>(Channel.GetActiveTaskItemCount,request);
        }

        /// <summary>
        /// Proxy method for GetAttachedImages
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<FileInfoDataContractCollection> GetAttachedImages(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<FileInfoDataContractCollection>>(Channel.GetAttachedImages,request);
        }

        /// <summary>
        /// Proxy method for GetCarePlanNoteAppointments
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<AppointmentSummaryDataContract>> GetCarePlanNoteAppointments(Request<System.Guid> request)
        {
            // Requests wrapping System.Guid carry only an identifier; Guid is a value type, so an
            // unset request value is Guid.Empty rather than null.
            return Execute<Request<System.Guid>, Response<IEnumerable<AppointmentSummaryDataContract>>>(Channel.GetCarePlanNoteAppointments,request);
        }

        /// <summary>
        /// Proxy method for GetCarePlanNoteAttachedImages
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<FileInfoDataContractCollection> GetCarePlanNoteAttachedImages(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<FileInfoDataContractCollection>>(Channel.GetCarePlanNoteAttachedImages,request);
        }

        /// <summary>
        /// Proxy method for GetCarePlanNoteFollowUps
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<TaskItemCollectionDataContract> GetCarePlanNoteFollowUps(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<TaskItemCollectionDataContract>>(Channel.GetCarePlanNoteFollowUps,request);
        }

        /// <summary>
        /// Proxy method for GetCompliancePackOutputDetails
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<CompliancePackOutputDetailsDataContract> GetCompliancePackOutputDetails(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<CompliancePackOutputDetailsDataContract>>(Channel.GetCompliancePackOutputDetails,request);
        }

        /// <summary>
        /// Proxy method for GetFullProfile
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientDataContract> GetFullProfile(Request<PatientGetFullProfileRequest> request)
        {
            // The request type is specific to this call, unlike the summary profile call, which
            // takes the base contract.
            return Execute<Request<PatientGetFullProfileRequest>, Response<PatientDataContract>>(Channel.GetFullProfile,request);
        }

        /// <summary>
        /// Proxy method for GetLabResultsByLabTest
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<LabResultDataContract>> GetLabResultsByLabTest(Request<GetLabResultsByLabTestDataContract> request)
        {
            return Execute<Request<GetLabResultsByLabTestDataContract>, Response<IEnumerable<LabResultDataContract>>>(Channel.GetLabResultsByLabTest,request);
        }

        /// <summary>
        /// Proxy method for GetPatientAppointments
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<AppointmentSummaryDataContract>> GetPatientAppointments(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<IEnumerable<AppointmentSummaryDataContract>>>(Channel.GetPatientAppointments,request);
        }

        /// <summary>
        /// Proxy method for GetPatientCarePlanNotes
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<CarePlanNoteDataContract>> GetPatientCarePlanNotes(Request<GetPatientCarePlanNotesDataContract> request)
        {
            return Execute<Request<GetPatientCarePlanNotesDataContract>, Response<IEnumerable<CarePlanNoteDataContract>>>(Channel.GetPatientCarePlanNotes,request);
        }

        /// <summary>
        /// Proxy method for GetPatientDistinctLabTests
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<DataContractBase>> GetPatientDistinctLabTests(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<IEnumerable<DataContractBase>>>(Channel.GetPatientDistinctLabTests,request);
        }

        /// <summary>
        /// Proxy method for GetPatientFollowUpsForAlert
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<TaskItemCollectionDataContract> GetPatientFollowUpsForAlert(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<TaskItemCollectionDataContract>>(Channel.GetPatientFollowUpsForAlert,request);
        }

        /// <summary>
        /// Proxy method for GetPatientLabReferenceRanges
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<LabReferenceRangeDataContract>> GetPatientLabReferenceRanges(Request<GetPatientLabReferenceRangesDataContract> request)
        {
            return Execute<Request<GetPatientLabReferenceRangesDataContract>, Response<IEnumerable<LabReferenceRangeDataContract>>>(Channel.GetPatientLabReferenceRanges,request);
        }

        /// <summary>
        /// Proxy method for GetPatientLabResults
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<LabResultDataContract>> GetPatientLabResults(Request<GetPatientLabResultsDataContract> request)
        {
            return Execute<Request<GetPatientLabResultsDataContract>, Response<IEnumerable<LabResultDataContract>>>(Channel.GetPatientLabResults,request);
        }

        /// <summary>
        /// Proxy method for GetPatientLastestCarePlanNotes
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<CarePlanNoteDataContract>> GetPatientLastestCarePlanNotes(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<IEnumerable<CarePlanNoteDataContract>>>(Channel.GetPatientLastestCarePlanNotes,request);
        }

        /// <summary>
        /// Proxy method for GetPatientLastestLabResults
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<LabResultDataContract>> GetPatientLastestLabResults(Request<GetPatientLastestLabResultsDataContract> request)
        {
            return Execute<Request<GetPatientLastestLabResultsDataContract>, Response<IEnumerable<LabResultDataContract>>>(Channel.GetPatientLastestLabResults,request);
        }

        /// <summary>
        /// Proxy method for GetPatientPicture
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<FileInfoDataContract> GetPatientPicture(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<FileInfoDataContract>>(Channel.GetPatientPicture,request);
        }

        /// <summary>
        /// Proxy method for GetPatientPreAuthorizedRefills
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientPreAuthorizedRefillsDataContract> GetPatientPreAuthorizedRefills(Request<GetPatientPreAuthorizedRefillsRequestDataContract> request)
        {
            return Execute<Request<GetPatientPreAuthorizedRefillsRequestDataContract>, Response<PatientPreAuthorizedRefillsDataContract>>(Channel.GetPatientPreAuthorizedRefills,request);
        }

        /// <summary>
        /// Proxy method for GetPatientWorkOrderUniqueIds
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<List<System.Guid>> GetPatientWorkOrderUniqueIds(Request<GetPatientWorkOrdersRequestDataContract> request)
        {
            // This call and GetPatientWorkOrders take the same request type; this one returns only
            // the identifiers, the other the full work orders.
            return Execute<Request<GetPatientWorkOrdersRequestDataContract>, Response<List<System.Guid>>>(Channel.GetPatientWorkOrderUniqueIds,request);
        }

        /// <summary>
        /// Proxy method for GetPatientWorkOrders
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<List<WorkOrderDataContract>> GetPatientWorkOrders(Request<GetPatientWorkOrdersRequestDataContract> request)
        {
            return Execute<Request<GetPatientWorkOrdersRequestDataContract>, Response<List<WorkOrderDataContract>>>(Channel.GetPatientWorkOrders,request);
        }

        /// <summary>
        /// Proxy method for GetPendingVaccinations
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<VaccinationDataContract>> GetPendingVaccinations(Request<GetPendingVaccinationsRequestDataContract> request)
        {
            return Execute<Request<GetPendingVaccinationsRequestDataContract>, Response<IEnumerable<VaccinationDataContract>>>(Channel.GetPendingVaccinations,request);
        }

        /// <summary>
        /// Proxy method for GetPreAuthorizedRefillInfo
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PreAuthorizedRefillInfoDataContract> GetPreAuthorizedRefillInfo(Request<GetPreAuthorizedRefillInfoRequestDataContract> request)
        {
            return Execute<Request<GetPreAuthorizedRefillInfoRequestDataContract>, Response<PreAuthorizedRefillInfoDataContract>>(Channel.GetPreAuthorizedRefillInfo,request);
        }

        /// <summary>
        /// Proxy method for GetPreAuthorizedRefillInfoNextRefill
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PreAuthorizedRefillInfoNextRefillDataContract> GetPreAuthorizedRefillInfoNextRefill(Request<GetPreAuthorizedRefillInfoNextRefillRequestDataContract> request)
        {
            return Execute<Request<GetPreAuthorizedRefillInfoNextRefillRequestDataContract>, Response<PreAuthorizedRefillInfoNextRefillDataContract>>(Channel.GetPreAuthorizedRefillInfoNextRefill,request);
        }

        /// <summary>
        /// Proxy method for GetPreAuthorizedRefills
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<List<PreAuthorizedRefillDataContract>> GetPreAuthorizedRefills(Request<GetPreAuthorizedRefillsRequestDataContract> request)
        {
            return Execute<Request<GetPreAuthorizedRefillsRequestDataContract>, Response<List<PreAuthorizedRefillDataContract>>>(Channel.GetPreAuthorizedRefills,request);
        }

        /// <summary>
        /// Proxy method for GetPreAuthorizedRefillsTotalCount
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<int> GetPreAuthorizedRefillsTotalCount(Request<EmptyDataContract> request)
        {
            // The response wraps an int, so the count is the response's value, not the length of a
            // list.
            return Execute<Request<EmptyDataContract>, Response<int>>(Channel.GetPreAuthorizedRefillsTotalCount,request);
        }

        /// <summary>
        /// Proxy method for GetPrescriptionCarePlanNoteLinks
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<CarePlanNoteDataContract>> GetPrescriptionCarePlanNoteLinks(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<IEnumerable<CarePlanNoteDataContract>>>(Channel.GetPrescriptionCarePlanNoteLinks,request);
        }

        /// <summary>
        /// Proxy method for GetPrescriptionServiceRxSummaryWorkOrderStatuses
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract>> GetPrescriptionServiceRxSummaryWorkOrderStatuses(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract>>>(Channel.GetPrescriptionServiceRxSummaryWorkOrderStatuses,request);
        }

        /// <summary>
        /// Proxy method for GetProfileByUniqueIds
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientDataContractCollection> GetProfileByUniqueIds(Request<GetPatientProfilesDataContract> request)
        {
            return Execute<Request<GetPatientProfilesDataContract>, Response<PatientDataContractCollection>>(Channel.GetProfileByUniqueIds,request);
        }

        /// <summary>
        /// Proxy method for GetRamqCumulativeContribution
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<List<PrescriptionServiceClaimResultDataContract>> GetRamqCumulativeContribution(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<List<PrescriptionServiceClaimResultDataContract>>>(Channel.GetRamqCumulativeContribution,request);
        }

        /// <summary>
        /// Proxy method for GetSummaryProfile
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientSummaryDataContract> GetSummaryProfile(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PatientSummaryDataContract>>(Channel.GetSummaryProfile,request);
        }

        /// <summary>
        /// Proxy method for HasPatientAppointment
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<bool> HasPatientAppointment(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<bool>>(Channel.HasPatientAppointment,request);
        }

        /// <summary>
        /// Proxy method for HasScheduledTransaction
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<bool> HasScheduledTransaction(Request<List<System.Guid>> request)
        {
            // The request wraps a list of identifiers, but the answer is a single bool for the
            // whole list.
            return Execute<Request<List<System.Guid>>, Response<bool>>(Channel.HasScheduledTransaction,request);
        }

        /// <summary>
        /// Proxy method for IsCardUsed
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<bool> IsCardUsed(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<bool>>(Channel.IsCardUsed,request);
        }

        /// <summary>
        /// Proxy method for IsPatientExists
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<bool> IsPatientExists(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<bool>>(Channel.IsPatientExists,request);
        }

        /// <summary>
        /// Proxy method for LinkPatientToVirtualRegistration
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientPharmacyLinkDataContract> LinkPatientToVirtualRegistration(Request<LinkPatientToVirtualRegistrationDataContract> request)
        {
            return Execute<Request<LinkPatientToVirtualRegistrationDataContract>, Response<PatientPharmacyLinkDataContract>>(Channel.LinkPatientToVirtualRegistration,request);
        }

        /// <summary>
        /// Proxy method for ListPatientsByContactInfo
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<ListPatientsByContactInfoResponseDataContract> ListPatientsByContactInfo(Request<ListPatientsByContactInfoRequestDataContract> request)
        {
            return Execute<Request<ListPatientsByContactInfoRequestDataContract>, Response<ListPatientsByContactInfoResponseDataContract>>(Channel.ListPatientsByContactInfo,request);
        }

        /// <summary>
        /// Proxy method for ListVaccinationBoosters
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<VaccinationBoosterDataContract>> ListVaccinationBoosters(Request<ListVaccinationBoostersRequestDataContract> request)
        {
            return Execute<Request<ListVaccinationBoostersRequestDataContract>, Response<IEnumerable<VaccinationBoosterDataContract>>>(Channel.ListVaccinationBoosters,request);
        }

        /// <summary>
        /// Proxy method for ListVaccinations
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<VaccinationDataContract>> ListVaccinations(Request<ListVaccinationsRequestDataContract> request)
        {
            return Execute<Request<ListVaccinationsRequestDataContract>, Response<IEnumerable<VaccinationDataContract>>>(Channel.ListVaccinations,request);
        }

        /// <summary>
        /// Proxy method for PatientHasCarePlans
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<bool> PatientHasCarePlans(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<bool>>(Channel.PatientHasCarePlans,request);
        }

        /// <summary>
        /// Proxy method for PatientHasDocuments
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<bool> PatientHasDocuments(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<bool>>(Channel.PatientHasDocuments,request);
        }

        /// <summary>
        /// Proxy method for PatientHasFollowUps
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<bool> PatientHasFollowUps(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<bool>>(Channel.PatientHasFollowUps,request);
        }

        /// <summary>
        /// Proxy method for PatientHasLabResults
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<bool> PatientHasLabResults(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<bool>>(Channel.PatientHasLabResults,request);
        }

        /// <summary>
        /// Proxy method for PreAuthorizedRefillResetForNextOperation
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> PreAuthorizedRefillResetForNextOperation(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<EmptyDataContract>>(Channel.PreAuthorizedRefillResetForNextOperation,request);
        }

        /// <summary>
        /// Proxy method for PrecalculateMerge
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientPreMergeDataContract> PrecalculateMerge(Request<PatientPreMergeParamDataContract> request)
        {
            return Execute<Request<PatientPreMergeParamDataContract>, Response<PatientPreMergeDataContract>>(Channel.PrecalculateMerge,request);
        }

        /// <summary>
        /// Proxy method for ReadActiveTaskItems
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<TaskItemCollectionDataContract> ReadActiveTaskItems(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<TaskItemCollectionDataContract>>(Channel.ReadActiveTaskItems,request);
        }

        /// <summary>
        /// Proxy method for ReadAllCarePlanForPatient
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<CarePlanDataContract>> ReadAllCarePlanForPatient(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<IEnumerable<CarePlanDataContract>>>(Channel.ReadAllCarePlanForPatient,request);
        }

        /// <summary>
        /// Proxy method for ReadAllCarePlanTemplates
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<CarePlanTemplateDataContract>> ReadAllCarePlanTemplates(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<IEnumerable<CarePlanTemplateDataContract>>>(Channel.ReadAllCarePlanTemplates,request);
        }

        /// <summary>
        /// Proxy method for ReadAllCommunicationTemplates
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<CommunicationTemplateDataContract>> ReadAllCommunicationTemplates(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<IEnumerable<CommunicationTemplateDataContract>>>(Channel.ReadAllCommunicationTemplates,request);
        }

        /// <summary>
        /// Proxy method for ReadAllCompliancePackPrintingPreferences
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PrintCompliancePackParamDataContract[]> ReadAllCompliancePackPrintingPreferences(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<PrintCompliancePackParamDataContract[]>>(Channel.ReadAllCompliancePackPrintingPreferences,request);
        }

        /// <summary>
        /// Proxy method for ReadAllContactInfoForPatient
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<BindingList<ContactInfoDataContract>> ReadAllContactInfoForPatient(Request<System.Guid> request)
        {
            // The result type is BindingList, so the contract on both ends of the channel must
            // declare BindingList for this operation.
            return Execute<Request<System.Guid>, Response<BindingList<ContactInfoDataContract>>>(Channel.ReadAllContactInfoForPatient,request);
        }

        /// <summary>
        /// Proxy method for ReadAllCoverage
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientCardDataContract[]> ReadAllCoverage(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PatientCardDataContract[]>>(Channel.ReadAllCoverage,request);
        }

        /// <summary>
        /// Proxy method for ReadAllDispensingOptions
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PharmacyDispensingOptionDataContract[]> ReadAllDispensingOptions(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<PharmacyDispensingOptionDataContract[]>>(Channel.ReadAllDispensingOptions,request);
        }

        /// <summary>
        /// Proxy method for ReadAllDocumentsForPatient
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<List<PatientDocumentDataContract>> ReadAllDocumentsForPatient(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<List<PatientDocumentDataContract>>>(Channel.ReadAllDocumentsForPatient,request);
        }

        /// <summary>
        /// Proxy method for ReadAllForWorkOrder
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<ReadAllForWorkOrderResultDataContract> ReadAllForWorkOrder(Request<ReadAllForWorkOrderRequestDataContract> request)
        {
            return Execute<Request<ReadAllForWorkOrderRequestDataContract>, Response<ReadAllForWorkOrderResultDataContract>>(Channel.ReadAllForWorkOrder,request);
        }

        /// <summary>
        /// Proxy method for ReadAllGroupPatientDetails
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<ReadAllGroupPatientDetailsResultDataContract> ReadAllGroupPatientDetails(Request<ReadAllGroupPatientDetailsDataContract> request)
        {
            return Execute<Request<ReadAllGroupPatientDetailsDataContract>, Response<ReadAllGroupPatientDetailsResultDataContract>>(Channel.ReadAllGroupPatientDetails,request);
        }

        /// <summary>
        /// Proxy method for ReadAllMarChartPrintingPreferences
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PrintingMedicationAdministrationRecordParamDataContract[]> ReadAllMarChartPrintingPreferences(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<PrintingMedicationAdministrationRecordParamDataContract[]>>(Channel.ReadAllMarChartPrintingPreferences,request);
        }

        /// <summary>
        /// Proxy method for ReadAllPatientsGroups
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<List<PatientsGroupsDataContract>> ReadAllPatientsGroups(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<List<PatientsGroupsDataContract>>>(Channel.ReadAllPatientsGroups,request);
        }

        /// <summary>
        /// Proxy method for ReadAllPreAuthorizedRefillsForPatients
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PreAuthorizedRefillsForPatientsDataContract> ReadAllPreAuthorizedRefillsForPatients(Request<ReadAllForPatientsParamDataContract> request)
        {
            return Execute<Request<ReadAllForPatientsParamDataContract>, Response<PreAuthorizedRefillsForPatientsDataContract>>(Channel.ReadAllPreAuthorizedRefillsForPatients,request);
        }

        /// <summary>
        /// Proxy method for ReadCarePlanNote
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<CarePlanNoteDataContract> ReadCarePlanNote(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<CarePlanNoteDataContract>>(Channel.ReadCarePlanNote,request);
        }

        /// <summary>
        /// Proxy method for ReadCommunicationNotifications
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<CommunicationNotificationsDataContract> ReadCommunicationNotifications(Request<ReadCommunicationNotificationsDataContract> request)
        {
            return Execute<Request<ReadCommunicationNotificationsDataContract>, Response<CommunicationNotificationsDataContract>>(Channel.ReadCommunicationNotifications,request);
        }

        /// <summary>
        /// Proxy method for ReadDispensingOption
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<PharmacyDispensingOptionDataContract>> ReadDispensingOption(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<IEnumerable<PharmacyDispensingOptionDataContract>>>(Channel.ReadDispensingOption,request);
        }

        /// <summary>
        /// Proxy method for ReadEventsHistories
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EventsHistoriesDataContract> ReadEventsHistories(Request<ReadEventsHistoriesDataContract> request)
        {
            return Execute<Request<ReadEventsHistoriesDataContract>, Response<EventsHistoriesDataContract>>(Channel.ReadEventsHistories,request);
        }

        /// <summary>
        /// Proxy method for ReadFollowUpsForPatient
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<TaskItemCollectionDataContract> ReadFollowUpsForPatient(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<TaskItemCollectionDataContract>>(Channel.ReadFollowUpsForPatient,request);
        }

        /// <summary>
        /// Proxy method for ReadGroupPatientList
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<GroupPatientListDataContract[]> ReadGroupPatientList(Request<ReadGroupPatientListDataContract> request)
        {
            return Execute<Request<ReadGroupPatientListDataContract>, Response<GroupPatientListDataContract[]>>(Channel.ReadGroupPatientList,request);
        }

        /// <summary>
        /// Proxy method for ReadLabResultAttachedImages
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<FileInfoDataContract[]> ReadLabResultAttachedImages(Request<ReadAttachedImageParameterDataContract> request)
        {
            // This call and ReadPatientConsentAttachedImages take the same parameter contract and
            // return the same array type; only the channel operation differs.
            return Execute<Request<ReadAttachedImageParameterDataContract>, Response<FileInfoDataContract[]>>(Channel.ReadLabResultAttachedImages,request);
        }

        /// <summary>
        /// Proxy method for ReadPatientAccessHistory
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientCacheHistoryDisplayDataContract[]> ReadPatientAccessHistory(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<PatientCacheHistoryDisplayDataContract[]>>(Channel.ReadPatientAccessHistory,request);
        }

        /// <summary>
        /// Proxy method for ReadPatientConsentAttachedImages
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<FileInfoDataContract[]> ReadPatientConsentAttachedImages(Request<ReadAttachedImageParameterDataContract> request)
        {
            return Execute<Request<ReadAttachedImageParameterDataContract>, Response<FileInfoDataContract[]>>(Channel.ReadPatientConsentAttachedImages,request);
        }

        /// <summary>
        /// Proxy method for ReadPatientList
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<PatientPrescriptionAggregateDataContract>> ReadPatientList(Request<ReadPatientListBasedOnDispenceDataContract> request)
        {
            return Execute<Request<ReadPatientListBasedOnDispenceDataContract>, Response<IEnumerable<PatientPrescriptionAggregateDataContract>>>(Channel.ReadPatientList,request);
        }

        /// <summary>
        /// Proxy method for ReadPatientMedsCheckEligibility
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientMedsCheckEligibilityDataContract> ReadPatientMedsCheckEligibility(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<PatientMedsCheckEligibilityDataContract>>(Channel.ReadPatientMedsCheckEligibility,request);
        }

        /// <summary>
        /// Proxy method for ReadPrescriptionList
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<PatientPrescriptionAggregateDataContract>> ReadPrescriptionList(Request<ReadPrescriptionListDataContract> request)
        {
            return Execute<Request<ReadPrescriptionListDataContract>, Response<IEnumerable<PatientPrescriptionAggregateDataContract>>>(Channel.ReadPrescriptionList,request);
        }

        /// <summary>
        /// Proxy method for ReadTaskItem
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<TaskItemDataContract> ReadTaskItem(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<TaskItemDataContract>>(Channel.ReadTaskItem,request);
        }

        /// <summary>
        /// Proxy method for ReadTreatmentFidelity
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<PatientPrescriptionAggregateDataContract>> ReadTreatmentFidelity(Request<ReadTreatmentFidelityDataContract> request)
        {
            return Execute<Request<ReadTreatmentFidelityDataContract>, Response<IEnumerable<PatientPrescriptionAggregateDataContract>>>(Channel.ReadTreatmentFidelity,request);
        }

        /// <summary>
        /// Proxy method for RejectVirtualPharmacyRegistration
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> RejectVirtualPharmacyRegistration(Request<RejectVirtualPharmacyRegistrationRequestDataContract> request)
        {
            return Execute<Request<RejectVirtualPharmacyRegistrationRequestDataContract>, Response<EmptyDataContract>>(Channel.RejectVirtualPharmacyRegistration,request);
        }

        /// <summary>
        /// Proxy method for Save
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PatientDataContract> Save(Request<PatientDataContract> request)
        {
            return Execute<Request<PatientDataContract>, Response<PatientDataContract>>(Channel.Save,request);
        }

        /// <summary>
        /// Proxy method for SavePatientCarePlans
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> SavePatientCarePlans(Request<SavePatientCarePlansRequestDataContract> request)
        {
            return Execute<Request<SavePatientCarePlansRequestDataContract>, Response<EmptyDataContract>>(Channel.SavePatientCarePlans,request);
        }

        /// <summary>
        /// Proxy method for SavePatientLabReferenceRanges
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> SavePatientLabReferenceRanges(Request<SavePatientLabReferenceRangesRequestDataContract> request)
        {
            return Execute<Request<SavePatientLabReferenceRangesRequestDataContract>, Response<EmptyDataContract>>(Channel.SavePatientLabReferenceRanges,request);
        }

        /// <summary>
        /// Proxy method for SearchAllergens
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<AllAllergenSearchResultDataContract> SearchAllergens(Request<AllAllergenSearchCriteriaDataContract> request)
        {
            return Execute<Request<AllAllergenSearchCriteriaDataContract>, Response<AllAllergenSearchResultDataContract>>(Channel.SearchAllergens,request);
        }

        /// <summary>
        /// Proxy method for SearchConditions
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<AggregateSearchResultDataContract<ConditionResultDataContract>> SearchConditions(Request<ConditionSearchParametersDataContract> request)
        {
            return Execute<Request<ConditionSearchParametersDataContract>, Response<AggregateSearchResultDataContract<ConditionResultDataContract>>>(Channel.SearchConditions,request);
        }

        /// <summary>
        /// Proxy method for SearchDispensingOptions
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<AggregateSearchResultDataContract<DispensingOptionResultDataContract>> SearchDispensingOptions(Request<DispensingOptionSearchParametersDataContract> request)
        {
            return Execute<Request<DispensingOptionSearchParametersDataContract>, Response<AggregateSearchResultDataContract<DispensingOptionResultDataContract>>>(Channel.SearchDispensingOptions,request);
        }

        /// <summary>
        /// Proxy method for SearchExistingCarePlanNames
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<string>> SearchExistingCarePlanNames(Request<string> request)
        {
            // The request wraps a plain string and the result is a sequence of strings.
            return Execute<Request<string>, Response<IEnumerable<string>>>(Channel.SearchExistingCarePlanNames,request);
        }

        /// <summary>
        /// Proxy method for SearchMergedPatients
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<AggregateSearchResultDataContract<PatientSearchResultDataContract>> SearchMergedPatients(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<AggregateSearchResultDataContract<PatientSearchResultDataContract>>>(Channel.SearchMergedPatients,request);
        }

        /// <summary>
        /// Proxy method for SearchPatient
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<AggregateSearchResultDataContract<PatientSearchResultDataContract>> SearchPatient(Request<PatientSearchParametersDataContract> request)
        {
            return Execute<Request<PatientSearchParametersDataContract>, Response<AggregateSearchResultDataContract<PatientSearchResultDataContract>>>(Channel.SearchPatient,request);
        }

        /// <summary>
        /// Proxy method for SearchPrescriptionsByPatient
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<RxNumberSearchResultDataContract>> SearchPrescriptionsByPatient(Request<SearchStringByPatientDataContract> request)
        {
            return Execute<Request<SearchStringByPatientDataContract>, Response<IEnumerable<RxNumberSearchResultDataContract>>>(Channel.SearchPrescriptionsByPatient,request);
        }

        /// <summary>
        /// Proxy method for SearchProfessionalServiceByPatient
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<IEnumerable<ProfessionalServiceSearchResultDataContract>> SearchProfessionalServiceByPatient(Request<SearchStringByPatientDataContract> request)
        {
            return Execute<Request<SearchStringByPatientDataContract>, Response<IEnumerable<ProfessionalServiceSearchResultDataContract>>>(Channel.SearchProfessionalServiceByPatient,request);
        }

        /// <summary>
        /// Proxy method for SearchReceiptByNumber
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<ReceiptDataContract> SearchReceiptByNumber(Request<long> request)
        {
            // The receipt number is sent as a long inside the request.
            return Execute<Request<long>, Response<ReceiptDataContract>>(Channel.SearchReceiptByNumber,request);
        }

        /// <summary>
        /// Proxy method for SearchStreetName
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<AggregateSearchResultDataContract<StreetNameSearchResultDataContract>> SearchStreetName(Request<SearchStreetCriteriaDataContract> request)
        {
            return Execute<Request<SearchStreetCriteriaDataContract>, Response<AggregateSearchResultDataContract<StreetNameSearchResultDataContract>>>(Channel.SearchStreetName,request);
        }

        /// <summary>
        /// Proxy method for SendPatientNotifications
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> SendPatientNotifications(Request<SendCustomNotificationDataContract> request)
        {
            return Execute<Request<SendCustomNotificationDataContract>, Response<EmptyDataContract>>(Channel.SendPatientNotifications,request);
        }

        /// <summary>
        /// Proxy method for UpdateBoosterStatus
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> UpdateBoosterStatus(Request<VaccinationBoosterDataContract> request)
        {
            return Execute<Request<VaccinationBoosterDataContract>, Response<EmptyDataContract>>(Channel.UpdateBoosterStatus,request);
        }

        /// <summary>
        /// Proxy method for UpdateCarePlanTemplate
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> UpdateCarePlanTemplate(Request<CarePlanTemplateDataContract> request)
        {
            return Execute<Request<CarePlanTemplateDataContract>, Response<DataContractBase>>(Channel.UpdateCarePlanTemplate,request);
        }

        /// <summary>
        /// Proxy method for UpdateCommunicationTemplate
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> UpdateCommunicationTemplate(Request<CommunicationTemplateDataContract> request)
        {
            return Execute<Request<CommunicationTemplateDataContract>, Response<DataContractBase>>(Channel.UpdateCommunicationTemplate,request);
        }

        /// <summary>
        /// Proxy method for UpdateNextContactedPreAuthorizedRefill
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> UpdateNextContactedPreAuthorizedRefill(Request<UpdateNextContactedPreAuthorizedRefillDataContract> request)
        {
            return Execute<Request<UpdateNextContactedPreAuthorizedRefillDataContract>, Response<EmptyDataContract>>(Channel.UpdateNextContactedPreAuthorizedRefill,request);
        }

        /// <summary>
        /// Proxy method for UpdatePreAuthorizedRefill
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<DataContractBase> UpdatePreAuthorizedRefill(Request<PreAuthorizedRefillDataContract> request)
        {
            return Execute<Request<PreAuthorizedRefillDataContract>, Response<DataContractBase>>(Channel.UpdatePreAuthorizedRefill,request);
        }

        /// <summary>
        /// Proxy method for UpdatePreAuthorizedRefillNextRefill
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<PreAuthorizedRefillDataContract> UpdatePreAuthorizedRefillNextRefill(Request<PreAuthorizedRefillDataContract> request)
        {
            // Unlike UpdatePreAuthorizedRefill, which returns the base contract, this call returns
            // the full refill contract.
            return Execute<Request<PreAuthorizedRefillDataContract>, Response<PreAuthorizedRefillDataContract>>(Channel.UpdatePreAuthorizedRefillNextRefill,request);
        }

        /// <summary>
        /// Proxy method for UpdatePrescriptionTaskItemsStatus
        /// </summary>
        /// <param name="request">
        /// Request to perform
        /// </param>
        /// <returns>
        /// response containing the data or information related to error occured
        /// </returns>
        public Response<EmptyDataContract> UpdatePrescriptionTaskItemsStatus(Request<UpdatePrescriptionStatusRequestDataContract> request)
        {
            return Execute<Request<UpdatePrescriptionStatusRequestDataContract>, Response<EmptyDataContract>>(Channel.UpdatePrescriptionTaskItemsStatus,request);
        }
        #endregion Proxy Methods
    }
}
