/*
 * Forwards prescription-related calls to an IPrescriptionService resolved from a Unity container.
 * Each argument is wrapped in a Request<T> envelope, and each value-returning operation hands back
 * the DataContract of the response. Each service operation first checks
 * IUserContextSensitive.IsActive and returns a default value without calling the service when it
 * is false; value-returning operations check again after the call and drop the response if the
 * context went inactive. Before each call, ServiceRepair.AutoRepair gets the _client field by
 * reference, and ServiceRepair.Execute then runs the chosen service method with that same field
 * and the container. ResetUserContext closes an opened client and resolves a new one, so later
 * calls go to the new instance.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.Interface;
using Unity;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.USS;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.CacheHistory;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Data;
using System.Net.Http;

using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Log;
using Infrastructure.DataContract.Printing;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Keeps one service client at a time in _client and offers it through three interfaces: the
    /// prescription operations, the endpoint address, and the user-context reset hook. Every
    /// operation reads the field anew, so a client swapped in by one call is the target of the
    /// next.
    /// </summary>
    public class PrescriptionServiceSimpleClient : IPrescriptionServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Not readonly, because InitializeClient assigns it and both ServiceRepair calls receive
        /// it by ref, so they can put another instance in its place between calls.
        /// </summary>
        private IPrescriptionService _client;
        /// <summary>
        /// The source of both the service client and the user-context guard. It is also passed to
        /// every AutoRepair and Execute call along with the client.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Resolved once in the constructor and never replaced, even when ResetUserContext swaps
        /// the client. Its IsActive flag gates every operation before the remote call and, for
        /// operations returning data, after it as well.
        /// </summary>
        private readonly IUserContextSensitive _userContextSensitive;

        /// <summary>
        /// Resolves both dependencies eagerly, so building the proxy fails with the container's
        /// resolution exception if either IUserContextSensitive or IPrescriptionService cannot be
        /// resolved.
        /// </summary>
        public PrescriptionServiceSimpleClient(IUnityContainer container)
        {
            _container = container;

            _userContextSensitive = _container.Resolve<IUserContextSensitive>();

            // In a constructor the field still holds its default null, so this branch runs on
            // every construction and the client is resolved here.
            if (_client == null)
            {
                InitializeClient();
            }
        }
        /// <summary>
        /// Shared by the constructor and ResetUserContext. Whatever instance the container returns
        /// becomes the target of all later operations; this method does not close the instance it
        /// replaces, which is why ResetUserContext closes it first.
        /// </summary>
        private void InitializeClient()
        {
            _client = _container.Resolve<IPrescriptionService>();
        }


        /// <summary>
        /// Reads and writes reach whichever instance _client holds at that moment, so the client
        /// must implement IEndPointAddress or the cast throws InvalidCastException.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get { return ((IEndPointAddress)_client).EndPointAddress; }
            // The address lives on the client object, not in this class. A value set before
            // ResetUserContext or a repair replaces the instance is not carried over to the new
            // one by this class.
            set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }

        /// <summary>
        /// Shows the shape shared by the void operations: guard, then AutoRepair, then Execute with
        /// false as the last argument and its result ignored.
        /// </summary>
        public void AddOrUpdateStakeHolders(List<AddOrUpdateStakeHolderDataContract> request)
        {
            // Returning here skips both the repair and the remote call, so nothing is sent while
            // the context is inactive, and the caller gets no sign that the call was dropped.
            if (!_userContextSensitive.IsActive) return;
            // Must come before the Execute line. Because the field is passed by reference, any
            // instance AutoRepair stores in _client is the one the delegate on the next line binds
            // to.
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            // Arguments are evaluated left to right, so _client.AddOrUpdateStakeHolders becomes a
            // delegate bound to the instance current at this point, before Execute runs. The list
            // travels unchanged in the DataContract property.
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.AddOrUpdateStakeHolders, new Request<List<AddOrUpdateStakeHolderDataContract>> { DataContract = request }, false);
        }

        /// <summary>
        /// Sends the cache-history update as given. Like the other void operations, it passes false
        /// to Execute and has no way to report an outcome to the caller.
        /// </summary>
        public void AddRecentHealthProfessionalToCacheHistory(UpdateCacheHistoryDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.AddRecentHealthProfessionalToCacheHistory, new Request<UpdateCacheHistoryDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Follows the same void path as AddOrUpdateStakeHolders. The whole
        /// ApplyStakeHolderChangesDataContract goes in one envelope, so all of its changes travel
        /// in a single Execute call.
        /// </summary>
        public void ApplyStakeHolderChanges(ApplyStakeHolderChangesDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ApplyStakeHolderChanges, new Request<ApplyStakeHolderChangesDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Shows the value-returning shape: the request contract goes out, and a contract of the
        /// same type comes back in response.DataContract, which is what the caller gets.
        /// </summary>
        public AreSameServiceDataContract AreSameService(AreSameServiceDataContract request)
        {
            // A caller can't tell this null from a null the service itself returned.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            // Passes true as the last argument, as every operation that reads the response does;
            // the void operations pass false.
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.AreSameService, new Request<AreSameServiceDataContract> { DataContract = request }, true);
            // Checked again because the context can turn inactive while the remote call is in
            // flight. The call has already completed, but its result is dropped and null is
            // returned.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }


        /// <summary>
        /// The one-prescription counterpart of AttachImagesToMultiplePrescriptions, on the void
        /// path, so the caller learns nothing about the result.
        /// </summary>
        public void AttachImages(PrescriptionAttachedImagesDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.AttachImages, new Request<PrescriptionAttachedImagesDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Returns the service's bool. False is also returned when the context is inactive before
        /// or after the call, so false alone does not show what the service decided.
        /// </summary>
        public bool AttachImagesToMultiplePrescriptions(PrescriptionAttachedImagesDataContractList request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.AttachImagesToMultiplePrescriptions, new Request<PrescriptionAttachedImagesDataContractList> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// The remote call has already finished when the second guard runs. A false coming from
        /// that guard therefore does not undo anything that was sent.
        /// </summary>
        public bool BatchUpdateOutputDetailStatus(BatchUpdateStatusOutputDetailDataContract request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.BatchUpdateOutputDetailStatus, new Request<BatchUpdateStatusOutputDetailDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Matches UpdateStatusAndDetailStatus except for the request type it wraps. The same true
        /// flag and false fallback apply.
        /// </summary>
        public bool BatchUpdateStatusAndDetailStatus(BatchUpdateStatusOutputAndDetailStatusDataContract request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.BatchUpdateStatusAndDetailStatus, new Request<BatchUpdateStatusOutputAndDetailStatusDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Takes the base claim request type, which FileReversalClaim also accepts; this operation
        /// returns a ClaimMessageDataContract.
        /// </summary>
        public ClaimMessageDataContract BuildClaimMessage(BaseClaimRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.BuildClaimMessage, new Request<BaseClaimRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// A null result can mean an inactive context on entry, an inactive context on return, or a
        /// null DataContract from the service.
        /// </summary>
        public PricingCalculationResultDataContract CalculateRxPrice(PricingCalculationDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.CalculateRxPrice, new Request<PricingCalculationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// A void operation, so the status change produces no value here. ReadTaskItem is the call
        /// in this class that returns a TaskItemDataContract.
        /// </summary>
        public void ChangeTaskItemStatus(ChangeTaskItemStatusDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ChangeTaskItemStatus, new Request<ChangeTaskItemStatusDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Returns response.DataContract directly without checking its length. An inactive context
        /// yields null, not an empty array.
        /// </summary>
        public byte[] CloneDatabase(CloneDatabaseDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.CloneDatabase, new Request<CloneDatabaseDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Compliance-pack notes are created, updated and deleted through three separate void
        /// operations; ReadAllNotesForPatientCompliancePack reads them back by Guid.
        /// </summary>
        public void CreatePatientCompliancePackNote(CreatePatientCompliancePackNoteDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.CreatePatientCompliancePackNote, new Request<CreatePatientCompliancePackNoteDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// The single-item form of CreatePrescriptionsForConversion. Both return the base
        /// conversion contract type, not a derived one.
        /// </summary>
        public ConversionDataContractBase CreatePrescriptionForConversion(PrescriptionForConversionDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.CreatePrescriptionForConversion, new Request<PrescriptionForConversionDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The same contract type goes out and comes back, so the caller gets the object from the
        /// response, not its own request instance.
        /// </summary>
        public PrescriptionServiceDataContract CreatePrescriptionWithFirstService(PrescriptionServiceDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.CreatePrescriptionWithFirstService, new Request<PrescriptionServiceDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends the whole array in one envelope and one Execute call instead of calling
        /// CreatePrescriptionForConversion per item. An inactive context yields null, not an empty
        /// array.
        /// </summary>
        public ConversionDataContractBase[] CreatePrescriptionsForConversion(PrescriptionForConversionDataContract[] request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.CreatePrescriptionsForConversion, new Request<PrescriptionForConversionDataContract[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Create and update share this one void operation; the proxy sends the contract without
        /// telling the service which of the two is meant.
        /// </summary>
        public void CreateUpdatePatientCompliancePackParameter(PatientCompliancePackDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.CreateUpdatePatientCompliancePackParameter, new Request<PatientCompliancePackDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// The Guid list is passed on as given. The proxy does not check for null, empty or
        /// duplicate entries before wrapping it.
        /// </summary>
        public void DeleteOutputs(List<Guid> request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.DeleteOutputs, new Request<List<Guid>> { DataContract = request }, false);
        }

        /// <summary>
        /// Sends the bare Guid in Request&lt;Guid&gt;, while DeletePrescriptionService wraps its
        /// Guid in a DataContractBase.
        /// </summary>
        public void DeletePatientCompliancePackNote(Guid request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.DeletePatientCompliancePackNote, new Request<Guid> { DataContract = request }, false);
        }

        /// <summary>
        /// Builds a new DataContractBase whose only set member is UniqueId. The service receives
        /// that object, not the bare Guid.
        /// </summary>
        public void DeletePrescriptionService(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.DeletePrescriptionService, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, false);
        }

        /// <summary>
        /// Uses the same DataContractBase wrapping as DeletePrescriptionService;
        /// ReadPrintingPreference looks up a preference by the same wrapped UniqueId.
        /// </summary>
        public void DeletePrintingPreference(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.DeletePrintingPreference, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, false);
        }

        /// <summary>
        /// Takes the same contract type as AttachImages, so one
        /// PrescriptionAttachedImagesDataContract can be sent to either operation.
        /// </summary>
        public void DetachImages(PrescriptionAttachedImagesDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.DetachImages, new Request<PrescriptionAttachedImagesDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Shares BaseClaimRequestDataContract with BuildClaimMessage but returns a
        /// ClaimResponseDataContract, or null when either guard fails.
        /// </summary>
        public ClaimResponseDataContract FileReversalClaim(BaseClaimRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.FileReversalClaim, new Request<BaseClaimRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The result is a list of Guid and pack pairs, not a dictionary, so nothing in the proxy
        /// requires the Guid keys to be distinct.
        /// </summary>
        public List<KeyValuePair<Guid, CompliancePackDataContract>> GetAllPrescriptionServicesAndPatientsCompliancePacks(List<Guid> request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetAllPrescriptionServicesAndPatientsCompliancePacks, new Request<List<Guid>> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Declared as IEnumerable and returned without being enumerated here; the caller gets
        /// whatever object the response carries.
        /// </summary>
        public IEnumerable<PatientCardDataContract> GetApplicableCoverageCards(PrescriptionCoverageCardSearchParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetApplicableCoverageCards, new Request<PrescriptionCoverageCardSearchParamDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns a FileInfoDataContractCollection for one request contract.
        /// ReadListAttachedImages instead returns a plain FileInfoDataContract array for a Guid
        /// array.
        /// </summary>
        public FileInfoDataContractCollection GetAttachedImages(GetAttachedImagesDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetAttachedImages, new Request<GetAttachedImagesDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Looks up a single PrescriptionServiceDataContract from a GetByServiceIndexDataContract.
        /// Null covers both an inactive context and no contract in the response.
        /// </summary>
        public PrescriptionServiceDataContract GetByServiceIndex(GetByServiceIndexDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetByServiceIndex, new Request<GetByServiceIndexDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The request type carries the lookup criteria; the proxy returns the
        /// CompliancePackLayoutDataContract from the response unchanged.
        /// </summary>
        public CompliancePackLayoutDataContract GetCompliancePackLayout(GetCompliancePackLayoutRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetCompliancePackLayout, new Request<GetCompliancePackLayoutRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns a dedicated result contract, not a list, so an inactive context gives null
        /// rather than an empty collection.
        /// </summary>
        public GetCompliancePackModificationsResultDataContract GetCompliancePackModifications(GetCompliancePackModificationsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetCompliancePackModifications, new Request<GetCompliancePackModificationsDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes no argument. A new EmptyDataContract fills the envelope, so the service still
        /// receives a non-null DataContract.
        /// </summary>
        public CompliancePackStatisticDataContract GetCompliancePackStatistic()
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetCompliancePackStatistic, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The OutputStatus array is sent as the filter. ReadDispenserOutputsByStatus takes the
        /// same array type but returns OutputDataContract items.
        /// </summary>
        public CompliancePackSummaryDataContract[] GetCompliancePackSummaryList(OutputStatus[] request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetCompliancePackSummaryList, new Request<OutputStatus[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Separate request and result types; the proxy only wraps one and unwraps the other.
        /// </summary>
        public CreateWorkOrderInformationDataContract GetCreateWorkOrderInformation(GetCreateWorkOrderInformationRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetCreateWorkOrderInformation, new Request<GetCreateWorkOrderInformationRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }       

        /// <summary>
        /// Returns a PrintingDataContract built by the service from the fax cover page details; the
        /// proxy does no printing itself.
        /// </summary>
        public PrintingDataContract GetFaxCoverPage(FaxCoverPageDetailsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetFaxCoverPage, new Request<FaxCoverPageDetailsDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends the bare Guid in Request&lt;Guid&gt; and returns a full
        /// PrescriptionServiceDataContract, or null from either guard.
        /// </summary>
        public PrescriptionServiceDataContract GetFirstNarcoticPrescriptionService(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetFirstNarcoticPrescriptionService, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }
        /// <summary>
        /// Takes a Guid array and returns one aggregate result contract, not one entry per Guid.
        /// </summary>
        public GetHoaCalendarResultDataContract GetHoaDetailFromPrescriptions(Guid[] request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetHoaDetailFromPrescriptions, new Request<Guid[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Wraps the batch query contract unchanged; the result type is specific to this operation.
        /// </summary>
        public GetInBatchPrescriptionsResultDataContract GetInBatchPrescriptions(GetInBatchPrescriptionsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetInBatchPrescriptions, new Request<GetInBatchPrescriptionsDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// One of three ways to fetch a GetLastPrescriptionServiceDataContract. This one is keyed
        /// by RxNumber; the next two use TxNumber and a wrapped UniqueId.
        /// </summary>
        public GetLastPrescriptionServiceDataContract GetLastPrescriptionService(RxNumber request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetLastPrescriptionService, new Request<RxNumber> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Same result type as GetLastPrescriptionService, but the key is a TxNumber sent in
        /// Request&lt;TxNumber&gt;.
        /// </summary>
        public GetLastPrescriptionServiceDataContract GetLastPrescriptionServiceByTxNumber(TxNumber request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetLastPrescriptionServiceByTxNumber, new Request<TxNumber> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Wraps the Guid in a DataContractBase as UniqueId rather than sending it bare; siblings
        /// that take a Guid named request send it unwrapped.
        /// </summary>
        public GetLastPrescriptionServiceDataContract GetLastPrescriptionServiceByUniqueId(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetLastPrescriptionServiceByUniqueId, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes the same request type as GetLastPrescriptionServiceSummaryList but returns a
        /// single list contract instead of an array of summaries.
        /// </summary>
        public PrescriptionServiceCompleteSummaryListDataContract GetLastPrescriptionServiceCompleteSummaryList(GetLastPrescriptionServiceBasicSummaryListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetLastPrescriptionServiceCompleteSummaryList, new Request<GetLastPrescriptionServiceBasicSummaryListDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }


        /// <summary>
        /// The list form of GetLastPrescriptionServiceByUniqueId. The Guids go as a raw
        /// List&lt;Guid&gt;, not as DataContractBase objects.
        /// </summary>
        public List<GetLastPrescriptionServiceDataContract> GetLastPrescriptionServiceDataContractList(List<Guid> request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetLastPrescriptionServiceDataContractList, new Request<List<Guid>> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Keyed by TxNumber like GetLastPrescriptionServiceByTxNumber, but returns only an
        /// identifiers contract.
        /// </summary>
        public GetLastPrescriptionServiceIdentifiersDataContract GetLastPrescriptionServiceIdentifiersByTxNumber(TxNumber request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetLastPrescriptionServiceIdentifiersByTxNumber, new Request<TxNumber> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes a dedicated list request and returns a LastPrescriptionServicesDataContract
        /// wrapper, not a bare list.
        /// </summary>
        public LastPrescriptionServicesDataContract GetLastPrescriptionServiceList(GetLastPrescriptionServiceListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetLastPrescriptionServiceList, new Request<GetLastPrescriptionServiceListDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Shares its request type with GetLastPrescriptionServiceCompleteSummaryList; this one
        /// returns a PrescriptionServiceSummaryDataContract array.
        /// </summary>
        public PrescriptionServiceSummaryDataContract[] GetLastPrescriptionServiceSummaryList(GetLastPrescriptionServiceBasicSummaryListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetLastPrescriptionServiceSummaryList, new Request<GetLastPrescriptionServiceBasicSummaryListDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The batch form of GetLastPrescriptionService, taking many RxNumber values in one
        /// envelope and one Execute call.
        /// </summary>
        public List<GetLastPrescriptionServiceDataContract> GetLastPrescriptionServices(List<RxNumber> request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetLastPrescriptionServices, new Request<List<RxNumber>> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends a List&lt;Guid&gt; and gets back a signature array; the proxy does not line the
        /// array up with the Guid order.
        /// </summary>
        public PrescriptionServiceSignatureDataContract[] GetListStakeholder(List<Guid> request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetListStakeholder, new Request<List<Guid>> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends an array of requests in one call and returns an array of results; the proxy does
        /// not check that the two lengths match.
        /// </summary>
        public GetMiminumCreationTimeResultDataContract[] GetMiminumCreationTime(GetMiminumCreationTimeDataContract[] request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetMiminumCreationTime, new Request<GetMiminumCreationTimeDataContract[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// If IsActive is true on entry but false when the call returns, a number the service
        /// produced is dropped and 0 is returned, so a 0 here may not come from the service.
        /// </summary>
        public long GetNextNumber(ReadGetNextSequenceNumberDataContract request)
        {
            if (!_userContextSensitive.IsActive) return 0;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetNextNumber, new Request<ReadGetNextSequenceNumberDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return 0;
            return response.DataContract;
        }

        /// <summary>
        /// A bare Guid goes out in Request&lt;Guid&gt;, and an OutputDetailScheduleDataContract
        /// array comes back, or null from either guard.
        /// </summary>
        public OutputDetailScheduleDataContract[] GetOutputDetailSchedules(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetOutputDetailSchedules, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Keyed by OutputNumber, like GetOutputDetails; this one returns summary contracts instead
        /// of full detail contracts.
        /// </summary>
        public OutputDetailSummaryDataContract[] GetOutputDetailSummaries(OutputNumber request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetOutputDetailSummaries, new Request<OutputNumber> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Keyed by OutputNumber. ReadOutputDetails returns the same element type but takes a Guid.
        /// </summary>
        public OutputDetailDataContract[] GetOutputDetails(OutputNumber request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetOutputDetails, new Request<OutputNumber> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns an array for one Guid. Null from the guards is the only case where the caller
        /// gets no array object from the proxy itself.
        /// </summary>
        public PackStatisticsDataContract[] GetPackStatistics(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPackStatistics, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Unwraps the single diff contract from the response; it does not compare anything
        /// locally.
        /// </summary>
        public PatientCompliancePackChangeDiffDataContract GetPatientCompliancePackChangeDiff(GetPatientCompliancePackChangeDiffRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPatientCompliancePackChangeDiff, new Request<GetPatientCompliancePackChangeDiffRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns the List&lt;PatientCompliancePackChangeDataContract&gt; from the response
        /// without copying or filtering it.
        /// </summary>
        public List<PatientCompliancePackChangeDataContract> GetPatientCompliancePackChanges(GetPatientCompliancePackChangesRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPatientCompliancePackChanges, new Request<GetPatientCompliancePackChangesRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Same list-returning shape as GetPatientCompliancePackChanges, with its own request type.
        /// </summary>
        public List<PatientCompliancePackHistoryDataContract> GetPatientCompliancePackHistory(GetPatientCompliancePackHistoryDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPatientCompliancePackHistory, new Request<GetPatientCompliancePackHistoryDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns a List of result contracts for one request contract; null from the guards is
        /// distinct from an empty list from the service.
        /// </summary>
        public List<GetPatientsRxsStateResultDataContract> GetPatientsRxsState(GetPatientsRxsStateDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPatientsRxsState, new Request<GetPatientsRxsStateDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Wraps the Guid in a DataContractBase. When either guard fails it returns 0, which is
        /// also a count the service could return.
        /// </summary>
        public int GetPrescriptionCountIncludingDeleted(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return 0;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionCountIncludingDeleted, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return 0;
            return response.DataContract;
        }

        /// <summary>
        /// Takes a ReadPrescriptionServiceDataContract and returns a PrescriptionDataContext, as
        /// sent back by the service.
        /// </summary>
        public PrescriptionDataContext GetPrescriptionDataContext(ReadPrescriptionServiceDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionDataContext, new Request<ReadPrescriptionServiceDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// A one-to-one wrapper around a dedicated request and response pair; no fields are read or
        /// changed in the proxy.
        /// </summary>
        public GetPrescriptionInformationForRxDataEntryRefillResponseDataContract GetPrescriptionInformationForRxDataEntryRefill(GetPrescriptionInformationForRxDataEntryRefillRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionInformationForRxDataEntryRefill, new Request<GetPrescriptionInformationForRxDataEntryRefillRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns the PrescriptionLogDataContract for the request, or null from either IsActive
        /// guard.
        /// </summary>
        public PrescriptionLogDataContract GetPrescriptionLog(PrescriptionLogRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionLog, new Request<PrescriptionLogRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Fetches one PrescriptionServiceDataContract by a request contract;
        /// GetPrescriptionServiceByTxNumber is the TxNumber-keyed equivalent.
        /// </summary>
        public PrescriptionServiceDataContract GetPrescriptionService(GetPrescriptionServiceDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionService, new Request<GetPrescriptionServiceDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends the bare Guid and returns an array of balance-owing items; an inactive context
        /// yields null, not an empty array.
        /// </summary>
        public PrescriptionServiceBalanceOwingItemDataContract[] GetPrescriptionServiceBalanceOwings(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionServiceBalanceOwings, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Same result type as GetPrescriptionService, with the key sent as a TxNumber in
        /// Request&lt;TxNumber&gt;.
        /// </summary>
        public PrescriptionServiceDataContract GetPrescriptionServiceByTxNumber(TxNumber request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionServiceByTxNumber, new Request<TxNumber> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Wraps the Guid as a DataContractBase UniqueId. It returns the same
        /// PrescriptionServicesDataContract type as GetPrescriptionServiceList, which takes the
        /// same argument.
        /// </summary>
        public PrescriptionServicesDataContract GetPrescriptionServiceHistoryList(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionServiceHistoryList, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns a Dictionary keyed by Guid with ingredient arrays as values, straight from the
        /// response.
        /// </summary>
        public Dictionary<Guid, IngredientDataContract[]> GetPrescriptionServiceIngredients(GetPrescriptionServiceIngredientsDataContract[] request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionServiceIngredients, new Request<GetPrescriptionServiceIngredientsDataContract[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Same argument wrapping and result type as GetPrescriptionServiceHistoryList, but it
        /// calls a different service method.
        /// </summary>
        public PrescriptionServicesDataContract GetPrescriptionServiceList(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionServiceList, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Uses GuidListDataContract as the envelope payload, unlike the operations that send a raw
        /// List&lt;Guid&gt;.
        /// </summary>
        public PrescriptionServiceProductDataContract[] GetPrescriptionServiceProducts(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionServiceProducts, new Request<GuidListDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes a history request contract and returns a summary array, which has the same element
        /// type as GetLastPrescriptionServiceSummaryList.
        /// </summary>
        public PrescriptionServiceSummaryDataContract[] GetPrescriptionServiceSummaryHistoryList(PrescriptionServiceHistoryDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionServiceSummaryHistoryList, new Request<PrescriptionServiceHistoryDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The request-contract form of GetPrescriptionServiceList; both return
        /// PrescriptionServicesDataContract.
        /// </summary>
        public PrescriptionServicesDataContract GetPrescriptionServices(ReadPrescriptionServicesDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionServices, new Request<ReadPrescriptionServicesDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Wraps the Guid as a DataContractBase and returns an array of count contracts, or null
        /// from either guard.
        /// </summary>
        public PrescriptionCountDataContract[] GetPrescriptionTotalCounts(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrescriptionTotalCounts, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Wraps the Guid as a DataContractBase UniqueId and returns one
        /// PricingDetailsDataContract.
        /// </summary>
        public PricingDetailsDataContract GetPricingDetails(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPricingDetails, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Builds no queue itself: the service turns the printing parameters into a
        /// PrintingQueueDataContract, which can then be passed to Print.
        /// </summary>
        public PrintingQueueDataContract GetPrintingQueueDataContract(PrintingParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetPrintingQueueDataContract, new Request<PrintingParamDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Dedicated request and response types; the proxy only moves them through the envelope.
        /// </summary>
        public RxDataEntryTaskItemEditorInformationDataContract GetRxDataEntryTaskItemEditorInformation(GetRxDataEntryTaskItemEditorInformationRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetRxDataEntryTaskItemEditorInformation, new Request<GetRxDataEntryTaskItemEditorInformationRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends a List&lt;Guid&gt; and returns an array; as with GetListStakeholder, the proxy
        /// does not line up results with inputs.
        /// </summary>
        public StakeholderTypeForServicesDataContract[] GetStakeholderTypeForServices(List<Guid> request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetStakeholderTypeForServices, new Request<List<Guid>> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes a Guid array like GetHoaDetailFromPrescriptions and returns one aggregate
        /// contract.
        /// </summary>
        public GetPrescriptionListStopDetailsDataContract GetStopDetailFromPrescriptions(Guid[] request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetStopDetailFromPrescriptions, new Request<Guid[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Declared as IEnumerable and returned as received; any deferred enumeration belongs to
        /// the returned object, not to this proxy.
        /// </summary>
        public IEnumerable<TherapeuticComplianceDataContract> GetTherapeuticComplianceForPatient(GetTherapeuticComplianceForPatientDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetTherapeuticComplianceForPatient, new Request<GetTherapeuticComplianceForPatientDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns the List&lt;Guid&gt; from the response; null from the guards is distinct from an
        /// empty list from the service.
        /// </summary>
        public List<Guid> GetTransferOutLastPrescriptionServiceUniqueIds(GetTransferOutLastPrescriptionServiceUniqueIdsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetTransferOutLastPrescriptionServiceUniqueIds, new Request<GetTransferOutLastPrescriptionServiceUniqueIdsDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns a PrescriptionServiceDataContract built from the transfer parameters, or null
        /// from either guard.
        /// </summary>
        public PrescriptionServiceDataContract GetTransferPrescriptionService(GetTransferPrescriptionServiceParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.GetTransferPrescriptionService, new Request<GetTransferPrescriptionServiceParamDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends the bare Guid. False covers both a negative answer and an inactive context before
        /// or after the call.
        /// </summary>
        public bool HasPatientCompliancePack(Guid request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.HasPatientCompliancePack, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Same bool shape and false fallback as HasPatientCompliancePack, with its own service
        /// method.
        /// </summary>
        public bool HavePrescriberWithPrescriptions(Guid request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.HavePrescriberWithPrescriptions, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Takes a Guid and returns a bool; an inactive context yields false, so false can't be
        /// read as a firm negative.
        /// </summary>
        public bool HavePrescriptionsWithPack(Guid request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.HavePrescriptionsWithPack, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Takes no argument. It sends an EmptyDataContract on the void path, so the caller does
        /// not learn whether the initialisation took place.
        /// </summary>
        public void InitializeSequenceNumber()
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.InitializeSequenceNumber, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, false);
        }

        /// <summary>
        /// Bool check keyed by a bare Guid. False is also what an inactive context produces.
        /// </summary>
        public bool IsAppointmentTypeUsed(Guid request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.IsAppointmentTypeUsed, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Returns a Dictionary keyed by LabTestUnit. Null from the guards is distinct from an
        /// empty dictionary from the service.
        /// </summary>
        public Dictionary<LabTestUnit, bool> IsLaboratoryTestUnitsUsed(LabResultExistRequest request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.IsLaboratoryTestUnitsUsed, new Request<LabResultExistRequest> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes a single Guid, while IsLaboratoryTestUnitsUsed takes a request contract and
        /// returns one bool per unit.
        /// </summary>
        public bool IsLaboratoryTestsUsed(Guid request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.IsLaboratoryTestsUsed, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Bool check keyed by a bare Guid, with the same false fallback as the other Is and Has
        /// operations.
        /// </summary>
        public bool IsRecipeUsedInPrescriptionCompound(Guid request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.IsRecipeUsedInPrescriptionCompound, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Sends a summary contract and returns one of the same type. The caller gets the response
        /// object, so its own request instance is not filled in by this proxy.
        /// </summary>
        public DisPrescriptionServiceSummaryDataContract PopulateSummaryFields(DisPrescriptionServiceSummaryDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.PopulateSummaryFields, new Request<DisPrescriptionServiceSummaryDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends a PrintingQueueDataContract, such as one from GetPrintingQueueDataContract, on the
        /// void path with no result.
        /// </summary>
        public void Print(PrintingQueueDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.Print, new Request<PrintingQueueDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Void operation. The fill request is sent once, and this proxy does not retry it itself.
        /// </summary>
        public void ProcessAutomaticFillRequest(FillRequestParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ProcessAutomaticFillRequest, new Request<FillRequestParamDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Void operation that forwards one dispenser message per call; the caller gets no result.
        /// </summary>
        public void ProcessDispenserMessage(DispenserMessageDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ProcessDispenserMessage, new Request<DispenserMessageDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Wraps the Guid as a DataContractBase UniqueId and returns a PrescriptionDataContract;
        /// Update sends the same type back.
        /// </summary>
        public PrescriptionDataContract Read(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.Read, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes no argument, so it sends an EmptyDataContract; it returns every compliance-pack
        /// printing preference the service gives back.
        /// </summary>
        public PrintCompliancePackParamDataContract[] ReadAllCompliancePackPrintingPreferences()
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadAllCompliancePackPrintingPreferences, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The MarChart counterpart of ReadAllCompliancePackPrintingPreferences, with the same
        /// empty request.
        /// </summary>
        public PrintingMedicationAdministrationRecordParamDataContract[] ReadAllMarChartPrintingPreferences()
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadAllMarChartPrintingPreferences, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends the bare Guid and returns the note list. It pairs with the create, update and
        /// delete note operations.
        /// </summary>
        public List<PatientCompliancePackNoteDataContract> ReadAllNotesForPatientCompliancePack(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadAllNotesForPatientCompliancePack, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Single read keyed by a wrapped UniqueId; SaveCompliancePackPrintingPreference returns
        /// the UniqueId such a read can use.
        /// </summary>
        public PrintCompliancePackParamDataContract ReadCompliancePackPrintingPreference(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadCompliancePackPrintingPreference, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Dedicated request and result contracts; the proxy only moves them through the envelope.
        /// </summary>
        public ReadDispenserOutputsResultDataContract ReadDispenserOutputs(ReadDispenserOutputsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadDispenserOutputs, new Request<ReadDispenserOutputsDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Filters by an OutputStatus array, the same type GetCompliancePackSummaryList takes, and
        /// returns OutputDataContract items.
        /// </summary>
        public OutputDataContract[] ReadDispenserOutputsByStatus(OutputStatus[] request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadDispenserOutputsByStatus, new Request<OutputStatus[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes no argument and sends an EmptyDataContract. It returns null if the context is
        /// inactive on entry or on return.
        /// </summary>
        public ReadGlobalContextResultDataContract ReadGlobalContext()
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadGlobalContext, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Array form of image lookup: a Guid array goes in and a FileInfoDataContract array comes
        /// back.
        /// </summary>
        public FileInfoDataContract[] ReadListAttachedImages(Guid[] request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadListAttachedImages, new Request<Guid[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Batch form of ReadCompliancePackPrintingPreference, taking a GuidListDataContract
        /// instead of one wrapped UniqueId.
        /// </summary>
        public PrintCompliancePackParamDataContract[] ReadListCompliancePackPrintingPreference(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadListCompliancePackPrintingPreference, new Request<GuidListDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Single read keyed by a wrapped UniqueId, matching the Guid returned by
        /// SaveMarChartPrintingPreference.
        /// </summary>
        public PrintingMedicationAdministrationRecordParamDataContract ReadMarChartPrintingPreference(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadMarChartPrintingPreference, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes a bare Guid and returns the same element type as GetOutputDetails, which is keyed
        /// by OutputNumber.
        /// </summary>
        public OutputDetailDataContract[] ReadOutputDetails(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadOutputDetails, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends a raw List&lt;Guid&gt; and returns an OutputDataContract array; DeleteOutputs
        /// takes the same argument type.
        /// </summary>
        public OutputDataContract[] ReadOutputs(List<Guid> request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadOutputs, new Request<List<Guid>> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Keyed by a wrapped UniqueId, the same form DeletePrintingPreference sends.
        /// </summary>
        public PrintingPreferenceDataContract ReadPrintingPreference(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadPrintingPreference, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends the bare Guid rather than a DataContractBase, unlike ReadPrintingPreference, and
        /// returns a list of references.
        /// </summary>
        public List<PrintingPreferenceReferenceDataContract> ReadPrintingPreferencereReferences(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadPrintingPreferencereReferences, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes no argument and sends an EmptyDataContract.
        /// AddRecentHealthProfessionalToCacheHistory is the operation that adds entries to this
        /// history.
        /// </summary>
        public HealthProfessionalCacheHistoryDisplayDataContract[] ReadRecentHealthProfessionalsCacheHistory()
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadRecentHealthProfessionalsCacheHistory, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns an IEnumerable straight from the response, or null from either guard.
        /// </summary>
        public IEnumerable<SpecificProductPrescriptionDataContract> ReadSpecificProductPrescriptions(ReadSpecificProductPrescriptionsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadSpecificProductPrescriptions, new Request<ReadSpecificProductPrescriptionsDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends the bare Guid and returns one TaskItemDataContract; ChangeTaskItemStatus is the
        /// void operation on the same items.
        /// </summary>
        public TaskItemDataContract ReadTaskItem(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.ReadTaskItem, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends the whole identification list in one call and returns a single result contract for
        /// the batch.
        /// </summary>
        public RecoverDeletedPrescriptionServicesResultDataContract RecoverDeletedPrescriptionServices(List<PrescriptionServiceIdentificationDataContract> request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.RecoverDeletedPrescriptionServices, new Request<List<PrescriptionServiceIdentificationDataContract>> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns a PrescriptionServiceDataContract from the refill request. Null can come from
        /// either guard, even after the service has handled the refill.
        /// </summary>
        public PrescriptionServiceDataContract Refill(RefillPrescriptionServiceDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.Refill, new Request<RefillPrescriptionServiceDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Void operation keyed by a bare Guid; the refresh happens remotely, and nothing is
        /// returned.
        /// </summary>
        public void RefreshARDetailFromSource(Guid request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.RefreshARDetailFromSource, new Request<Guid> { DataContract = request }, false);
        }

        /// <summary>
        /// Bool result with false fallback. A false returned after the call finished may come from
        /// the second guard, not from the service.
        /// </summary>
        public bool RejectOutputDetails(RejectOutputDetailsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.RejectOutputDetails, new Request<RejectOutputDetailsDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Void path. Any status the service produces is not returned here;
        /// UpdateDispenserWorkOrderStatus is a separate void operation that sends status results.
        /// </summary>
        public void RequestDispenserWorkOrderStatus(DispenserStatusRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.RequestDispenserWorkOrderStatus, new Request<DispenserStatusRequestDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Returns only the Guid, not the saved contract. Default(Guid), the all-zero Guid, is
        /// returned when either guard fails.
        /// </summary>
        public Guid SaveCompliancePackPrintingPreference(PrintCompliancePackParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.SaveCompliancePackPrintingPreference, new Request<PrintCompliancePackParamDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            // Reads UniqueId from the contract in the response, so the Guid the caller gets is the
            // one set in that response.
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same save-and-return-Guid shape as SaveCompliancePackPrintingPreference, for the
        /// MarChart preference type.
        /// </summary>
        public Guid SaveMarChartPrintingPreference(PrintingMedicationAdministrationRecordParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.SaveMarChartPrintingPreference, new Request<PrintingMedicationAdministrationRecordParamDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            // The caller gets the UniqueId of the returned contract, which
            // ReadMarChartPrintingPreference takes as its key.
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// The plain string goes in Request&lt;String&gt; as given, including null or empty, and a
        /// string array comes back.
        /// </summary>
        public string[] SearchCompoundName(string request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.SearchCompoundName, new Request<String> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Wraps the search parameters and returns the linked-members result contract unchanged.
        /// </summary>
        public LinkedMembersSearchResultsDataContract SearchLinkedPharmacies(LinkedMembersSearchParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.SearchLinkedPharmacies, new Request<LinkedMembersSearchParamDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns an AggregateSearchResultDataContract typed to SearchResultOutputDataContract,
        /// built by the service.
        /// </summary>
        public AggregateSearchResultDataContract<SearchResultOutputDataContract> SearchOutput(OutputSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.SearchOutput, new Request<OutputSearchCriteriaDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Patient search through this prescription client; it returns
        /// PatientSearchResultsDataContract or null from the guards.
        /// </summary>
        public PatientSearchResultsDataContract SearchPatient(PatientSearchParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.SearchPatient, new Request<PatientSearchParamDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Uses the same generic aggregate result wrapper as SearchOutput, typed to
        /// PricingPolicyDataContract.
        /// </summary>
        public AggregateSearchResultDataContract<PricingPolicyDataContract> SearchPricingPolicies(PricingPolicySearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.SearchPricingPolicies, new Request<PricingPolicySearchCriteriaDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Unlike the other dispenser operations, which are void, this one reads back a
        /// DispenserResultDataContract, or null from either guard.
        /// </summary>
        public DispenserResultDataContract SendToPackagingDispenser(DispenserRemoteRequestParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.SendToPackagingDispenser, new Request<DispenserRemoteRequestParamDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Void operation; the signed version is not returned, so a caller needing it must read it
        /// back separately.
        /// </summary>
        public void SignNewPatientCompliancePackVersion(SignNewPatientCompliancePackVersionRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.SignNewPatientCompliancePackVersion, new Request<SignNewPatientCompliancePackVersionRequestDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Sends a whole PrescriptionDataContract, such as one from Read, on the void path with no
        /// result.
        /// </summary>
        public void Update(PrescriptionDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.Update, new Request<PrescriptionDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Void operation that sends dispenser status results; it shares nothing with
        /// RequestDispenserWorkOrderStatus beyond the void path.
        /// </summary>
        public void UpdateDispenserWorkOrderStatus(DispenserStatusResultsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.UpdateDispenserWorkOrderStatus, new Request<DispenserStatusResultsDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Keyed by a bare Guid on the void path; any recalculated totals are not returned here.
        /// </summary>
        public void UpdateInvoiceTotals(Guid request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.UpdateInvoiceTotals, new Request<Guid> { DataContract = request }, false);
        }

        /// <summary>
        /// Single-output bool update; a false may come from the service or from either IsActive
        /// guard.
        /// </summary>
        public bool UpdateOutputDetailStatus(UpdateStatusOutputDetailDataContract request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.UpdateOutputDetailStatus, new Request<UpdateStatusOutputDetailDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Same bool shape as UpdateOutputDetailStatus, but it wraps an
        /// UpdateStatusOutputDataContract.
        /// </summary>
        public bool UpdateOutputStatus(UpdateStatusOutputDataContract request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.UpdateOutputStatus, new Request<UpdateStatusOutputDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// The batch form of UpdateStatusAndDetailStatus for a list of outputs, returning one bool
        /// for the whole batch.
        /// </summary>
        public bool UpdateOutputsStatusAndDetailStatus(UpdateStatusOutputListAndDetailsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.UpdateOutputsStatusAndDetailStatus, new Request<UpdateStatusOutputListAndDetailsDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Pairs with CreatePatientCompliancePackNote and DeletePatientCompliancePackNote; this one
        /// sends a full note contract.
        /// </summary>
        public void UpdatePatientCompliancePackNote(PatientCompliancePackNoteDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.UpdatePatientCompliancePackNote, new Request<PatientCompliancePackNoteDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Void operation. Signatures are sent in one request contract and no result comes back.
        /// </summary>
        public void UpdatePatientCompliancePackSignatures(UpdatePatientCompliancePackSignaturesRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.UpdatePatientCompliancePackSignatures, new Request<UpdatePatientCompliancePackSignaturesRequestDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Sends a PrescriptionServiceDataContract on the void path, unlike
        /// CreatePrescriptionWithFirstService, which returns one.
        /// </summary>
        public void UpdatePrescriptionService(PrescriptionServiceDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.UpdatePrescriptionService, new Request<PrescriptionServiceDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Single-output form of BatchUpdateStatusAndDetailStatus, with the same false fallback.
        /// </summary>
        public bool UpdateStatusAndDetailStatus(UpdateStatusOutputAndDetailStatusDataContract request)
        {
            if (!_userContextSensitive.IsActive) return false;
            ServiceRepair<IPrescriptionService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPrescriptionService>.Execute(ref _client, _container, _client.UpdateStatusAndDetailStatus, new Request<UpdateStatusOutputAndDetailStatusDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return false;
            return response.DataContract;
        }

        /// <summary>
        /// Ignores IsActive. It acts only on the client, and does nothing unless that client is
        /// currently open.
        /// </summary>
        public void ResetUserContext()
        {
            // The client must implement ICommunicationObject or the cast throws. In any state
            // other than Opened, such as Created, Faulted or Closed, the old instance is kept
            // unchanged.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                // Reached only after Close returns. If Close throws, the closed or faulted
                // instance stays in _client, and no new one is resolved.
                InitializeClient();
            }
        }
    }
}
