/*
 * Declares the controller contract behind the prescription service tree view. It covers lookups of
 * the latest service, stop and Hoa detail reads, prescription list loading with cancellation,
 * counts, transfer-aware reads, dispensing option sub types and ingredients. Several reads come in
 * pairs: one overload returns its value and the other delivers the same result type to a callback,
 * so callers pick whichever suits their thread.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    /// <summary>
    /// Interface for PrescriptionServiceTreeViewController
    /// </summary>
    public interface IPrescriptionServiceTreeViewController
    {
        /// <summary>
        /// These three overloads return the same result type and differ only in the key used to
        /// find the service: Rx number, Tx number or unique id.
        /// </summary>
        GetLastPrescriptionServiceDataContract GetLastPrescriptionService(RxNumber rxNumber);
        GetLastPrescriptionServiceDataContract GetLastPrescriptionServiceByTxNumber(TxNumber txNumber);
        GetLastPrescriptionServiceDataContract GetLastPrescriptionService(Guid prescriptionServiceUniqueId);

        // Get stop/discontinuation Details
        GetPrescriptionListStopDetailsDataContract
            GetStopDetailFromPrescriptions(Guid[] prescriptionsIds);

        // Get HOA details
        GetHoaCalendarResultDataContract GetHoaDetailFromPrescriptions(Guid[] prescriptionsIds);

        PrescriptionServiceDataContract GetPrescriptionService(Guid prescriptionServiceUniqueId);
        /// <summary>
        /// Callback form of the overload above; it takes the same id and hands the contract to the
        /// callback instead of returning it.
        /// </summary>
        void GetPrescriptionService(Guid prescriptionServiceUniqueId, Action<PrescriptionServiceDataContract> callback);

        /// <summary>
        ///     Cancel the prescription list loading process, if any.
        /// </summary>
        void CancelLoadList();

        /// <summary>
        /// A load started here can be stopped with CancelLoadList; the callback receives a value of
        /// the same parameter type as the request.
        /// </summary>
        void LoadList(Interface.RxList.RxListLoadParameters parameter, Action<Interface.RxList.RxListLoadParameters> loadListCallback);
        /// <summary>
        /// showListCallback turns the view model callback data into the summary list to display,
        /// and refreshCallback receives a flag; async and focusTab both default to true when
        /// omitted.
        /// </summary>
        void LoadList(GetLastPrescriptionServiceBasicSummaryListDataContract dataContract,
            Func<Common.PrescriptionServiceTreeViewViewModelCallbackData, List<PrescriptionServiceSummaryDataContract>> showListCallback, Action<bool> refreshCallback,
            bool async = true, bool focusTab = true);

        void GetPrescriptionTotalCounts(Guid patientUniqueId, Action<PrescriptionCountDataContract[]> callback);
        void GetPrescriptionServiceWithTransfer(GetTransferPrescriptionServiceParamDataContract param,
            Action<PrescriptionServiceDataContract> callback);

        /// <summary>
        /// Returns a dictionary from Guid to sub type for the listed service ids.
        /// </summary>
        Dictionary<Guid, DispensingOptionSubType> GetPrescriptionDispensingOptionSubTypes(List<Guid> prescriptionServicesGuids);
        PrescriptionServiceDataContract GetPrescriptionServiceWithTransfer(GetTransferPrescriptionServiceParamDataContract param);

        /// <summary>
        ///  Read an inbatch prescriptions delivery
        /// </summary>
        void GetInBatchPrescriptions(GetInBatchPrescriptionsDataContract dataContract, Action<GetInBatchPrescriptionsResultDataContract> callback);

        /// <summary>
        /// Takes an array of requests; the callback gets ingredient arrays keyed by Guid.
        /// </summary>
        void GetIngredients(GetPrescriptionServiceIngredientsDataContract[] getPrescriptionServiceIngredients, Action<Dictionary<Guid, IngredientDataContract[]>> callback);
    }
}
