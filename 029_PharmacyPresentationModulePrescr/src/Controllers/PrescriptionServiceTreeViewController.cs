using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Common;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    /// <summary>
    /// Communication with Prescription Service
    /// The class regroups the methods used by the prescription tree view for communication with the prescription service.
    /// </summary>
    public class PrescriptionServiceTreeViewController : IPrescriptionServiceTreeViewController
    {
        /// <summary>
        /// Index order follows the names passed here: 0 LoadList, 1 GetPrescriptionService, 2
        /// GetPrescriptionTotalCounts, 3 GetInBatchPrescriptions, 4 GetIngredients. The list is
        /// static, so all instances share these queues, and reordering the names changes which
        /// queue each call uses.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("PrescriptionServiceTreeViewController.LoadList", "PrescriptionServiceTreeViewController.GetPrescriptionService", "PrescriptionServiceTreeViewController.GetPrescriptionTotalCounts", "PrescriptionServiceTreeViewController.GetInBatchPrescriptions", "PrescriptionServiceTreeViewController.GetIngredients");
        private static readonly QueueableController QueueableTransferController = new QueueableController("PrescriptionServiceTreeViewController.QueueableTransferController", false);
        private static readonly ParallelController ParallelController = new ParallelController();
        /// <summary>
        /// The prescription service client
        /// </summary>
        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;


        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionServiceTreeViewController" /> class.
        /// </summary>
        /// <param name="prescriptionClient">The prescription service client.</param>
        /// <param name="cdmClient">The CDM simple client</param>
        public PrescriptionServiceTreeViewController(Func<IPrescriptionServiceSimpleClient> prescriptionClient, Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            PrescriptionClient = prescriptionClient;
        }

        #endregion


        /// <summary>
        /// Gets the last prescription service.
        /// </summary>
        /// <param name="rxNumber">The rx number.</param>
        /// <returns>
        /// The Prescription Service
        /// </returns>
        public GetLastPrescriptionServiceDataContract GetLastPrescriptionService(RxNumber rxNumber)
        {
            // PrescriptionClient is a factory invoked on every call, so each request obtains the
            // client anew rather than holding one.
            return PrescriptionClient().GetLastPrescriptionService(rxNumber);
        }


        /// <summary>
        /// Gets the last prescription service by its TX number.
        /// </summary>
        /// <param name="txNumber">The TX number.</param>
        /// <returns>
        /// The prescription service
        /// </returns>
        public GetLastPrescriptionServiceDataContract GetLastPrescriptionServiceByTxNumber(TxNumber txNumber)
        {
            return PrescriptionClient().GetLastPrescriptionServiceByTxNumber(txNumber);
        }


        /// <summary>
        /// Gets the last prescription service.
        /// </summary>
        /// <param name="prescriptionServiceUniqueId">The prescription service unique id.</param>
        /// <returns>The Prescription Service.</returns>
        public GetLastPrescriptionServiceDataContract GetLastPrescriptionService(Guid prescriptionServiceUniqueId)
        {
            return PrescriptionClient().GetLastPrescriptionServiceByUniqueId(prescriptionServiceUniqueId);
        }


        /// <summary>
        /// Gets the prescription service.
        /// </summary>
        /// <param name="prescriptionServiceUniqueId">The prescription service unique id.</param>
        /// <returns>The Prescription Service.</returns>
        public PrescriptionServiceDataContract GetPrescriptionService(Guid prescriptionServiceUniqueId)
        {
            // Requests the Basic, Compliance, Clinical, Note and BillableProducts sections
            // together. The queued overload returns the same sections.
            return PrescriptionClient().GetPrescriptionService(new GetPrescriptionServiceDataContract(prescriptionServiceUniqueId, FillInfosSection.None | FillInfosSection.PharmacyCompliancePack | FillInfosSection.Clinical | FillInfosSection.Note | FillInfosSection.BillableProducts));
        }


        /// <summary>
        /// Gets the prescription service.
        /// </summary>
        /// <param name="prescriptionServiceUniqueId">The prescription service unique id.</param>
        /// <param name="callback">The callback.</param>
        public void GetPrescriptionService(Guid prescriptionServiceUniqueId, Action<PrescriptionServiceDataContract> callback)
        {
            // Queue 1 runs the synchronous overload above and passes its result to callback.
            QueueableControllers[1].Enqueue(prescriptionServiceUniqueId, GetPrescriptionService, callback);
        }


        /// <summary>
        /// Cancels the calls currently in the pipe to load the list.
        /// </summary>
        public void CancelLoadList()
        {
            // Both list pipelines are cancelled: the paged loader used by LoadRxList and queue 0
            // used by the data-contract LoadList.
            ParallelController.Cancel();
            QueueableControllers[0].Cancel();
        }


        /// <summary>
        /// Starts a routine to load the rx list based on LoadParameters and calls for callback to execute until completion. FillInfo section will be Basic.
        /// A LoadParameters instance is provided to the callbacks for every call that need to occur.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="loadListCallback">The load list callback is called when the first five Rx load. It need to return the same LoadParameters instance with some change, or any child instance.</param>
        public void LoadList(RxListLoadParameters parameter, Action<RxListLoadParameters> loadListCallback)
        {
            // An empty patient id starts no load, and loadListCallback is never called.
            if (parameter.SelectedPatient.Equals(Guid.Empty))
            {
                return;
            }

            Func<RxListLoadParameters, RxListLoadParameters> initialLoadListCallback = p =>
            {
                // The callback receives a new RxListLoadParameters built from p with true, not p
                // itself. That copy is what the chain passes on to the next step.
                RxListLoadParameters result = new RxListLoadParameters(p, true);
                loadListCallback.Invoke(result);
                return result;
            };
            Func<RxListLoadParameters, RxListLoadParameters> finalLoadListCallback = p =>
            {
                // Null means LoadNextRxList found nothing more to load, so the caller is not
                // notified a second time.
                if (p == null)
                {
                    return null;
                }

                RxListLoadParameters result = new RxListLoadParameters(p, true);
                loadListCallback.Invoke(result);
                return result;
            };

            LoadRxList(parameter, initialLoadListCallback, finalLoadListCallback);
        }


        /// <summary>
        /// Starts a routine to load the rx list based on LoadParameters and calls for callback to execute until completion. FillInfo section will be Basic.
        /// The input parameter is provided to the callbacks for every call that need to occur. The first call is the list of the first five rx and the second call is the remaining.
        /// Each callback have to return the same instance as a parameter or prepare a new instance and provide it as a result.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="initialLoadListCallback">The initial load list callback.</param>
        /// <param name="finalLoadListCallback">The final load list callback.</param>
        public void LoadRxList(RxListLoadParameters parameter, Func<RxListLoadParameters, RxListLoadParameters> initialLoadListCallback, Func<RxListLoadParameters, RxListLoadParameters> finalLoadListCallback)
        {
            // Starts unsignalled and is set only after the initial-list callback returns. The
            // background branch can then hold the remaining page until the first page has been
            // handed to the view.
            ManualResetEvent syncRefresh = new ManualResetEvent(false);
            Func<RxListLoadParameters, RxListLoadParameters> initialPrescriptionList =
                p =>
                {
                    RxListLoadParameters result = initialLoadListCallback(p);
                    syncRefresh.Set();
                    return result;
                };
            Func<RxListLoadParameters, RxListLoadParameters> asyncPrescriptionList = LoadNextRxList;
            Func<RxListLoadParameters, RxListLoadParameters> sync =
                param =>
                {
                    // Waits at most 10 seconds for the first page to be delivered. On timeout the
                    // remaining summaries are replaced with an empty list, so the final callback
                    // adds nothing ahead of the first page. A null param, meaning no second page,
                    // passes through unchanged.
                    if (!syncRefresh.WaitOne(10000))
                    {
                        if (param != null)
                        {
                            param.PrescriptionServiceSummaryCollection = new List<PrescriptionServiceSummaryDataContract>();
                        }
                    }

                    return param;
                };

            ParallelAction<RxListLoadParameters, RxListLoadParameters> prescriptionListAction = new ParallelAction<RxListLoadParameters, RxListLoadParameters>(initialPrescriptionList, SecurityContext.Current) { RunOnUI = true };
            ParallelAction<RxListLoadParameters, RxListLoadParameters> completedListAction = new ParallelAction<RxListLoadParameters, RxListLoadParameters>(finalLoadListCallback, SecurityContext.Current) { RunOnUI = true };
            ParallelAction<RxListLoadParameters, RxListLoadParameters> syncWaitAction = new ParallelAction<RxListLoadParameters, RxListLoadParameters>(sync, SecurityContext.Current, completedListAction) { RunOnUI = false };
            ParallelAction<RxListLoadParameters, RxListLoadParameters> nextRxListAction = new ParallelAction<RxListLoadParameters, RxListLoadParameters>(asyncPrescriptionList, SecurityContext.Current, syncWaitAction) { RunOnUI = false };
            // Chain built here: LoadInitialRxList runs off the UI thread with parameter. Its
            // result goes both to the UI initial callback and to LoadNextRxList in the background.
            // LoadNextRxList then passes through the sync wait before the final callback runs on
            // the UI thread.
            ParallelAction<RxListLoadParameters, RxListLoadParameters> first = new ParallelAction<RxListLoadParameters, RxListLoadParameters>(LoadInitialRxList, SecurityContext.Current, prescriptionListAction, nextRxListAction) { Param = parameter, RunOnUI = false };

            ParallelController.Enqueue(parameter, first);
        }


        /// <summary>
        /// The filter is applied only when DefaultFilterList is not null. A patient id without a
        /// value is sent as Guid.Empty.
        /// </summary>
        private static GetLastPrescriptionServiceBasicSummaryListDataContract GetParametersToSend(RxListLoadParameters parameters)
        {
            return new GetLastPrescriptionServiceBasicSummaryListDataContract
            {
                PatientUniqueId = parameters.SelectedPatient.GetValueOrDefault(Guid.Empty),
                ApplyFilter = parameters.DefaultFilterList != null,
                PrescriptionFilter = parameters.DefaultFilterList,
                ActivePrescriptionIdentifier = parameters.SelectedPrescription,
                ShowHistory = parameters.ShowHistory,
                DisplayDeleteRx = parameters.DisplayDeleteRx,
                IsFirstPage = parameters.LoadingMode == (RxListLoadParameters.LoadType.Clear | RxListLoadParameters.LoadType.Append)
            };
        }


        private void SetResult(RxListLoadParameters parameters, GetLastPrescriptionServiceBasicSummaryListDataContract paramToSend)
        {
            PrescriptionServiceCompleteSummaryListDataContract result = PrescriptionClient().GetLastPrescriptionServiceCompleteSummaryList(paramToSend);

            // A null reply leaves parameters untouched, PageNumber included. The caller still
            // receives the same instance with whatever it held before.
            if (result == null)
            {
                return;
            }

            // Advanced only after a non-null reply, so PageNumber counts completed pages.
            parameters.PageNumber++;
            parameters.RxTotalCount = result.TotalCount;
            parameters.PrescriptionServiceSummaryCollection.AddRange(result.PrescriptionServiceSummaries);

            // IsFirstPage is nullable; counts are appended only when it holds true.
            // PrescriptionCounts may be null and is skipped, while PrescriptionTotalCounts is
            // added without a check.
            if (paramToSend.IsFirstPage.HasValue)
            {
                if (paramToSend.IsFirstPage.Value)
                {
                    parameters.PrescriptionTotalCountCollection.AddRange(result.PrescriptionTotalCounts);
                    if (result.PrescriptionCounts != null)
                    {
                        parameters.PrescriptionCountCollection.AddRange(result.PrescriptionCounts);
                    }
                }
            }
        }


        private RxListLoadParameters LoadInitialRxList(RxListLoadParameters parameters)
        {
            GetLastPrescriptionServiceBasicSummaryListDataContract paramToSend = GetParametersToSend(parameters);
            SetResult(parameters, paramToSend);
            return parameters;
        }


        private RxListLoadParameters LoadNextRxList(RxListLoadParameters parameters)
        {
            RxListLoadParameters result = new RxListLoadParameters(parameters, false);
            // AppendCollection is not Clear|Append, so GetParametersToSend sends IsFirstPage
            // false. The filter counts are then not added a second time.
            result.LoadingMode = RxListLoadParameters.LoadType.AppendCollection;
            // When the first call already covered the total count, null is returned and no second
            // request is made. The null travels through the sync step to the final callback, which
            // then skips loadListCallback.
            if (parameters.NumberOfRxFirstCall >= parameters.RxTotalCount)
            {
                return null;
            }
            GetLastPrescriptionServiceBasicSummaryListDataContract paramToSend = GetParametersToSend(result);
            SetResult(result, paramToSend);
            return result;
        }


        /// <summary>
        /// Gets the list of Prescriptions for a patient.
        /// </summary>
        /// <param name="dataContract">The DataContract.</param>
        /// <param name="showListCallback">The callback to call once the list is loaded.</param>
        /// <param name="refreshCallback">The refresh header callback to call once the list is loaded.</param>
        /// <param name="async">if set to <c>true</c> [Async].</param>
        /// <param name="focusTab">if set to <c>true</c> [focus Tab].</param>
        public void LoadList(GetLastPrescriptionServiceBasicSummaryListDataContract dataContract, Func<PrescriptionServiceTreeViewViewModelCallbackData, List<PrescriptionServiceSummaryDataContract>> showListCallback, Action<bool> refreshCallback, bool async = true, bool focusTab = true)
        {
            if (async)
            {
                // Each action feeds its result to the next. The loaded data goes to
                // showListCallback, and the third action ignores its input and yields
                // dataContract.ApplyFilter for refreshCallback. focusTab is not used on this path.
                List<QueueableAction> actions = new List<QueueableAction>(4)
                    {
                        new QueueableAction<GetLastPrescriptionServiceBasicSummaryListDataContract, PrescriptionServiceTreeViewViewModelCallbackData>(LoadListAsync, SecurityContext.Current) { Param = dataContract, RunOnUI = false },
                        new QueueableAction<PrescriptionServiceTreeViewViewModelCallbackData, object>(showListCallback, SecurityContext.Current) { RunOnUI = true },
                        new QueueableAction<object, bool>(p => dataContract.ApplyFilter, SecurityContext.Current) { RunOnUI = true },
                        new QueueableAction<bool>(refreshCallback, SecurityContext.Current) { RunOnUI = true }
                    };
                QueueableControllers[0].QueueAction(actions, false);
            }
            else
            {
                showListCallback(LoadListAsync(dataContract));
                // The synchronous path runs on the caller's thread. Unlike the queued path, it
                // refreshes only when both ApplyFilter and focusTab are true.
                refreshCallback(dataContract.ApplyFilter && focusTab);
            }
        }


        /// <summary>
        /// Get the dispensing option subtype associated with prescription services.
        /// </summary>
        /// <param name="prescriptionServicesGuids">IdPrescriptionService to check.</param>
        /// <returns>
        /// Dictionary of prescriptionService and their respective dispensing option subtype.
        /// </returns>
        public Dictionary<Guid, DispensingOptionSubType> GetPrescriptionDispensingOptionSubTypes(List<Guid> prescriptionServicesGuids)
        {
            // Each value must be a DispensingOptionDataContract; any other type throws
            // InvalidCastException while the dictionary is built.
            return PrescriptionClient().GetAllPrescriptionServicesAndPatientsCompliancePacks(prescriptionServicesGuids)
                .Select(cp => new { Key = cp.Key, SubType = ((DispensingOptionDataContract) cp.Value).SubType })
                .ToDictionary(o => o.Key, o => o.SubType);
        }


        private PrescriptionServiceTreeViewViewModelCallbackData LoadListAsync(GetLastPrescriptionServiceBasicSummaryListDataContract dataContract)
        {
            List<PrescriptionServiceSummaryDataContract> prescriptionSummaryCollection = new List<PrescriptionServiceSummaryDataContract>();
            PrescriptionCountDataContract[] totals = null;
            PrescriptionCountDataContract[] filters = null;
            // For an empty patient id no service call is made. The callback data then carries an
            // empty list and null totals and filters.
            if (dataContract.PatientUniqueId != Guid.Empty)
            {
                PrescriptionServiceCompleteSummaryListDataContract result = PrescriptionClient().GetLastPrescriptionServiceCompleteSummaryList(dataContract);

                // The reply is used without a null check here, unlike SetResult.
                prescriptionSummaryCollection.AddRange(result.PrescriptionServiceSummaries);

                totals = result.PrescriptionTotalCounts;
                filters = result.PrescriptionCounts;
            }

            return new PrescriptionServiceTreeViewViewModelCallbackData(dataContract.PatientUniqueId, prescriptionSummaryCollection, totals, null, filters);
        }

        #region Header Controller


        /// <summary>
        /// Gets the total of each allowed filter for the patient.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        /// <param name="callback">Call back when the result is complete.</param>
        public void GetPrescriptionTotalCounts(Guid patientUniqueId, Action<PrescriptionCountDataContract[]> callback)
        {
            // The key and the request both use patientUniqueId; the lambda ignores its own
            // argument and reads the captured value.
            QueueableControllers[2].Enqueue(patientUniqueId, g => PrescriptionClient().GetPrescriptionTotalCounts(patientUniqueId), callback);
        }
        #endregion

        #region Transfer


        /// <summary>
        /// Gets the prescription service.
        /// </summary>
        /// <param name="param">Get prescription service param.</param>
        /// <param name="callback">The Callback.</param>
        public void GetPrescriptionServiceWithTransfer(GetTransferPrescriptionServiceParamDataContract param, Action<PrescriptionServiceDataContract> callback)
        {
            // Transfers use their own queue, separate from the shared list, so they are not
            // ordered behind the other lookups.
            QueueableTransferController.Enqueue(param, GetPrescriptionServiceWithTransfer, callback);
        }


        /// <summary>
        /// Gets the prescription service.
        /// </summary>
        /// <param name="param">Get prescription service param.</param>
        /// <returns>The Prescription Service.</returns>
        public PrescriptionServiceDataContract GetPrescriptionServiceWithTransfer(GetTransferPrescriptionServiceParamDataContract param)
        {
            return PrescriptionClient().GetTransferPrescriptionService(param);
        }
        #endregion


        /// <summary>
        /// Gets the in manufacturing center batch.
        /// </summary>
        /// <param name="dataContract">The Manufacturing Center Batch Data contract.</param>
        /// <param name="callback">The CallBack Array.</param>
        public void GetInBatchPrescriptions(GetInBatchPrescriptionsDataContract dataContract, Action<GetInBatchPrescriptionsResultDataContract> callback)
        {
            // Queue 3 runs the private GetInBatchPrescriptions and passes the batch result to
            // callback.
            QueueableControllers[3].Enqueue(dataContract, GetInBatchPrescriptions, callback);
        }


        private GetInBatchPrescriptionsResultDataContract GetInBatchPrescriptions(GetInBatchPrescriptionsDataContract dataContract)
        {
            return PrescriptionClient().GetInBatchPrescriptions(dataContract);
        }


        /// <summary>
        /// Get the stop Reason and Send Date
        /// </summary>
        /// <param name="prescriptionsIds">Prescriptions Ids.</param>
        /// <returns>GetPrescriptionListStopDetailsDataContract.</returns>
        public GetPrescriptionListStopDetailsDataContract GetStopDetailFromPrescriptions(Guid[] prescriptionsIds)
        {
            return PrescriptionClient().GetStopDetailFromPrescriptions(prescriptionsIds);
        }


        /// <summary>
        /// Get the HOA Detail
        /// </summary>
        /// <param name="prescriptionsIds">Prescriptions Ids.</param>
        /// <returns>GetHoaCalendarResultDataContract.</returns>
        public GetHoaCalendarResultDataContract GetHoaDetailFromPrescriptions(Guid[] prescriptionsIds)
        {
            return PrescriptionClient().GetHoaDetailFromPrescriptions(prescriptionsIds);
        }


        /// <summary>
        /// The Prescription Client get the Ingredient
        /// </summary>
        /// <param name="getPrescriptionServiceIngredients">The ingredient requests.</param>
        /// <returns>Dictionaries.</returns>
        private Dictionary<Guid, IngredientDataContract[]> GetIngredients(GetPrescriptionServiceIngredientsDataContract[] getPrescriptionServiceIngredients)
        {
            return PrescriptionClient().GetPrescriptionServiceIngredients(getPrescriptionServiceIngredients);
        }


        /// <summary>
        /// Gets the CDM Object For Prescription Ingredients.
        /// </summary>
        /// <param name="getPrescriptionServiceIngredients">The Get Prescription Service Ingredients.</param>
        /// <param name="callback">The callback function.</param>
        public void GetIngredients(GetPrescriptionServiceIngredientsDataContract[] getPrescriptionServiceIngredients, Action<Dictionary<Guid, IngredientDataContract[]>> callback)
        {
            // Queue 4 runs the private GetIngredients overload and hands the dictionary keyed by
            // Guid to callback.
            QueueableControllers[4].Enqueue(getPrescriptionServiceIngredients, GetIngredients, callback);
        }
    }
}
