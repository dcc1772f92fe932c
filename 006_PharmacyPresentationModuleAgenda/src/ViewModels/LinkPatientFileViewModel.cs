using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.Common;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helper;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Agenda.Model;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Workflow;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// Popup view model that pairs a patient from an online registration or a booked appointment
    /// (the remote patient) with a local patient file chosen through the search box. It then links
    /// the two, starts a new file, or rejects the registration. One instance serves every showing,
    /// because all state is reset after each close.
    /// </summary>
    public class LinkPatientFileViewModel : ContainerViewModel
    {
        private readonly IWorkflowClientController _workflowClientController;
        private readonly IAppointmentController _appointmentController;
        private readonly ITaskItemController _taskItemController;
        private readonly IPharmacyLinkController _pharmacyLinkController;

        private LinkPatientFileAdditionalData _additionalData;
        private PatientDataContract _patient;
        private Action<SmartPopupResponse<EmptyDataContract>> _responseCallback;
        private string _patientInfoHeader;
        private bool _isAnimalFile;

        private PatientModel _remotePatient;
        private PatientModel _localPatient;

        private AppointmentModel _appointment;

        private string _responsibleLockWarningText;

        private bool _isLinkAppointment;

        public IPatientSearchAutoCompleteBoxViewModel LocalPatientSearchViewModel { get; private set; }

        public LinkPatientFileViewModel(IWorkflowClientController workflowClientController,
                                        IAppointmentController appointmentController,
                                        ITaskItemController taskItemController,
                                        IPharmacyLinkController pharmacyLinkController,
                                        IPatientSearchAutoCompleteBoxViewModel patientSearchAutoCompleteBoxViewModel)
            : base(typeof(LinkPatientFileViewModel).Name)
        {
            _workflowClientController = workflowClientController;
            _appointmentController = appointmentController;
            _taskItemController = taskItemController;
            _pharmacyLinkController = pharmacyLinkController;

            LocalPatientSearchViewModel = patientSearchAutoCompleteBoxViewModel;
            LocalPatientSearchViewModel.SearchResultChosenEvent += OnLocalPatientSearchSelection;
            LocalPatientSearchViewModel.SearchStringChangingEvent += OnLocalPatientSearchStringChanging;

            CreatePatientCommand = new DelegateCommand(CreatePatientCommandExecute, CreatePatientCommandCanExecute);
            LinkCommand = new DelegateCommand(LinkCommandExecute, LinkCommandCanExecute);
            RejectCommand = new DelegateCommand(RejectCommandExecute, RejectCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            InitializeData();

            // When the application goes inactive, the popup is treated as cancelled: the caller
            // gets a cancelled response and the state is cleared.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Reacts only to show events for this popup type that carry
                // LinkPatientFileAdditionalData. Close events and other popups are ignored.
                if (e.Show && e is ShowShellRibbonMenuSmartPopupEventWithData<LinkPatientFileAdditionalData> eventWithData && e.SmartPopupType == ShellRibbonMenuSmartPopupType.LinkPatientFile)
                {
                    _additionalData = eventWithData.AdditionalData;

                    // The response callback is optional. Without one, the Invoke calls below do
                    // nothing.
                    ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<LinkPatientFileAdditionalData, EmptyDataContract> eventWithResponseCallback = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<LinkPatientFileAdditionalData, EmptyDataContract>;
                    if (eventWithResponseCallback != null)
                        _responseCallback = eventWithResponseCallback.ResponseCallback;

                    if (_additionalData != null)
                    {
                        LoadData();
                    }
                }
            });
        }

        #region Properties

        public string PatientInfoHeader
        {
            get
            {
                return _patientInfoHeader;
            }
            set
            {
                _patientInfoHeader = value;
                RaisePropertyChanged(() => PatientInfoHeader);
            }
        }

        public bool IsAnimalFile
        {
            get
            {
                return _isAnimalFile;
            }
            set
            {
                _isAnimalFile = value;
                RaisePropertyChanged(() => IsAnimalFile);
            }
        }

        /// <summary>
        /// Every difference flag depends on both patients, so each setter re-raises all of them.
        /// </summary>
        public PatientModel RemotePatient
        {
            get
            {
                return _remotePatient;
            }
            set
            {
                _remotePatient = value;

                RaisePropertyChanged(() => RemotePatient);
                RaisePropertyChanged(() => IsLocalPatientDifferent);

                HighlightDifferences();
            }
        }

        public PatientModel LocalPatient
        {
            get
            {
                return _localPatient;
            }
            set
            {
                _localPatient = value;

                RaisePropertyChanged(() => LocalPatient);
                RaisePropertyChanged(() => IsLocalPatientDifferent);

                if (LocalPatient != null)
                    LocalPatientSearchViewModel.SetSearchStringValue($"{LocalPatient.LastName}, {LocalPatient.FirstName}");

                // Create is possible only while no local file is selected. Link needs one with
                // both a first and a last name.
                CreatePatientCommand.RaiseCanExecuteChanged();
                LinkCommand.RaiseCanExecuteChanged();

                HighlightDifferences();
            }
        }

        /// <summary>
        /// Only last name, first name and birth date trigger the mismatch confirmation. The other
        /// fields are highlighted but never block linking. If either patient is missing, this is
        /// false and Link proceeds without asking.
        /// </summary>
        public bool IsLocalPatientDifferent
        {
            get
            {
                return LocalPatient != null && RemotePatient != null &&
                        (LocalPatient.LastName != RemotePatient.LastName ||
                        LocalPatient.FirstName != RemotePatient.FirstName ||
                        LocalPatient.BirthDate != RemotePatient.BirthDate);
            }
        }

        /// <summary>
        /// Each flag compares display strings. Two nulls count as equal, but null against an empty
        /// string counts as different.
        /// </summary>
        public bool IsLocalPatientLastNameDifferent
        {
            get => CanCheckForDifferences && LocalPatient.LastName != RemotePatient.LastName;
        }

        public bool IsLocalPatientFirstNameDifferent
        {
            get => CanCheckForDifferences && LocalPatient.FirstName != RemotePatient.FirstName;
        }

        public bool IsLocalPatientBirthDateDifferent
        {
            get => CanCheckForDifferences && LocalPatient.BirthDate != RemotePatient.BirthDate;
        }

        public bool IsLocalPatientPHNDifferent
        {
            get => CanCheckForDifferences && LocalPatient.PHN != RemotePatient.PHN;
        }

        public bool IsLocalPatientGenderDifferent
        {
            get => CanCheckForDifferences && LocalPatient.Gender != RemotePatient.Gender;
        }

        public bool IsLocalPatientAddressDifferent
        {
            get => CanCheckForDifferences && LocalPatient.Address != RemotePatient.Address;
        }

        public bool IsLocalPatientCityDifferent
        {
            get => CanCheckForDifferences && LocalPatient.City != RemotePatient.City;
        }

        public bool IsLocalPatientProvinceDifferent
        {
            get => CanCheckForDifferences && LocalPatient.Province != RemotePatient.Province;
        }

        public bool IsLocalPatientPostalCodeDifferent
        {
            get => CanCheckForDifferences && LocalPatient.PostalCode != RemotePatient.PostalCode;
        }

        public bool IsLocalPatientHomePhoneNumberDifferent
        {
            get => CanCheckForDifferences && LocalPatient.HomePhoneNumber != RemotePatient.HomePhoneNumber;
        }

        public bool IsLocalPatientMobilePhoneNumberDifferent
        {
            get => CanCheckForDifferences && LocalPatient.MobilePhoneNumber != RemotePatient.MobilePhoneNumber;
        }

        public bool IsLocalPatientEmailDifferent
        {
            get => CanCheckForDifferences && LocalPatient.Email != RemotePatient.Email;
        }

        public AppointmentModel Appointment
        {
            get
            {
                return _appointment;
            }
            set
            {
                _appointment = value;
                RaisePropertyChanged(() => Appointment);
            }
        }

        public string ResponsibleLockWarningText
        {
            get => _responsibleLockWarningText;
            set
            {
                _responsibleLockWarningText = value;
                RaisePropertyChanged(() => ResponsibleLockWarningText);
            }
        }

        public bool IsLinkAppointment
        {
            get
            {
                return _isLinkAppointment;
            }
            set
            {
                if (_isLinkAppointment != value)
                {
                    _isLinkAppointment = value;
                    RaisePropertyChanged(() => IsLinkAppointment);
                    // Reject applies only to online registrations. An appointment opened here can
                    // only be linked or turned into a new file.
                    RejectCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region Commands

        #region CreatePatientCommand

        public DelegateCommand CreatePatientCommand { get; private set; }
        private bool CreatePatientCommandCanExecute()
        {
            return LocalPatient == null;
        }
        private void CreatePatientCommandExecute()
        {
            if (_additionalData == null)
                return;

            // The caller's callback gets a non-cancelled response before the follow-up popup or
            // workflow starts.
            _responseCallback?.Invoke(new EmptyDataContract());

            // A registration guid takes precedence over an appointment id, here and in LoadData
            // and DoLink. All three must test in the same order, or the popup would load one
            // source and act on the other.
            if (_additionalData.PatientLinkGuid.HasValue)
            {
                ShowShellRibbonMenuSmartPopupEvent showUpdatePatientFileShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<UpdatePatientFileForNewPatientAdditionalData>
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.UpdatePatientFile,
                    AdditionalData = new UpdatePatientFileForNewPatientAdditionalData
                    {
                        PatientName = _patient.FullName(FullNameFormat.FirstSpaceLast),
                        PatientLinkGuid = _additionalData.PatientLinkGuid.Value
                    }
                };
                EventManager.Publish(showUpdatePatientFileShellRibbonMenuSmartPopupEvent);
            }
            else if (_additionalData.AppointmentUniqueId.HasValue)
            {
                CreatePatientSourceDataContract createPatientSourceDataContract = new CreatePatientSourceDataContract
                {
                    SourceType = CreatePatientSourceType.Appointment,
                    SourceUniqueId = _additionalData.AppointmentUniqueId.Value,
                    PatientLinkGuid = _additionalData.PatientLinkGuid
                };

                // PatientLinkGuid is always null in this branch, because any value would have
                // taken the branch above.
                _workflowClientController.StartCreationPatientFile(new CreationPatientFileParameter(createPatientSourceDataContract, null));
            }

            // ClosePopup resets every field, including _additionalData and _patient. Everything
            // that reads them has to run before this call.
            ClosePopup(true);
        }

        #endregion

        #region LinkCommand

        public DelegateCommand LinkCommand { get; private set; }

        private void LinkCommandExecute()
        {
            if (IsLocalPatientDifferent)
            {
                ShowShellRibbonMenuSmartPopupEventShowMessage showShellRibbonMenuSmartPopupEventShowMessage = new ShowShellRibbonMenuSmartPopupEventShowMessage
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.Message,
                    AdditionalData = new ShowMessageAdditionalData
                    {
                        Title = Resources.LinkPatientFileViewModel.MismatchConfirmationTitle,
                        Content = Resources.LinkPatientFileViewModel.MismatchConfirmationText,
                        YesCommandVisible = true,
                        NoCommandVisible = true
                    },
                    ResponseCallback = response =>
                    {
                        // Only an explicit Yes links. No, or a missing response, leaves the popup
                        // open with the selection kept.
                        if (response?.YesCommandSelected ?? false)
                            DoLink();
                    }
                };
                EventManager.Publish(showShellRibbonMenuSmartPopupEventShowMessage);
            }
            else
                DoLink();
        }

        private bool LinkCommandCanExecute()
        {
            return LocalPatient != null && !string.IsNullOrEmpty(LocalPatient.LastName)
                                        && !string.IsNullOrEmpty(LocalPatient.FirstName);
        }

        #endregion

        #region RejectCommand

        public DelegateCommand RejectCommand { get; private set; }

        private void RejectCommandExecute()
        {
            // Needs a registration guid, because the reject popup identifies the registration by
            // it alone.
            if (_additionalData?.PatientLinkGuid == null)
                return;

            ShowShellRibbonMenuSmartPopupEvent rejectVirtualPharmacyRegistrationShellRibbonMenuSmartPopupEvent =
                new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<RejectVirtualPharmacyRegistrationAdditionalData, EmptyDataContract>
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.RejectVirtualPharmacyRegistration,
                    AdditionalData = new RejectVirtualPharmacyRegistrationAdditionalData
                    {
                        PatientLinkGuid = _additionalData.PatientLinkGuid.Value
                    },
                    ResponseCallback = response =>
                    {
                        // A cancelled reject dialog keeps this popup open so staff can still link
                        // or create a file.
                        if (!response.IsCancelled)
                            ClosePopup();
                    }
                };
            EventManager.Publish(rejectVirtualPharmacyRegistrationShellRibbonMenuSmartPopupEvent);
        }

        private bool RejectCommandCanExecute()
        {
            return !IsLinkAppointment;
        }
        #endregion

        #region CancelCommand

        public DelegateCommand CancelCommand { get; private set; }

        private void CancelCommandExecute()
        {
            // The cancelled response lets the caller tell a dismissal apart from a completed link
            // or creation.
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<EmptyDataContract>());

            ClosePopup();
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Publishing Show = false for this popup type is what closes it. The reset afterwards
        /// prepares the instance for reuse.
        /// </summary>
        private void ClosePopup(bool isCreatingNewPatientFile = false)
        {
            ShowShellRibbonMenuSmartPopupEvent closeShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.LinkPatientFile
            };
            EventManager.Publish(closeShellRibbonMenuSmartPopupEvent);

            InitializeData();
        }

        #endregion

        #endregion

        #region Common Methods

        /// <summary>
        /// Called from the constructor and after every close, so the next show event starts from
        /// empty fields, an empty search and no pending callback.
        /// </summary>
        private void InitializeData()
        {
            _additionalData = null;
            _patient = null;
            _responseCallback = null;

            PatientInfoHeader = string.Empty;
            IsAnimalFile = false;

            RemotePatient = null;
            LocalPatient = null;

            Appointment = null;

            ResponsibleLockWarningText = null;

            IsLinkAppointment = false;

            LocalPatientSearchViewModel.ClearSearchResults();
        }

        /// <summary>
        /// IsLinkAppointment is set even when the appointment lookup returns nothing. In that case,
        /// and when no patient is found, the header and remote patient stay empty.
        /// </summary>
        private void LoadData()
        {
            if (_additionalData == null)
                return;

            if (_additionalData.PatientLinkGuid != null)
            {
                _patient = GetPatientFromTasks(_additionalData.PatientLinkGuid.Value);
            }
            else if (_additionalData.AppointmentUniqueId != null)
            {
                IsLinkAppointment = true;

                AppointmentDataContract appointment = _appointmentController.GetAppointment(_additionalData.AppointmentUniqueId.Value);
                if (appointment != null)
                {
                    _patient = appointment.Patient;

                    Appointment = new AppointmentModel(appointment, ViewModelFactory.ApplicationContext.ActiveCultureName);
                }
            }

            if (_patient == null)
                return;

            // Header example: the name followed by " - " and the default phone, or only the name
            // when no phone is found.
            string patientPhoneNumber = ContactInfoHelper.GetDefaultPhoneNumberFormattedWithExtension(_patient.ContactInfoCollection, ignoreTypePhone: true);
            if (string.IsNullOrWhiteSpace(patientPhoneNumber))
                PatientInfoHeader = string.Format("{0}", _patient.FullName());
            else
                PatientInfoHeader = string.Format("{0} - {1}", _patient.FullName(), patientPhoneNumber);
            IsAnimalFile = _patient.IsAnimalFile();
            // The remote patient goes through the same search-result shape as local results, so
            // both columns compare the same PatientModel properties.
            PatientSearchResultDataContract remotePatient = new PatientSearchResultConverter().ConvertTo(_patient, typeof(PatientSearchResultDataContract)) as PatientSearchResultDataContract;
            RemotePatient = new PatientModel(remotePatient);

            // Pre-fills the search with "Last, First" only when both names are known, to suggest a
            // local match.
            if (!string.IsNullOrEmpty(_patient.LastName) && !string.IsNullOrEmpty(_patient.FirstName))
                LocalPatientSearchViewModel.SetSearchStringValue($"{_patient.LastName}, {_patient.FirstName}", true, true);
        }

        private void DoLink()
        {
            if (_additionalData == null || LocalPatient == null)
                return;

            // The callback is answered as not cancelled before the link calls run, so the caller
            // is told of success even if a call below throws.
            _responseCallback?.Invoke(new EmptyDataContract());

            // For a registration, the patient is linked to the registration first, then to the
            // appointment found through the same guid, and then the update-file popup opens for
            // the linked local patient.
            if (_additionalData.PatientLinkGuid.HasValue)
            {
                LinkPatientToVirtualRegistration(LocalPatient.PatientDataContract.UniqueId, _additionalData.PatientLinkGuid.Value);

                _appointmentController.LinkPatientToAppointment(new LinkPatientToAppointmentRequestDataContract
                {
                    PatientUniqueId = LocalPatient.UniqueId,
                    PatientLinkGuid = _additionalData.PatientLinkGuid
                });

                ShowShellRibbonMenuSmartPopupEvent updatePatientFileShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<UpdatePatientFileForNewPatientAdditionalData>
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.UpdatePatientFile,
                    AdditionalData = new UpdatePatientFileForNewPatientAdditionalData
                    {
                        PatientName = LocalPatient.PatientDataContract.ToPatientDataContract().FullName(FullNameFormat.FirstSpaceLast),
                        PatientUniqueId = LocalPatient.UniqueId,
                        PatientLinkGuid = _additionalData.PatientLinkGuid.Value
                    }
                };
                EventManager.Publish(updatePatientFileShellRibbonMenuSmartPopupEvent);
            }
            else if (_additionalData.AppointmentUniqueId.HasValue)
            {
                // PatientLinkGuid is always null here, so the appointment is matched by its id
                // only.
                _appointmentController.LinkPatientToAppointment(new LinkPatientToAppointmentRequestDataContract
                {
                    AppointmentUniqueId = _additionalData.AppointmentUniqueId.Value,
                    PatientUniqueId = LocalPatient.UniqueId,
                    PatientLinkGuid = _additionalData.PatientLinkGuid
                });
            }

            ClosePopup();
        }

        /// <summary>
        /// Only active tasks of the logged-in user are searched. A registration held in another
        /// user's task therefore yields no patient.
        /// </summary>
        private PatientDataContract GetPatientFromTasks(Guid patientLinkGuid)
        {
            SearchPharmacyLinkTasksRequestDataContract searchPharmacyLinkTasksRequestDataContract = new SearchPharmacyLinkTasksRequestDataContract(SearchPharmacyLinkTasksQueryType.AllActiveTasksLoggedInUser)
            {
                PatientLinkGuids = new List<Guid> { patientLinkGuid }
            };
            TaskItemCollectionDataContract taskItemCollectionDataContract = _taskItemController.SearchPharmacyLinkTasks(searchPharmacyLinkTasksRequestDataContract);

            return taskItemCollectionDataContract.GetPatientFromTasks(ViewModelFactory.ApplicationContext.ActiveProvince);
        }

        #region Differences

        private void HighlightDifferences()
        {
            RaisePropertyChanged(() => IsLocalPatientLastNameDifferent);
            RaisePropertyChanged(() => IsLocalPatientFirstNameDifferent);
            RaisePropertyChanged(() => IsLocalPatientBirthDateDifferent);
            RaisePropertyChanged(() => IsLocalPatientPHNDifferent);
            RaisePropertyChanged(() => IsLocalPatientGenderDifferent);
            RaisePropertyChanged(() => IsLocalPatientAddressDifferent);
            RaisePropertyChanged(() => IsLocalPatientCityDifferent);
            RaisePropertyChanged(() => IsLocalPatientProvinceDifferent);
            RaisePropertyChanged(() => IsLocalPatientPostalCodeDifferent);
            RaisePropertyChanged(() => IsLocalPatientHomePhoneNumberDifferent);
            RaisePropertyChanged(() => IsLocalPatientMobilePhoneNumberDifferent);
            RaisePropertyChanged(() => IsLocalPatientEmailDifferent);
        }

        #region CanCheckForDifferences

        /// <summary>
        /// Differences are shown only for a selected local file with a real id. A PatientModel
        /// wrapping a null contract reports Guid.Empty, so all flags read false instead of every
        /// field showing as different.
        /// </summary>
        private bool CanCheckForDifferences => LocalPatient?.UniqueId != null && LocalPatient?.UniqueId != Guid.Empty && RemotePatient != null;

        #endregion

        #endregion

        #region PharmacyLink

        /// <summary>
        /// Links a patient to a virtual pharmacy registration
        /// </summary>
        /// <param name="patientUniqueId">Patient's unique id</param>
        /// <param name="patientLinkGuid">Patient link guid</param>
        private void LinkPatientToVirtualRegistration(Guid patientUniqueId, Guid patientLinkGuid)
        {
            // Links the local patient to the registration, then patches the stash of the patient's
            // master workflow, if one exists, so an open consultation sees the new link. The data
            // is read under "ConsultPatientRetrieveStash" and written back under
            // "ConsultPatientUpdateStash". Both keys must match what the consultation workflow
            // uses, or the update is silently lost.
            LinkPatientToVirtualRegistrationDataContract linkPatientToVirtualRegistrationDataContract = new LinkPatientToVirtualRegistrationDataContract()
            {
                PatientUniqueId = patientUniqueId,
                PatientLinkGuid = patientLinkGuid
            };

            PatientPharmacyLinkDataContract linkedPatientPharmacyLink = _pharmacyLinkController.LinkPatientToVirtualRegistration(linkPatientToVirtualRegistrationDataContract);

            //Get current workflow
            IWorkflowDataContext workflowDataContext = _workflowClientController.GetMasterWorkflowDataContext(this.LocalPatient.PatientDataContract.UniqueId);

            //Get stash from current workflow
            if (workflowDataContext != null)
            {
                workflowDataContext.RetrieveStash("ConsultPatientRetrieveStash");

                object requestWorkingWorkflowDataContractData;
                workflowDataContext.TryGetRequestData("ConsultPatientRetrieveStash", out requestWorkingWorkflowDataContractData);
                if (requestWorkingWorkflowDataContractData != null)
                {
                    WorkingWorkflowDataContract<PatientDataContract> workflowDataContract = requestWorkingWorkflowDataContractData as WorkingWorkflowDataContract<PatientDataContract>;
                    if (workflowDataContract != null && workflowDataContract.DataContract != null)
                    {
                        PatientDataContract patientRelationsDataContract = workflowDataContract.DataContract;

                        //Add the new pharmacy link account and update the workflow data
                        if (patientRelationsDataContract.PharmacyLinkProfiles == null)
                            patientRelationsDataContract.PharmacyLinkProfiles = new PharmacyLinkProfilesDataContract();

                        // A main account replaces any existing one. A caregiver is appended to the
                        // current list with no duplicate check, so linking the same caregiver
                        // twice stores it twice.
                        if (linkedPatientPharmacyLink.IsMainAccount())
                        {
                            patientRelationsDataContract.PharmacyLinkProfiles.MainAccount = linkedPatientPharmacyLink;
                        }
                        else if (linkedPatientPharmacyLink.IsCaregiver())
                        {
                            // Caregivers may be null on a patient without links, so the list
                            // starts empty in that case.
                            List<PatientPharmacyLinkDataContract> caregivers = patientRelationsDataContract.PharmacyLinkProfiles.Caregivers?.ToList() ?? new List<PatientPharmacyLinkDataContract>();
                            caregivers.Add(linkedPatientPharmacyLink);
                            patientRelationsDataContract.PharmacyLinkProfiles.Caregivers = caregivers.ToArray();
                        }

                        // Linking always resets identity verification to NotVerified, even when
                        // the returned link is neither a main account nor a caregiver and the
                        // profiles are left unchanged.
                        patientRelationsDataContract.IdentityVerificationStatus = PatientIdentityVerificationStatus.NotVerified;

                        WorkingWorkflowDataContract<PatientDataContract> workingWorkflowDataContract = new WorkingWorkflowDataContract<PatientDataContract>(patientRelationsDataContract);
                        workflowDataContext.SetData("ConsultPatientUpdateStash", workingWorkflowDataContract);
                    }
                }
            }
        }

        #endregion

        #region Search

        private void OnLocalPatientSearchSelection(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
                return;

            PatientSearchResultDataContract patientSearchResult = (PatientSearchResultDataContract)e.Choice.Value;
            // Search results are given their contact info here, because the home and mobile phone
            // columns and their difference flags read it.
            patientSearchResult.ContactInfoCollection = _appointmentController.GetPatientContactInfoCollection(patientSearchResult.UniqueId);

            LocalPatient = new PatientModel(patientSearchResult);
        }

        private void OnLocalPatientSearchStringChanging(object sender, SearchStringChangedEventArgs e)
        {
            // Any edit to the search text drops the current selection, which disables Link and
            // re-enables Create.
            LocalPatient = null;
        }

        #endregion

        #endregion

        #region Models

        /// <summary>
        /// Read-only display wrapper over a search result. Every property tolerates a null
        /// contract: the strings come back null and UniqueId comes back Guid.Empty.
        /// </summary>
        public class PatientModel
        {
            private PatientSearchResultDataContract _dataContract;

            public PatientModel(PatientSearchResultDataContract dataContract)
            {
                _dataContract = dataContract;
            }

            public PatientSearchResultDataContract PatientDataContract
            {
                get
                {
                    return _dataContract;
                }
            }

            public string DisplayName
            {
                get
                {
                    return _dataContract == null ? null : $"{_dataContract.FullName(omitMiddleName: false)} ({BirthDate})";
                }
            }

            public Guid UniqueId
            {
                get => _dataContract?.UniqueId ?? Guid.Empty;
            }

            public string LastName
            {
                get
                {
                    return _dataContract?.LastName;
                }
            }

            public string FirstName
            {
                get
                {
                    return _dataContract?.FirstName;
                }
            }

            /// <summary>
            /// Formatted with the current culture's short date pattern. The birth-date comparisons
            /// run on this text, so both sides must keep using the same formatting.
            /// </summary>
            public string BirthDate
            {
                get
                {
                    return _dataContract?.DateOfBirth?.ToShortDateString();
                }
            }

            public string PHN
            {
                get
                {
                    return _dataContract?.Phn;
                }
            }

            public string Gender
            {
                get
                {
                    // Localized text, so the gender comparison depends on the active language
                    // being the same for both sides.
                    return EnumHelper.GetLocalizedText(_dataContract?.Gender, null);
                }
            }

            public string Address
            {
                get
                {
                    return _dataContract?.Address?.FormattedAddress();
                }
            }

            public string City
            {
                get
                {
                    return _dataContract?.Address?.City;
                }
            }

            public string Province
            {
                get
                {
                    return _dataContract?.Address?.Province?.Name?.Current;
                }
            }

            public string PostalCode
            {
                get
                {
                    return _dataContract?.Address?.PostalCode;
                }
            }

            public string HomePhoneNumber
            {
                get
                {
                    if (_dataContract?.ContactInfoCollection != null)
                    {
                        // The first phone entry typed Home wins, and later ones are ignored. With
                        // no contact collection the result is null.
                        ContactInfoDataContract homeContactInfo = _dataContract.ContactInfoCollection
                                .FirstOrDefault(ci => ci.Entry != null
                                && ci.Entry.Category == CategoryContactInfo.Phone
                                && ci.Entry.TypePhone == TypePhoneContactInfo.Home);

                        return PhoneNumberFormatter.GetFormattedPhoneNumber(homeContactInfo?.Entry?.TypeValue, true);
                    }

                    return null;
                }
            }

            public string MobilePhoneNumber
            {
                get
                {
                    if (_dataContract?.ContactInfoCollection != null)
                    {
                        ContactInfoDataContract mobileContactInfo = _dataContract.ContactInfoCollection
                                .FirstOrDefault(ci => ci.Entry != null
                                    && ci.Entry.Category == CategoryContactInfo.Phone
                                    && ci.Entry.TypePhone == TypePhoneContactInfo.Mobile);
                        return PhoneNumberFormatter.GetFormattedPhoneNumber(mobileContactInfo?.Entry?.TypeValue, true);
                    }

                    return null;
                }
            }

            public string Email
            {
                get
                {
                    return _dataContract?.Email;
                }
            }
        }

        /// <summary>
        /// Display wrapper for the appointment header. With no appointment, most values are empty
        /// strings, while the note and the responsible user are null.
        /// </summary>
        public class AppointmentModel
        {
            private AppointmentDataContract _appointment;
            private string _cultureName;

            public AppointmentModel(AppointmentDataContract appointment, string cultureName)
            {
                _appointment = appointment;
                _cultureName = cultureName;
            }

            public string ReservationDate
            {
                get
                {
                    // Stored times are converted to local time before being formatted in the given
                    // culture.
                    return _appointment?.ReservationDate != null ? _appointment.ReservationDate.Value.ToLocalTime().GetLocalizedDateTime(_cultureName.ConvertToCultureInfo(), TimeZoneInfo.Local) : string.Empty;
                }
            }

            public string ReferenceNumber
            {
                get
                {
                    return _appointment != null ? _appointment.PublicReferenceNumber.FormatPublicReferenceNumber() : string.Empty;
                }
            }

            public string ReservationNote
            {
                get
                {
                    return _appointment?.OnlinePatientNote;
                }
            }

            public string AppointmentType
            {
                get
                {
                    return _appointment != null ? _appointment.AppointmentType.CreateAppointmentTypeCommunicationMethod(_appointment.CommunicationMethod).ToDisplayText(true) : string.Empty;
                }
            }

            public string AppointmentDate
            {
                get
                {
                    return _appointment != null ? _appointment.StartDate.ToLocalTime().GetLocalizedDateTime(_cultureName.ConvertToCultureInfo(), TimeZoneInfo.Local, false) : string.Empty;
                }
            }

            public string AppointmentDuration
            {
                get
                {
                    if (_appointment?.StartDate != null && _appointment?.EndDate != null)
                    {
                        // Both ends are converted to local time before subtracting. Example: a
                        // start at 10:00 and an end at 10:45 give 45 minutes, passed to the
                        // Minutes format. TotalMinutes is a double, so fractions such as 22.5 are
                        // possible.
                        double duration = _appointment.EndDate.ToLocalTime().Subtract(_appointment.StartDate.ToLocalTime()).TotalMinutes;

                        return string.Format(Resources.LinkPatientFileViewModel.Minutes, duration);
                    }

                    return Resources.LinkPatientFileViewModel.NotSpecified;
                }
            }

            public string AppointmentResponsible
            {
                get
                {
                    return _appointment?.ApplicationUserFullName;
                }
            }
        }

        #endregion
    }
}
