using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Module.Prescription.Enums;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// The Rx list's events, heard by the screen that holds the list.
    /// </summary>
    public partial class PrescriptionViewModel
    {
        #region Rx list events

        /// <summary>Whether the Rx list shows the deleted Rx, as its last load asked.</summary>
        private bool _displayDeleteRx;

        /// <summary>The events that the Rx list raises beside its selection.</summary>
        private void SubscribePrescriptionListEvents()
        {
            Subscribe<PrescriptionListViewModelEvent.RxProfileLoadingEvent>(PrescriptionListLazy.Value, OnPrescriptionListRxProfileLoading);
            Subscribe<PrescriptionListViewModelEvent.CheckedPrescription>(PrescriptionListLazy.Value, e => PrescriptionList.IsPrescriptionServicesChecked(_prescriptionServiceListState));
            Subscribe<PrescriptionListViewModelEvent.HistoryPrescription>(PrescriptionListLazy.Value, e => OnPrescriptionListSelectedPrescription(new PrescriptionListViewModelEvent.SelectedPrescription(e.EventSourceIdentifier, e.Argument)));
            Subscribe<PrescriptionListViewModelEvent.ApplyFilterEvent>(PrescriptionListLazy.Value, OnPrescriptionListApplyFilter);
            Subscribe<PrescriptionListViewModelEvent.DisplayDeleteRxEvent>(PrescriptionListLazy.Value, e => ReloadPrescriptionList(null, null, e.Argument));
            Subscribe<PrescriptionListViewModelEvent.RxAssessComplianceActiveEvent>(PrescriptionListLazy.Value, e => ReloadPrescriptionList(null, null, _displayDeleteRx));
            Subscribe<PrescriptionListViewModelEvent.MouseOverPrescriptionEvent>(PrescriptionListLazy.Value, OnPrescriptionListMouseOverPrescription);
            Subscribe<PrescriptionListViewModelEvent.MouseOverHoaEvent>(PrescriptionListLazy.Value, OnPrescriptionListMouseOverHoa);
            Subscribe<PrescriptionListViewModelEvent.StartConsultationPatientFile>(PrescriptionListLazy.Value, e => WorkflowClientController.StartConsultationPatientFile(e.Argument));
        }

        /// <summary>The Rx profile of the list loads, then is loaded.</summary>
        private void OnPrescriptionListRxProfileLoading(PrescriptionListViewModelEvent.RxProfileLoadingEvent e)
        {
            _rxProfileLoadStatus = e.Argument ? PrescriptionLoadStatus.Loading : PrescriptionLoadStatus.Completed;
        }

        /// <summary>A filter of the list is applied: the list loads again with it, on the Rx it had selected.</summary>
        private void OnPrescriptionListApplyFilter(PrescriptionListViewModelEvent.ApplyFilterEvent e)
        {
            _lastFilterRxProfileLoaded = e.Argument.Filter;
            ReloadPrescriptionList((Guid?)e.Argument.SelectedPrescriptionIdentifier, (Guid?)e.Argument.SelectedPrescriptionServiceUniqueId, _displayDeleteRx);
        }

        /// <summary>
        /// The list loads again (cleared, first page) with the last filter applied, the deleted Rx
        /// shown or not, and the given Rx selected.
        /// </summary>
        private void ReloadPrescriptionList(Guid? selectedPrescription, Guid? selectedPrescriptionService, bool displayDeleteRx)
        {
            _displayDeleteRx = displayDeleteRx;
            PrescriptionList.NavigateToPrescriptionList(new RxListLoadParameters(20)
            {
                LoadingMode = RxListLoadParameters.LoadType.Clear | RxListLoadParameters.LoadType.Append,
                SelectionMode = SelectionMode.None,
                SelectedPatient = ActivePatientUniqueId,
                SelectedPrescription = selectedPrescription,
                SelectedPrescriptionService = selectedPrescriptionService,
                DefaultFilterList = _lastFilterRxProfileLoaded,
                DisplayDeleteRx = displayDeleteRx
            });
        }

        /// <summary>The stop details of the stopped Rx under the mouse, read for its tooltip.</summary>
        private void OnPrescriptionListMouseOverPrescription(PrescriptionListViewModelEvent.MouseOverPrescriptionEvent e)
        {
            var summary = e.Argument?.PrescriptionSummaryDataContract;
            if (summary == null || e.Argument.StopDetailsCallback == null)
            {
                return;
            }

            Task.Factory.StartNew(() => _prescriptionSummaryControllerFactory.Value.GetStopDetailFromPrescriptions(new[] { summary.PrescriptionServiceUniqueId }))
                .ContinueWith(t => Dispatcher.RunInUiThread(() => e.Argument.StopDetailsCallback(t.Result), DispatcherPriority.Normal), TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        /// <summary>The administration calendar (HOA) of the Rx under the mouse, read for its tooltip.</summary>
        private void OnPrescriptionListMouseOverHoa(PrescriptionListViewModelEvent.MouseOverHoaEvent e)
        {
            var summary = e.Argument?.PrescriptionSummaryDataContract;
            if (summary == null || e.Argument.HoaCallback == null)
            {
                return;
            }

            Task.Factory.StartNew(() => _prescriptionSummaryControllerFactory.Value.GetHoaDetailFromPrescriptions(new[] { summary.PrescriptionServiceUniqueId }))
                .ContinueWith(t => Dispatcher.RunInUiThread(() => e.Argument.HoaCallback(t.Result), DispatcherPriority.Normal), TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        #endregion
    }
}
