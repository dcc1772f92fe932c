/*
 * Abstract base view model for browsing the scanned images and documents attached to a record;
 * subclasses supply persistence through SaveImages, DeleteImage and DoPrintOrFaxCommand. Images
 * enter in two ways: the CurrentBinding setter replaces the whole set without saving, while
 * AttachScannedImages adds new items and passes them to SaveImages. Every change to the
 * AttachedImages collection, and every ImageUpdatedEvent for a matching file, re-raises
 * notifications for AttachedImages, HasAttachedImages and CurrentBinding. Full images are loaded
 * only when a thumbnail tooltip opens. Viewer windows go through the window manager, and files for
 * the current user are deleted when the workflow client exits.
 */
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Printing.Helper;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Pharmacy.Common.Converter;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class ScannedImagesBrowserViewModel : ContainerViewModel
    {
        #region Variables
        /// <summary>
        /// The file helper, controller and window manager are wrapped in Lazy, so their factories
        /// run on first use of the matching property, not at construction.
        /// </summary>
        private readonly Lazy<IFileImageHelper> _fileImageHelper;
        private readonly Lazy<IScannedImagesBrowserController> _controller;
        private readonly Lazy<IScannedImagesWindowManager> _scannedImagesWindowManager;

        private bool _isViewVisible;
        /// <summary>
        /// Backing field for AttachedImages; its setter moves the CollectionChanged handler from
        /// the old collection to the new one.
        /// </summary>
        private ObservableConcurrentCollection<ImageInfo> _attachedImages;

        private readonly ICommand _detachCommand;
        private readonly ICommand _printOrFaxCommand;
        private readonly ICommand _imageBrowserShowAllTopmostCommand;
        private readonly ICommand _viewCommand;
        /// <summary>
        /// Not readonly and null until SetAddCommandMethod runs, so AddCommand returns null before
        /// then.
        /// </summary>
        private DelegateCommand _addCommand;
        private readonly ModuleType _currentModuleType;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        #endregion //Variables

        #region CTor
        /// <summary>
        /// The order matters: _workflowClientControllerFactory must be assigned before the OnExit
        /// subscription, because reading WorkflowClientController forces that Lazy to run its
        /// factory.
        /// </summary>
        protected ScannedImagesBrowserViewModel(Func<IFileImageHelper> fileImageHelperFactory, Func<IScannedImagesBrowserController> controllerFactory, string identifier, ModuleType moduleType, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IScannedImagesWindowManager> scannedImagesWindowManager)
            : base(identifier)
        {
            _scannedImagesWindowManager = new Lazy<IScannedImagesWindowManager>(scannedImagesWindowManager);

            _currentModuleType = moduleType;
            _fileImageHelper = new Lazy<IFileImageHelper>(fileImageHelperFactory);
            _controller = new Lazy<IScannedImagesBrowserController>(controllerFactory);

            CloseViewCommand = new DelegateCommand(CloseViewExecute, CloseViewCanExecute);
            _detachCommand = new DelegateCommand<ImageInfo>(DoDetachCommand, CanExecuteDetachCommand);
            _viewCommand = new DelegateCommand<ImageInfo>(DoViewCommand);

            _printOrFaxCommand = new DelegateCommand<ImageInfo>(DoPrintOrFaxCommand);
            _imageBrowserShowAllTopmostCommand = new DelegateCommand(DoImageBrowserShowAllTopmostCommand);

            ScannedImageThumbnailToolTipOpeningCommand = new DelegateCommand<ImageInfo>(ScannedImageThumbnailToolTipOpeningExecute);

            // Items are matched by UniqueId, so an update for a file that is not attached here is
            // ignored.
            EventManager.Subscribe<ImageUpdatedEvent>(OnImageUpdated);

            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            // Reading the property here runs the workflow controller factory during construction,
            // unlike the other three services.
            WorkflowClientController.OnExit += OnExit;
        }

        /// <summary>
        /// Updates the stored thumbnail bytes and both bitmaps of the attached image whose UniqueId
        /// equals the event's FileGuid. It does nothing for an empty guid, null thumbnail data, or
        /// an empty or unset collection.
        /// </summary>
        private void OnImageUpdated(ImageUpdatedEvent imageUpdatedEvent)
        {
            if (imageUpdatedEvent.FileGuid != Guid.Empty && imageUpdatedEvent.ThumbnailData != null && AttachedImages != null && AttachedImages.Any())
            {
                var updatedImage = AttachedImages.FirstOrDefault(image => image.FileInfoDataContract.UniqueId.Equals(imageUpdatedEvent.FileGuid));
                if (updatedImage != null)
                {
                    // Both streams are cast to MemoryStream, so any other stream type throws
                    // InvalidCastException. ToArray copies the whole buffer whatever the stream
                    // position is.
                    updatedImage.FileInfoDataContract.Thumbnail.Data = ((System.IO.MemoryStream)imageUpdatedEvent.ThumbnailData).ToArray();
                    updatedImage.ThumbnailBitmapImage = ((System.IO.MemoryStream)imageUpdatedEvent.ThumbnailData).ToArray().GetBitmapImage();
                    updatedImage.BitmapImage = ((System.IO.MemoryStream)imageUpdatedEvent.FileData).ToArray().GetBitmapImage();

                    // Changing properties of an item raises no CollectionChanged, so the three
                    // notifications are raised by hand to refresh the views.
                    RaisePropertyChanged(() => AttachedImages);
                    RaisePropertyChanged(() => HasAttachedImages);
                    RaisePropertyChanged(() => CurrentBinding);
                }
            }
        }

        /// <summary>
        /// Virtual so subclasses can choose how a binding is identified; by default each call
        /// returns a fresh random guid.
        /// </summary>
        protected virtual Guid GetBindingGeneratedGuid()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// To detect attached image binding.
        /// </summary>
        protected Guid BindingGeneratedGuid { get; private set; }

        #endregion //CTor

        #region Properties

        /// <summary>
        /// To detect binding of a new image browser than the last binding happened.
        /// </summary>
        public FileInfoDataContract[] CurrentBinding
        {
            // Builds a new array on each read. It returns null when no collection has been created
            // yet, and an empty array once the collection exists but has been cleared.
            get
            {
                if (AttachedImages == null)
                {
                    return null;
                }
                else
                {
                    return AttachedImages.Select(i => i.FileInfoDataContract).ToArray();
                }
            }
            set
            {
                // A new guid is produced before the collection is replaced, so the show-all window
                // opened afterwards is keyed to this binding and not to the previous one.
                BindingGeneratedGuid = GetBindingGeneratedGuid();
                // Attaches with isNew false, so binding neither calls SaveImages nor sets the
                // dirty flag.
                AssignedCollection(value);
                RaisePropertyChanged(() => CurrentBinding);
            }
        }

        public bool IsViewVisible
        {
            get
            {
                return _isViewVisible;
            }
            set
            {
                // Returning early on an unchanged value avoids sending a notification when nothing
                // changed.
                if (value == _isViewVisible)
                {
                    return;
                }

                _isViewVisible = value;

                RaisePropertyChanged(() => IsViewVisible);
            }
        }

        public ObservableConcurrentCollection<ImageInfo> AttachedImages
        {
            get
            {
                return _attachedImages;
            }
            private set
            {
                // Unhooking the old collection stops a replaced collection from still raising
                // notifications on this view model.
                if (_attachedImages != null)
                {
                    _attachedImages.CollectionChanged -= AttachedImages_CollectionChanged;
                }
                _attachedImages = value;
                if (_attachedImages != null)
                {
                    _attachedImages.CollectionChanged += AttachedImages_CollectionChanged;
                }
                RaisePropertyChanged(() => AttachedImages);
            }
        }

        /// <summary>
        /// Forwards each add, remove or clear as the three notifications that depend on the
        /// collection's contents.
        /// </summary>
        private void AttachedImages_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(() => AttachedImages);
            RaisePropertyChanged(() => HasAttachedImages);
            RaisePropertyChanged(() => CurrentBinding);
        }

        #endregion //Properties

        #region CloseViewCommand

        public DelegateCommand CloseViewCommand { get; private set; }

        /// <summary>
        /// Only hides the view; the attached images are left as they are.
        /// </summary>
        protected void CloseViewExecute()
        {
            IsViewVisible = false;
        }

        protected bool CloseViewCanExecute()
        {
            return true;
        }
        #endregion //CloseViewCommand        

        #region DetachCommand

        public ICommand DetachCommand
        {
            get
            {
                return _detachCommand;
            }
        }

        /// <summary>
        /// Virtual hook that lets subclasses disable detaching; by default any item, including
        /// null, is accepted.
        /// </summary>
        protected virtual bool CanExecuteDetachCommand(ImageInfo imageInfo)
        {
            return true;
        }

        /// <summary>
        /// Runs only for an item that is in the collection: it removes the item, marks
        /// AttachedImages dirty, then asks the subclass to delete it. The view is hidden in every
        /// case, even when the item was not found.
        /// </summary>
        private void DoDetachCommand(ImageInfo imageInfo)
        {
            if (AttachedImages != null && AttachedImages.Contains(imageInfo))
            {
                AttachedImages.Remove(imageInfo);

                SetDirtyRow();

                DeleteImage(imageInfo);
            }
            
            IsViewVisible = false;
        }

        #endregion //DetachCommand

        #region CloseWindow
        /// <summary>
        /// Windows are keyed by guid: a file's UniqueId for single-image windows, or
        /// BindingGeneratedGuid for the show-all window.
        /// </summary>
        public void CloseWindow(Guid uniqueId)
        {
            this.ScannedImagesWindowManager.CloseWindow(uniqueId);
        }
        #endregion //CloseWindow

        #region PrintOrFaxCommand

        public ICommand PrintOrFaxCommand
        {
            get
            {
                return _printOrFaxCommand;
            }
        }

        protected abstract void DoPrintOrFaxCommand(ImageInfo imageInfo);

        #endregion //PrintOrFaxCommand

        #region ImageBrowserShowAllTopmostVisible
        /// <summary>
        /// Defaults to false; subclasses override it to show the show-all control.
        /// </summary>
        public virtual bool ImageBrowserShowAllTopmostVisible
        {
            get
            {
                return false;
            }
        }

        #endregion //ImageBrowserShowAllTopmostVisible

        #region ImageBrowserShowAllTopmostCommand

        public ICommand ImageBrowserShowAllTopmostCommand
        {
            get
            {
                return _imageBrowserShowAllTopmostCommand;
            }
        }

        /// <summary>
        /// Opens one topmost window with every bound file ordered oldest first by CreationDate,
        /// with KeepAllImage set. The window is keyed by BindingGeneratedGuid, so repeated runs for
        /// the same binding target the same key.
        /// </summary>
        protected void DoImageBrowserShowAllTopmostCommand()
        {
            this.ScannedImagesWindowManager.OpenWindow(ViewportViews.ScannedImageView, new ViewParameterCollection()
            {
                { "SelectionChanged", CurrentBinding.OrderBy(i => i.CreationDate).Select(i => new Helpers.FileInfo() { FileInfoDataContract = i }).ToList()},
                { "KeepAllImage", true },
                { "BindingGeneratedGuid", BindingGeneratedGuid },
                { "TopMost", true }
            }, BindingGeneratedGuid);
        }

        #endregion //ImageBrowserShowAllTopmostCommand

        #region ViewCommand

        public ICommand ViewCommand
        {
            get
            {
                return _viewCommand;
            }
        }

        /// <summary>
        /// Opens a viewer for one file, keyed by its UniqueId so CloseWindow can later close it. A
        /// null item or an item without a data contract is ignored.
        /// </summary>
        private void DoViewCommand(ImageInfo imageInfo)
        {
            if (imageInfo == null || imageInfo.FileInfoDataContract == null)
            {
                return;
            }

            this.ScannedImagesWindowManager.OpenWindow(ViewportViews.ScannedImageView, new ViewParameterCollection
                                {{"SelectionChanged", new List<Helpers.FileInfo>{new Helpers.FileInfo{FileInfoDataContract = imageInfo.FileInfoDataContract}}}}, imageInfo.FileInfoDataContract.UniqueId);
        }

        #endregion //ViewCommand

        #region ScannedImageThumbnailToolTipOpeningCommand
        public DelegateCommand<ImageInfo> ScannedImageThumbnailToolTipOpeningCommand { get; }

        /// <summary>
        /// Loads the full-size image the first time a thumbnail tooltip opens. An Image with no
        /// BitmapImage, or a Document with no BitmapImagePDF, triggers a read; an item whose bitmap
        /// for its type is already set causes no request. Any other file type is never loaded.
        /// </summary>
        void ScannedImageThumbnailToolTipOpeningExecute(ImageInfo imageInfo)
        {
            if (imageInfo == null)
            {
                return;
            }

            try
            {
                if ((imageInfo.BitmapImage == null && imageInfo.FileInfoDataContract.Type == FileType.Image) ||
                    (imageInfo.BitmapImagePDF == null && imageInfo.FileInfoDataContract.Type == FileType.Document))
                {
                    // Fetches the file content from the controller by UniqueId; this is the only
                    // server read made by the tooltip.
                    ReadFileDataMessageContractResponse result = Controller.ReadFileData(new ReadFileDataMessageContract
                                                                                              {
                                                                                                  UniqueId = imageInfo.FileInfoDataContract.UniqueId
                                                                                              });

                    if (imageInfo.FileInfoDataContract.Type == FileType.Image)
                    {
                        imageInfo.BitmapImage = FileImageHelper.LoadImageDetail(result);
                    }
                    else if (imageInfo.FileInfoDataContract.Type == FileType.Document)
                    {
                        // For documents only the first PDF page is rendered as the preview.
                        imageInfo.BitmapImagePDF = PDFConverter.GetFirstPageBitmap(result.FileData).GetBitmapImage();

                        // A missing thumbnail is created from the PDF and uploaded as a thumbnail
                        // update for this file, with a checksum of the thumbnail bytes.
                        if (imageInfo.FileInfoDataContract.Thumbnail == null || imageInfo.FileInfoDataContract.Thumbnail.Data == null)
                        {
                            var thumbnailData = PDFConverter.GetThumbnail(result.FileData);
                            var thumbnailStream = new System.IO.MemoryStream(thumbnailData);
                            string checkSum = Utility.GetChecksum(thumbnailStream);
                            var thumbnailfileUpdateMessageContract = new FileUpdateMessageContract
                                {
                                    FileData = thumbnailStream,
                                    FileModificationInfoDataContract = new FileModificationInfoDataContract
                                        {
                                            Checksum = checkSum,
                                            FileGuid = imageInfo.FileInfoDataContract.UniqueId,
                                            IsThumbnail = true
                                        }
                                };
                            // The local thumbnail is changed only after the server update
                            // succeeds, so local and stored thumbnails stay in step.
                            if (Controller.Update(thumbnailfileUpdateMessageContract).Success)
                            {
                                if (imageInfo.FileInfoDataContract.Thumbnail == null)
                                {
                                    imageInfo.FileInfoDataContract.Thumbnail = new FileDataContract();
                                }

                                imageInfo.FileInfoDataContract.Thumbnail.Data = thumbnailData;
                                imageInfo.ThumbnailBitmapImage = imageInfo.FileInfoDataContract.Thumbnail.Data.GetBitmapImage();

                                // An empty property name signals that all properties of this view
                                // model may have changed.
                                RaisePropertyChanged(string.Empty);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure in reading, rendering or uploading only sets the item's error flag.
                // Values assigned before the failure stay, and a later tooltip tries again,
                // because this flag is not checked above.
                imageInfo.ErrorOccurredWhileGeneratingThumbnail = true;
            }
        }
        #endregion //ScannedImageThumbnailToolTipOpeningCommand

        #region Public Methods

        #region AddCommand

        public DelegateCommand AddCommand
        {
            get
            {
                return _addCommand;
            }
        }

        #endregion //AddCommand

        /// <summary>
        /// Null or empty input is ignored. Otherwise the items are treated as new, so SaveImages
        /// runs and the dirty flag is set even when attachInViewModel is false.
        /// </summary>
        public void AttachScannedImages(List<FileInfoDataContract> fileInfoDataContracts, bool attachInViewModel = true)
        {
            if (fileInfoDataContracts != null && fileInfoDataContracts.Any())
            {
                AttachImages(fileInfoDataContracts, true, attachInViewModel);                
            }
        }

        /// <summary>
        /// Removes by UniqueId and marks the record dirty, but unlike DetachCommand it neither
        /// calls DeleteImage nor hides the view.
        /// </summary>
        public void DetachImage(FileInfoDataContract fileInfoDataContract)
        {
            if (fileInfoDataContract != null && AttachedImages != null)
            {
                var image = AttachedImages.FirstOrDefault(img => img.FileInfoDataContract.UniqueId.Equals(fileInfoDataContract.UniqueId));
                if (image != null)
                {
                    AttachedImages.Remove(image);

                    SetDirtyRow();
                }
            }
        }

        public bool HasAttachedImages
        {
            get
            {
                return AttachedImages != null && AttachedImages.Count > 0;
            }
        }

        /// <summary>
        /// Returns false when no collection exists yet.
        /// </summary>
        public bool IsAttachedImageAlreadyAttached(Guid imageGuid)
        {
            return AttachedImages != null && AttachedImages.Any(attachedImage => attachedImage.FileInfoDataContract.UniqueId == imageGuid);
        }

        #endregion //Public Methods

        #region Private Functions

        /// <summary>
        /// Creates the collection on first use, wraps each contract in an ImageInfo, adds them to
        /// the view with duplicates skipped, and, when isNew is set, passes them to SaveImages.
        /// SaveImages receives every item built here, including any skipped in the view as
        /// duplicates.
        /// </summary>
        public void AttachImages(List<FileInfoDataContract> fileInfoDataContracts, bool isNew = false, bool attachInViewModel = true)
        {
            if (AttachedImages == null)
            {
                AttachedImages = new ObservableConcurrentCollection<ImageInfo>();
            }

            var newImages = new List<ImageInfo>();

            foreach (var fileInfoDataContract in fileInfoDataContracts)
            {
                // Example: a Document whose Thumbnail or Thumbnail.Data is null gets the shared
                // DocumentThumbnail placeholder. Any other item's thumbnail is decoded from
                // Thumbnail.Data.
                var imageInfo = new ImageInfo
                                    {
                                        FileInfoDataContract = fileInfoDataContract,
                                        ThumbnailBitmapImage = fileInfoDataContract.Type == FileType.Document && (fileInfoDataContract.Thumbnail == null || fileInfoDataContract.Thumbnail.Data == null) ?
                                                                    ImageInfo.DocumentThumbnail : fileInfoDataContract.Thumbnail.Data.GetBitmapImage(),
                                        IsNew = isNew
                                    };
                newImages.Add(imageInfo);
            }

            if (attachInViewModel)
            {
                AttachImagesInViewModel(newImages);
            }

            if (isNew)
            {
                AttachImagesOnServer(newImages);
            }
        }

        /// <summary>
        /// The record is marked dirty before the subclass saves.
        /// </summary>
        private void AttachImagesOnServer(List<ImageInfo> newImages)
        {
            SetDirtyRow();

            SaveImages(newImages);
        }

        private void AttachImagesInViewModel(IEnumerable<ImageInfo> newImages)
        {
            // The query is deferred, so the check against AttachedImages runs for each item after
            // earlier items were added. Example: a batch [A, A2, B] where A and A2 share a
            // UniqueId, added to an empty collection, adds A and B only.
            foreach (var newImage in from newImage in newImages
                                     let find = AttachedImages.All(attachedImage => attachedImage.FileInfoDataContract.UniqueId != newImage.FileInfoDataContract.UniqueId)
                                     where find
                                     select newImage)
            {
                AttachedImages.Add(newImage);
            }
        }

        /// <summary>
        /// Clears the current items, which raises the change notifications, then attaches the new
        /// set without saving, and hides the view. A null set leaves the collection empty, or unset
        /// if it was never created.
        /// </summary>
        private void AssignedCollection(IEnumerable<FileInfoDataContract> fileInfoCollection)
        {
            if (AttachedImages != null)
            {
                AttachedImages.Clear();
            }

            if (fileInfoCollection != null)
            {
                AttachImages(fileInfoCollection.ToList(), false);
            }

            IsViewVisible = false;
        }

        /// <summary>
        /// Subclass hooks for persistence: SaveImages receives newly attached items and DeleteImage
        /// receives an item detached through DetachCommand.
        /// </summary>
        protected abstract void SaveImages(List<ImageInfo> imagesInfo);
        protected abstract void DeleteImage(ImageInfo imageInfo);

        #endregion //Private Functions

        #region ClearAttachedImages
        /// <summary>
        /// Empties the collection without marking the record dirty.
        /// </summary>
        public void ClearAttachedImages()
        {
            if (AttachedImages != null)
            {
                AttachedImages.Clear();
            }
        }
        #endregion //ClearAttachedImages

        /// <summary>
        /// The first read runs the injected factory; later reads return the same instance.
        /// </summary>
        protected IFileImageHelper FileImageHelper
        {
            get
            {
                return _fileImageHelper.Value;
            }
        }

        protected IScannedImagesBrowserController Controller
        {
            get
            {
                return _controller.Value;
            }
        }

        protected ModuleType CurrentModuleType
        {
            get
            {
                return _currentModuleType;
            }
        }

        private IScannedImagesWindowManager ScannedImagesWindowManager
        {
            get
            {
                return _scannedImagesWindowManager.Value;
            }
        }

        /// <summary>
        /// Changes IsDirty flag of order if not initializing.
        /// </summary>
        /// <param name="propertyName">Binding property name.</param>
        public override void HandleDirtyFlag(string propertyName)
        {
            // The base handling runs first, then the name is added with AddDirtyFlag.
            base.HandleDirtyFlag(propertyName);

            AddDirtyFlag(propertyName);
        }

        /// <summary>
        /// Reports false for every request type and parameter set.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return false;
        }

        /// <summary>
        /// Always returns a NavigationResult built from false and null, whatever the request.
        /// </summary>
        protected override Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return new NavigationResult(false, null);
        }

        /// <summary>
        /// Reports the change under the property name extracted from AttachedImages.
        /// </summary>
        public void SetDirtyRow()
        {
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => AttachedImages));
        }

        #region WorkflowClient

        public IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientControllerFactory.Value;
            }
        }

        #endregion //WorkflowClient

        #region OnExit
        /// <summary>
        /// Runs when the workflow client exits.
        /// </summary>
        private void OnExit()
        {
            DeleteAttachment();
        }

        /// <summary>
        /// Deletes files stored for the current user. The call is skipped when the factory, the
        /// context manager or the current user is missing, and an exception is logged instead of
        /// being rethrown.
        /// </summary>
        private void DeleteAttachment()
        {
            try
            {
                if (ViewModelFactory != null && ViewModelFactory.UserContextManager != null && ViewModelFactory.UserContextManager.Current != null)
                {
                    CommunicationHelper.DeleteFiles(ViewModelFactory.UserContextManager.Current.UserUid);
                }
            }
            catch (Exception exception)
            {
                ViewModelFactory.ViewModelContainer.Resolve<IApplicationLogger>().LogError(exception, ErrorCode.WorkflowClientś_DanglingFileDeletion, ViewModelFactory.UserContextManager.Current);
            }
        }
        #endregion //OnExit

        /// <summary>
        /// Replaces the command object on every call. No change notification is raised for
        /// AddCommand, so this should run before a view binds to it.
        /// </summary>
        public void SetAddCommandMethod(Action addCommandExecute, Func<bool> addCommandCanExecute)
        {
            _addCommand = new DelegateCommand(addCommandExecute, addCommandCanExecute);
        }

        /// <summary>
        /// Requires an earlier SetAddCommandMethod call; until then _addCommand is null.
        /// </summary>
        public void RaiseAddCommandCanExecuteChanged()
        {
            _addCommand.RaiseCanExecuteChanged();
        }
    }
}
