/*
 * Backs a detail window for one eRar and lets the user cancel, close, send, renew or print it.
 * Navigation loads the window: OnNavigatedTo hands the "Binding" parameter to Load. Load stores
 * the eRar, fetches the patient through the controller and builds one child view model per
 * prescription reply. The commands are enabled by the eRar's State, the user's role and whether
 * the patient is deceased. Every close route goes through DoCloseWindow, which hides the window
 * and can then call CloseErar or SendErar; ProcessTorsaTroResponse then raises refresh events with
 * the result, and renewing instead hands the selected prescriptions to the workflow controller.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.TorsaTro.Interface;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Mvvm;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.TorsaTro.Controller.Interface;
using System;
using Pharmacy.Presentation.Container.Event.Argument;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.TorsaTro.Container.Event;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.TorsaTro.Container.Event.Argument;
using System.ComponentModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Converter;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;

namespace Pharmacy.Presentation.TorsaTro.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<ErarDetailViewModel, IErarDetailViewModel>))]
    public class ErarDetailViewModel : ContainerViewModel<TorsaTroGetERarResponseDataContract>, IErarDetailViewModel
    {
        /// <summary>
        /// Built by GetViewModelFactory in the constructor, but only read through InputComment,
        /// which also wires up its cancel event.
        /// </summary>
        private readonly Lazy<IInputCommentViewModel> _inputCommentViewModel;
        /// <summary>
        /// Both controllers are wrapped in Lazy, so each factory delegate runs only when its
        /// property is first read, and only once.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IErarDetailController> _erarDetailController;
        private bool _isInputCommentOpen;

        public DelegateCommand CloseWindowCommand { get; private set; }
        public DelegateCommand CancelCloseCommand { get; private set; }
        public DelegateCommand SendCommand { get; private set; }
        public DelegateCommand<bool?> RenewRxCommand { get; private set; }
        public DelegateCommand PrintCommand { get; private set; }

        /// <summary>
        /// The IsValueCreated check runs before Value is read, so the CancelERarEvent subscription
        /// is added only on the first access that creates the child. Later reads skip it and never
        /// register a duplicate handler.
        /// </summary>
        public IInputCommentViewModel InputComment
        {
            get
            {
                if (!_inputCommentViewModel.IsValueCreated)
                {
                    Subscribe<TorsaTroViewModelEvent.CancelERarEvent>(_inputCommentViewModel.Value,
                        OnCancelERarEvent);
                }

                return _inputCommentViewModel.Value;
            }
        }

        protected IWorkflowClientController WorkflowClientController { get { return _workflowClientControllerFactory.Value; } }
        protected IErarDetailController ErarDetailController { get { return _erarDetailController.Value; } }

        /// <summary>
        /// The controller factories are stored but not called here; the first command, load or
        /// print that needs them triggers their creation.
        /// </summary>
        public ErarDetailViewModel(Func<IErarDetailController> erarDetailController, Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(ErarDetailViewModel).Name)
        {
            CloseWindowCommand = new DelegateCommand(DoCloseWindow);
            CancelCloseCommand = new DelegateCommand(DoCancelCloseCommand, CanDoCancelCloseCommand);
            SendCommand = new DelegateCommand(DoSendCommand, CanDoSendCommand);
            RenewRxCommand = new DelegateCommand<bool?>(DoRenewRxCommand, CanDoRenewRxCommand);
            PrintCommand = new DelegateCommand(DoPrintCommand, CanDoPrintCommand);
            _inputCommentViewModel = GetViewModelFactory<IInputCommentViewModel>();
            _erarDetailController = new Lazy<IErarDetailController>(erarDetailController);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
        }

        #region AsyncCommand

        /// <summary>
        /// A comment is asked for only when cancelling a Created or Deferred eRar; Replied and
        /// Declined eRars close without one.
        /// </summary>
        private bool IsCommentRequired()
        {
            return GetValue(() => Binding.Erar.State == TorsaTroERarState.Created || Binding.Erar.State == TorsaTroERarState.Deferred);
        }

        private bool CanDoCancelCloseCommand()
        {
            // Cancel/close is offered only for Created, Deferred, Replied and Declined eRars; every
            // other state, or no loaded Binding, disables the command.
            return Binding != null && (Binding.Erar.State == TorsaTroERarState.Created || Binding.Erar.State == TorsaTroERarState.Deferred || Binding.Erar.State == TorsaTroERarState.Replied || Binding.Erar.State == TorsaTroERarState.Declined);
        }

        /// <summary>
        /// For Created or Deferred the comment view is opened with the current Binding under its
        /// property name ("Binding"), and the window stays open until OnCancelERarEvent answers.
        /// Otherwise CloseErar is called at once with no comment.
        /// </summary>
        private void DoCancelCloseCommand()
        {
            if (IsCommentRequired())
            {
                RequestNavigate(InputComment, NavigationRequestType.Navigate,
                    new Pharmacy.Presentation.ViewportManager.ViewParameterCollection()
                    {
                        { PropertySupport.ExtractPropertyName(() => Binding), GetValue(() => Binding) }
                    });
                // Shows the comment overlay; OnCancelERarEvent resets it whichever choice the user
                // makes.
                IsInputCommentOpen = true;
            }
            else
            {
                DoCloseWindow(new CancelERarArgument { IsCancelled = true }, null);
            }
        }

        /// <summary>
        /// Sending needs three things: a Created eRar, ERar role access for the current user, and a
        /// patient who is not deceased.
        /// </summary>
        private bool CanDoSendCommand()
        {
            return (Binding != null && Binding.Erar.State == TorsaTroERarState.Created
                   && ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.ERar)
                   && !IsPatientDeceased);
        }

        private void DoSendCommand()
        {
            // Passing only a send argument makes DoCloseWindow hide the window and call SendErar,
            // with no close request.
            DoCloseWindow(null, new SendERarArgument { IsSend = true });
        }

        /// <summary>
        /// Each row view model copies its state into a fresh reply item through AssignDataContext.
        /// A row is kept only if it is selected, has a ReceivedPrescription, and all three oid
        /// strings parse as Guids. Only the pharmacy prescription oid is used afterwards; the other
        /// two parses just decide inclusion. For example, a selected row with an empty ERarOid is
        /// left out.
        /// </summary>
        private IEnumerable<PrescribeAcceptedERarPrescriptionDataContract> ListSelectedPrescriptions()
        {
            var listSelectedPrescription = new List<PrescribeAcceptedERarPrescriptionDataContract>();

            foreach (var prescription in Prescriptions)
            {
                var responseItem = new TorsaTroERarPrescriptionReplyResponseDataContract();

                prescription.AssignDataContext(ref responseItem);

                Guid prescriptionOid, erarPrescriptionOid, erarOid;

                if (responseItem.IsSelected &&
                    responseItem.ReceivedPrescription != null &&
                    Guid.TryParse(responseItem.ReceivedPrescription.PharmacyPrescriptionOid, out prescriptionOid) &&
                    Guid.TryParse(responseItem.ReceivedPrescription.ERarPrescriptionOid, out erarPrescriptionOid) &&
                    Guid.TryParse(responseItem.ReceivedPrescription.ERarOid, out erarOid))
                {
                    listSelectedPrescription.Add(new PrescribeAcceptedERarPrescriptionDataContract()
                    {
                        PrescriptionServiceUniqueId = prescriptionOid,
                        ERarPrescription = responseItem.ReceivedPrescription
                    });
                }
            }

            return listSelectedPrescription;
        }

        /// <summary>
        /// Builds the whole list again on each call, so every CanExecute query for RenewRxCommand
        /// walks all rows.
        /// </summary>
        private bool ResponseSelected()
        {
            var listSelectedPrescription = ListSelectedPrescriptions();

            return listSelectedPrescription != null && listSelectedPrescription.Any();
        }

        /// <summary>
        /// The deferred argument has no effect here; enabling depends on a Replied state, at least
        /// one valid selected row, and a patient who is not deceased.
        /// </summary>
        private bool CanDoRenewRxCommand(bool? deferred)
        {
            return Binding != null && Binding.Erar.State == TorsaTroERarState.Replied && ResponseSelected() && !IsPatientDeceased;
        }

        /// <summary>
        /// The window is hidden with neither close nor send arguments, so the eRar itself is not
        /// changed on the server. Without a loaded Patient, nothing else happens.
        /// </summary>
        private void DoRenewRxCommand(bool? deferred)
        {
            // Close this widow 
            DoCloseWindow(null, null);
            if (Patient != null)
            {
                var startPrescribeAcceptedERarPrescription = new StartPrescribeAcceptedERarPrescription
                {
                    Patient = Patient
                };

                // List of selected prescriptions
                startPrescribeAcceptedERarPrescription.AddRange(ListSelectedPrescriptions().Select((prescription) =>
                {
                    string rxNumber = string.Empty;
                    // When no local prescription matches, the id is reset to Guid.Empty before it
                    // is copied into the item, so the item carries no local link and RxNumber
                    // stays empty.
                    var prescriptionService = ErarDetailController.GetPrescriptionService(prescription.PrescriptionServiceUniqueId);
                    // If the prescription found locally, set RxNumber parameter
                    if (prescriptionService != null)
                        rxNumber = prescriptionService.PrescriptionSpecific.RxNumber.ToString();
                    else
                        prescription.PrescriptionServiceUniqueId = Guid.Empty;

                    // Each selected row becomes a new item for the workflow, holding the patient
                    // id, the local prescription id (or Guid.Empty) and the Rx number found above.
                    var item = new PrescribeAcceptedERarPrescriptionDataContract()
                    {
                        AdaptRenewMode = false,
                        PatientUniqueId = Patient.UniqueId,
                        PrescriptionServiceUniqueId = prescription.PrescriptionServiceUniqueId,
                        ERarPrescription = prescription.ERarPrescription,
                        PrescriptionRxNumberParameter = rxNumber
                    };

                    // DIS rx number is available and the province is DIS activated => create DIS 
                    if (!string.IsNullOrEmpty(prescription.ERarPrescription.DisId)
                        && ViewModelFactory.ApplicationContext.IsDisProvinceActivated(ViewModelFactory.ApplicationContext.ActiveProvince))
                    {
                        // This imported DIS service is attached only when the row has a DisId and
                        // the active province is DIS activated. It carries the DisId and the
                        // electronic Rx domain as its registry source, with an empty TxDisNumber.
                        item.ImportedService = new PrescriptionServiceDataContract
                        {
                            PrescriptionSpecific =
                                                    {
                                                        RxDisNumber = prescription.ERarPrescription.DisId,
                                                        DisRegistrySource = DisRequestDataContract.ElectronicRxDomain
                                                    },
                            PrescriptionServiceSpecific =
                                                    {
                                                        TxDisNumber = String.Empty
                                                    },
                            Common =
                                                    {
                                                        IsDevice = false
                                                    }
                        };
                    }

                    // A null command parameter counts as not deferred (false).
                    prescription.ERarPrescription.Deferred = deferred.GetValueOrDefault();

                    // The written date for every renewed prescription is the eRar's last state
                    // change, not today's date.
                    prescription.ERarPrescription.WrittenDate = Binding.Erar.LastStateChange;

                    return item;
                }));

                // Triggers the sub-workflow 
                WorkflowClientController.StartReprescribeAcceptedERar(startPrescribeAcceptedERarPrescription);
            }
        }

        /// <summary>
        /// Printing needs at least one prescription on the eRar and a patient who is not deceased.
        /// </summary>
        private bool CanDoPrintCommand()
        {
            return Binding != null && Binding.Erar.Prescriptions.Any() && !IsPatientDeceased;
        }

        private void DoPrintCommand()
        {
            // The patient is loaded again through the controller by id, not taken from the cached
            // Patient. This view model only raises PrintERarDetailEvent with one copy requested;
            // the printing is done elsewhere.
            var printRefillElectronicAuthorizationParamDataContract = new PrintingRefillElectronicAuthorizationParamDataContract
            {
                TemplateType = PrintingTemplateType.ElectronicRefillAuthorization,
                Patient = ErarDetailController.LoadPatient(GetValue(() => Binding.Erar.Patient.UniqueId)),
                NumberOfCopies = 1,
                TorsaTroERarResponseDataContract = Binding.Erar
            };

            Raise(new TorsaTroViewModelEvent.PrintERarDetailEvent(this, printRefillElectronicAuthorizationParamDataContract));
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Raises a change notification on every set, even when the value is the same, so the view
        /// always refreshes the overlay.
        /// </summary>
        public bool IsInputCommentOpen
        {
            get { return _isInputCommentOpen; }

            set
            {
                _isInputCommentOpen = value;
                RaisePropertyChanged(() => IsInputCommentOpen);
            }
        }

        /// <summary>
        /// The overlay always closes. The window is hidden and CloseErar called, with the
        /// argument's Comment, only when the user confirmed the cancel.
        /// </summary>
        private void OnCancelERarEvent(TorsaTroViewModelEvent.CancelERarEvent obj)
        {
            IsInputCommentOpen = false;
            if (obj.Argument.IsCancelled)
            {
                DoCloseWindow(obj.Argument, null);
            }
        }

        /// <summary>
        /// Plain close used by CloseWindowCommand: it hides the window and sends no request.
        /// </summary>
        private void DoCloseWindow()
        {
            DoCloseWindow(null, null);
        }

        /// <summary>
        /// Hiding the window always comes first. Each argument then triggers its own controller
        /// call only when its flag is true; callers in this class pass at most one of them.
        /// </summary>
        private void DoCloseWindow(CancelERarArgument cancelERarArgument, SendERarArgument sendERarArgument)
        {
            Raise(new TorsaTroViewModelEvent.ShowERarDetailEvent(this, new ShowERarDetailArgument {IsOpen = false}));

            if (cancelERarArgument != null && cancelERarArgument.IsCancelled)
            {
                TorsaTroResponseBase response = ErarDetailController.
                CloseErar(new TorsaTroCloseErarRequestDataContract { ErarOid = GetValue(() => Binding.Erar.ERarOid), Comment = cancelERarArgument.Comment });

                ProcessTorsaTroResponse(response);
            }

            if (sendERarArgument != null && sendERarArgument.IsSend)
            {
                TorsaTroResponseBase response = ErarDetailController.SendErar(GetValue(() => Binding.Erar.ERarOid));

                ProcessTorsaTroResponse(response);
            }
        }

        /// <summary>
        /// RefreshResponseEvent is always raised, even for a null response, so listeners see
        /// failures too. The eRar list is refreshed only when the response exists and has no
        /// Exception.
        /// </summary>
        private void ProcessTorsaTroResponse(TorsaTroResponseBase torsaTroResponse)
        {
            Raise(new TorsaTroViewModelEvent.RefreshResponseEvent(this, torsaTroResponse));
            if (torsaTroResponse != null && torsaTroResponse.Exception == null)
            {
                Raise(new TorsaTroViewModelEvent.RefreshERarEvent(this));
            }
        }

        /// <summary>
        /// Only plain navigation requests target this view model; other request types are refused.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // When requesting a navigation
            if (requestType == NavigationRequestType.Navigate)
                return true;

            return false;
        }

        /// <summary>
        /// Nothing is loaded, and a false result is returned, unless the request is a Navigate that
        /// carries a "Binding" parameter.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // When requesting a navigation
            if (requestType == NavigationRequestType.Navigate)
            {
                if (parameterCollection.ContainsKey("Binding"))
                {
                    // A "Binding" value that is not a TorsaTroGetERarResponseDataContract makes
                    // the cast throw InvalidCastException.
                    Load((TorsaTroGetERarResponseDataContract)parameterCollection["Binding"]);
                    return new NavigationResult(true);
                }
                else
                {
                    return new NavigationResult(false);
                }
            }

            return new NavigationResult(false);
        }

        /// <summary>
        /// Prescriptions is cleared first, so no old rows stay if building the new ones fails.
        /// Patient is loaded before the commands are re-evaluated because IsPatientDeceased reads
        /// it.
        /// </summary>
        private void Load(TorsaTroGetERarResponseDataContract parameter)
        {
            Prescriptions = null;
            Binding = parameter;
            Patient = ErarDetailController.LoadPatient(GetValue(() => Binding.Erar.Patient.UniqueId));
            // Binding is large so the Linq query has been break into simple steps
            Prescriptions = GetValue(() =>
            {
                var response = Binding.Erar.ERarPrescriptionsReplyResponse;
                var collection = new ObservableConcurrentCollection<IErarPrescriptionDetailViewModel>();

                foreach (TorsaTroERarPrescriptionReplyResponseDataContract prescription in response)
                {
                    // Each reply row gets its own child view model. The row is passed to it under
                    // the "Binding" key, and its selection event re-evaluates RenewRxCommand so
                    // the renew button follows the checkboxes.
                    var vm = GetViewModelFactory<IErarPrescriptionDetailViewModel>();
                    Subscribe<TorsaTroViewModelEvent.IsSelectedERarEvent>(vm.Value, (eventArg) =>
                    {
                        RenewRxCommand.RaiseCanExecuteChanged();
                    });

                    RequestNavigate(vm.Value, NavigationRequestType.Navigate, new Pharmacy.Presentation.ViewportManager.ViewParameterCollection()
                    {
                        { PropertySupport.ExtractPropertyName(() => Binding), prescription }
                    });

                    collection.Add(vm.Value);
                }

                return collection;
            });

            // An empty property name tells WPF bindings that every property may have changed,
            // which refreshes all the getters below in one call.
            RaisePropertyChanged(string.Empty);
            // The CanExecute checks depend on Binding, Patient and Prescriptions, so they are
            // re-evaluated only after all three are set.
            CancelCloseCommand.RaiseCanExecuteChanged();
            SendCommand.RaiseCanExecuteChanged();
            RenewRxCommand.RaiseCanExecuteChanged();
            PrintCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region View Getters

        /// <summary>
        /// Replaced as a whole by Load and never raises its own change event; the view sees the new
        /// collection through the empty-name notification in Load.
        /// </summary>
        public ObservableConcurrentCollection<IErarPrescriptionDetailViewModel> Prescriptions { get; set; }

        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// The first and last name are joined with one space.
        /// </summary>
        public string PatientName
        {
            get
            {
                return GetValue(() => Binding.Erar.Patient.FirstName + " " + Binding.Erar.Patient.LastName);
            }
        }

        /// <summary>
        /// Blank parts are dropped before joining. For example, an empty street, city "X" and
        /// postal code "Y" give "X, Y"; if all three are blank the result is an empty string.
        /// </summary>
        public string FullPatientAddress
        {
            get
            {
                var addressComponents = new List<string>()
                {
                    GetValue(() => Binding.Erar.Patient.AddressHome.StreetName),
                    GetValue(() => Binding.Erar.Patient.AddressHome.City),
                    GetValue(() => Binding.Erar.Patient.AddressHome.PostalCode)
                }.Where(item => !string.IsNullOrEmpty(item) && !string.IsNullOrWhiteSpace(item )).ToList();

                if (!addressComponents.Any())
                    return string.Empty;

                return string.Join(", ", addressComponents);
            }
        }

        public DateTime? PatientBirthDate
        {
            get
            {
                return GetValue(() => Binding.Erar.Patient.BirthDate);
            }
        }

        /// <summary>
        /// False when Patient or its Status is missing, so an unknown status never disables
        /// commands.
        /// </summary>
        public bool IsPatientDeceased
        {
            get { return Patient != null && Patient.Status != null && Patient.Status.State == TypeState.Deceased; }
        }

        /// <summary>
        /// Only the first PHN is shown; the result is null when the collection is null or empty.
        /// </summary>
        public string PatientPhn
        {
            get
            {
                return GetValue(() =>
                {
                    if (Binding.Erar.Patient.PhnCollection == null || !Binding.Erar.Patient.PhnCollection.Any())
                        return null;

                    return Binding.Erar.Patient.PhnCollection.First().Phn;
                });
            }
        }

        public string RequestedClinic
        {
            get
            {
                return GetValue(() => Binding.Erar.Clinic.Name);
            }
        }

        /// <summary>
        /// Same rule as FullPatientAddress: blank parts are skipped and the rest joined with ", ".
        /// </summary>
        public string RequestedClinicFullAddress
        {
            get
            {
                var addressComponents = new List<string>()
                {
                    GetValue(() => Binding.Erar.Clinic.Address),
                    GetValue(() => Binding.Erar.Clinic.City),
                    GetValue(() => Binding.Erar.Clinic.PostalCode)
                }.Where(item => !string.IsNullOrEmpty(item) && !string.IsNullOrWhiteSpace(item)).ToList();

                if (!addressComponents.Any())
                    return string.Empty;

                return string.Join(", ", addressComponents);
            }
        }

        public string RequestedPhysicianAndLicense
        {
            get
            {
                return GetValue(() => Binding.Erar.RequestPhysician.FullNameWithLicense());
            }
        }

        public string ReplyPhysicianAndLicense
        {
            get
            {
                return GetValue(() => Binding.Erar.ReplyPhysician.FullNameWithLicense());
            }
        }

        public string ReplyComment
        {
            get
            {
                return GetValue(() => Binding.Erar.ReplyComment);
            }
        }

        public string RequestedComment
        {
            get
            {
                return GetValue(() => Binding.Erar.RequestComment);
            }
        }

        /// <summary>
        /// Only a Created eRar gets the cancel title; every other state, including Deferred, gets
        /// the close title.
        /// </summary>
        public string CancelCloseTitle
        {
            get
            {
                return GetValue(() => Binding.Erar.State == TorsaTroERarState.Created
                    ? Pharmacy.Presentation.ViewModel.Resources.ErarDetailViewModel.CancelErarTitle
                    : Pharmacy.Presentation.ViewModel.Resources.ErarDetailViewModel.CloseErarTitle);
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return GetValue(() => Binding.Erar.Date);
            }
        }

        public DateTime LastStateDate
        {
            get
            {
                return GetValue(() => Binding.Erar.LastStateChange);
            }
        }

        public string State
        {
            get
            {
                // The state is shown as the localized text of the enum value, not its name.
                return GetValue(() => EnumHelper<TorsaTroERarState>.GetLocalizedText(Binding.Erar.State));
            }
        }

        public string Urgency
        {
            get
            {
                return GetValue(() => EnumHelper<TorsaTroERarUrgency>.GetLocalizedText(Binding.Erar.Urgency));
            }
        }

        public DateTime? Replied
        {
            get
            {
                // The reply time is shown only for Replied, Declined or Failure; other states
                // show none, although LastStateChange is still set.
                return GetValue(() => (Binding.Erar.State == TorsaTroERarState.Replied ||
                    Binding.Erar.State == TorsaTroERarState.Declined ||
                    Binding.Erar.State == TorsaTroERarState.Failure) ? (DateTime?)Binding.Erar.LastStateChange : (DateTime?)null);
            }
        }

        /// <summary>
        /// Always the opposite of IsCertifiedRed, so exactly one of the two indicators is true for
        /// a loaded eRar.
        /// </summary>
        public bool IsCertifiedGreen
        {
            get
            {
                return GetValue(() => Binding.Erar.Signed);
            }
        }

        public bool IsCertifiedRed
        {
            get
            {
                return GetValue(() => !Binding.Erar.Signed);
            }
        }

        /// <summary>
        /// A signed eRar shows the signed text formatted with the reply physician's full name; an
        /// unsigned one shows the fixed not-signed text.
        /// </summary>
        public string SignText
        {
            get
            {
                return GetValue(() => (Binding.Erar.Signed ? string.Format(Resources.ErarDetailViewModel.SignedErar, Binding.Erar.ReplyPhysician.FullName()) : Resources.ErarDetailViewModel.NotSignedErar));
            }
        }
        #endregion
    }
}
