/*
 * Drives a fax compose screen. It collects the fax number, destination name, subject, body,
 * urgency, cover-page options, patient data and attachments, and turns them into a FaxMessage.
 * That message is either stored in the drafts folder or sent through the faxing workflow proxy.
 * The static entry points resolve the view model from the Unity container, apply fax behaviour,
 * allow editing unless a communication message is given, and then run a setup action such as
 * SetupNew or SetupDraft. Property setters re-raise CanExecuteChanged on the send and save-draft
 * commands and refresh the shared error view model, so command availability follows each edit.
 * Attachment and prescription state lives in a lazily created attachment display view model, which
 * Attachments and SecureMailData read and write through.
 */
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Communication.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Printing.Helper;
using Infrastructure.Proxy;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Faxing;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Unity;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Communications.Controllers;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Events;
using static Pharmacy.Presentation.Module.Communications.Events.AttachmentDisplayViewModelEvent;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.Module.Communications.Utils;
using Pharmacy.Presentation.Module.Communications.Views.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.RichDocument;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<ComposeMessageViewModel, IComposeMessageViewModel>))]
    public class ComposeMessageViewModel : Pharmacy.Presentation.Container.ContainerViewModel, IComposeMessageViewModel
    {
        #region Fields
        /// <summary>
        /// Lifecycle of the compose session. SetupDraft sets Draft, and SetupNew switches back to
        /// NewMessage after calling it. A rebound saved draft also sets Draft, and NotSaveDraft
        /// sets Cancelled. HasUserChangedMessage switches on this value to decide whether there is
        /// anything worth saving.
        /// </summary>
        public enum ComposeState
        {
            NewMessage,
            Draft,
            Cancelled,
        }

        /// <summary>
        /// Wrapped in Lazy so the workflow client controller is only built from the injected
        /// factory on first access through WorkflowClientController.
        /// </summary>
        private readonly System.Lazy<Pharmacy.Presentation.Workflow.IWorkflowClientController> _workflowClientControllerFactory;
        private readonly IFaxingWorkflowProxy _faxingWorkflowProxy;
        /// <summary>
        /// Created on first use. The AttachmentDisplayViewModel property wires its callbacks at
        /// that moment, so every access should go through the property, not through this field.
        /// </summary>
        private readonly System.Lazy<IAttachmentDisplayViewModel> _attachmentDisplayViewModel;
        private ComposeState _currentState;
        private bool _canEdit;
        private bool _canEditBody;
        private MessageAbstract _workingMessage;
        private IFolderViewModel _draftsFolder;
        private IAddressBook _toAddressBook;
        private string _faxNumber;
        private string _destinationName;
        private string _subject;
        private bool _urgent;
        private string _faxCoverPagePriority;
        private bool _customFaxCoverPage;
        private bool _copyToClipboard;
        private string _body;
        private bool _isResend;
        /// <summary>
        /// Used in this class only as the maximum shown by BodyCharactersCount.
        /// </summary>
        private const short MaxBodyCaracters = 2048;
        private SecureMailData _secureMailData;
        private bool _isAllInOnePrinterValid;
        private string _invalidAllInOnePrinterWarning;
        private readonly System.Lazy<IMessagingController> _messagingController;
        private readonly System.Lazy<IMessagingErrorViewModel> _messagingErrorViewModelFactory;
        private string _selectedToken;
        /// <summary>
        /// Folder list supplied by the static entry points. DraftsFolder searches it by name, so it
        /// must be set before anything reads DraftsFolder.
        /// </summary>
        ObservableCollection<IFolderViewModel> _folders;
        private string _sendCommandError;

        #endregion Fields

        #region Public Properties

        public Pharmacy.Presentation.Workflow.IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }
        /// <summary>
        /// When this has a value, SetupNew returns without resetting the form and Activate skips
        /// AllowEditing. With ServiceStarting, ChangeBehavioursToFax also replaces the body with a
        /// processing text and locks editing.
        /// </summary>
        private CommunicationMessage? CommunicationMessage { get; set; }

        public IAttachmentDisplayViewModel AttachmentDisplayViewModel
        {
            get
            {
                // IsValueCreated is checked before Value is touched, because the first Value read
                // creates the instance. The wiring below therefore runs exactly once: the removal
                // callback, the ShowAttachmentEvent subscription and attachment management.
                if (!_attachmentDisplayViewModel.IsValueCreated)
                {
                    _attachmentDisplayViewModel.Value.OnRemoveAttachments = RemovePrescriptionRaised;
                    Subscribe<ShowAttachmentEvent>(_attachmentDisplayViewModel.Value, ShowAttachmentCallback);
                    _attachmentDisplayViewModel.Value.CanManageAttachments = true;
                }
                return _attachmentDisplayViewModel.Value;
            }
        }

        /// <summary>
        /// Unlike most setters here, this one raises PropertyChanged even when the state does not
        /// change.
        /// </summary>
        public ComposeState CurrentState
        {
            get { return _currentState; }
            set
            {
                _currentState = value;
                this.RaisePropertyChanged(() => CurrentState);
            }
        }

        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                if (value != _canEdit)
                {
                    _canEdit = value;
                    this.RaisePropertyChanged(() => CanEdit);
                }
            }
        }

        public bool CanEditBody
        {
            // The body is read-only whenever a custom cover page is chosen, whatever the stored
            // flag says. Because the getter depends on CustomFaxCoverPage, that property's setter
            // raises CanEditBody itself.
            get { return _canEditBody && !CustomFaxCoverPage; }
            set
            {
                if (value != _canEditBody)
                {
                    _canEditBody = value;
                    this.RaisePropertyChanged(() => CanEditBody);
                }
            }
        }

        /// <summary>
        /// Sets both flags through their setters, so each raises PropertyChanged only if its stored
        /// value actually changes.
        /// </summary>
        public void AllowEditing()
        {
            CanEdit = true;
            CanEditBody = true;
        }

        public void DisableEditing()
        {
            CanEdit = false;
            CanEditBody = false;
        }

        /// <summary>
        /// The stored draft currently being edited, or null for a message not yet saved.
        /// </summary>
        private MessageAbstract WorkingMessage
        {
            get { return _workingMessage; }
            set
            {
                if (_workingMessage == value)
                {
                    return;
                }

                _workingMessage = value;
                // Clearing the working message returns before the flags are touched, so setting it
                // to null leaves CanEdit and CanEditBody as they were.
                if (_workingMessage == null)
                {
                    return;
                }

                // Order matters: editing is enabled first, then SetupBody copies the draft's
                // BodyText into Body. That copy only happens in Draft state, so callers set
                // CurrentState before assigning this property.
                CanEdit = true;
                SetupBody();
                CanEditBody = true;
            }
        }

        /// <summary>
        /// Clears the fax number and destination name through their setters, then publishes the
        /// closed event. The flag tells listeners whether queued mail messages should be validated.
        /// </summary>
        protected void OnClosed(bool validateQueuedMailMessages)
        {
			 ClearAddresses();

            EventManager.Publish<ComposeMessageViewModelClosedEvent>(new ComposeMessageViewModelClosedEvent {ValidateQueuedMailMessages = validateQueuedMailMessages});
        }

        /// <summary>
        /// Publishes the closed event without clearing any field. The send path relies on this: it
        /// closes the screen first and still reads FaxNumber, Body and the rest on the send thread
        /// afterwards.
        /// </summary>
        protected void Close()
        {
            EventManager.Publish<ComposeMessageViewModelClosedEvent>(new ComposeMessageViewModelClosedEvent {ValidateQueuedMailMessages = false});
        }

        protected IFolderViewModel DraftsFolder
        {
            get
            {
                // A null cached value triggers a new search on every read. OnUserContextChanged
                // sets it back to null to force a fresh lookup. While the folder cannot be found
                // this returns null, and SaveDraftCommandCanExecute then reports false.
                if (_draftsFolder == null && _folders != null)
                {
                    IFolderViewModel objDraftsFolder= _folders.FirstOrDefault(i => i.FolderName == SystemFolder.DraftsFolderName);
                    if (objDraftsFolder != null)
                        _draftsFolder = objDraftsFolder;
                }

                return _draftsFolder;
            }
            set { _draftsFolder = value; }
        }

        public IAddressBook ToAddressBook
        {
            get
            {
                return _toAddressBook;
            }

            set
            {
                if (_toAddressBook == value)
                {
                    return;
                }

                _toAddressBook = value;
                this.RaisePropertyChanged(() => ToAddressBook);
            }
        }
        public string FaxNumber
        {
            get { return _faxNumber; }
            set
            {
                if (_faxNumber == value)
                {
                    return;
                }

                // Both commands are re-evaluated: send validates the number, and draft change
                // detection compares it with the stored draft's recipients.
                _faxNumber = value;
                this.RaisePropertyChanged(() => FaxNumber);
                ((DelegateCommandBase)SendCommand).RaiseCanExecuteChanged();
                ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
                // Any edit replaces the error currently shown with the send validation error, or
                // clears it when there is none.
                ResetError();
            }
        }

        public string DestinationName
        {
            get { return _destinationName; }
            set
            {
                if (_destinationName == value)
                {
                    return;
                }

                _destinationName = value;
                this.RaisePropertyChanged(() => DestinationName);
            }
        }

        public string Subject
        {
            get { return _subject; }
            set
            {
                if (_subject == value)
                {
                    return;
                }

                _subject = value;
                // Only save-draft is re-evaluated, since SendCommandCanExecute does not look at
                // the subject.
                this.RaisePropertyChanged(() => Subject);
                ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
                ResetError();
            }
        }

        public bool Urgent
        {
            get { return _urgent; }
            set
            {
                if (_urgent == value)
                {
                    return;
                }

                _urgent = value;
                this.RaisePropertyChanged(() => Urgent);
                ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
                ResetError();
            }
        }

        public string FaxCoverPagePriority
        {
            get { return _faxCoverPagePriority; }
            set
            {
                if (_faxCoverPagePriority == value)
                {
                    return;
                }

                _faxCoverPagePriority = value;
                this.RaisePropertyChanged(() => FaxCoverPagePriority);
            }
        }

        public bool CustomFaxCoverPage
        {
            get { return _customFaxCoverPage; }
            set
            {
                if (_customFaxCoverPage == value)
                {
                    return;
                }

                // Three things depend on this value. CanEditBody's getter reads it, send requires
                // at least one attachment when it is true, and draft change detection compares it.
                _customFaxCoverPage = value;
                this.RaisePropertyChanged(() => CustomFaxCoverPage);
                this.RaisePropertyChanged(() => CanEditBody);
                ((DelegateCommandBase)SendCommand).RaiseCanExecuteChanged();
                ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
                ResetError();
            }
        }

        public bool CopyToClipboard
        {
            get { return _copyToClipboard; }
            set
            {
                if (_copyToClipboard == value)
                {
                    return;
                }

                _copyToClipboard = value;
                this.RaisePropertyChanged(() => CopyToClipboard);
            }
        }

        /// <summary>
        /// ReplyOriginalMessageUid and ReplyOriginalFolder are copied into the SendMessageRequest.
        /// In this class, ReplyOriginalMessageId and ReplyReferences are only reset by ClearAll.
        /// </summary>
        public long ReplyOriginalMessageUid { get; set; }

        public string ReplyOriginalMessageId { get; set; }

        public string ReplyOriginalFolder { get; set; }

        public List<string> ReplyReferences { get; set; }

        public string Body
        {
            get { return _body; }
            set
            {
                if (_body == value)
                {
                    return;
                }

                _body = value;
                this.RaisePropertyChanged(() => Body);
                this.RaisePropertyChanged(() => BodyCharactersCount);
                ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
                ResetError();
            }
        }

        public bool IsResend
        {
            get { return _isResend; }
            set
            {
                if (_isResend == value)
                {
                    return;
                }

                _isResend = value;
                // SendButton derives its label from IsResend, so its change is raised instead of
                // one for IsResend itself.
                this.RaisePropertyChanged(() => SendButton);
            }
        }

        public string BodyCharactersCount
        {
            // Wraps a resource label around a second resource formatted with the current character
            // count and MaxBodyCaracters. For example, a 10-character body formats MaxCaracters
            // with 10 and 2048. A null body counts as 0.
            get { return string.Format("{0} ({1})", Resources.ComposeMessageViewModel.Message, string.Format(Resources.ComposeMessageViewModel.MaxCaracters, _body != null ? _body.Count() : 0, MaxBodyCaracters)); }
        }

        public string SendButton
        {
            get { return IsResend ? Resources.ComposeMessageViewModel.ReSendButton : Resources.ComposeMessageViewModel.SendButton; }
        }

        public SecureMailData SecureMailData
        {
            get
            {
                // Each read copies the prescriptions currently held by the attachment view model
                // into the stored object. Callers such as GetMailMessage and draft comparison
                // therefore see prescriptions added or removed since the setter ran.
                if (_secureMailData != null)
                {
                    _secureMailData.SecureMailPrescriptions = AttachmentDisplayViewModel.SecureMailPrescriptions;    
                }
                
                return _secureMailData;
            }

            set
            {
                // Keeps the result of Clone rather than the caller's instance.
                _secureMailData = value == null ? null : (SecureMailData) value.Clone();
                SecureMailPrescriptions prescriptions = null;
                // Prescriptions are forwarded only when the list has entries. Otherwise null is
                // passed, which sets the attachment view's prescriptions to null.
                if (_secureMailData != null &&
                    _secureMailData.SecureMailPrescriptions != null
                    && _secureMailData.SecureMailPrescriptions.Prescriptions.Any())
                {
                    prescriptions = _secureMailData.SecureMailPrescriptions;
                }

                AttachmentDisplayViewModel.SetSecureMailPrescriptions(prescriptions);
                this.RaisePropertyChanged(() => SecureMailData);
                this.RaisePropertyChanged(() => Patient);
                ResetError();
            }
        }

        public string Patient
        {
            get { return SecureMailUtil.GetPatientLabel(SecureMailData); }
        }

        public bool IsAllInOnePrinterValid
        {
            get { return _isAllInOnePrinterValid; }
            // No equality check: every assignment re-evaluates the attach and scan commands, whose
            // can-execute methods return this value directly.
            set
            {
                _isAllInOnePrinterValid = value;
                this.RaisePropertyChanged(() => IsAllInOnePrinterValid);
                ((DelegateCommandBase)AddAttachmentCommand).RaiseCanExecuteChanged();
                ((DelegateCommandBase)ScannedFilesCommand).RaiseCanExecuteChanged();
            }
        }

        public string InvalidAllInOnePrinterWarning
        {
            get { return _invalidAllInOnePrinterWarning; }
            set
            {
                _invalidAllInOnePrinterWarning = value;
                this.RaisePropertyChanged(() => InvalidAllInOnePrinterWarning);
            }
        }

        public IMessagingController MessagingController
        {
            get { return _messagingController.Value; }
        }

        public IMessagingErrorViewModel MessagingErrorViewModel
        {
            get { return _messagingErrorViewModelFactory.Value; }
        }
        #endregion Public Properties

        #region Private Attributes
        private long _expectedUid = -1;
        #endregion

        #region Constructors

        /// <summary>
        /// Controllers and child view models are lazy or resolved once here, and the address book
        /// and faxing proxy come from the view model container.
        /// </summary>
        public ComposeMessageViewModel(
            System.Func<IMessagingController> messagingControllerFactory,
            System.Func<Pharmacy.Presentation.Workflow.IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(ComposeMessageViewModel).Name)
        {
            _messagingController =
                new System.Lazy<IMessagingController>(messagingControllerFactory);
            _messagingErrorViewModelFactory =
                GetViewModelFactory<IMessagingErrorViewModel>(true);
            _attachmentDisplayViewModel = GetViewModelFactory<IAttachmentDisplayViewModel>(true);
            _faxingWorkflowProxy = ViewModelFactory.ViewModelContainer.Resolve<IFaxingWorkflowProxy>();
            _workflowClientControllerFactory = new Lazy<Pharmacy.Presentation.Workflow.IWorkflowClientController>(workflowClientControllerFactory);

            ToAddressBook = ViewModelFactory.ViewModelContainer.Resolve<IAddressBook>();

            // InitCommands must run before any setter that casts a command to DelegateCommandBase,
            // such as IsAllInOnePrinterValid below. Until then those properties are null.
            InitCommands();
            // Hooks the faxing proxy's request-data initialization, so a fax stashed in a workflow
            // context can refill this form through RetrieveStash.
            SubscribeToEvent(_faxingWorkflowProxy);
            ListenToEvents();

            CanEdit = true;
            CanEditBody = true;
            IsAllInOnePrinterValid = true;
        }

        private void ShowAttachmentCallback(ShowAttachmentEvent argument)
        {
            // Opens the attachment carried by the event for the current user.
            CommunicationHelper.ShowAttachment(ViewModelFactory.UserContextManager.Current.UserUid, argument.Argument);
        }

        #endregion Constructors

		#region Common

        /// <summary>
        /// Pushes the current send validation error to the shared error view model, wrapped as a
        /// SendMessageError. When there is none, the display is cleared. Any earlier error shown,
        /// such as a failed store, is replaced either way.
        /// </summary>
        protected void ResetError()
        {
            if (_sendCommandError != null)
            {
                MessagingErrorViewModel.RefreshResponse(
                    new MessagingJalsavanException(
                        _sendCommandError,
                        null,
                        MessagingJalsavanExceptionErrorType.SendMessageError));
            }
            else
                MessagingErrorViewModel.RefreshResponse(null);
        }

        /// <summary>
        /// Installed as the attachment view's OnRemoveAttachments callback. It re-evaluates the
        /// commands so removing the last attachment can disable send when a custom cover page is
        /// set.
        /// </summary>
        private void RemovePrescriptionRaised()
        {
            ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
            ResetError();
            ((DelegateCommandBase)SendCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
        }

        #endregion Common

        #region Commands

        #region InitCommands

        /// <summary>
        /// Each command pairs an execute method with the can-execute check below.
        /// ShowContactsCommand has no check, so it stays enabled.
        /// </summary>
        protected void InitCommands()
        {
            SendCommand =
                new DelegateCommand(SendCommandExecute, SendCommandCanExecute);
            SaveDraftCommand =
                new DelegateCommand(SaveDraftCommandExecute, SaveDraftCommandCanExecute);
            QuitCommand =
                new DelegateCommand(QuitCommandExecute, QuitCommandCanExecute);
            CloseCommand = new DelegateCommand(CloseCommandExecute, CloseCommandCanExecute);

            AddAttachmentCommand = new DelegateCommand(AddAttachmentCommandExecute, AddAttachmentCommandCanExecute);
            ScannedFilesCommand = new DelegateCommand(ScannedFilesCommandExecute, ScannedFilesCommandCanExecute);
            ShowContactsCommand = new DelegateCommand(ShowContactsCommandExecute);
        }

        private void ShowContactsCommandExecute()
        {
            // Editing is locked while the contacts popup is open. The callback unlocks it for
            // every response, but fills the fax number and name only for a non-cancelled, non-null
            // contact.
            CanEdit = false;
            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithResponseCallback<IPersonalContactDataModel>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.Contacts,
                ResponseCallback = response =>
                {
                    if (!response.IsCancelled && response.Value != null)
                    {
                        FaxNumber = response.Value.FaxNumber;
                        DestinationName = response.Value.DisplayName;
                    }

                    CanEdit = true;
                },
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEvent);
        }

        #endregion InitCommands

        protected void ListenToEvents()
        {
            //the complete model is reinizialized when the user context changes 
            EventManager.Subscribe<UserContextChangedEvent>(OnUserContextChanged);
           
        }

        /// <summary>
        /// Raised from the subscription in ListenToEvents.
        /// </summary>
        private void OnUserContextChanged(UserContextChangedEvent obj)
        {
            // ensure current editing session does not become a draft and invalidate current draft
            NotSaveDraft(true);
            //ensure next time the draft is loaded again
            DraftsFolder = null;
        }

        public DelegateCommand AddAttachmentCommand { get; protected set; }

        private void AddAttachmentCommandExecute()
        {
            // The guard and the false/true toggle around the call keep the command from being
            // re-entered while the attachment dialog runs synchronously.
            if (!CanEdit)
            {
                return;
            }

            CanEdit = false;
            AttachmentDisplayViewModel.AddAttachment();
            CanEdit = true;
            ((DelegateCommandBase)SendCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
        }

        private bool AddAttachmentCommandCanExecute()
        {
            // The attachment and scan commands are only available while the configured all-in-one
            // printer is valid, or while the fax type is not AllInOnePrinter.
            return IsAllInOnePrinterValid;
        }

        public DelegateCommand ScannedFilesCommand { get; protected set; }

        private void ScannedFilesCommandExecute()
        {
            // Uses the same CanEdit guard as adding a file attachment.
            if (!CanEdit)
            {
                return;
            }

            ShowScannedImagesWindow();
        }

        private bool ScannedFilesCommandCanExecute()
        {
            return IsAllInOnePrinterValid;
        }

        private void ShowScannedImagesWindow()
        {
            // A patient id is passed to the scan popup only when the secure mail data has a
            // patient with a non-empty id. Otherwise null is sent.
            Guid? patientUniqueId = SecureMailData != null && SecureMailData.SecureMailPatient != null &&
				SecureMailData.SecureMailPatient.PatientUniqueId != Guid.Empty
                ? SecureMailData.SecureMailPatient.PatientUniqueId
                : (Guid?)null;

            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AttachScannedImagesAdditionalData, AttachScannedImagesResponse>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AttachScannedImages,
                AdditionalData = new AttachScannedImagesAdditionalData
                {
                    FileAssociationTableReference = FileAssociationTableReference.CommunicationMailMessage,
                    IsOnlyOneImageAllowed = true,
                    PatientUniqueId = patientUniqueId
                },
                ResponseCallback = response =>
                {
                    // The popup is asked for a single image, and only the first returned image is
                    // used. Its PNG bytes become an attachment through
                    // RichImageDocument.PngToAttachment. The commands are re-evaluated for any
                    // non-cancelled response, even when no usable image came back.
                    if (!response.IsCancelled && response.Value != null)
                    {
                        var newCapturedScannedImage = response.Value.Images != null ? response.Value.Images.FirstOrDefault() : null;

                        if ((newCapturedScannedImage != null) && (newCapturedScannedImage.FileData != null) && (newCapturedScannedImage.FileData.Data != null))
                        {
                            AttachmentDataContract attachment = RichImageDocument.PngToAttachment(new List<MemoryStream> { new MemoryStream(newCapturedScannedImage.FileData.Data) }, newCapturedScannedImage.Name);
                            AttachmentDisplayViewModel.AddAttachment(attachment);
                        }

                        ((DelegateCommandBase)SendCommand).RaiseCanExecuteChanged();
                        ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
                    }
                }
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEvent);
        }

        #region SendCommand

        public string SendCommandError
        {
            get { return _sendCommandError; }
            set
            {
                // Setting the same text again does nothing. A new value is pushed to the error
                // view model at once through ResetError.
                if (value == _sendCommandError)
                    return;

                _sendCommandError = value;
                ResetError();
                this.RaisePropertyChanged(() => SendCommandError);
            }
        }

        public DelegateCommand SendCommand { get; protected set; }

        /// <summary>
        /// This check has a side effect: it resets SendCommandError and therefore the shown error,
        /// and sets an invalid-number message when needed. Every re-evaluation refreshes the error
        /// display.
        /// </summary>
        internal bool SendCommandCanExecute()
        {
            SendCommandError = null;
            // A blank number disables send without any message. Only a non-blank number that fails
            // IsValidPhoneNumber produces the invalid-fax error.
            if (string.IsNullOrWhiteSpace(FaxNumber))
                return false;

            if (!EmailUtils.IsValidPhoneNumber(FaxNumber))
            {
                SendCommandError = Resources.ComposeMessageViewModel.SendButton_FaxInvalid;
                return false;
            }

            if (!IsAllInOnePrinterValid)
                return false;

            // A custom cover page means the attachments are the whole fax, so at least one is
            // required. This also ensures the direct-print path has an attachment to print.
            if (CustomFaxCoverPage && (Attachments == null || !Attachments.Any()))
                return false;

            return true;
        }

        private void SendCommandExecute()
        {
            MessagingErrorViewModel.RefreshResponse(null);

            // The application's active workflow context takes precedence over the one stored at
            // activation. Anything other than a Faxing workflow returns without sending or
            // closing.
            var workflowDataContext = ViewModelFactory.ApplicationContext.ActiveWorkflowContext ?? CurrentWorkflowDataContext;
            string trace = "Client SendCommandExecute with workflowDataContext.WorkflowType " + (workflowDataContext == null ? "null" : workflowDataContext.WorkflowType.ToString());
            if (workflowDataContext == null || workflowDataContext.WorkflowType != WorkflowType.Faxing)
            {
                return;
            }

            SendMessageCallBack(workflowDataContext,trace);
        }

        /// <summary>
        /// The screen is closed before the message is built. Close does not clear the fields, so
        /// the send thread can still read them.
        /// </summary>
        protected virtual void SendMessageCallBack(IWorkflowDataContext workflowDataContext, string trace)
        {
            ResetError();
            Close();

            // Running this asynchronously as setting the mail and bodyhtml of the WebBrowser edit to null works.
            var runCommand = new ThreadStart(() =>
            {
                MailMessageDataContract mailMessageDataContract = null;
                Exception messagingJalsavanException = null;
                // Failures while building the message are captured here, for example an attachment
                // that CombineAttachments cannot parse. They are shown, and the request is still
                // submitted with the error text and a null Message.
                try
                {
                    mailMessageDataContract = GetMailMessage(false);                    
                }
                catch (Exception exception)
                {
                    messagingJalsavanException = exception;
                }

                MessagingErrorViewModel.RefreshResponse(messagingJalsavanException);

                // Only after a successful build is the source draft deleted and OnClosed called.
                // OnClosed clears the addresses, which is safe now that they have been copied into
                // the message.
                if (messagingJalsavanException == null)
                {
                    // just saved a message that was a draft: preserve overall consistency
                    if (CurrentState == ComposeState.Draft &&
                        WorkingMessage != null)
                    {
                        DeleteMessage(WorkingMessage.Uid);
                    }
                    OnClosed(false);
                }

                SendCommandExecuteCallBack(new SendMessageRequest
                {
                    Exception = messagingJalsavanException != null ? messagingJalsavanException.Message : string.Empty,
                    Message = mailMessageDataContract, 
                    ReplyOriginalMailbox = ReplyOriginalFolder,
                    ReplyOriginalMessageUid = ReplyOriginalMessageUid
                }, workflowDataContext);
            });

            // The outer catch reports exceptions thrown outside the inner try, such as from
            // DeleteMessage, the clipboard-independent printing lookup or SendRequest.
            var thread = new Thread(() =>
            {
                try
                {
                    runCommand();
                }
                catch (Exception exception)
                {
                    MessagingErrorViewModel.RefreshResponse(exception);
                }
            });
            // Windows Forms clipboard calls such as Clipboard.SetText require a single-threaded
            // apartment, so the thread is set to STA before it starts.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

        }

        /// <summary>
        /// Runs on the send thread. The clipboard copy is best effort, and its failures are ignored
        /// on purpose. Direct printing happens before the workflow request, only when the fax type
        /// is AllInOnePrinter.
        /// </summary>
        private void SendCommandExecuteCallBack(SendMessageRequest sendMessageRequest, IWorkflowDataContext workflowDataContext)
        {
            var faxType = ViewModelFactory.ApplicationContext.GetConfiguration<FaxType>(ConfigurationProperty.FaxType);

            string trace = "Client SendCommandExecuteCallBack for faxType = " + faxType + ". ";

            var faxMessage = sendMessageRequest.Message as FaxMessage;
            // Copies the stripped fax number built by GetMailMessage, not the text typed into
            // FaxNumber.
            if (CopyToClipboard && faxMessage != null)
            {
                try
                {
                    Clipboard.SetText(faxMessage.To);
                }
                catch // Something went wrong with the clipboard - not a biggie
                {
                }
            }

            // The local print happens before the workflow request, and a print failure is only
            // logged, so the request is sent regardless.
            if (faxType == FaxType.AllInOnePrinter)
            {
                PrintFaxMessageDirectToPrinter(faxMessage);
            }

            SendRequest(workflowDataContext, sendMessageRequest);
        }


        private string ReadFaxPrinterName(out PdfPrintingMode pdfPrintingMode)
        {
            // The out value is set first, so callers get None on every early return.
            pdfPrintingMode = PdfPrintingMode.None;
            var deviceId = ViewModelFactory.ApplicationContext.GetConfiguration<Guid>(ConfigurationProperty.FaxPrinterName);
            // An empty configured fax printer falls back to the default printer device. If both
            // are empty, no printer name is returned.
            if (deviceId == Guid.Empty)
            {
                deviceId = ViewModelFactory.ApplicationContext.GetConfiguration<Guid>(ConfigurationProperty.DefaultPrinter);
            }
            if (deviceId == Guid.Empty)
            {
                return null;
            }

            var device = MessagingController.ReadDevice(deviceId);
            pdfPrintingMode = device.GetPdfPrintingMode();

            // The printer name is the value of the device's LogicalName parameter. A device
            // without one yields null.
            var displayNameConfiguration = device.DeviceConfigurations.FirstOrDefault(dc => dc.DeviceParameter.Property == DeviceParameterProperty.LogicalName);
            if (displayNameConfiguration == null)
            {
                return null;
            }

            return displayNameConfiguration.Value;
        }
        private bool ValidateAllInOnePrinterName()
        {
            var faxType = ViewModelFactory.ApplicationContext.GetConfiguration<FaxType>(ConfigurationProperty.FaxType);
            // Only the AllInOnePrinter fax type needs a local printer. Every other type counts as
            // valid.
            if (faxType != FaxType.AllInOnePrinter)
            {
                return true;
            }

            PdfPrintingMode pdfPrintingMode;
            var faxPrinterName = ReadFaxPrinterName(out pdfPrintingMode);
            if (string.IsNullOrWhiteSpace(faxPrinterName))
            {
                return false;
            }

            // The comparison ignores case and surrounding spaces, so a configured " Fax Printer "
            // matches an installed "FAX PRINTER".
            return PrinterSettings.InstalledPrinters.Cast<string>().Any(name => faxPrinterName.ToUpper().Trim() == name.ToUpper().Trim());
        }

        private void PrintFaxMessageDirectToPrinter(FaxMessage faxMessage)
        {
            if (faxMessage == null)
            {
                return;
            }

            PdfPrintingMode pdfPrintingMode;
            var faxPrinterName = ReadFaxPrinterName(out pdfPrintingMode);
            // Without a resolvable printer name, nothing is printed and nothing is reported.
            if (!string.IsNullOrWhiteSpace(faxPrinterName))
            {
                try
                {
                    // Without a custom cover page, a cover page is generated from the message and
                    // the active establishment, and merged with the attachment into one document.
                    // With a custom cover page, the attachment is printed as it is.
                    if (!CustomFaxCoverPage)
                    {
                        var faxCoverPageDetails = new FaxCoverPageDetailsDataContract
                        {
                            FaxRecipientName = faxMessage.ToName,
                            FaxSubject = faxMessage.Subject,
                            FaxRecipientFaxNumber = PhoneNumberHelper.StripPhoneNumber(faxMessage.To),
                            FaxNote = faxMessage.Body,
                            FaxSenderName = faxMessage.From.DisplayName,
                            Language = CultureInfo.CurrentCulture.Name,
                            FaxPriority = faxMessage.FaxCoverPagePriority
                        };

                        var currentEstablishment = ViewModelFactory.ApplicationContext.ActiveEstablishment;
                        if (currentEstablishment != null)
                        {
                            faxCoverPageDetails.FaxSenderCompany = currentEstablishment.BusinessName ?? string.Empty;
                            faxCoverPageDetails.FaxSenderPhoneNumber = currentEstablishment.PhoneNumber ?? string.Empty;
                            faxCoverPageDetails.FaxSenderFaxNumber = currentEstablishment.FaxNumber ?? string.Empty;
                        }

                        // The prescription service client is resolved on each print and handed to
                        // GetCompleteFaxDocument together with the attachment and cover-page
                        // details.
                        var client = ViewModelFactory.ViewModelContainer.Resolve<IPrescriptionServiceSimpleClient>();
                        var doc = RichImageDocument.GetCompleteFaxDocument(client, faxMessage.Attachment, faxCoverPageDetails);

                        var pdfPrinter = new PdfPrinter();
                        // Prints one copy using the PDF printing mode read from the device along
                        // with its name.
                        pdfPrinter.Print(doc.ContentStream, faxPrinterName, 1, null, pdfPrintingMode);
                    }
                    else
                    {
                        // if PrintFaxCoverPage is disabled
                        var pdfPrinter = new PdfPrinter();
                        pdfPrinter.Print(faxMessage.Attachment.ContentStream, faxPrinterName, 1, null, pdfPrintingMode);
                    }
                }
                catch (Exception exception)
                {
                    // Errors are logged as printing errors and not rethrown, so sending continues.
                    ViewModelFactory.ViewModelContainer.Resolve<IApplicationLogger>().LogError(exception, ErrorCode.PrintingError, ViewModelFactory.UserContextManager.Current);
                }
            }
        }

        private void SendRequest(IWorkflowDataContext workflowDataContext, SendMessageRequest sendMessageRequest)
        {
            // The request always goes to the proxy, even when it only carries an error text. The
            // message-sent event is published only when that text is empty.
            _faxingWorkflowProxy.SendMessageRequest(workflowDataContext, sendMessageRequest);

            if (string.IsNullOrEmpty(sendMessageRequest.Exception))
            {
                EventManager.Publish<ComposeMessageViewModelMessageSentEvent>(new ComposeMessageViewModelMessageSentEvent());
            }
        }
        #endregion SendCommand

        #region SavedraftCommand

        public DelegateCommand SaveDraftCommand { get; protected set; }

        /// <summary>
        /// Saving needs a drafts folder and some difference from the initial or stored content, as
        /// judged by HasUserChangedMessage.
        /// </summary>
        public bool SaveDraftCommandCanExecute()
        {
            if (DraftsFolder == null)
            {
                return false;
            }

            return HasUserChangedMessage;
        }
        
        /// <summary>
        /// Attached only for the duration of a save, to rebind the working message to the copy that
        /// the store created.
        /// </summary>
        private void DraftsMessagesChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                var addedMessageAbstracts = args.NewItems.Cast<MessageAbstract>().ToList();
                // An added message whose uid equals _expectedUid is preferred. For example, with
                // drafts 5 and 7 the expected uid is 8, so an added message with uid 8 is taken
                // and the expectation reset to -1. With no expectation (-1), the first added
                // message is taken.
                var messagesWithExpectedUid = addedMessageAbstracts.Where(m => m.Uid == _expectedUid).ToList();
                MessageAbstract messageAbstract = null;
                if (messagesWithExpectedUid.Any())
                {
                    messageAbstract = messagesWithExpectedUid.First();
                    _expectedUid = -1;
                }
                else if (_expectedUid == -1)
                {
                    messageAbstract = addedMessageAbstracts.First();
                }

                // On a match the session becomes a Draft bound to that entry, and the handler
                // detaches itself. Without a match it keeps listening.
                if (messageAbstract != null)
                {
                    CurrentState = ComposeState.Draft;
                    WorkingMessage = messageAbstract;
                    DraftsFolder.Messages.CollectionChanged -= DraftsMessagesChanged;
                }
            }
        }

        private void SaveDraftCommandExecute()
        {
            // originalUid stays 0 when there is no working message. A 0 later selects the saved
            // event instead of the updated event.
            long originalUid = 0;
            _expectedUid = -1;
            if (WorkingMessage != null)
            {
                originalUid = WorkingMessage.Uid;
            }

            // Predicts the uid the store will assign as one past the highest uid in the drafts
            // list. For example, uids 3, 4 and 9 give 10. An empty list leaves -1.
            if (DraftsFolder != null && DraftsFolder.Messages.Any())
            {
                _expectedUid = DraftsFolder.Messages.Max(m => m.Uid) + 1;
            }

            // Both branches store a fresh copy in the drafts folder. The update branch also
            // deletes the original, but only after the store succeeds.
            bool ok = UpdatingExistingDraftMessage(originalUid)
                          ? UpdateDraftsCommandExecuteIsOk(originalUid)
                          : SaveDraftsCommandExecuteIsOk();

            if (ok)
            {
                // Refresh the new uid of the message
                if (WorkingMessage == null && _expectedUid > -1)
                {
                    var messageHeaderDataContract = MessagingController.GetMessages(
                            SystemFolder.DraftsFolderName,
                            _expectedUid,
                            1).MailHeaders.FirstOrDefault();
                    if (messageHeaderDataContract != null)
                    {
                        DraftsFolder.Messages.CollectionChanged += DraftsMessagesChanged;
                        DraftsFolder.Messages.Add(new MessageAbstract(messageHeaderDataContract, MessageAbstract.MessageType.Draft));
                    }
                }

                // After a successful save the form is detached and locked, and the screen closes
                // with queued-message validation requested.
                WorkingMessage = null;
                CanEdit = false;
                ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();

                if (originalUid == 0)
                {
                    EventManager.Publish<ComposeMessageViewModelMessageSavedEvent>(new ComposeMessageViewModelMessageSavedEvent());
                }
                else
                {
                    EventManager.Publish<ComposeMessageViewModelMessageUpdatedEvent>(new ComposeMessageViewModelMessageUpdatedEvent());
                }

                OnClosed(true);
            }
        }

        private bool UpdatingExistingDraftMessage(long originalUid)
        {
            // True when the working message's uid is still listed in the drafts folder. A new
            // message passes 0, which matches only a drafts entry whose uid is 0.
            return DraftsFolder != null && DraftsFolder.Messages.Any(msg => msg.Uid == originalUid);
        }
        #endregion SavedraftCommand

        #region QuitCommand
        public bool HasUserChangedMessage
        {
            get
            {
                switch (CurrentState)
                {
                    case ComposeState.NewMessage:
                        // A new message counts as changed as soon as any key field has content.
                        return HasUserChangedNewMessage();
                    case ComposeState.Draft:
                        // A draft state without a bound message has nothing to compare with, so it
                        // reports no change.
                        if (WorkingMessage == null)
                        {
                            return false;
                        }
                        return HasUserChangedStoredDraft(WorkingMessage);
                    case ComposeState.Cancelled:
                        // A cancelled session never offers to save.
                        return false;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Discards the session. Attachments and the working message are dropped, the state becomes
        /// Cancelled and editing is disabled. When called for a user context change, queued-message
        /// validation is not requested on close.
        /// </summary>
        private void NotSaveDraft(bool userContextChanged)
        {
            WorkingMessage = null;
            Attachments = null;
            CurrentState = ComposeState.Cancelled;
            DisableEditing();
            ClearAddresses();
            OnClosed(!userContextChanged);
        }

        public DelegateCommand QuitCommand { get; protected set; }

        private static bool QuitCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Closes without the save prompt that CloseCommand shows.
        /// </summary>
        private void QuitCommandExecute()
        {
            OnClosed(false);
        }

        public DelegateCommand CloseCommand { get; protected set; }

        public bool CloseCommandCanExecute()
        {
            return true;
        }

        private void CloseCommandExecute()
        {
            // Unsaved changes trigger a Yes/No/Cancel prompt. Yes saves the draft, No discards it,
            // and Cancel or a null response leaves the form as it is.
            if (HasUserChangedMessage)
            {
                var showShellRibbonMenuSmartPopupEventShowMessage =
                    new ShowShellRibbonMenuSmartPopupEventShowMessage
                    {
                        Show = true,
                        SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                        AdditionalData = new ShowMessageAdditionalData
                        {
                            Title = Resources.ComposeMessageViewModel.SaveConfirmationMessage,
                            Content = Resources.ComposeMessageViewModel.DiscardMessage,
                            YesCommandVisible = true,
                            NoCommandVisible = true,
                            CancelCommandVisible = true
                        },
                        ResponseCallback = response =>
                        {
                            if (response?.YesCommandSelected == true)
                            {
                                SaveDraftCommandExecute();
                            }
                            else if (response?.NoCommandSelected == true)
                            {
                                NotSaveDraft(false);
                            }
                        },
                    };

                EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEventShowMessage);
            }
            else
            {
                // With nothing changed, the screen closes at once and requests queued-message
                // validation.
                OnClosed(true);
            }
        }

        #endregion QuitCommand

        #region ShowContactsCommand

        public DelegateCommand ShowContactsCommand { get; protected set; }

        #endregion

        #endregion Commands

        #region Public Methods

        /// <summary>
        /// Goes through the setters, so both commands are re-evaluated and the error display is
        /// refreshed.
        /// </summary>
        private void ClearAddresses()
        {
            FaxNumber = string.Empty;
            DestinationName = string.Empty;
        }

        public void SetupNew(string faxNumber, string destinationName, string faxCoverPagePriority)
        {
            // When a communication message is set, the form is left untouched, so the processing
            // text placed by ChangeBehavioursToFax is kept.
            if (CommunicationMessage.HasValue)
            {
                return;
            }

            ClearAll();
            // Reuses SetupDraft with no folder, message or attachments. CurrentState is then
            // forced back to NewMessage, because SetupDraft always sets Draft.
            SetupDraft(null, faxNumber, destinationName, string.Empty, string.Empty, null, null, null, faxCoverPagePriority);
            CurrentState = ComposeState.NewMessage;
            CanEdit = true;
        }

        private void SetupDraftAddresses(string faxNumber, string destinationName)
        {
            // With a bound message, its SenderAddress becomes the fax number and its To list
            // becomes the name. For example, ["A","B"] gives "A;B". This overrides the values
            // SetupDraft assigned just before.
            if (WorkingMessage != null)
            {
                FaxNumber = WorkingMessage.SenderAddress;
                DestinationName = WorkingMessage.To != null ? string.Join(";", WorkingMessage.To) : string.Empty;
            }
            else
            {
                FaxNumber = faxNumber;
                DestinationName = destinationName;
            }
        }

        public void SetupDraft(IFolderViewModel folder, string faxNumber, string destinationName, string subject, string body,
            IEnumerable<AttachmentDataContract> attachments, MessageAbstract selectedMessage, AttachmentDataContract attachmentStash, string faxCoverPagePriority)
        {
            // Draft must be set before WorkingMessage, so the setter's SetupBody can load the
            // stored body. The explicit body argument is then applied on top of it.
            CurrentState = ComposeState.Draft;
            Subject = string.IsNullOrEmpty(subject) ? string.Empty : subject;
            WorkingMessage = selectedMessage;
            Body = body;
            // Patient data comes from the selected message's secure mail data, or is rebuilt from
            // fax patient fields. It is null for a new message.
            SecureMailData = GetSecureMailData(selectedMessage);
            FaxNumber = faxNumber;
            DestinationName = destinationName;
            SetupDraftAddresses(faxNumber, destinationName);
            Urgent = GetUrgent(selectedMessage);
            FaxCoverPagePriority = faxCoverPagePriority;
            CustomFaxCoverPage = GetCustomFaxCoverPage(selectedMessage);
            // A missing folder or message gives a null folder name and uid 0 to SetupAttachment.
            SetupAttachment(folder == null ? null : folder.FolderName, selectedMessage == null ? 0 : selectedMessage.MessageUid, attachments, attachmentStash);
        }

        private void SetupAttachment(string folder, long messageUid, IEnumerable<AttachmentDataContract> attachments, AttachmentDataContract attachmentStash)
        {
            ObservableCollection<AttachmentDataContract> newAttachments = null;
            // A non-null list of attachment references takes precedence: each is fetched in full
            // by folder, message uid and attachment id. The stash is used only when no list is
            // given.
            if (attachments != null)
            {
                List<AttachmentDataContract> fetchedAttachments = attachments.ToList().Select(
                    attachmentItem => MessagingController.GetAttachment(folder, messageUid,
                                                         attachmentItem.AttachmentId).Attachment).ToList();

                if (fetchedAttachments.Any())
                {
                    newAttachments = new ObservableCollection<AttachmentDataContract>(fetchedAttachments);
                }
            }
            else if (attachmentStash != null)
            {
                newAttachments = new ObservableCollection<AttachmentDataContract> { attachmentStash };
            }

            // A null or empty result clears the attachment view through the Attachments setter.
            Attachments = newAttachments;
        }

        private static bool GetUrgent(MessageAbstract selectedMessage)
        {
            // Only High priority counts as urgent, matching how GetMailMessage maps Urgent to High
            // or Normal.
            return selectedMessage != null && selectedMessage.Priority == MailPriority.High;
        }


        private static bool GetCustomFaxCoverPage(MessageAbstract selectedMessage)
        {
            return selectedMessage != null && selectedMessage.CustomFaxCoverPage;
        }

        private static SecureMailData GetSecureMailData(MessageAbstract selectedMessage)
        {
            if (selectedMessage == null)
            {
                return null;
            }

            // Secure mail keeps its own data. A fax with a patient name gets a new SecureMailData
            // whose FirstName holds the whole PatientName string and whose id is copied over.
            if (selectedMessage.IsSecureMail)
            {
                return selectedMessage.SecureMailData;
            }

            if (selectedMessage.IsFax)
            {
                var faxMessage = selectedMessage.MailMessage as FaxMessage;
                if (faxMessage != null && !string.IsNullOrEmpty(faxMessage.PatientName))
                {
                    return new SecureMailData
                        {
                            SecureMailPatient = new SecureMailPatient
                                {
                                    FirstName = faxMessage.PatientName,
                                    PatientUniqueId = faxMessage.PatientUniqueId
                                }
                        };
                }
            }

            return null;
        }

        public void SetupDraft(IFolderViewModel folder)
        {
            // Requires a folder with a selected message. Its attachments are passed as references
            // to be fetched, and there is no stash or cover priority.
            SetupDraft(folder,
                        folder.SelectedMessage.SenderAddress,
                        folder.SelectedMessage.SenderDisplayName,
                        folder.SelectedMessage.Subject,
                        folder.SelectedMessage.BodyText,
                        folder.SelectedMessage.Attachments,
                        folder.SelectedMessage,
                        null,
                        null);

            // Fax-Specific
            ChangeBehavioursToFax(this);
        }

        private void SetupBody()
        {
            if (CurrentState == ComposeState.Draft)
            {
                // Callers reach this only from the WorkingMessage setter after a non-null check,
                // so WorkingMessage is set here.
                Body = WorkingMessage.BodyText;
            }
        }

        protected void ClearAll()
        {
            ClearAddresses();
            Subject = "";
            Body = "";
            SecureMailData = null;

            ReplyOriginalMessageId = null;
            ReplyOriginalMessageUid = 0;
            ReplyOriginalFolder = null;
            ReplyReferences = null;

            Urgent = false;
            FaxCoverPagePriority = null;

            // The default cover-page choice is the inverse of the PrintFaxCoverPage setting: when
            // cover pages are not printed, the message is treated as having a custom one.
            CustomFaxCoverPage = !ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.PrintFaxCoverPage);

            Attachments = null;

            var faxType = ViewModelFactory.ApplicationContext.GetConfiguration<FaxType>(ConfigurationProperty.FaxType);
            // Clipboard copying defaults to on for every fax type except DirectFromClipboard.
            CopyToClipboard = faxType != FaxType.DirectFromClipboard;
        }

        public void TriggerActivated()
        {
            EventManager.Publish<ComposeMessageViewModelActivatedEvent>(new ComposeMessageViewModelActivatedEvent { IsActivateForFaxCompose = true });
            EventManager.Publish<AddressBookSetFaxContactPreferenceEvent>(new AddressBookSetFaxContactPreferenceEvent { IsLookingForFaxContact = true });
            // The printer is re-validated on each activation, so configuration changes made since
            // the last activation are picked up.
            IsAllInOnePrinterValid = ValidateAllInOnePrinterName();
            if (!IsAllInOnePrinterValid)
            {
                PdfPrintingMode pdfPrintingMode;
                // The warning names the configured printer. A null name is formatted as an empty
                // string.
                InvalidAllInOnePrinterWarning = string.Format(Resources.ComposeMessageViewModel.InvalidAllInOnePrinterWarning, ReadFaxPrinterName(out pdfPrintingMode));
            }
        }

        public string SelectedToken
        {
            get { return _selectedToken; }
            set
            {
                if (value == _selectedToken)
                    return;
                _selectedToken = value;
                this.RaisePropertyChanged(() => SelectedToken);
            }
        }

        /// <summary>
        /// Used by SendCommandExecute when the application has no active workflow context.
        /// </summary>
        public IWorkflowDataContext CurrentWorkflowDataContext { get; set; }

        public static void NewComposition(
            ObservableCollection<IFolderViewModel> folders,
            IWorkflowDataContext workflowDataContext,
            SecureMailData secureMailData,
            List<AttachmentDataContract> attachments,
            string faxNumber,
            string destinationName,
            string faxCoverPagePriority,
            CommunicationMessage? message = null,  
            bool customFaxCoverPage = false
            )
        {
            // folders is set before SetupNew so DraftsFolder can be found. The secure mail data
            // and cover-page flag are applied after SetupNew, so they override the defaults from
            // ClearAll.
            Activate(model =>
            {
                model._folders = folders;
                model.SetupNew(faxNumber, destinationName, faxCoverPagePriority);
                model.SecureMailData = secureMailData;
                model.CustomFaxCoverPage = customFaxCoverPage;
                model.CurrentWorkflowDataContext = workflowDataContext;
                // Only a non-empty list replaces the empty attachment set left by ClearAll.
                if (attachments != null && attachments.Any())
                {
                    model.Attachments = new ObservableCollection<AttachmentDataContract>(attachments);
                }
            }, workflowDataContext, false, message);
        }

        // Viewmodel is activated from information obtained from a Workflow. 
        public static void Activate(IFolderViewModel folder, ObservableCollection<IFolderViewModel> folders, IWorkflowDataContext workflowDataContext, bool isResend)
        {
            // Opens an existing fax from a folder's selected message, possibly as a resend, and
            // keeps the given workflow context.
            Activate(model =>
            {
                model._folders = folders;
                model.SetupDraft(folder);
                model.CurrentWorkflowDataContext = workflowDataContext;
            }, workflowDataContext, isResend);
        }

		private static void Activate(Action<ComposeMessageViewModel> act, Action<ComposeMessageViewModel> setBehaviour, IWorkflowDataContext workflowDataContext, bool isResend, CommunicationMessage? message = null)
        {
            // Casts the resolved interface to this class, so the container must map
            // IComposeMessageViewModel to ComposeMessageViewModel.
            var viewModel = (ComposeMessageViewModel)ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IComposeMessageViewModel>();
            viewModel.IsResend = isResend;
            viewModel.CommunicationMessage = message;
            viewModel.CurrentWorkflowDataContext = workflowDataContext;
            // The behaviour step runs before the setup action. With a ServiceStarting message, the
            // body is set to the processing text and editing locked, and SetupNew then returns
            // early instead of clearing them.
            setBehaviour(viewModel);
            if (!message.HasValue)
            {
                viewModel.AllowEditing();
            }
            act(viewModel);
        }

        private static void WithModel(Action<IComposeMessageViewModel> act)
        {
            // Without a service locator, a container or a resolved model, nothing runs. The error
            // display is cleared before the action.
            if (ServiceLocator.Current == null)
            {
                return;
            }
            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            if (container == null)
            {
                return;
            }
            var model = container.Resolve<IComposeMessageViewModel>();
            if (model != null)
            {
                model.MessagingErrorViewModel.RefreshResponse(null);
                act(model);
            }
        }

        public static void Activate(Action<ComposeMessageViewModel> act, IWorkflowDataContext workflowDataContext, bool isResend, CommunicationMessage? message = null)
        {
            WithModel(model =>
            {
                Activate(act, ChangeBehavioursToFax, workflowDataContext, isResend, message);
                // Activation events and the printer check run after setup, on the model resolved
                // by WithModel.
                model.TriggerActivated();
            });
        }

        private static void ChangeBehavioursToFax(ComposeMessageViewModel model)
        {
            // Only the ServiceStarting communication message changes behaviour. Any other value,
            // or none, leaves the model untouched.
            if (model.CommunicationMessage != null && model.CommunicationMessage == Pharmacy.DataContract.Enum.CommunicationMessage.ServiceStarting)
            {
                model.Body = Resources.ComposeMessageViewModel.ProcessingFax;
                model.CanEdit = false;
            }
        }

        public ObservableCollection<AttachmentDataContract> Attachments
        {
            get
            {
                // Each read builds a new collection from the attachment view's file list and is
                // never null. Adding to the returned collection does not change the attachment
                // view model's list.
                List<AttachmentDataContract> attachments = AttachmentDisplayViewModel.FileAttachments;

                if (attachments == null)
                {
                    return new ObservableCollection<AttachmentDataContract>();
                }

                return new ObservableCollection<AttachmentDataContract>(attachments);
            }

            set
            {
                List<AttachmentDataContract> attachments = null;
                // An empty collection is passed on as null, the same as clearing.
                if (value != null && value.Any())
                {
                    attachments = value.ToList();
                }

                AttachmentDisplayViewModel.SetAttachments(attachments);
                this.RaisePropertyChanged(() => Attachments);
                ((DelegateCommandBase)SendCommand).RaiseCanExecuteChanged();
                ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
            }
        }

        public virtual bool HasUserChangedNewMessage()
        {
            // Only subject, body, fax number and attachments count. Destination name, urgency and
            // cover-page options alone do not make a new message dirty.
            return !string.IsNullOrWhiteSpace(this.Subject) 
                || !string.IsNullOrWhiteSpace(this.Body) 
                || !string.IsNullOrWhiteSpace(this.FaxNumber)
                || (this.Attachments != null && this.Attachments.Any());
        }

        public bool HasUserChangedStoredDraft(MessageAbstract message)
        {
            // Each editable field is compared with the stored draft. The single fax number is
            // wrapped in a one-item list to compare with the draft's To recipients, and urgency
            // and cover page use the same derivations as SetupDraft.
            return !EmailUtils.AreStringEqual(Subject,message.Subject)
                ||   !EmailUtils.AreStringEqual(Body,message.BodyText)
                || !EmailUtils.AreRecipientsEquivalent(new List<string> { FaxNumber },message.To)
                || !EmailUtils.AreSecureDataEquivalent(SecureMailData,message.SecureMailData)
                || !EmailUtils.AreAttachmentsEquivalent(Attachments,message.Attachments)
                || Urgent != GetUrgent(message)
                || CustomFaxCoverPage != GetCustomFaxCoverPage(message);
        }

        #endregion Public Methods

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Raising the commands re-runs SendCommandCanExecute, which rebuilds the invalid-fax
            // text from resources in the new culture.
            base.OnLanguageChange(culture);
            //force compose message patient name change
            this.RaisePropertyChanged(() => Patient);
            
            //force communication-message to refresh
            this.RaisePropertyChanged(() => this.AttachmentDisplayViewModel);
            
            ((DelegateCommandBase)SendCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)SaveDraftCommand).RaiseCanExecuteChanged();
        }

        #region Protected Methods = FAXING

        private void SubscribeToEvent(IWorkflowEntityProxyBase proxy)
        {
            // Subscribed once from the constructor.
            proxy.OnInitializeRequestData.Event += OnInitializeRequestData;
        }

        private void OnInitializeRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            RetrieveStash(e.WorkflowDataContext);
        }

        public void RetrieveStash(IWorkflowDataContext workflowDataContext)
        {
            // Only Faxing workflows are handled. The fax is read from the request data stored
            // under the request's working data contract name, and anything else stored there is
            // ignored.
            if (workflowDataContext != null && workflowDataContext.WorkflowType == WorkflowType.Faxing)
            {
                var requestName = workflowDataContext.GetRequestName();
                if (requestName != null)
                {
                    object outObject;
                    workflowDataContext.TryGetRequestData(requestName.WorkingDataContractName, out outObject);
                    var message = outObject as FaxMessage;
                    if (message != null)
                    {
                        // The stored FaxMessage is turned into a draft abstract so SetupDraft can
                        // reuse its fields. Its attachment goes in as the stash, because no
                        // attachment references are passed.
                        var messageAbstract = new MessageAbstract(null, MessageAbstract.MessageType.Draft);
                        messageAbstract.UpdateValuesFromMailMessage(message);
                        SetupDraft(DraftsFolder,
                            messageAbstract.SenderAddress,
                            messageAbstract.SenderDisplayName,
                            messageAbstract.Subject,
                            messageAbstract.BodyText,
                            null,
                            messageAbstract,
                            message.Attachment,
                            message.FaxCoverPagePriority);

                        TriggerActivated();
                    }
                }
            }
        }

        public static MailMessageDataContract GetMailMessage()
        {
            MailMessageDataContract mailMessage = null;
            // Builds the message from the container's compose model. The result stays null when
            // WithModel finds no model.
            WithModel(model => mailMessage = model.GetMailMessage(true)
                         );

            return mailMessage;
        }

        public MailMessageDataContract GetMailMessage(bool forDraft)
        {
            // Urgent maps to High priority and otherwise to Normal, which GetUrgent reverses when
            // the draft is reopened.
            var message = new FaxMessage
                {
                    Subject = Subject,
                    Body = Body,
                    Priority = Urgent ? MailPriority.High : MailPriority.Normal
                };

            FaxCoverPageDetailsDataContract faxCoverPageDetails = GetCoverDetails();
            
            // The recipient is stored stripped by PhoneNumberHelper, while the cover details keep
            // the number as typed.
            message.To = PhoneNumberHelper.StripPhoneNumber(FaxNumber);

            if (Attachments != null)
            {
                // Attachments never returns null, so this always runs. An empty list gives a null
                // attachment.
                message.Attachment = CombineAttachments(Attachments.ToList());
            }

            message.CustomFaxCoverPage = CustomFaxCoverPage;
            // The sender address is the establishment's fax number, with the user's full name as
            // display name. Both are empty strings when no establishment or user context is
            // available.
            message.From = new MailAddressDataContract(faxCoverPageDetails.FaxSenderFaxNumber, faxCoverPageDetails.FaxSenderName);
            message.ToName = faxCoverPageDetails.FaxRecipientName;
            message.FaxCoverPagePriority = faxCoverPageDetails.FaxPriority;

            if (SecureMailData != null && SecureMailData.SecureMailPatient != null)
            {
                // First name and surname are joined with a space into the single PatientName
                // field.
                message.PatientName = SecureMailData.SecureMailPatient.FirstName + " " + SecureMailData.SecureMailPatient.Surname;
                message.PatientUniqueId = SecureMailData.SecureMailPatient.PatientUniqueId;
            }

            return message;
        }

        private AttachmentDataContract CombineAttachments(List<AttachmentDataContract> attachments)
        {
            // If there is only one attachment, do not convert it to PDF as some of he attachments might be .CSV files and convert them to .PDF might bring issues.
            if (attachments.Count <= 1)
            {
                // Zero attachments give null, and a single one is returned unchanged. Only two or
                // more are merged into one PDF.
                return attachments.FirstOrDefault();
            }

            using (var document = new PdfDocument())
            {
				foreach (var attachment in attachments)
                {
                    try
                    {
						// Import mode is required for PdfSharp to copy pages into another
						// document. A file that fails to parse aborts the whole merge with a
						// MessagingJalsavanException that carries the reader's message, rather than
						// being skipped.
						using (var pdfDoc = PdfReader.Open(new MemoryStream(attachment.ContentStream), PdfDocumentOpenMode.Import))
						{
							//load the attachment in a PDF doc and import its content to the pdf container
							foreach (var page in pdfDoc.Pages)
								document.AddPage(page);
						}
                    }
                    catch (Exception e)
                    {
                        throw new MessagingJalsavanException(Resources.ComposeMessageViewModel.BadFile + "\n" + e.Message, e, MessagingJalsavanExceptionErrorType.SendMessageError);
                    }
                }
            
				//once we have all the attachments in the same pdf doc, convert it in an attachment
				using (var stream = new MemoryStream())
				{
					document.Save(stream);
					
					// The bytes are copied into a new stream because the using block disposes the
					// one the document was saved to.
					return new AttachmentDataContract(new MemoryStream(stream.ToArray()), "fax.pdf");
				}
            }

        }

        private void DeleteMessage(long messageUid)
        {
            var deleteMessageResponse = MessagingController.DeleteMessage(new List<long> { messageUid });
            // The response exception is shown, or the display is cleared when there is none.
            // Callers do not check whether the delete succeeded.
            MessagingErrorViewModel.RefreshResponse(deleteMessageResponse.Exception);
        }

        private bool SaveDraftsCommandExecuteIsOk()
        {
            // Stores the message in the drafts folder marked as seen. Success means the response
            // carries no exception.
            var storeMessageResponse = MessagingController.StoreMessage(SystemFolder.DraftsFolderName, MessageFlags.Seen, GetMailMessage(true));

            MessagingErrorViewModel.RefreshResponse(storeMessageResponse.Exception);
            return storeMessageResponse.Exception == null;
        }

        private bool UpdateDraftsCommandExecuteIsOk(long originalUid)
        {
            var storeMessageResponse = MessagingController.StoreMessage(SystemFolder.DraftsFolderName, MessageFlags.Seen, GetMailMessage(true));

            MessagingErrorViewModel.RefreshResponse(storeMessageResponse.Exception);

            // The original is deleted only after the new copy is stored, so a failed store leaves
            // the old draft in place.
            if (storeMessageResponse.Exception == null)
            {
                DeleteMessage(originalUid);
                return true;
            }
            return false;
        }

        private void WithUserContext(Action<IUserContext> act)
        {
            // Runs the action only when a user context is current.
            if (ViewModelFactory.UserContextManager.Current != null)
            {
                act(ViewModelFactory.UserContextManager.Current);
            }
        }

        private FaxCoverPageDetailsDataContract GetCoverDetails()
        {
            // Starts with empty sender fields, so the results are never null.
            FaxCoverPageDetailsDataContract rv = new FaxCoverPageDetailsDataContract
            {
                FaxNote = Body,
                FaxRecipientFaxNumber = FaxNumber,
                FaxRecipientName = DestinationName,
                FaxSubject = Subject,
                FaxSenderCompany = string.Empty,
                FaxSenderName = string.Empty,
                Language = CultureInfo.CurrentCulture.Name,
                FaxSenderPhoneNumber = string.Empty,
                FaxSenderFaxNumber = string.Empty,
                FaxPriority = FaxCoverPagePriority
            };

            // The sender company comes from the user context's tenant name here, while the
            // direct-print cover page uses the establishment's business name.
            WithUserContext(ctx =>
            {
                rv.FaxSenderCompany = ctx.TenantName;
                rv.FaxSenderName = ctx.FullName;
            });

            var currentEstablishment = ViewModelFactory.ApplicationContext.ActiveEstablishment;
            if (currentEstablishment != null)
            {
                rv.FaxSenderPhoneNumber = currentEstablishment.PhoneNumber ?? string.Empty;
                rv.FaxSenderFaxNumber = currentEstablishment.FaxNumber ?? string.Empty;
            }

            return rv;
        }

        #endregion Protected Methods = FAXING
    }
}
