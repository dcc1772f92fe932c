/*
 * Shows pending refill requests and documents, grouped per patient, as a tree of patient items. On
 * load or refresh it empties the list and starts two independent controller calls. Each answer is
 * merged into the shared PatientTransactions collection: a new item is created for an unseen
 * patient unique id, otherwise the existing item is extended. After each merge the list is
 * re-sorted and a count event is published for that category. Two loading flags combine into
 * IsLoading and IsEmpty, and a version counter drops answers from a load that has been superseded.
 */
using Infrastructure.Workflow.Client;
using CommonServiceLocator;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Infrastructure.Common.Collection;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Infrastructure.WPF.Command;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    public class TorsaTroRequestCompositeViewModel : CompositeViewModel
    {
        /// <summary>
        /// The controllers are built from the factories passed to the constructor only on first
        /// use, through the protected properties below.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<ITorsaTroController> _torsaTroController;
        private readonly Lazy<ITorsaTroErrorViewModel> _torsaTroErrorViewModel;
        private readonly ObservableCollection<TorsaTroPatientRequestTreeItemViewModel> _patientTransactions;
        private bool _isLoadingPatientTransactions;
        private bool _isLoadingDocuments;
        /// <summary>
        /// Raised by one on each LoadPendingRequest; each callback compares the value it captured
        /// with this field before merging its answer.
        /// </summary>
        private int _loadVersion;

        public TorsaTroRequestCompositeViewModel(Func<IWorkflowClientController> workflowClientController, Func<ITorsaTroController> torsaTroController)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);
            _torsaTroController = new Lazy<ITorsaTroController>(torsaTroController);
            _patientTransactions = new ObservableCollection<TorsaTroPatientRequestTreeItemViewModel>();
            // Every response from both lists is handed to this error view model, and Clear hands
            // it null.
            _torsaTroErrorViewModel = GetViewModelFactory<ITorsaTroErrorViewModel>(true);

            RefreshCommand = new DelegateCommand(LoadPendingRequest);
            // Marks a mouse button event as handled so it goes no further; arguments of any other
            // type are ignored.
            DisableDoubleClickCommand = new RelayCommand((e) => { var mouseEventArgs = e as MouseButtonEventArgs; if (mouseEventArgs != null) mouseEventArgs.Handled = true; });
            ShowDocumentFilePreviewCommand = new DelegateCommand<TorsaTroRefillRequestTransactionDocumentTreeItemViewModel>(OnShowDocumentFilePreview);
        }

        protected IWorkflowClientController WorkflowClientController { get { return _workflowClientController.Value; } }
        protected ITorsaTroController TorsaTroController { get { return _torsaTroController.Value; } }
        public ITorsaTroErrorViewModel TorsaTroErrorViewModel { get { return _torsaTroErrorViewModel.Value; } }

        public ObservableCollection<TorsaTroPatientRequestTreeItemViewModel> PatientTransactions { get { return _patientTransactions; } }

        public DelegateCommand RefreshCommand { get; private set; }
        public RelayCommand DisableDoubleClickCommand { get; private set; }
        public DelegateCommand<TorsaTroRefillRequestTransactionDocumentTreeItemViewModel> ShowDocumentFilePreviewCommand { get; private set; }

        private bool IsLoadingPatientTransactions
        {
            get { return _isLoadingPatientTransactions; }
            // IsLoading and IsEmpty are both derived from these flags, so a real change raises
            // both; setting the same value raises nothing.
            set { if (_isLoadingPatientTransactions == value) return; _isLoadingPatientTransactions = value; RaisePropertyChanged(() => IsLoading); RaisePropertyChanged(() => IsEmpty); }
        }
        private bool IsLoadingDocuments
        {
            get { return _isLoadingDocuments; }
            set { if (_isLoadingDocuments == value) return; _isLoadingDocuments = value; RaisePropertyChanged(() => IsLoading); RaisePropertyChanged(() => IsEmpty); }
        }

        /// <summary>
        /// True while either list is still outstanding, e.g. documents answered but pending
        /// requests not yet gives true.
        /// </summary>
        public bool IsLoading { get { return _isLoadingDocuments || _isLoadingPatientTransactions; } }
        /// <summary>
        /// The list is reported empty only after both answers are in and neither produced a patient
        /// item.
        /// </summary>
        public bool IsEmpty { get { return !IsLoading && PatientTransactions.Count == 0; } }

        protected override void OnLoad()
        {
            base.OnLoad();
            LoadPendingRequest();
        }

        private void Clear()
        {
            PatientTransactions.Clear();

            TorsaTroErrorViewModel.RefreshResponse(null);
        }

        private void LoadPendingRequest()
        {
            // The flags are set before Clear so IsEmpty stays false while the list is emptied and
            // refilled.
            IsLoadingPatientTransactions = true;
            IsLoadingDocuments = true;

            Clear();

            // The two lists are requested independently, and each callback clears only its own
            // loading flag. IsLoading stays true until both have answered.
            // Answers to an earlier load are ignored once a newer load has started.
            var version = ++_loadVersion;
            TorsaTroController.ListPendingRxRequest((TorsaTroListPendingRxRequestResponseDataContract r) => { if (version == _loadVersion) FillPatientTransactions(r); });
            TorsaTroController.ListDocument((TorsaTroListDocumentResponseDataContract r) => { if (version == _loadVersion) FillDocuments(r); });
        }

        private void FillPatientTransactions(TorsaTroListPendingRxRequestResponseDataContract result)
        {
            // The response is passed on even when it is null or holds no requests.
            TorsaTroErrorViewModel.RefreshResponse(result);

            // With no usable result nothing is added, but the count is still published and the
            // flag still cleared, so IsLoading can fall back to false.
            if (result != null && result.Requests != null)
            {
                lock (PatientTransactions)
                {
                    // Requests are grouped by PatientUniqueId; if documents arrived first, the
                    // patient's existing item receives the requests instead of a second item being
                    // created.
                    foreach (var patientRequests in result.Requests.GroupBy(i => i.PatientUniqueId))
                    {
                        var wf = PatientTransactions.FirstOrDefault(i => i.Patient?.UniqueId == patientRequests.Key);

                        if (wf == null)
                        {
                            // The patient comes from result.Patients by unique id; with no match
                            // FirstOrDefault passes null, which the null-conditional lookup above
                            // tolerates.
                            wf = new TorsaTroPatientRequestTreeItemViewModel(result.Patients.FirstOrDefault(i => i.UniqueId == patientRequests.Key), patientRequests, WorkflowClientController, TorsaTroController, LoadPendingRequest, PublishRefillRequestCount);
                            PatientTransactions.Add(wf);
                        }
                        else
                        {
                            wf.AddRequests(patientRequests.ToList());
                        }
                    }

                    // Orders patients by the release date of their first pending transaction,
                    // earliest first, and a missing date counts as now: yesterday sorts before a
                    // null date. Every item must hold at least one pending transaction for the [0]
                    // index.
                    PatientTransactions.Sort((a, b) => DateTime.Compare(a.PendingTransactions[0].RequestReleaseDate ?? DateTime.Now, b.PendingTransactions[0].RequestReleaseDate ?? DateTime.Now));
                }
            }

            // Only the refill request count is published here; the document count comes from
            // FillDocuments.
            PublishRefillRequestCount(TorsaTroTransactionCategory.RefillRequest);
            IsLoadingPatientTransactions = false;
        }

        private void FillDocuments(TorsaTroListDocumentResponseDataContract result)
        {
            TorsaTroErrorViewModel.RefreshResponse(result);

            if (result != null && result.Documents != null)
            {
                lock (PatientTransactions)
                {
                    foreach (var document in result.Documents)
                    {
                        // Documents are matched to patients by the unique id on the document's own
                        // patient, not by a separate patient list.
                        var wf = PatientTransactions.FirstOrDefault(i => i.Patient?.UniqueId == document.Patient.UniqueId);

                        if (wf == null)
                        {
                            // A patient seen only through a document gets an item whose patient
                            // contract is built from the document's patient.
                            wf = new TorsaTroPatientRequestTreeItemViewModel(new TorsaTroNewRequestPatientDataContract(document.Patient), document, WorkflowClientController, TorsaTroController, LoadPendingRequest, PublishRefillRequestCount);
                            PatientTransactions.Add(wf);
                        }
                        else
                        {
                            wf.AddDocument(document);
                        }
                    }

                    // Same ordering as for requests, re-applied because new document items may
                    // have been appended at the end.
                    PatientTransactions.Sort((a, b) => DateTime.Compare(a.PendingTransactions[0].RequestReleaseDate ?? DateTime.Now, b.PendingTransactions[0].RequestReleaseDate ?? DateTime.Now));
                }
            }

            PublishRefillRequestCount(TorsaTroTransactionCategory.Document);
            IsLoadingDocuments = false;
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Only the patient items are told of the new culture; each passes it on as it sees
            // fit.
            PatientTransactions.ForEach(p => p.OnLanguageChange(culture));
        }

        /// <summary>
        /// Also handed to every patient item as a callback, so items can republish counts after
        /// changes. Each count sums ItemCount over the non-deleted items of the category type:
        /// items of 2 and 3 plus a deleted item of 1 give 5.
        /// </summary>
        private void PublishRefillRequestCount(TorsaTroTransactionCategory category)
        {
            if (category == TorsaTroTransactionCategory.RefillRequest)
                EventManager.Publish(new TorsaTroPendingTransactionCountEvent() { Category = TorsaTroTransactionCategory.RefillRequest, Count = PatientTransactions.Sum(p => p.PendingTransactions.OfType<TorsaTroRefillRequestTransactionRequestTreeItemViewModel>().Where(i => !i.Deleted).Sum(i => i.ItemCount)) });
            if (category == TorsaTroTransactionCategory.Document)
                EventManager.Publish(new TorsaTroPendingTransactionCountEvent() { Category = TorsaTroTransactionCategory.Document, Count = PatientTransactions.Sum(p => p.PendingTransactions.OfType<TorsaTroRefillRequestTransactionDocumentTreeItemViewModel>().Where(i => !i.Deleted).Sum(i => i.ItemCount)) });
        }

        private void OnShowDocumentFilePreview(TorsaTroRefillRequestTransactionDocumentTreeItemViewModel torsaTroRefillRequestTransactionDocumentTreeItemViewModel)
        {
            // The popup receives the document and LoadPendingRequest, so whatever handles the
            // preview can trigger a full reload of both lists.
            ShowShellRibbonMenuSmartPopupEvent showEvent = new ShowShellRibbonMenuSmartPopupEventWithData<TorsaTroPreviewDocumentDataContract>
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.PreviewDocument,
                AdditionalData = new TorsaTroPreviewDocumentDataContract()
                {
                    Document = torsaTroRefillRequestTransactionDocumentTreeItemViewModel.Document,
                    LoadPendingRequest = LoadPendingRequest,
                }
            };
            EventManager.Publish(showEvent);
        }
    }
}
