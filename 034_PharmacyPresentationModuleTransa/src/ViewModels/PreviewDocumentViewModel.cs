using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Resources;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Popup that previews an uploaded refill-request document and its images, and lets staff
    /// decline it, start a prescription from it, or attach its images to the patient.
    /// </summary>
    public class PreviewDocumentViewModel : ContainerViewModel, IPreviewDocumentViewModel
    {
        private Action _loadPendingRequest;
        private readonly Lazy<ITorsaTroController> _torsaTroController;
        private readonly Lazy<IPatientDataHandler> _patientDataHandler;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IScannedImagesManagementViewModel> _manageFileViewModel;
        private readonly Lazy<IInputCommentStandAloneViewModel> _inputCommentViewModel;

        private TorsaTroRefillRequestTransactionDocumentTreeItemViewModel _torsaTroDocumentItem;
        private bool _isLoadingDisplayed;
        private bool _isInputCommentOpen;

        protected ITorsaTroController TorsaTroController
        {
            get { return _torsaTroController.Value; }
        }

        private IPatientDataHandler PatientDataHandler
        {
            get { return _patientDataHandler.Value; }
        }

        protected IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }

        public IScannedImagesManagementViewModel ScannedImagesManagementViewModel
        {
            get
            {
                // The loading handler is hooked only on first creation, so it is attached exactly
                // once however often this getter runs.
                if (!_manageFileViewModel.IsValueCreated)
                {
                    _manageFileViewModel.Value.IsLoadingChangedEvent += value => IsLoadingDisplayed = value;
                }
                return _manageFileViewModel.Value;
            }
        }

        public IInputCommentStandAloneViewModel InputComment
        {
            get
            {
                // Same one-time hookup for the comment dialog's close event.
                if (!_inputCommentViewModel.IsValueCreated)
                {
                    _inputCommentViewModel.Value.CloseWindowEvent += InputCommentCloseWindowEvent;
                }
                return _inputCommentViewModel.Value;
            }
        }

        public PreviewDocumentViewModel(
            Func<ITorsaTroController> torsaTroController,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPatientDataHandler> patientDataHandler)
            : base(typeof(PreviewDocumentViewModel).Name)
        {
            _torsaTroController = new Lazy<ITorsaTroController>(torsaTroController);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _patientDataHandler = new Lazy<IPatientDataHandler>(patientDataHandler);
            _manageFileViewModel = GetViewModelFactory<IScannedImagesManagementViewModel>();
            // Controllers are resolved lazily through the factories, so nothing is created until a
            // command or image load first needs it.
            _inputCommentViewModel = GetViewModelFactory<IInputCommentStandAloneViewModel>(true);

            DeclineCommand = new DelegateCommand(DeclineCommandExecute, DeclineCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            CreatePrescriptionCommand = new DelegateCommand(CreatePrescriptionCommandExecute, CreatePrescriptionCommandCanExecute);
            LinkToPatientFileCommand = new DelegateCommand(LinkToPatientFileCommandExecute, LinkToPatientFileCommandCanExecute);

            // Leaving the application closes the popup like Cancel.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only the show event for this popup type loads a document; events for other
                // popups, and the matching hide event that ClosePopup publishes, are ignored.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PreviewDocument)
                {
                    var torsaTroDocument = (e as ShowShellRibbonMenuSmartPopupEventWithData<TorsaTroPreviewDocumentDataContract>)?.AdditionalData;
                    // The reload callback is kept so the pending-request list can be refreshed
                    // after the document's state changes; with no data it becomes null and no
                    // reload happens.
                    _loadPendingRequest = torsaTroDocument?.LoadPendingRequest;
                    InitializeOptions(torsaTroDocument?.Document);
                }
            });
            EventManager.Subscribe<PrintPreviewClosedEvent>(printPreviewClosedEvent =>
            {
                // Printing or saving from the print preview also closes this popup; other preview
                // outcomes leave it open.
                if (printPreviewClosedEvent.Action == PrintPreviewAction.Print || printPreviewClosedEvent.Action == PrintPreviewAction.SaveAsFile)
                {
                    CancelCommand?.Execute();
                }
            });
        }
        
        private void InitializeOptions(TorsaTroDocumentDataContract torsaTroDocument)
        {
            TorsaTroDocumentItem = new TorsaTroRefillRequestTransactionDocumentTreeItemViewModel(torsaTroDocument);
            // Images are fetched through a delegate, so the image view model decides when the
            // download runs.
            ScannedImagesManagementViewModel.RefreshScannedImageSelection(() => FetchAllImages(torsaTroDocument));
        }

        /// <summary>
        /// Each file needs two calls, token then content; a failure in either yields a null entry
        /// for that file rather than failing the whole set.
        /// </summary>
        private Task<FileInfoDataContract[]> FetchAllImages(TorsaTroDocumentDataContract torsaTroDocument)
        {
            var tasks = new List<Task<FileInfoDataContract>>();
            if (torsaTroDocument != null)
            {
                // A null document gives an empty task list, and WhenAll then completes at once
                // with an empty array.
                foreach (var file in torsaTroDocument.Files)
                {
                    // Tasks are built cold and all started together below, so the downloads for
                    // all files run in parallel.
                    tasks.Add(new Task<FileInfoDataContract>(() =>
                    {
                        var fileToken = TorsaTroController.GetFileTokenByFileOID(new TorsaTroGetFileTokenByFileOIDRequestDataContract
                        {
                            FileOID = file.Oid
                        });

                        if (fileToken.Exception != null)
                            return null;
                        var documentFile = TorsaTroController.GetDocumentFile(new TorsaTroGetDocumentFileRequestDataContract
                        {
                            FileToken = fileToken.FileToken
                        });

                        if (documentFile.Exception != null)
                            return null;

                        return file.ToFileInfoDataContract(documentFile.FileData);
                    }));
                }
            }

            tasks.ForEach(i => i.Start());
            return Task.WhenAll(tasks.ToArray());
        }

        #region DeclineCommand

        public DelegateCommand DeclineCommand { get; private set; }

        /// <summary>
        /// All three actions are disabled while images are loading, because the later steps use the
        /// loaded images.
        /// </summary>
        private bool DeclineCommandCanExecute() => !IsLoadingDisplayed;

        private void DeclineCommandExecute()
        {
            // Declining only opens the comment dialog; the request is sent from its close handler.
            IsInputCommentOpen = true;
        }

        private void InputCommentCloseWindowEvent(bool declineDocument, string comment)
        {
            IsInputCommentOpen = false;
            // Closing the dialog without confirming leaves the document untouched and the popup
            // open.
            if (!declineDocument)
            {
                return;
            }
            ClosePopup();
            var updateDocumentRequest = new TorsaTroUpdateDocumentRequestDataContract
            {
                DocumentOID = TorsaTroDocumentItem.DocumentOID,
                NewState = TorsaTroDocumentState.Declined,
                Comment = comment
            };
            // The pending list reloads only after the server call answers, so it shows the Declined
            // state.
            TorsaTroController.UpdateDocument(updateDocumentRequest, response =>
            {
                _loadPendingRequest?.Invoke();
            });
        }

        #endregion //DeclineCommand


        #region CancelCommand

        public DelegateCommand CancelCommand { get; private set; }

        private void CancelCommandExecute() => ClosePopup();

        #endregion //CancelCommand

        #region CreatePrescriptionCommand

        public DelegateCommand CreatePrescriptionCommand { get; private set; }

        private bool CreatePrescriptionCommandCanExecute() => !IsLoadingDisplayed;

        private void CreatePrescriptionCommandExecute()
        {
            // The popup closes first; the images are still read from the image view model below.
            ClosePopup();
            if (TorsaTroDocumentItem != null)
            {
                var images = ScannedImagesManagementViewModel.UploadImagesCollection();
                var consultationOptions = new ConsultationPatientFileParameter(
                    TorsaTroDocumentItem.Document.Patient.UniqueId,
                    true,
                    false,
                    false,
                    null,
                    null,
                    null)
                {
                    ShowPatientFile = false,
                    ShowPrescription = true,
                };
                
                WorkflowClientController.StartConsultationPatientFile(
                    TorsaTroDocumentItem.Document.Patient.UniqueId,
                    consultationOptions,
                    new List<WorkflowCreatePrescriptionOptionDataContract>
                    {
                        new WorkflowCreatePrescriptionOptionDataContract
                        {
                            // Dates are sent in UTC. Delayed pickup leaves service date and release
                            // status unset; otherwise the service date is the pickup date, or the
                            // upload date when there is none.
                            CreatePrescriptionFromDocument = new CreatePrescriptionFromDocumentDataContract
                            {
                                TorsaTroDocumentOID = TorsaTroDocumentItem.DocumentOID,
                                WrittenDate = TorsaTroDocumentItem.Document.UploadDate.ToUniversalTime(),
                                ServiceDate = TorsaTroDocumentItem.Document.PickupType == TorsaTroDocumentPickupType.Delayed
                                    ? (DateTime?)null
                                    : (TorsaTroDocumentItem.Document.PickupDate ?? TorsaTroDocumentItem.Document.UploadDate).ToUniversalTime(),
                                ReleaseStatus = TorsaTroDocumentItem.Document.PickupType == TorsaTroDocumentPickupType.Delayed
                                    ? (ReleaseStatus?)null
                                    : (TorsaTroDocumentItem.Document.PickupType == TorsaTroDocumentPickupType.Pickup)
                                    ? ReleaseStatus.WalkIn
                                    : ReleaseStatus.Delivery
                            },
                            FileInfoUniqueIds = images,
                            WorkDate = ViewModelFactory.ApplicationContext.WorkDate
                        }
                    });
            }
        }

        #endregion //CreatePrescriptionCommand

        #region LinkToPatientFileCommand

        public DelegateCommand LinkToPatientFileCommand { get; private set; }

        private bool LinkToPatientFileCommandCanExecute() => !IsLoadingDisplayed;

        private void LinkToPatientFileCommandExecute()
        {
            ClosePopup();
            if (TorsaTroDocumentItem != null)
            {
                // The images are stored on the patient before the document is marked Processed, so
                // the state is changed only after the images were handed off.
                var images = ScannedImagesManagementViewModel.UploadImagesCollection();
                var attachedImages = new PatientAttachedImagesDataContract
                {
                    Patient = new Infrastructure.DataContract.DataContractBase(TorsaTroDocumentItem.Document.Patient.UniqueId),
                    AttachedImages = images.ToArray(),
                    AttachedDate = DateTime.UtcNow
                };
                PatientDataHandler.InsertImages(attachedImages);

                var updateDocumentRequest = new TorsaTroUpdateDocumentRequestDataContract
                {
                    DocumentOID = TorsaTroDocumentItem.DocumentOID,
                    NewState = TorsaTroDocumentState.Processed,
                };

                TorsaTroController.UpdateDocument(updateDocumentRequest, response =>
                {
                    _loadPendingRequest?.Invoke();
                });
            }
        }

        #endregion //LinkToPatientFileCommand

        private void ClosePopup()
        {
             var closeSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PreviewDocument
            };
            EventManager.Publish(closeSmartPopupEvent);
        }

        /// <summary>
        /// Setting the item also refreshes the derived display fields, which have no setters of
        /// their own.
        /// </summary>
        public TorsaTroRefillRequestTransactionDocumentTreeItemViewModel TorsaTroDocumentItem
        {
            get { return _torsaTroDocumentItem; }
            set
            {
                _torsaTroDocumentItem = value;
                RaisePropertyChanged(() => TorsaTroDocumentItem);
                RaisePropertyChanged(() => UploadDate);
                RaisePropertyChanged(() => ReleaseDate);
                RaisePropertyChanged(() => Comments);
            }
        }

        public string UploadDate => TorsaTroDocumentItem != null ? TorsaTroDocumentItem.UploadDate : string.Empty;

        /// <summary>
        /// For a delayed pickup the release mode is shown in place of a release date.
        /// </summary>
        public string ReleaseDate => TorsaTroDocumentItem != null ? (TorsaTroDocumentItem.Document.PickupType == TorsaTroDocumentPickupType.Delayed ? TorsaTroDocumentItem.ReleaseMode : TorsaTroDocumentItem.ReleaseDate) : string.Empty;

        public string Comments => TorsaTroDocumentItem != null ? TorsaTroDocumentItem.Comments : string.Empty;

        public bool IsLoadingDisplayed
        {
            get { return _isLoadingDisplayed; }
            set
            {
                // Returning early on an unchanged value avoids needless requery of the three
                // commands.
                if (value.Equals(_isLoadingDisplayed)) return;
                _isLoadingDisplayed = value;

                DeclineCommand.RaiseCanExecuteChanged();
                CreatePrescriptionCommand.RaiseCanExecuteChanged();
                LinkToPatientFileCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsInputCommentOpen
        {
            get { return _isInputCommentOpen; }
            set
            {
                _isInputCommentOpen = value;
                RaisePropertyChanged(() => IsInputCommentOpen);
            }
        }
    }
}
