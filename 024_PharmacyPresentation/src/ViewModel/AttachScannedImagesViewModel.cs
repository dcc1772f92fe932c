/*
 * Runs the popup for attaching scanned images. A ShowShellRibbonMenuSmartPopupEvent of type
 * AttachScannedImages opens it, carrying additional data and a response callback. The view model
 * tracks the selection that the search child reports, and on attach stamps each chosen image with
 * a table reference and the UTC time before handing the images to the callback. Both child view
 * models are created lazily, and their events are subscribed the first time each property is read.
 * Cancel, application inactivity, or a print preview closed by fax or email all send a cancelled
 * response. Every close publishes a hide event and resets state through InitializeData.
 */
using System;
using Unity;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Scan;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Resources;
using static Pharmacy.Presentation.Container.Event.Scan.SearchScannedImagesViewModelEvent;
using static Pharmacy.Presentation.Container.Event.Scan.ScannedImagesManagementViewModelEvent;
using ViewModelResources = Pharmacy.Presentation.ViewModel.Resources.AttachScannedImagesViewModel;


namespace Pharmacy.Presentation.ViewModel
{
    public class AttachScannedImagesViewModel : ContainerViewModel
    {
        /// <summary>
        /// Holds the data of the open popup. It is null between popups: the show event sets it and
        /// InitializeData clears it.
        /// </summary>
        internal AttachScannedImagesAdditionalData _additionalData;
        internal Action<SmartPopupResponse<AttachScannedImagesResponse>> _responseCallback;
        /// <summary>
        /// Null means nothing is selected. When it is not null, the event's Selected image comes
        /// first if there is one, followed by the other selected images.
        /// </summary>
        internal List<FileInfo> _selectedScannedImages;

        private readonly Lazy<ISearchScannedImagesViewModel> _searchScannedImagesViewModel;
        private readonly Lazy<IScannedImagesManagementViewModel> _scannedImagesManagementViewModel;

        public ISearchScannedImagesViewModel SearchScannedImagesViewModel
        {
            get
            {
                // Subscribing only while the value is still uncreated wires the handler exactly
                // once. Reading Value in the call then creates the instance.
                if (!_searchScannedImagesViewModel.IsValueCreated)
                {
                    Subscribe<ScannedImageSelectionChangedEvent>(
                        _searchScannedImagesViewModel.Value, OnScannedImageSelectionChanged);
                }

                return _searchScannedImagesViewModel.Value;
            }
        }

        public IScannedImagesManagementViewModel ScannedImagesManagementViewModel
        {
            get
            {
                // Same one-time pattern as the search child, but for four management events. Any
                // first read of this property, including from OnImportFiles or
                // DeleteCommandExecute, creates the child and subscribes them.
                if (!_scannedImagesManagementViewModel.IsValueCreated)
                {
                    Subscribe<ScannedImagesManagementViewModelEnabledChangedEvent>(
                        _scannedImagesManagementViewModel.Value, OnScannedImagesManagementViewModelEnabledChanged);

                    Subscribe<ScannedImagesManagementViewModelLoadingErrorEvent>(
                        _scannedImagesManagementViewModel.Value, OnChangeImageLoadingErrorStatus);

                    Subscribe<ScannedImagesManagementViewModelLoadedEvent>(
                        _scannedImagesManagementViewModel.Value, OnChangeImageLoaded);

                    Subscribe<ScannedImagesManagementViewModelUploadFinishedEvent>(
                        _scannedImagesManagementViewModel.Value, OnUploadFinished);
                }

                return _scannedImagesManagementViewModel.Value;
            }
        }

        /// <summary>
        /// Starts enabled. OnLoadedCommand sets it back to true, and the management child's
        /// enabled-changed event can turn it off.
        /// </summary>
        private bool _isSearchScannedImagesViewModelEnabled = true;

        public AttachScannedImagesViewModel() : base(typeof(AttachScannedImagesViewModel).Name)
        {
            _searchScannedImagesViewModel = GetViewModelFactory<ISearchScannedImagesViewModel>(false, null);
            _scannedImagesManagementViewModel = GetViewModelFactory<IScannedImagesManagementViewModel>(false, null);

            PrimaryAttachCommand = new DelegateCommand(
                PrimaryAttachCommandExecute, AttachCommandCanExecute);

            SecondaryAttachCommand = new DelegateCommand(
                SecondaryAttachCommandExecute, AttachCommandCanExecute);

            CancelCommand = new DelegateCommand(CancelCommandExecute);

            DeleteCommand = new DelegateCommand(
                DeleteCommandExecute, DeleteCommandCanExecute);

            OnLoadedCommand = new DelegateCommand(OnLoadedCommandExecute);

            // InitializeData reads SearchScannedImagesViewModel, so the search child is created
            // and its selection event is subscribed during construction. The management child
            // waits until its property is first read.
            InitializeData();

            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());

