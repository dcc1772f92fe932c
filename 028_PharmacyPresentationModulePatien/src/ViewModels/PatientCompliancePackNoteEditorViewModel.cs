/*
 * Drives a popup editor for a single compliance pack note. The constructor subscribes to the
 * shell's show-popup event, and when that event targets the note editor and carries additional
 * data plus a response callback, those are stored and the existing note text, if any, is loaded
 * into Text. Save creates a new note through the controller when no note was supplied, or updates
 * the supplied note otherwise. Save and Cancel both answer the callback, publish a hide event and
 * reset all state. Because of that reset, each showing answers its callback at most once.
 */
using System;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Model;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCompliancePackNoteEditorViewModel : ContainerViewModel
    {
        #region Private Properties

        /// <summary>
        /// Set only by the show event and cleared by InitializeData. A null value means no popup
        /// session is active.
        /// </summary>
        private PatientCompliancePackNoteEditorAdditionalData                     _additionalData;
        private Action<SmartPopupResponse<EmptyDataContract>> _responseCallback;
        /// <summary>
        /// The controller is created from the factory on its first use in Save, not when the view
        /// model is constructed.
        /// </summary>
        private readonly Lazy<IPatientCompliancePackController> _patientCompliancePackController;
        private string _text;

        private IPatientCompliancePackController PatientCompliancePackController
        {
            get { return _patientCompliancePackController.Value; }
        }

        #endregion Private Properties

        #region Constructor

        public PatientCompliancePackNoteEditorViewModel(Func<IPatientCompliancePackController> patientCompliancePackControllerFactory)
            : base(typeof(PatientCompliancePackNoteEditorViewModel).Name)
        {
            _patientCompliancePackController = new Lazy<IPatientCompliancePackController>(patientCompliancePackControllerFactory);

            // The commands must exist before InitializeData runs just below, because assigning
            // Text calls SaveCommand.RaiseCanExecuteChanged.
            SaveCommand   = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // initialize the data on launch
            InitializeData();

            // Fires even when no popup is open. In that case the callback is null, but a hide
            // event is still published and the state is reset.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PatientCompliancePackNoteEditor)
                {
                    // Show events of any other concrete type fail this cast and are ignored. A
                    // matching event overwrites the data and callback from any earlier showing.
                    var eventDataResponse = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PatientCompliancePackNoteEditorAdditionalData, EmptyDataContract>;
                    if (eventDataResponse != null)
                    {
                        _additionalData     = eventDataResponse.AdditionalData;
                        _responseCallback = eventDataResponse.ResponseCallback;

                        // load the appropriate data
                        LoadData();
                    }
                }
            });
        }

        #endregion Constructor

        #region Public Properties

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
                // Keeps the Save button's enabled state in step with the typed text.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand SaveCommand { get; }

        public DelegateCommand CancelCommand { get; }

        #endregion Public Properties

        #region Event Methods

        private void SaveCommandExecute()
        {
            // Without a patient, Save returns without answering the callback or closing, so the
            // popup stays open.
            if (_additionalData?.PatientCompliancePack?.Patient == null)
                return;

            // A missing note means this is a new note, so a create contract is built from the
            // pack's patient id, dispensing code and printing settings.
            if (_additionalData.PatientCompliancePackNote == null)
            {
                var createDataContract = new CreatePatientCompliancePackNoteDataContract
                {
                    PatientUniqueId   = _additionalData.PatientCompliancePack.Patient.UniqueId,
                    DispensingCode    = _additionalData.PatientCompliancePack.DispensingCode,
                    PrintingFormat    = _additionalData.PatientCompliancePack.PrintingFormat,
                    PrintingPreference = _additionalData.PatientCompliancePack.PrintingPreference,
                    Text              = Text
                };

                PatientCompliancePackController.CreatePatientCompliancePackNote(createDataContract);
            }
            else
            {
                // Assigns the new text to the supplied note object in place before sending it. Any
                // other holder of that same object sees the new text.
                _additionalData.PatientCompliancePackNote.Text = Text;
                PatientCompliancePackController.UpdatePatientCompliancePackNote(_additionalData.PatientCompliancePackNote);
            }

            // The callback must run before ClosePopup, because ClosePopup clears it.
            _responseCallback?.Invoke(new EmptyDataContract());

            ClosePopup();
        }

        private bool SaveCommandCanExecute()
        {
            // Null, empty or whitespace-only text such as "   " disables Save.
            return !string.IsNullOrWhiteSpace(Text);
        }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<EmptyDataContract>());

            ClosePopup();
        }

        #endregion Event Methods

        #region Private Methods

        private void ClosePopup()
        {
            var showSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show            = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientCompliancePackNoteEditor
            };

            EventManager.Publish(showSmartPopupEvent);

            // Resetting after publishing leaves the view model ready for the next show event.
            InitializeData();
        }

        private void InitializeData()
        {
            _additionalData     = null;
            _responseCallback = null;
            Text             = null;
        }

        private void LoadData()
        {
            // When there is no existing note, Text becomes null and Save stays disabled until
            // something is typed.
            Text = _additionalData?.PatientCompliancePackNote?.Text;
        }

        #endregion Private Methods
    }
}
