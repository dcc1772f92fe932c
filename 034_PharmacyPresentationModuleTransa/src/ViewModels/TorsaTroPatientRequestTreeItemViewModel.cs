/*
 * Builds one patient node of a pending-request tree whose children are that patient's refill
 * requests and documents, ordered by release date. The public constructors seed the children from
 * a batch of requests or from one document. AddRequests and AddDocument append more children,
 * re-sort them and raise change notices for the values derived from the collection: item count,
 * note flag and next-due text, which are recomputed on every read. The commands either open the
 * patient's consultation workflow or, when the controller reports the patient missing, decline
 * every child. They also start a delivery-label print or expire a single child, reporting back
 * through the injected callbacks. The other classes give display text for a prescription or a
 * document file, and a shared abstract base holding the deleted flag and the expire-button rule.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Controller;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Log.OperationLogger.Custom;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Collection;
using Microsoft.Practices.ObjectBuilder2;
using TorsaTroPatientRequestTreeItemViewModelResources = Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.TorsaTroPatientRequestTreeItemViewModel;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class TorsaTroPatientRequestTreeItemViewModel:TreeItemViewModel, ITransactionTreeItemViewModel
    {
        /// <summary>
        /// Shared by reference with the caller, so CheckEmptyPatient's change to FirstName is
        /// visible wherever this contract is used.
        /// </summary>
        private readonly TorsaTroNewRequestPatientDataContract _patient;
        /// <summary>
        /// Assigned only by the public constructors; the private one leaves it null, which is why
        /// ItemCount guards against null.
        /// </summary>
        private readonly ObservableCollection<TorsaTroRefillRequestTransactionMasterTreeItemViewModel> _transactions;
        private readonly ITorsaTroController _torsaTroController;
        private readonly IWorkflowClientController _workflowClientController;
        /// <summary>
        /// Optional callback that reloads the pending list; invoked through ReloadPendingRequest
        /// after declines when the patient is missing.
        /// </summary>
        private readonly Action _loadPendingRequest;
        /// <summary>
        /// Optional callback told which category (refill request or document) just lost an item
        /// after an expire.
        /// </summary>
        private readonly Action<TorsaTroTransactionCategory> _publishRefillRequestCount;

        /// <summary>
        /// Common setup for both public constructors; it does not create the child collection, so
        /// every public path must assign _transactions afterwards.
        /// </summary>
        private TorsaTroPatientRequestTreeItemViewModel(TorsaTroNewRequestPatientDataContract patient, IWorkflowClientController workflowClientController,
            ITorsaTroController torsaTroController, Action loadPendingRequest, Action<TorsaTroTransactionCategory> publishRefillRequestCount)
            : base(typeof(TorsaTroPatientRequestTreeItemViewModel).Name)
        {
            _patient = patient;
            // Must come after _patient is assigned, since it reads the field; a contract with an
            // empty UniqueId gets its FirstName replaced with the localized "patient not found"
            // text.
            CheckEmptyPatient();
            _workflowClientController = workflowClientController;
            _torsaTroController = torsaTroController;
            _loadPendingRequest = loadPendingRequest;
            _publishRefillRequestCount = publishRefillRequestCount;
            ShowPatientCommand = new DelegateCommand(OnShowPatientCommand);
            PrintDeliveryAddressCommand = new DelegateCommand<TorsaTroRefillRequestTransactionMasterTreeItemViewModel>(OnPrintDeliveryAddressCommand);
            ExpireRequestCommand = new DelegateCommand<TorsaTroRefillRequestTransactionMasterTreeItemViewModel>(OnExpireRequestCommand);
        }

        public TorsaTroPatientRequestTreeItemViewModel(TorsaTroNewRequestPatientDataContract patient,
            IEnumerable<TorsaTroNewRequestRefillDataContract> requests,
            IWorkflowClientController workflowClientController,
            ITorsaTroController torsaTroController, Action loadPendingRequest, Action<TorsaTroTransactionCategory> publishRefillRequestCount)
            : this(patient, workflowClientController, torsaTroController, loadPendingRequest, publishRefillRequestCount)
        {
            // Wraps each request in a request child and orders by Request.ReleaseDate, so the
            // first dated child is the earliest and NextDueDate can simply take it.
            _transactions = new ObservableCollection<TorsaTroRefillRequestTransactionMasterTreeItemViewModel>(requests
                .Select(r => new TorsaTroRefillRequestTransactionRequestTreeItemViewModel(r))
                .OrderBy(r => r.Request.ReleaseDate));
        }

        public TorsaTroPatientRequestTreeItemViewModel(TorsaTroNewRequestPatientDataContract patient,
            TorsaTroDocumentDataContract document,
            IWorkflowClientController workflowClientController,
            ITorsaTroController torsaTroController, Action loadPendingRequest, Action<TorsaTroTransactionCategory> publishRefillRequestCount)
            : this(patient, workflowClientController, torsaTroController, loadPendingRequest, publishRefillRequestCount)
        {
            // Document variant: the node starts with a single document child; more can be added
            // later through AddRequests or AddDocument.
            _transactions = new ObservableCollection<TorsaTroRefillRequestTransactionMasterTreeItemViewModel>
            {
                new TorsaTroRefillRequestTransactionDocumentTreeItemViewModel(document)
            };
        }

        public DelegateCommand ShowPatientCommand { get; private set; }
        public DelegateCommand<TorsaTroRefillRequestTransactionMasterTreeItemViewModel> PrintDeliveryAddressCommand { get; private set; }
        public DelegateCommand<TorsaTroRefillRequestTransactionMasterTreeItemViewModel> ExpireRequestCommand { get; private set; }

        public TorsaTroNewRequestPatientDataContract Patient
        {
            get { return _patient; }
        }

        public ObservableCollection<TorsaTroRefillRequestTransactionMasterTreeItemViewModel> PendingTransactions
        {
            get { return _transactions; }
        }

        private void CheckEmptyPatient()
        {
            // A null patient is skipped; only an existing contract with Guid.Empty as its id is
            // relabelled.
            if (_patient != null && _patient.UniqueId == Guid.Empty)
            {
                _patient.FirstName = TorsaTroPatientRequestTreeItemViewModelResources.PatientNotFound;
            }
        }

        /// <summary>
        /// Shared by AddRequests and AddDocument: appends, re-sorts the whole collection and
        /// notifies the bindings for every property computed from it.
        /// </summary>
        private void AddTransactions(IEnumerable<TorsaTroRefillRequestTransactionMasterTreeItemViewModel> transactions)
        {
            _transactions.AddRange(transactions);
            // A child without a release date is ordered as if due now, so dated children
            // yesterday, none and tomorrow sort as yesterday, none, tomorrow.
            _transactions.Sort((a, b) => (a.RequestReleaseDate ?? DateTime.Now).CompareTo(b.RequestReleaseDate ?? DateTime.Now));

            // These getters are computed from _transactions on each read, so the UI only refreshes
            // them when told here.
            RaisePropertyChanged(() => ItemCount);
            RaisePropertyChanged(() => PendingTransactions);
            RaisePropertyChanged(() => PatientHasNote);
            RaisePropertyChanged(() => NextDueDate);
        }

        public void AddRequests(List<TorsaTroNewRequestRefillDataContract> patientRequests)
        {
            AddTransactions(patientRequests.Select(i=> new TorsaTroRefillRequestTransactionRequestTreeItemViewModel(i)));
        }

        public void AddDocument(TorsaTroDocumentDataContract document)
        {
            AddTransactions(new[] { new TorsaTroRefillRequestTransactionDocumentTreeItemViewModel(document) });
        }

        /// <summary>
        /// Text for the earliest dated child, formatted as hours and minutes plus a label saying
        /// whether that time is past or still ahead; null when no child has a release date.
        /// </summary>
        public string NextDueDate
        {
            get
            {
                // Relies on the collection being sorted by release date, so the first child with a
                // value is the nearest one.
                var nextTransaction = _transactions.FirstOrDefault(i=>i.RequestReleaseDate.HasValue);
                if (nextTransaction == null || !nextTransaction.RequestReleaseDate.HasValue)
                {
                    return null;
                }

                var timeSpan = nextTransaction.RequestReleaseDate.Value.Subtract(DateTime.Now);

                // A negative span means the release date has already passed, which selects the
                // past-due label instead of the before label.
                var plusLabel = timeSpan < TimeSpan.Zero ?
                    TorsaTroPatientRequestTreeItemViewModelResources.DueDatePastText :
                    TorsaTroPatientRequestTreeItemViewModelResources.DueDateBeforeText;

                // In the TimeSpan custom format, h is the hour component, the escaped \h is a
                // literal letter h and mm the two-digit minutes; for 2 hours 5 minutes this gives
                // "2h05" followed by the label.
                var nextDueDateString = string.Format("{0:h\\hmm} {1}", timeSpan, plusLabel);

                // Only spans of a whole day or more get the resource day-format prefix; for 1 day
                // 2 hours 5 minutes the output is the day text followed by "2h05 …".
                if (timeSpan.Days != 0)
                {
                    nextDueDateString = timeSpan.ToString(TorsaTroPatientRequestTreeItemViewModelResources.DueDateDayFormat) + nextDueDateString;
                }

                return nextDueDateString;
            }
        }

        public bool PatientHasNote
        {
            get
            {
                return _transactions.Any(i => i.HasNote);
            }
        }

        /// <summary>
        /// When the controller says the patient no longer exists, it declines every child with the
        /// "patient not found" comment and shows an error box instead of opening the patient.
        /// </summary>
        private void OnShowPatientCommand()
        {
            if (!_torsaTroController.IsPatientExists(Patient.UniqueId))
            {
                // Requests are declined one prescription at a time and the list is reloaded after
                // each request; documents are set to Declined and reload in the UpdateDocument
                // callback.
                foreach (var transaction in _transactions)
                {
                    if (transaction is TorsaTroRefillRequestTransactionRequestTreeItemViewModel request)
                    {
                        foreach (var prescription in request.Prescriptions)
                        {
                            var dc = new TorsaTroDeclineDataContract()
                            {
                                RequestId = request.Request.RequestId,
                                PrescriptionServiceUniqueId = prescription.UniqueId,
                                DeclineComment = TorsaTroPatientRequestTreeItemViewModelResources.PatientNotFound
                            };
                            _torsaTroController.DeclineRequestPrescription(dc);
                        }
                        ReloadPendingRequest();
                    }

                    if (transaction is TorsaTroRefillRequestTransactionDocumentTreeItemViewModel document)
                    {
                        var dc = new TorsaTroUpdateDocumentRequestDataContract()
                        {
                            DocumentOID = document.DocumentOID,
                            NewState = TorsaTroDocumentState.Declined,
                            Comment = TorsaTroPatientRequestTreeItemViewModelResources.PatientNotFound
                        };
                        _torsaTroController.UpdateDocument(dc, a => { ReloadPendingRequest(); });
                    }
                }

                System.Windows.Forms.MessageBox.Show(TorsaTroPatientRequestTreeItemViewModelResources.PatientNotFound,
                    TorsaTroPatientRequestTreeItemViewModelResources.Error);
                return;
            }

            // The metric start is recorded before the workflow is started, so the measured time
            // includes workflow creation.
            DisplayRxSummaryMetricLogger.StartDisplayRxSummaryWithWorkflowCreation();

            // Opens the consultation on the prescription view with quick-Rx auto-selection rather
            // than on the patient file.
            var profileParameter = new ConsultationPatientFileParameter(Patient.UniqueId, true, false, false)
            {
                ShowPatientFile = false,
                ShowPrescription = true,
                AutoSelectPatientPortalQuickRxSelection = true
            };

            _workflowClientController.StartConsultationPatientFile(profileParameter);
        }

        private void ReloadPendingRequest()
        {
            // Null-conditional so a node built without a reload callback simply skips the refresh.
            _loadPendingRequest?.Invoke();
        }

        /// <summary>
        /// Only request children carry the data needed for a delivery label; a document child or a
        /// null argument does nothing.
        /// </summary>
        private void OnPrintDeliveryAddressCommand(TorsaTroRefillRequestTransactionMasterTreeItemViewModel torsaTroRefillTransaction)
        {
            if (torsaTroRefillTransaction is TorsaTroRefillRequestTransactionRequestTreeItemViewModel transactionRequest)
            {
                _workflowClientController.StartPrintTorsaTroDeliveryLabel(_patient, transactionRequest.Request);
            }
        }

        /// <summary>
        /// Expires a single child: a request has each of its prescriptions expired, and a document
        /// is moved to Declined. Both carry the pharmacy expire-reason comment.
        /// </summary>
        private void OnExpireRequestCommand(TorsaTroRefillRequestTransactionMasterTreeItemViewModel torsaTroRefillTransaction)
        {
            if (torsaTroRefillTransaction is TorsaTroRefillRequestTransactionRequestTreeItemViewModel transactionRequest)
            {
                // Set before the server calls so the row's Deleted binding updates at once; no
                // reload of the pending list follows.
                transactionRequest.Deleted = true;
                // One expire call is sent per prescription of the request, each carrying the
                // request's RequestId, UniqueId and Id.
                foreach (var prescription in transactionRequest.Request.Prescriptions)
                {
                    var dc = new TorsaTroExpireRequestDataContract()
                    {
                        RequestId = transactionRequest.Request.RequestId,
                        UniqueId = transactionRequest.Request.UniqueId,
                        PrescriptionServiceUniqueId = prescription.UniqueId,
                        Id = transactionRequest.Request.Id,
                        Comments = TorsaTroPatientRequestTreeItemViewModelResources.PharmacyExpireReasonText
                    };
                    _torsaTroController.ExpireRequestPrescription(dc);                   
                }
                // Reports the request category and returns so the document branch below is not
                // checked.
                _publishRefillRequestCount?.Invoke(TorsaTroTransactionCategory.RefillRequest);
                return;
            }

            // Document
            if (torsaTroRefillTransaction is TorsaTroRefillRequestTransactionDocumentTreeItemViewModel transactionDocument)
            {
                transactionDocument.Deleted = true;
                var dc = new TorsaTroUpdateDocumentRequestDataContract()
                {
                    DocumentOID = transactionDocument.DocumentOID,
                    NewState = TorsaTroDocumentState.Declined,
                    Comment = TorsaTroPatientRequestTreeItemViewModelResources.PharmacyExpireReasonText
                };
                // The completion callback is empty, so unlike the declines in OnShowPatientCommand
                // this does not reload the list.
                _torsaTroController.UpdateDocument(dc, a => {});
                _publishRefillRequestCount?.Invoke(TorsaTroTransactionCategory.Document);
            }
        }

        #region TransactionDetailTreeItemViewModel

        /// <summary>
        /// Sum of each child's own ItemCount, not the number of children; 0 when the collection was
        /// never created.
        /// </summary>
        public int ItemCount
        {
            get
            {
                if (_transactions != null)
                {
                    return _transactions.Sum(t => t.ItemCount);
                }

                return 0;
            }
        }

        public bool Checked { get; set; }

        /// <summary>
        /// Culture-dependent texts are re-raised, and the patient label is re-applied so the
        /// "patient not found" name appears in the new language. The change is then passed on to
        /// every child.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            RaisePropertyChanged(() => NextDueDate);
            RaisePropertyChanged(() => PatientHasNote);
            CheckEmptyPatient();
            RaisePropertyChanged(() => Patient);
            PendingTransactions.ForEach(t => t.OnLanguageChange(culture));
        }

        #endregion
    }

    #region TorsaTroRefillRequestTransactionDocumentSubTreeItemViewModel

    /// <summary>
    /// Display wrapper for one file attached to a document child; it exposes the contract and its
    /// file name.
    /// </summary>
    public class TorsaTroRefillRequestTransactionDocumentSubTreeItemViewModel : TreeItemViewModel
    {
        private readonly TorsaTroDocumentFileDataContract _file;

        public TorsaTroRefillRequestTransactionDocumentSubTreeItemViewModel(TorsaTroDocumentFileDataContract file)
            : base(typeof(TorsaTroRefillRequestTransactionDocumentSubTreeItemViewModel).Name)
        {
            _file = file;
        }

        public TorsaTroDocumentFileDataContract File
        {
            get { return _file; }
        }

        public string FileName
        {
            get { return _file.FileName; }
        }

        /// <summary>
        /// Intentionally empty: the file name does not depend on the UI culture.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
        }
    }

    #endregion

    #region TorsaTroRefillRequestTransactionRequestSubTreeItemViewModel

    /// <summary>
    /// Display wrapper for one prescription inside a request child, turning contract fields into
    /// display strings.
    /// </summary>
    public class TorsaTroRefillRequestTransactionRequestSubTreeItemViewModel : TreeItemViewModel
    {
        private readonly TorsaTroNewRequestPrescriptionDataContract _prescription;

        public TorsaTroRefillRequestTransactionRequestSubTreeItemViewModel(TorsaTroNewRequestPrescriptionDataContract prescription)
            : base(typeof (TorsaTroRefillRequestTransactionRequestSubTreeItemViewModel).Name)
        {
            _prescription = prescription;
        }

        public string RxNumber
        {
            get { return _prescription.RxNumber.To8DigitsString(); }
        }

        public string RxDate
        {
            // "d" is the short-date pattern of the current culture, which is why OnLanguageChange
            // re-raises this property.
            get { return _prescription.RxDate.ToString("d"); }
        }

        public string ExpirationDate
        {
            get
            {
                // A missing expiration date shows as an empty string rather than a default date.
                if (!_prescription.ExpirationDate.HasValue)
                {
                    return string.Empty;
                }
                return _prescription.ExpirationDate.Value.ToString("d");
            }
        }

        public string MedicationName
        {
            // Name and strength joined by one space; a missing strength leaves a trailing space.
            get {  return $"{_prescription.ProductName} {_prescription.ProductStrength}"; }
        }

        public string Comments
        {
            get { return _prescription.Comments; }
        }

        public Guid UniqueId
        {
            get { return _prescription.UniqueId; }
        }

        public string State
        {
            get
            {
                // Pending and Released share the pending text, Archived shows the resource named
                // for released, and any other value gives an empty string.
                switch (_prescription.State)
                {
                    case TorsaTroRequestPrescriptionState.Pending:
                    case TorsaTroRequestPrescriptionState.Released:
                        return TorsaTroPatientRequestTreeItemViewModelResources.RequestPrescriptionStatePending;
                    case TorsaTroRequestPrescriptionState.Accepted:
                        return TorsaTroPatientRequestTreeItemViewModelResources.RequestPrescriptionStateAccepted;
                    case TorsaTroRequestPrescriptionState.Declined:
                        return TorsaTroPatientRequestTreeItemViewModelResources.RequestPrescriptionStateDeclined;
                    case TorsaTroRequestPrescriptionState.ReadyToPickUp:
                        return TorsaTroPatientRequestTreeItemViewModelResources.RequestPrescriptionStateReadyToPickUp;
                    case TorsaTroRequestPrescriptionState.Archived:
                        return TorsaTroPatientRequestTreeItemViewModelResources.RequestPrescriptionStateReleased;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Only the date and state texts depend on culture or localized resources; the other
        /// properties pass contract values through.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            RaisePropertyChanged(() => RxDate);
            RaisePropertyChanged(() => ExpirationDate);
            RaisePropertyChanged(() => State);
        }
    }

    #endregion

    #region TorsaTroRefillRequestTransactionMasterTreeItemViewModel

    /// <summary>
    /// Common base for request and document children; each subclass supplies its item count, note
    /// flag and release date, which the patient node uses for totals, the note marker and sorting.
    /// </summary>
    public abstract class TorsaTroRefillRequestTransactionMasterTreeItemViewModel : TreeItemViewModel, ITransactionDetailTreeItemViewModel
    {
        private bool _deleted;

        public abstract int ItemCount { get; }
        public abstract bool HasNote { get; }
        /// <summary>
        /// Nullable because a child may have no release date; the patient node sorts such children
        /// as if due now and skips them in NextDueDate.
        /// </summary>
        public abstract DateTime? RequestReleaseDate { get; }


        protected TorsaTroRefillRequestTransactionMasterTreeItemViewModel(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Shows the expire action only when a current user exists and that user's role id is in
        /// RolesUniqueIds.SyrafenUsers; a null role id is looked up as Guid.Empty.
        /// </summary>
        public bool IsExpireRequestVisible
        {
            get
            {
                if (ViewModelFactory.ApplicationContext.CurrentApplicationUserDataContract != null)
                {
                    if (Infrastructure.DataContract.Common.RolesUniqueIds.SyrafenUsers.Contains(ViewModelFactory.ApplicationContext.CurrentApplicationUserDataContract.RoleUniqueId ?? Guid.Empty))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Checked { get; set; }

        /// <summary>
        /// Set by the expire command so the view can mark the row right away, before any reload of
        /// the pending list.
        /// </summary>
        public bool Deleted
        {
            get { return _deleted; }
            set
            {
                // Notifies only on an actual change, so setting the same value again raises
                // nothing.
                if (_deleted != value)
                {
                    _deleted = value;
                    RaisePropertyChanged(() => Deleted);
                }
            }
        }
    }

    #endregion
}
