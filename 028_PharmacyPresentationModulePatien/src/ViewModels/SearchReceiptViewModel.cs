/*
 * A popup view model looks up a receipt by number and shows its header, taxes, total and lines.
 * From there it can navigate to the receipt's patient or to a line's prescription or professional
 * service. When the SearchReceipt popup opens, the search text is cleared and every field is
 * blanked through the same callback that later receives search results. Search parses the text,
 * asks the receipt controller, and the callback fills or clears every displayed property and
 * re-evaluates patient navigation. Each navigation first closes the popup and then starts the
 * consultation patient file workflow with the receipt's patient id. The popup is also closed
 * whenever the application becomes inactive.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Receipt;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using ViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.SearchReceiptViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class SearchReceiptViewModel : ContainerViewModel
    {
        #region Fields

        private readonly IWorkflowClientController _workflowClientController;
        private readonly Lazy<IReceiptController> _receiptControllerFactory;

        private string _searchText;
        private long? _receiptNumber;
        private string _departmentNumber;
        private string _receiptCreationDate;
        private string _accountReceivable;
        private string _patientName;
        private decimal? _federalTaxAmount;
        private decimal? _provincialTaxAmount;
        private decimal? _totalAmount;
        private ObservableConcurrentCollection<ReceiptItemViewModel> _receiptItems;
        /// <summary>
        /// This is set to true just before the controller call and set back to false as the
        /// callback's last step.
        /// </summary>
        private bool _isLoading;
        private bool _isEmpty;
        private bool _receiptNotFound;

        #endregion

        #region Constructors

        public SearchReceiptViewModel(IWorkflowClientController workflowClientController, Func<IReceiptController> receiptControllerFactory) :
            base(typeof(SearchReceiptViewModel).Name)
        {
            _workflowClientController = workflowClientController;
            _receiptControllerFactory = new Lazy<IReceiptController>(receiptControllerFactory);

            // SearchCommand depends on the search text and is re-evaluated by the SearchText
            // setter. NavigateToPatientCommand depends on PatientUniqueId and is re-evaluated at
            // the end of the callback.
            SearchCommand = new DelegateCommand(SearchCommandExecute, SearchCommandCanExecute);
            CloseCommand = new DelegateCommand(CloseCommandExecute);
            NavigateToPatientCommand = new DelegateCommand(NavigateToPatientCommandExecute, NavigateToPatientCommandCanExecute);
            NavigateToItemCommand = new DelegateCommand<ReceiptItemViewModel>(NavigateToItemCommandExecute);

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.SearchReceipt)
                {
                    // The null callback sets ReceiptNotFound to true along with blanking the
                    // fields. The next line must follow it, so a freshly opened popup does not
                    // show the not-found state.
                    SearchText = string.Empty;
                    SearchReceiptByNumberCallback(null);
                    ReceiptNotFound = false;
                }
            });
            // A close event is published on every inactive event, whether or not the popup is
            // showing.
            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CloseCommandExecute();
            });
        }

        #endregion

        #region Protected properties

        protected IReceiptController ReceiptController
        {
            get { return _receiptControllerFactory.Value; }
        }

        #endregion

        #region Public properties

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                // Assigning the same text raises no notification and no CanExecute re-evaluation.
                if (_searchText == value) return;

                _searchText = value;
                RaisePropertyChanged(() => SearchText);
                SearchCommand.RaiseCanExecuteChanged();
            }
        }

        public long? ReceiptNumber
        {
            get { return _receiptNumber; }
            set
            {
                _receiptNumber = value;
                RaisePropertyChanged(() => ReceiptNumber);
            }
        }

        public string DepartmentNumber
        {
            get { return _departmentNumber; }
            set
            {
                _departmentNumber = value;
                RaisePropertyChanged(() => DepartmentNumber);
            }
        }

        public string ReceiptCreationDate
        {
            get { return _receiptCreationDate; }
            set
            {
                _receiptCreationDate = value;
                RaisePropertyChanged(() => ReceiptCreationDate);
            }
        }

        public string AccountReceivable
        {
            get { return _accountReceivable; }
            set
            {
                _accountReceivable = value;
                RaisePropertyChanged(() => AccountReceivable);
            }
        }

        /// <summary>
        /// This property is private and raises no change notification, so the callback re-evaluates
        /// NavigateToPatientCommand itself after setting it.
        /// </summary>
        private Guid? PatientUniqueId { get; set; }

        public string PatientName
        {
            get { return _patientName; }
            set
            {
                _patientName = value;
                RaisePropertyChanged(() => PatientName);
            }
        }

        public decimal? FederalTaxAmount
        {
            get { return _federalTaxAmount; }
            set
            {
                _federalTaxAmount = value;
                RaisePropertyChanged(() => FederalTaxAmount);
            }
        }

        public decimal? ProvincialTaxAmount
        {
            get { return _provincialTaxAmount; }
            set
            {
                _provincialTaxAmount = value;
                RaisePropertyChanged(() => ProvincialTaxAmount);
            }
        }

        public decimal? TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                _totalAmount = value;
                RaisePropertyChanged(() => TotalAmount);
            }
        }

        public ObservableConcurrentCollection<ReceiptItemViewModel> ReceiptItems
        {
            get { return _receiptItems; }
            set
            {
                _receiptItems = value;
                RaisePropertyChanged(() => ReceiptItems);
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public bool IsEmpty
        {
            get { return _isEmpty; }
            set
            {
                _isEmpty = value;
                RaisePropertyChanged(() => IsEmpty);
            }
        }

        public bool ReceiptNotFound
        {
            get { return _receiptNotFound; }
            set
            {
                _receiptNotFound = value;
                RaisePropertyChanged(() => ReceiptNotFound);
            }
        }

        #endregion

        #region Commands

        public DelegateCommand SearchCommand { get; private set; }

        public DelegateCommand CloseCommand { get; private set; }

        public DelegateCommand NavigateToPatientCommand { get; private set; }

        public DelegateCommand<ReceiptItemViewModel> NavigateToItemCommand { get; private set; }

        private void SearchCommandExecute()
        {
            // Only what Take(8) returns from the search text is parsed. If that is not a valid
            // long, the callback runs with null right away, so the not-found state shows without a
            // controller call and IsLoading is never set.
            if (long.TryParse(SearchText.Take(8), out long receiptNumber))
            {
                IsLoading = true;
                // The callback is handed to the controller. IsLoading stays true until the
                // controller invokes it.
                ReceiptController.SearchReceiptByNumber(receiptNumber, SearchReceiptByNumberCallback);
            }
            else
            {
                SearchReceiptByNumberCallback(null);
            }
        }

        private bool SearchCommandCanExecute()
        {
            return !string.IsNullOrWhiteSpace(SearchText);
        }

        private void CloseCommandExecute()
        {
            var args = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.SearchReceipt
            };
            EventManager.Publish(args);
        }

        private void NavigateToPatientCommandExecute()
        {
            // The search popup is closed before the patient file workflow starts.
            CloseCommandExecute();
            // The client file is shown, unlike the item navigation below.
            _workflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(PatientUniqueId.Value));
        }

        private bool NavigateToPatientCommandCanExecute()
        {
            return PatientUniqueId.HasValue;
        }

        private void NavigateToItemCommandExecute(ReceiptItemViewModel receiptItem)
        {
            CloseCommandExecute();
            // The line's IsPrescriptionService flag decides which part of the patient file opens.
            if (receiptItem.IsPrescriptionService)
            {
                NavigateToPrescription(receiptItem);
            }
            else
            {
                NavigateToProfessionalService(receiptItem);
            }
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// The same method handles a found receipt, a number that does not parse, and the reset
        /// when the popup opens. Passing null clears every displayed value.
        /// </summary>
        private void SearchReceiptByNumberCallback(ReceiptDataContract receipt)
        {
            ReceiptNumber = receipt?.Number;
            DepartmentNumber = receipt?.DepartmentNumber;
            // The creation date is converted to local time, then formatted with a CultureInfo
            // built from the active culture name. Without a receipt the date is an empty string.
            ReceiptCreationDate = receipt != null ? receipt.CreationDate.ToLocalTime().GetLocalizedDateTime(new System.Globalization.CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName)) : string.Empty;
            // With no receipt, or a blank department number, this is empty. Otherwise it shows the
            // personal account text when IsPatientAccount is true and the no-account text when it
            // is false.
            AccountReceivable = receipt != null && !string.IsNullOrWhiteSpace(receipt.DepartmentNumber) ? receipt.IsPatientAccount ? ViewModelResources.PersonalAccountType : ViewModelResources.NoAccount : string.Empty;
            PatientUniqueId = receipt?.Patient?.UniqueId;
            // First and last names are joined with one space. A receipt without a patient gives an
            // empty string.
            PatientName = receipt?.Patient != null ? receipt.Patient.FirstName + " " + receipt.Patient.LastName : string.Empty;
            FederalTaxAmount = receipt?.FederalTaxAmount;
            ProvincialTaxAmount = receipt?.ProvincialTaxAmount;
            TotalAmount = receipt?.TotalAmount;
            // Each item is wrapped in a new ReceiptItemViewModel. When Items is null the
            // collection is null, not empty.
            ReceiptItems = receipt?.Items != null ? new ObservableConcurrentCollection<ReceiptItemViewModel>(receipt.Items.Select(i => CreateReceiptItem(i))) : null;
            // Both flags are true only when there is no receipt. The popup-open handler then sets
            // ReceiptNotFound back to false.
            IsEmpty = receipt == null;
            ReceiptNotFound = receipt == null;
            NavigateToPatientCommand.RaiseCanExecuteChanged();
            IsLoading = false;
        }

        #endregion

        #region Private methods

        private ReceiptItemViewModel CreateReceiptItem(ReceiptItemDataContract receiptItem)
        {
            // The container resolves a new ReceiptItemViewModel, and the ParameterOverride
            // supplies the data contract to the constructor parameter named receiptItem.
            return GetViewModelFactory<ReceiptItemViewModel>(true, new global::Unity.Resolution.ParameterOverride("receiptItem", receiptItem)).Value;
        }

        private void NavigateToPrescription(ReceiptItemViewModel receiptItem)
        {
            // The patient file view is hidden, and the prescription is shown and forced as the
            // selection. It uses the line's PrescriptionUniqueId, with the line's own UniqueId as
            // the prescription service id.
            var p = new ConsultationPatientFileParameter(PatientUniqueId.Value)
            {
                ShowPatientFile = false,
                ForceSelectionPrescription = true,
                ShowPrescription = true,
                PrescriptionIdentifier = receiptItem.PrescriptionUniqueId,
                PrescriptionServiceUniqueId = receiptItem.UniqueId
            };
            _workflowClientController.StartConsultationPatientFile(p);
        }

        private void NavigateToProfessionalService(ReceiptItemViewModel receiptItem)
        {
            // The patient file view is hidden and the professional service is shown, with the
            // line's UniqueId as the service id.
            var p = new ConsultationPatientFileParameter(PatientUniqueId.Value)
            {
                ShowPatientFile = false,
                ShowProfessionalService = true,
                ProfessionalServiceUniqueId = receiptItem.UniqueId
            };
            _workflowClientController.StartConsultationPatientFile(p);
        }

        #endregion
    }
}
