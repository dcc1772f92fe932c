using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.EventsHistory.Enum;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.EventsHistory;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Detail of one care plan note: its text, its appointments, its follow-ups, its scanned
    /// images and the metadata list to insert from.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientCarePlanNoteDetailViewModel, IPatientCarePlanNoteDetailViewModel>))]
    public class PatientCarePlanNoteDetailViewModel : ContainerViewModel<CarePlanNoteDataContract>, IPatientCarePlanNoteDetailViewModel
    {
        #region Fields

        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteController;
        private readonly Lazy<IPatientCarePlanNoteAppointmentsViewModel> _appointments;
        private readonly Lazy<IPatientCarePlanNoteTaskItemsViewModel> _followUps;
        private readonly Lazy<ICarePlanNoteScannedImagesBrowserViewModel> _scannedImagesBrowser;
        private readonly Lazy<IPatientCarePlanMetadataListViewModel> _metadataList;
        private readonly Lazy<IEventsHistoryViewModel> _eventsHistory;

        private bool _isWorkflowLocked;

        #endregion

        #region Construction

        public PatientCarePlanNoteDetailViewModel(Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory)
            : base(typeof(PatientCarePlanNoteDetailViewModel).Name)
        {
            _patientCarePlanNoteController = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);
            _appointments = GetViewModelFactory<IPatientCarePlanNoteAppointmentsViewModel>();
            _followUps = GetViewModelFactory<IPatientCarePlanNoteTaskItemsViewModel>();
            _scannedImagesBrowser = GetViewModelFactory<ICarePlanNoteScannedImagesBrowserViewModel>();
            _metadataList = GetViewModelFactory<IPatientCarePlanMetadataListViewModel>();
            _eventsHistory = GetViewModelFactory<IEventsHistoryViewModel>(false);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the note's text must take the focus; the view focuses its text box.
        /// </summary>
        public event EventHandler NoteFocusRequested;

        #endregion

        #region Properties

        public PatientCarePlanNoteCompositeViewModel ParentCompositeViewModel { get; set; }

        private IPatientCarePlanNoteController PatientCarePlanNoteController => _patientCarePlanNoteController.Value;

        /// <summary>
        /// The appointments of the note; they hand adding and deleting back to this view model.
        /// </summary>
        public IPatientCarePlanNoteAppointmentsViewModel Appointments
        {
            get
            {
                var appointments = _appointments.Value;
                appointments.ParentComposite = this;
                return appointments;
            }
        }

        /// <summary>
        /// The follow-ups of the note; a new one is stamped with this note and its care plan.
        /// </summary>
        public IPatientCarePlanNoteTaskItemsViewModel FollowUps
        {
            get
            {
                var followUps = _followUps.Value;
                followUps.ParentComposite = this;
                return followUps;
            }
        }

        public ICarePlanNoteScannedImagesBrowserViewModel ScannedImagesBrowser => _scannedImagesBrowser.Value;

        public IPatientCarePlanMetadataListViewModel MetadataList => _metadataList.Value;

        /// <summary>
        /// The note's events history; a note not saved yet has none.
        /// </summary>
        public IEventsHistoryViewModel EventsHistory => _eventsHistory.Value;

        /// <summary>
        /// True while the note's workflow is locked: the note is shown read-only.
        /// </summary>
        public bool IsWorkflowLocked
        {
            get { return _isWorkflowLocked; }
            set
            {
                _isWorkflowLocked = value;
                RaisePropertyChanged(() => IsWorkflowLocked);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the given note: its text, its images, and the lists linked to it.
        /// </summary>
        public void RefreshView(CarePlanNoteDataContract carePlanNote, bool resetDirtyFlag, bool isWorkflowLocked)
        {
            Loading = true;

            Binding = carePlanNote;
            IsWorkflowLocked = isWorkflowLocked;

            // An unsaved note shows only its stashed images.
            ScannedImagesBrowser.SetCarePlanNoteScannedImagesBrowserData(carePlanNote, carePlanNote?.AttachedImages);
            MetadataList.RefreshView();
            EventsHistory.SetEventsHistoryData(ReferenceType.CarePlanNote, carePlanNote?.UniqueId ?? Guid.Empty);

            if (resetDirtyFlag)
            {
                ClearDirtyFlags();
            }

            Loading = false;

            RaisePropertyChanged(String.Empty);
        }

        public void SetFocusOnNote()
        {
            NoteFocusRequested?.Invoke(this, EventArgs.Empty);
        }

        public void CreateAppointment()
        {
            ShowAppointmentWindow(AppointmentCommunicationMethod.InPerson);
        }

        public void CreateVirtualVisit()
        {
            ShowAppointmentWindow(AppointmentCommunicationMethod.VirtualVisit);
        }

        public void DeleteAppointment(AppointmentSummaryDataContract appointment)
        {
            PatientCarePlanNoteController.DeleteAppointment(appointment);
        }

        public void UpdateCarePlanNoteFollowUp(List<TaskItemDataContract> taskItems)
        {
            var followUps = new TaskItemCollectionDataContract();
            followUps.AddRange(taskItems);
            FollowUps.SetCurrentTaskItemCollection(followUps);
        }

        public void CreateCarePlanNoteFollowUp()
        {
            FollowUps.Create();
        }

        public void ResetMetadataList()
        {
            MetadataList.ResetMetadataList();
        }

        /// <summary>
        /// Opens the scanned images popup; the images chosen that the note does not hold yet are
        /// attached to it.
        /// </summary>
        public void AddScannedImage()
        {
            var smartPopup = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AttachScannedImagesAdditionalData, AttachScannedImagesResponse>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AttachScannedImages,
                AdditionalData = new AttachScannedImagesAdditionalData
                {
                    FileAssociationTableReference = FileAssociationTableReference.CarePlanNote
                },
                ResponseCallback = response =>
                {
                    if (!response.IsCancelled &&
                        response.Value?.Images != null && response.Value.Images.Any())
                    {
                        ScannedImagesBrowser.AttachScannedImages(response.Value.Images.Where(i => !ScannedImagesBrowser.IsAttachedImageAlreadyAttached(i.UniqueId)).ToList(), true);
                    }
                }
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(smartPopup);
        }

        /// <summary>
        /// Opens the appointment window for the active patient, linked to this note.
        /// </summary>
        private void ShowAppointmentWindow(AppointmentCommunicationMethod communicationMethod)
        {
            EventManager.Publish(new ShowAppointmentWindowEvent
            {
                ShowAppointmentWindowParam = new ShowAppointmentWindowParamDataContract
                {
                    Patient = ViewModelFactory.ApplicationContext.ActivePatient,
                    CarePlanNote = Binding,
                    AppointmentType = AppointmentType.GeneralConsultation,
                    AppointmentCommunicationMethod = communicationMethod
                }
            });
        }

        #endregion
    }
}