            EventManager.Subscribe<PrintPreviewClosedEvent>(printPreviewClosedEvent =>
            {
                if (printPreviewClosedEvent.Action == PrintPreviewAction.SendFax ||
                    printPreviewClosedEvent.Action == PrintPreviewAction.SendEMail)
                {
                    CancelCommandExecute();
                }
            });

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only the generic subclass that carries AttachScannedImagesAdditionalData and a
                // response callback opens the popup. Show events of the plain type are ignored and
                // leave the current state as it is.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AttachScannedImages &&
                    e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<
                        AttachScannedImagesAdditionalData, AttachScannedImagesResponse> eVar)
                {
                    _additionalData = eVar.AdditionalData;
                    _responseCallback = eVar.ResponseCallback;
                    SearchScannedImagesViewModel.IsOnlyOneImageAllowed = _additionalData?.IsOnlyOneImageAllowed ?? false;
                    SearchScannedImagesViewModel.PatientUniqueId = _additionalData?.PatientUniqueId;

                    // The button visibility, references and tooltips are all derived from
                    // _additionalData, so the view has to be told to read them again.
                    RaisePropertyChanged(() => IsSecondaryAttachButtonVisible);
                    RaisePropertyChanged(() => PrimaryAttachButtonReference);
                    RaisePropertyChanged(() => SecondaryAttachButtonReference);
                    RaisePropertyChanged(() => PrimaryAttachButtonToolTipText);
                    RaisePropertyChanged(() => SecondaryAttachButtonToolTipText);
                }
            });

            EventManager.Subscribe<ScannedImageDetachedEvent>(OnImageDetached);
        }

        public bool IsSecondaryAttachButtonVisible
        {
            get
            {
                // Both a null _additionalData and a null secondary reference give false.
                return _additionalData?.SecondaryFileAssociationTableReference.HasValue == true;
            }
        }

        public FileAssociationTableReference? PrimaryAttachButtonReference
        {
            get
            {
                return _additionalData?.FileAssociationTableReference;
            }
        }

        public FileAssociationTableReference? SecondaryAttachButtonReference
        {
            get
            {
                return _additionalData?.SecondaryFileAssociationTableReference;
            }
        }

        public string PrimaryAttachButtonToolTipText
        {
            get
            {
                if (_additionalData == null)
                {
                    return string.Empty;
                }

                return GetAttachButtonTooltip(_additionalData.FileAssociationTableReference);
            }
        }

        public string SecondaryAttachButtonToolTipText
        {
            get
            {
                // Covers both null additional data and a missing secondary reference before .Value
                // is read.
                if (_additionalData?.SecondaryFileAssociationTableReference.HasValue != true)
                {
                    return string.Empty;
                }

                return GetAttachButtonTooltip(_additionalData.SecondaryFileAssociationTableReference.Value);
            }
        }

        public bool IsSearchScannedImagesViewModelEnabled
        {
            get => _isSearchScannedImagesViewModelEnabled;
            set
            {
                _isSearchScannedImagesViewModelEnabled = value;
                RaisePropertyChanged(() => IsSearchScannedImagesViewModelEnabled);
                // Attach and Delete both include this flag in their CanExecute checks, so they
                // must be re-queried.
                RefreshCommands();
            }
        }

        private bool _isImageLoaded;
        public bool IsImageLoaded
        {
            get => _isImageLoaded;
            // Re-queries the commands whenever the flag changes. It is reset to false on every
            // selection change and set from the management child's loaded event.
            set
            {
                _isImageLoaded = value;
                RaisePropertyChanged(() => IsImageLoaded);
                RefreshCommands();
            }
        }

        public DelegateCommand PrimaryAttachCommand { get; private set; }

        private void PrimaryAttachCommandExecute()
        {
            // Without additional data no popup is open, so there is no reference to attach with.
            if (_additionalData == null)
            {
                return;
            }

            AttachCommandExecute(_additionalData.FileAssociationTableReference);
        }

        public DelegateCommand SecondaryAttachCommand { get; private set; }

        private void SecondaryAttachCommandExecute()
        {
            if (_additionalData?.SecondaryFileAssociationTableReference.HasValue != true)
            {
                return;
            }

            AttachCommandExecute(_additionalData.SecondaryFileAssociationTableReference.Value);
        }

        private void AttachCommandExecute(FileAssociationTableReference fileAssociationTableReference)
        {
            // The selection is recomputed on each call. Null means no selection. An empty list
            // still passes this check and yields an empty Images list.
            if (GetSelectedImagesForAttachment() == null)
            {
                return;
            }

            foreach (var fileInfo in GetSelectedImagesForAttachment())
            {
                // The data contracts are changed in place, so the same stamped objects are the
                // ones passed to the callback below.
                fileInfo.FileInfoDataContract.TableReference = fileAssociationTableReference;
                fileInfo.FileInfoDataContract.AttachedDate = DateTime.UtcNow;
            }

            // Without a callback the popup still closes.
            if (_responseCallback != null)
            {
                _responseCallback(new AttachScannedImagesResponse
                {
                    Images = GetSelectedImagesForAttachment().Select(i => i.FileInfoDataContract).ToList()
                });
            }
            ClosePopup();
        }

        private bool AttachCommandCanExecute()
        {
            // Only a null selection or a disabled search disables the buttons. An empty list of
            // checked images still counts as a selection here.
            return GetSelectedImagesForAttachment() != null && IsSearchScannedImagesViewModelEnabled;
        }

        public DelegateCommand CancelCommand { get; private set; }

        private void CancelCommandExecute()
        {
            // Sends a cancelled response if a callback is stored. Because ClosePopup clears the
            // callback, a second cancel sends nothing.
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<AttachScannedImagesResponse>());
            ClosePopup();
        }

        public DelegateCommand DeleteCommand { get; private set; }

        private void DeleteCommandExecute()
        {
            // Deletes only the first entry, which is the event's Selected image when one was
            // given. DeleteCommandCanExecute has already ensured the list is not empty.
            ScannedImagesManagementViewModel.DeleteImage(_selectedScannedImages.First().FileInfoDataContract);
        }

        private bool DeleteCommandCanExecute()
        {
            // Deletion needs a non-empty selection and an enabled search. It also needs every
            // image in the selection to be unchecked and to have no file links.
            return
                _selectedScannedImages != null &&
                _selectedScannedImages.Any() &&
                IsSearchScannedImagesViewModelEnabled &&
                (!_selectedScannedImages.Any(i => i.IsCheckedImage) &&
                 !_selectedScannedImages.Any(i => i.FileLinkDataContractCollection.Count > 0));
        }

        public DelegateCommand OnLoadedCommand { get; private set; }
        private void OnLoadedCommandExecute()
        {
            // Re-enables the search each time the view loads, which also re-queries the commands.
            IsSearchScannedImagesViewModelEnabled = true;
        }

        private void ClosePopup()
        {
            // Publishes the hide event first, then clears the callback and data, so later cancels
            // or inactivity events do not answer again.
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AttachScannedImages
            });

            InitializeData();
        }

        private void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;
            // Restores the search child's defaults: several images allowed and no patient filter.
            SearchScannedImagesViewModel.IsOnlyOneImageAllowed = false;
            SearchScannedImagesViewModel.PatientUniqueId = null;
        }

        private string GetAttachButtonTooltip(FileAssociationTableReference fileAssociationTableReference)
        {
            // The two prescription references get their own tooltips; every other reference uses
            // the general one.
            switch (fileAssociationTableReference)
            {
                case FileAssociationTableReference.PrescriptionRenewal:
                    return ViewModelResources.AttachToPrescriptionTooltip;

                case FileAssociationTableReference.PrescriptionService:
                    return ViewModelResources.AttachToPrescriptionServiceTooltip;

                default:
                    return ViewModelResources.AttachTooltip;
            }
        }

        private List<FileInfo> GetSelectedImagesForAttachment()
        {
            // One selected image is returned whether it is checked or not. Example: selection [A,
            // B, C] with only B checked returns [B]; with none checked it returns an empty list;
            // with no selection it returns null.
            if (_selectedScannedImages?.Count == 1)
            {
                return _selectedScannedImages;
            }

            return _selectedScannedImages?.Where(i => i.IsCheckedImage).ToList();
        }

        private void OnImageDetached(ScannedImageDetachedEvent scannedImageDetachedEvent)
        {
            // Only Delete is re-evaluated here, because its rule depends on the images' checked
            // state and file links.
            DeleteCommand.RaiseCanExecuteChanged();
        }

        public void OnImportFiles(List<Pharmacy.DataContract.File.FileInfoDataContract> fileInfoes)
        {
            // Reading the property may create the management child here and subscribe its events.
            ScannedImagesManagementViewModel.ImportNewFiles(fileInfoes);
        }

        public void OnImportFileException(Exception ex)
        {
            // The logger is resolved from the container on each call, and the error is logged with
            // the current user context.
            ViewModelFactory.ViewModelContainer.Resolve<Infrastructure.DataContract.Interface.IApplicationLogger>()
                .LogError(
                    ex,
                    ErrorCode.AbortedDueToFatalException,
                    ViewModelFactory.UserContextManager.Current);
        }

        private void OnScannedImageSelectionChanged(ScannedImageSelectionChangedEvent scannedImageSelectionChangedEvent)
        {
            // Clears the loaded flag and rebuilds the selection from scratch on every change.
            IsImageLoaded = false;
            _selectedScannedImages = null;

            // Example: Argument [A, B, C] with Selected B gives [B, A, C]. Argument empty with
            // Selected A gives [A]. An empty Argument with no Selected leaves the selection null.
            if (scannedImageSelectionChangedEvent.Argument != null && scannedImageSelectionChangedEvent.Argument.Any())
            {
                _selectedScannedImages = new List<FileInfo>();

                if (scannedImageSelectionChangedEvent.Selected != null)
                {
                    _selectedScannedImages.Add(scannedImageSelectionChangedEvent.Selected);
                }

                _selectedScannedImages.AddRange(scannedImageSelectionChangedEvent.Argument.Where(
                    i => i != scannedImageSelectionChangedEvent.Selected));
            }
            else if (scannedImageSelectionChangedEvent.Selected != null)
            {
                _selectedScannedImages = new List<FileInfo>
                {
                    scannedImageSelectionChangedEvent.Selected
                };
            }

            if (scannedImageSelectionChangedEvent.Selected != null)
            {
                // Clears any earlier loading error on the newly focused image so that its
                // not-found notice is refreshed.
                scannedImageSelectionChangedEvent.Selected.IsLoadingErrorDisplayed = false;
                SearchScannedImagesViewModel.UpdateImageNotFoundNotification(scannedImageSelectionChangedEvent.Selected);
            }

            // Passes the rebuilt selection, which may be null, to the management child.
            ScannedImagesManagementViewModel.RefreshScannedImageSelection(
                _selectedScannedImages, false, Guid.Empty, true);

            RefreshCommands();
        }

        private void OnScannedImagesManagementViewModelEnabledChanged(
            ScannedImagesManagementViewModelEnabledChangedEvent scannedImagesManagementViewModelEnabledChangedEvent)
        {
            IsSearchScannedImagesViewModelEnabled = scannedImagesManagementViewModelEnabledChangedEvent.Argument;
        }

        private void OnChangeImageLoadingErrorStatus(ScannedImagesManagementViewModelLoadingErrorEvent loadingErrorEvent)
        {
            // Marks the first entry, which is the focused image whenever the event supplied one.
            FileInfo selectedImageToMarkAsErrored = _selectedScannedImages.FirstOrDefault();
            if (selectedImageToMarkAsErrored != null)
            {
                selectedImageToMarkAsErrored.IsLoadingErrorDisplayed = true;
                SearchScannedImagesViewModel.UpdateImageNotFoundNotification(selectedImageToMarkAsErrored);
            }
        }

        private void OnChangeImageLoaded(ScannedImagesManagementViewModelLoadedEvent loadedEvent)
        {
            IsImageLoaded = loadedEvent.Argument;
        }

        private void OnUploadFinished(Container.Event.Scan.ScannedImagesManagementViewModelEvent.ScannedImagesManagementViewModelUploadFinishedEvent uploadFinishedEvent)
        {
            // Only failed uploads are reported; a null event or a successful upload shows nothing.
            if (uploadFinishedEvent != null && !uploadFinishedEvent.Success)
            {
                System.Windows.Forms.MessageBox.Show(
                  string.Format(Pharmacy.Presentation.Resources.Global.FileIoException, uploadFinishedEvent.FileName),
                  Pharmacy.Presentation.Resources.Global.Error,
                  System.Windows.Forms.MessageBoxButtons.OK,
                  System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Attach and Delete both depend on the selection and on the enabled flag, so every change
        /// to either re-queries all three commands.
        /// </summary>
        private void RefreshCommands()
        {
            PrimaryAttachCommand.RaiseCanExecuteChanged();
            SecondaryAttachCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
        }
    }
}
