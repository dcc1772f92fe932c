/*
 * This view model backs a window that shows scanned files one at a time. Each file is shown as a
 * bitmap, or as a PDF document source when its type is Document. File descriptions arrive either
 * through navigation parameters or through an async loader. They are kept in ImagesCollection with
 * a current index. Items without bytes are fetched in the background, and the result comes back on
 * the UI thread and re-enters LoadImageFromCollection. Rotations and crops act on a separate
 * modified stream; saving uploads it, and a successful save returns as an ImageUpdatedEvent that
 * swaps the saved bytes in. Three flags (IsLoadingDisplayed, IsLoadingErrorDisplayed and
 * ImageChanged) drive the derived display properties and command availability, and event-manager
 * events pick a window by BindingGeneratedGuid or by the current item's UniqueId to activate or
 * close it.
 */
#region Header

using Infrastructure.DataContract.Workflow;
using Infrastructure.Image;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Printing;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Drawing;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Controls;
using Telerik.Windows.Documents.Fixed;
using Unity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Scan;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Scan.Controllers;
using Pharmacy.Presentation.Module.Scan.Controllers.Params;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Workflow.Event;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Printing;
using Pharmacy.Common;
using Pharmacy.Common.Converter;
using Infrastructure.Common;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Thread;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.Enum;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Model;

#endregion

namespace Pharmacy.Presentation.Module.Scan.ViewModels
{
    /// <summary>
    /// The base view model is constructed with this type's name as its identifier string, and the
    /// attribute ties the type to ViewModelConverter for the container interface it implements.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(ViewModelConverter<ScannedImagesManagementViewModel, Pharmacy.Presentation.Container.Interface.Scan.IScannedImagesManagementViewModel>))]
    public class ScannedImagesManagementViewModel : ContainerViewModel, Pharmacy.Presentation.Container.Interface.Scan.IScannedImagesManagementViewModel
    {
        /// <summary>
        /// Threading lock to manipulate GuidSession
        /// </summary>
        private static object SessionGuidLock = new object();

        /// <summary>
        /// Holds the stamp of the latest RefreshScannedImageSelection(Func) call. An awaiting call
        /// compares its own copy against this field and drops its results if they differ. It is
        /// written under SessionGuidLock, which is static and therefore shared by all instances.
        /// </summary>
        private Guid GuidSession;
        
        /// <summary>
        /// Gets the file management controller Factory.
        /// </summary>
        private readonly Lazy<Pharmacy.Presentation.Module.Scan.Controllers.IManageFileController> _fileManagementController;

        /// <summary>
        /// Gets the file management controller.
        /// </summary>
        private Pharmacy.Presentation.Module.Scan.Controllers.IManageFileController FileManagementController
        {
            get { return _fileManagementController.Value; }
        }

        /// <summary>
        /// Gets the file service controller Factory.
        /// </summary>
        private readonly Lazy<Pharmacy.Presentation.Module.Scan.Controllers.ISearchFileController> _fileServiceController;

        /// <summary>
        /// Gets the file service controller.
        /// </summary>
        private Pharmacy.Presentation.Module.Scan.Controllers.ISearchFileController FileServiceController
        {
            get { return _fileServiceController.Value; }
        }

        /// <summary>
        /// Gets the file image helper Factory.
        /// </summary>
        private readonly Lazy<IFileImageHelper> _fileImageHelper;

        /// <summary>
        /// Gets the file image helper.
        /// </summary>
        private IFileImageHelper FileImageHelper
        {
            get { return _fileImageHelper.Value; }
        }

        /// <summary>
        /// Gets the image processor Factory.
        /// </summary>
        private readonly Lazy<IImageProcessor> _imageProcessor;

        /// <summary>
        /// Gets the workflow client controller Factory.
        /// </summary>
        private readonly Lazy<Pharmacy.Presentation.Workflow.IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Gets the workflow client controller.
        /// </summary>
        public Pharmacy.Presentation.Workflow.IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }

        /// <summary>
        /// Gets the file upload Factory.
        /// </summary>
        private readonly Lazy<IFileUpload> _fileUploadFactory;

        /// <summary>
        /// Gets the file upload.
        /// </summary>
        public IFileUpload FileUpload
        {
            get { return _fileUploadFactory.Value; }
        }

        /// <summary>
        /// The Worfklow Printing Proxy
        /// </summary>
        private readonly IPrintingWorkflowProxy _printingWorkflowProxy;

        /// <summary>
        /// Gets the printingWithoutConsultationWorkflowProxy Factory.
        /// </summary>
        private readonly Lazy<IPrintingWithoutConsultationWorkflowProxy> _printingWithoutConsultationWorkflowProxyFactory;

        /// <summary>
        /// Gets the printingWithoutConsultationWorkflowProxy.
        /// </summary>
        protected IPrintingWithoutConsultationWorkflowProxy PrintingWithoutConsultationWorkflowProxy
        {
            get { return _printingWithoutConsultationWorkflowProxyFactory.Value; }
        }

        public event Action<bool> IsLoadingChangedEvent;

        public event Action ActivateTopmostModeEvent;

        public event Action CloseWindow;

        public event Action ResetZoomBorder;

        internal ObservableCollection<FileInfoDataContract> ImagesCollection;

        internal int ImagesCollectionIndex = -1;

        public ScannedImagesManagementViewModel(
            Func<Pharmacy.Presentation.Module.Scan.Controllers.IManageFileController> fileManagementControllerFactory,
            Func<Pharmacy.Presentation.Module.Scan.Controllers.ISearchFileController> fileServiceControllerFactory,
            Func<IFileImageHelper> fileImageHelperFactory,
            Func<IImageProcessor> imageProcessorFactory,
            Func<Pharmacy.Presentation.Workflow.IWorkflowClientController> workflowClientControllerFactory,
            IPrintingWorkflowProxy printingWorkflowProxy,
            Func<IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxy,
            Func<IFileUpload> fileUploadFactory)
            : base(typeof(ScannedImagesManagementViewModel).Name)
        {
            _printingWorkflowProxy = printingWorkflowProxy;

            // Each factory is wrapped in a Lazy, so no controller, helper or proxy is created
            // until a property first reads it. With this Lazy constructor the factory runs at most
            // once and its instance is cached. The printing proxy on the line above is the only
            // dependency taken directly.
            _fileManagementController = new Lazy<IManageFileController>(fileManagementControllerFactory);
            _fileServiceController = new Lazy<ISearchFileController>(fileServiceControllerFactory);
            _fileImageHelper = new Lazy<IFileImageHelper>(fileImageHelperFactory);
            _imageProcessor = new Lazy<IImageProcessor>(imageProcessorFactory);
            _workflowClientControllerFactory = new Lazy<Pharmacy.Presentation.Workflow.IWorkflowClientController>(workflowClientControllerFactory);
            _printingWithoutConsultationWorkflowProxyFactory = new Lazy<IPrintingWithoutConsultationWorkflowProxy>(printingWithoutConsultationWorkflowProxy);
            _fileUploadFactory = new Lazy<IFileUpload>(fileUploadFactory);

            // The can-execute predicates are re-evaluated only when RaiseCanExecuteChanged is
            // called, which RefreshCommands and a few handlers do after changing the state the
            // predicates read.
            SaveImage = new DelegateCommand(ExecuteSaveImage, CanExecuteSaveImage);
            CancelTransformations = new DelegateCommand(ExecuteCancelTransformations, CanExecuteCancelTransformations);
            // The argument is typed as object because the view supplies it. ExecuteTransformImage
            // ignores anything that is not a RotateFlipType.
            TransformImage = new DelegateCommand<object>(ExecuteTransformImage, CanExecuteTransformImage);
            CropImage = new DelegateCommand(ExecuteCropImage, CanExecuteCropImage);

            // No predicate is given, so closing the window is always allowed to publish its
            // interaction event.
            WindowClosedCommand = new DelegateCommand(WindowClosedCommandExecute);
            PreviousImageCommand = new DelegateCommand(PreviousImageCommandExecute, PreviousImageCommandCanExecute);
            NextImageCommand = new DelegateCommand(NextImageCommandExecute, NextImageCommandCanExecute);

            PrintCommand = new DelegateCommand(PrintExecute, PrintCanExecute);

            // These subscriptions receive events meant for any window, so every handler below
            // first matches the event's identifier against this instance before acting.
            EventManager.Subscribe<ImageUpdatedEvent>(OnImageUpdated);

            EventManager.Subscribe<ScannedImageWindowActivateEvent>(OnScannedImageWindowActivate);
            EventManager.Subscribe<ScannedImageCloseWindowEvent>(OnScannedImageCloseWindowEvent);
            EventManager.Subscribe<CurrentWorkflowChangingEvent>(OnCurrentWorkflowChangedEvent);
        }

        /// <summary>
        /// The key of the workflow being replaced is cast to Guid and treated as a window
        /// identifier. A window bound with a BindingGeneratedGuid equal to that key closes when its
        /// workflow is left. The cast requires the key to hold a Guid.
        /// </summary>
        private void OnCurrentWorkflowChangedEvent(CurrentWorkflowChangingEvent currentWorkflowChangingEvent)
        {
            if (currentWorkflowChangingEvent != null && currentWorkflowChangingEvent.OldWorkflow != null)
            {
                OnClose((Guid)currentWorkflowChangingEvent.OldWorkflow.Key);
            }
        }

        private void OnScannedImageWindowActivate(ScannedImageWindowActivateEvent scannedImageWindowActivateEvent)
        {
            // Guid.Empty names no window, so such events are ignored.
            if (scannedImageWindowActivateEvent.UniqueId != Guid.Empty)
            {
                // Window identity rule: with no BindingGeneratedGuid, the window is known by the
                // current item's UniqueId; with one, only BindingGeneratedGuid counts. Example:
                // BindingGeneratedGuid is G and the event carries G, so the window activates
                // whatever item it shows.
                if ((BindingGeneratedGuid == Guid.Empty && ImagesCollection != null && ImagesCollection[ImagesCollectionIndex] != null && ImagesCollection[ImagesCollectionIndex].UniqueId.Equals(scannedImageWindowActivateEvent.UniqueId)) ||
                (BindingGeneratedGuid != Guid.Empty && BindingGeneratedGuid == scannedImageWindowActivateEvent.UniqueId))
                {
                    // WindowActivated raises its change notification even when it is already true,
                    // so the view is told on every matching event.
                    WindowActivated = true;
                }
            }
        }

        private void OnScannedImageCloseWindowEvent(ScannedImageCloseWindowEvent scannedImageCloseWindowEvent)
        {
            OnClose(scannedImageCloseWindowEvent.UniqueId);
        }

        /// <summary>
        /// Uses the same identity rule as activation, with an extra check that the index is not -1
        /// after the collection has been cleared.
        /// </summary>
        private void OnClose(Guid uniqueId)
        {
            if (uniqueId != Guid.Empty)
            {
                if ((BindingGeneratedGuid == Guid.Empty && ImagesCollection != null && ImagesCollectionIndex != -1 && ImagesCollection[ImagesCollectionIndex] != null && ImagesCollection[ImagesCollectionIndex].UniqueId.Equals(uniqueId)) ||
                (BindingGeneratedGuid != Guid.Empty && BindingGeneratedGuid == uniqueId))
                {
                    // CloseWindow is raised through the dispatcher, so its subscribers run on the
                    // UI thread whichever thread published the event.
                    Dispatcher.LaunchInUiThread(() =>
                        {
                            CloseWindow?.Invoke();
                        });
                }
            }
        }

        /// <summary>
        /// Receives ImageUpdatedEvent from any instance, including the one FilelUpdated publishes
        /// after this window saves. Only an update for the currently shown item is applied.
        /// </summary>
        private void OnImageUpdated(ImageUpdatedEvent imageUpdatedEvent)
        {
            if (imageUpdatedEvent.FileGuid != Guid.Empty &&
                imageUpdatedEvent.ThumbnailData != null &&
                ImagesCollection != null && ImagesCollectionIndex != -1 && ImagesCollection[ImagesCollectionIndex] != null)
            {
                Guid fileInfoUniqueId = ImagesCollection[ImagesCollectionIndex].UniqueId;

                if (fileInfoUniqueId.Equals(imageUpdatedEvent.FileGuid))
                {
                    // The event's FileData is cast to MemoryStream. ToArray copies the whole
                    // buffer whatever its Position is.
                    CurrentImageStream = imageUpdatedEvent.FileData;
                    byte[] updatedData = ((MemoryStream)CurrentImageStream).ToArray();
                    CurrentImage = updatedData.GetBitmapImage();
                    // The saved bytes are written back into the collection item, so leaving this
                    // item and coming back shows the saved version without another fetch.
                    ImagesCollection[ImagesCollectionIndex].FileData.Data = updatedData;

                    // Clearing ImageChanged switches the view from DisplayChangedImage back to
                    // DisplayImage. Setting ModifiedImage to the same bitmap makes both panes
                    // match the saved image.
                    ImageChanged = false;

                    ModifiedImage = CurrentImage;

                    // These setters do not refresh commands themselves, so Save, Cancel and Print
                    // are re-evaluated here explicitly.
                    SaveImage.RaiseCanExecuteChanged();
                    CancelTransformations.RaiseCanExecuteChanged();
                    PrintCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Set on every RefreshScannedImageSelectionInternal call. The async loader always passes
        /// Guid.Empty, while navigation may pass a value that then identifies the window in place
        /// of the item's UniqueId.
        /// </summary>
        public Guid BindingGeneratedGuid { get; private set; }
        
        private BitmapImage _currentImage;

        public BitmapImage CurrentImage
        {
            get { return _currentImage; }
            set
            {
                _currentImage = value;
                RaisePropertyChanged(() => CurrentImage);
            }
        }

        /// <summary>
        /// Id of the item whose background read is in flight. DisplayFetchedImage ignores results
        /// for any other id, so a late reply after the user moved to another item is dropped.
        /// </summary>
        private Guid LoadingImageUniqueId { get; set; }

        /// <summary>
        /// The unedited bytes of the shown bitmap, or null for PDF content. Several methods cast it
        /// to MemoryStream, so it must hold one.
        /// </summary>
        public Stream CurrentImageStream { get; set; }

        private BitmapImage _modifiedImage;

        public BitmapImage ModifiedImage
        {
            get { return _modifiedImage; }
            set
            {
                _modifiedImage = value;
                RaisePropertyChanged(() => ModifiedImage);
            }
        }

        /// <summary>
        /// Working copy that rotations and crops replace. UpdateImage uploads this stream and
        /// derives the thumbnail from it.
        /// </summary>
        public MemoryStream ModifiedImageStream { get; set; }

        /// <summary>
        /// The raised properties have no backing fields of their own; they are computed from the
        /// flags and the collection, so every flag change calls this.
        /// </summary>
        private void UpdateImageDisplay()
        {
            RaisePropertyChanged(() => IsLoadingErrorDisplayed);
            RaisePropertyChanged(() => IsLoadingDisplayed);
            RaisePropertyChanged(() => DisplayImage);
            RaisePropertyChanged(() => DisplayChangedImage);
            RaisePropertyChanged(() => ImageIndexText);
        }

        private bool _imageChanged = false;

        /// <summary>
        /// Set only when a saved-back or unedited image differs from ModifiedImage. The equality
        /// guard skips redundant notifications. Only the derived properties are raised, not
        /// ImageChanged itself.
        /// </summary>
        public bool ImageChanged
        {
            get { return _imageChanged; }
            set
            {
                if (value.Equals(_imageChanged))
                {
                    return;
                }

                _imageChanged = value;

                UpdateImageDisplay();
            }
        }

        private bool _isLoadingErrorDisplayed;

        /// <summary>
        /// The loading-error event is raised only on the change to true. Clearing the flag just
        /// refreshes the derived display properties.
        /// </summary>
        public bool IsLoadingErrorDisplayed
        {
            get { return _isLoadingErrorDisplayed; }
            set
            {
                if (value.Equals(_isLoadingErrorDisplayed))
                {
                    return;
                }

                _isLoadingErrorDisplayed = value;

                if (_isLoadingErrorDisplayed)
                {
                    Raise(new Pharmacy.Presentation.Container.Event.Scan.ScannedImagesManagementViewModelEvent.ScannedImagesManagementViewModelLoadingErrorEvent(this, _isLoadingErrorDisplayed));
                }

                UpdateImageDisplay();
            }
        }

        private bool _isLoadingDisplayed;

        /// <summary>
        /// Besides notifying IsLoadingChangedEvent subscribers, it refreshes commands, because the
        /// Transform, Crop and Print predicates all require loading to be finished.
        /// </summary>
        public bool IsLoadingDisplayed
        {
            get { return _isLoadingDisplayed; }
            set
            {
                if (value.Equals(_isLoadingDisplayed))
                {
                    return;
                }

                _isLoadingDisplayed = value;

                IsLoadingChangedEvent?.Invoke(value);

                RefreshCommands();

                UpdateImageDisplay();
            }
        }

        /// <summary>
        /// DisplayImage and DisplayChangedImage are never both true. For example, not loading, no
        /// error and ImageChanged false shows the original; ImageChanged true shows the modified
        /// one. While loading or in error, both are false.
        /// </summary>
        public bool DisplayImage
        {
            get { return !_isLoadingDisplayed && !_isLoadingErrorDisplayed && !_imageChanged; }
        }

        public bool DisplayChangedImage
        {
            get { return !_isLoadingDisplayed && !_isLoadingErrorDisplayed && _imageChanged; }
        }

        /// <summary>
        /// Shows a one-based position. For example, index 0 in a collection of 3 passes 1 and 3 to
        /// the resource format string. It returns null while loading or when there is nothing to
        /// count.
        /// </summary>
        public string ImageIndexText
        {
            get
            {
                if (_isLoadingDisplayed || ImagesCollection == null || ImagesCollection.Count == 0)
                {
                    return null;
                }

                return string.Format(Resources.ScannedImagesManagementViewModel.ImagePositionText, ImagesCollectionIndex + 1, ImagesCollection.Count);
            }
        }

        /// <summary>
        /// True from ExecuteCropImage until UpdateImage or ExecuteCancelTransformations. While it
        /// is set, transform, crop and print are disabled.
        /// </summary>
        private bool _cropInProgress = false;

        public bool CropInProgress
        {
            get { return _cropInProgress; }
            set
            {
                if (value.Equals(_cropInProgress))
                {
                    return;
                }
                _cropInProgress = value;

                RaisePropertyChanged(() => CropInProgress);
            }
        }

        /// <summary>
        /// UpdateImage passes the Left, Top, Right and Bottom values, in that order, to the image
        /// processor's CropImage.
        /// </summary>
        private Thickness _cropThickness;

        public Thickness CropThickness
        {
            get
            {
                return _cropThickness;
            }
            set
            {
                if (value.Equals(_cropThickness))
                {
                    return;
                }
                _cropThickness = value;
                RaisePropertyChanged(() => CropThickness);
            }
        }

        private bool _windowActivated;

        public bool WindowActivated
        {
            get { return _windowActivated; }
            set
            {
                _windowActivated = value;
                RaisePropertyChanged(() => WindowActivated);
            }
        }

        /// <summary>
        /// LoadImageFromCollection sets ContentIsPdf together with ContentIsImage for each item;
        /// ClearImageCollection puts the view back in image mode.
        /// </summary>
        private bool _contentIsPdf = false;

        public bool ContentIsPdf
        {
            get { return _contentIsPdf; }
            set
            {
                _contentIsPdf = value;
                RaisePropertyChanged(() => ContentIsPdf);
            }
        }

        private bool _contentIsImage = false;

        public bool ContentIsImage
        {
            get { return _contentIsImage; }
            set
            {
                _contentIsImage = value;
                RaisePropertyChanged(() => ContentIsImage);
            }
        }

        private string _numberOfSelectedImages;

        public string NumberOfSelectedImages
        {
            get
            {
                return _numberOfSelectedImages;
            }

            set
            {
                _numberOfSelectedImages = value;
                RaisePropertyChanged(() => NumberOfSelectedImages);
            }
        }

        /// <summary>
        /// False for items whose UniqueId is Guid.Empty. These are the same items
        /// LoadImageFromCollection shows without fetching and PrintExecute sends to
        /// PrintCurrentImage.
        /// </summary>
        public bool IsSaveImageVisible
        {
            get 
            {
                return ImagesCollection != null && ImagesCollection[ImagesCollectionIndex].UniqueId != Guid.Empty;
            }
        }

        /// <summary>
        /// Needs at least two items, which happens only when a refresh kept the whole selection
        /// (keepAllImage true).
        /// </summary>
        public bool IsPreviousNextImageVisible
        {
            get
            {
                return ImagesCollection != null && ImagesCollection.Count > 1;
            }
        }

        private PdfDocumentSource _currentPdfDocument;

        /// <summary>
        /// The reference-equality guard avoids re-raising the notification when the same document
        /// source is assigned again.
        /// </summary>
        public PdfDocumentSource CurrentPdfDocument
        {
            get { return _currentPdfDocument; }
            set
            {
                if (_currentPdfDocument == value)
                    return;
                _currentPdfDocument = value;
                RaisePropertyChanged(() => CurrentPdfDocument);
            }
        }

        /// <summary>
        /// Comes from the CanModifyImage navigation parameter, defaults to true when it is absent,
        /// and is forced to true by the async loader.
        /// </summary>
        private bool _canModifyImage = false;

        public bool CanModifyImage
        {
            get { return _canModifyImage; }
            set
            {
                _canModifyImage = value;
                RaisePropertyChanged(() => CanModifyImage);
            }
        }

        /// <summary>
        /// Gate for the unsupported-document popup in OnPdfDocumentException. While it is false,
        /// such document exceptions are ignored.
        /// </summary>
        public bool PdfExceptionHandling { get; set; }

        /// <summary>
        /// Called during navigation when the TopMost parameter is true.
        /// </summary>
        private void ActivateTopmostMode()
        {
            ActivateTopmostModeEvent?.Invoke();
        }


        /// <summary>
        /// The field is per instance, so a refresh supersedes only a refresh still pending in the
        /// same window.
        /// </summary>
        private Guid GenerateNewSessionGuid()
        {
            lock (SessionGuidLock)
            {
                GuidSession = Guid.NewGuid();
                return GuidSession;
            }
        }

        /// <summary>
        /// Because the method is async void, callers cannot await it. Failures of imagesFunc are
        /// caught here and turned into the error display instead.
        /// </summary>
        public async void RefreshScannedImageSelection(Func<Task<FileInfoDataContract[]>> imagesFunc)
        {
            // ClearImageCollection leaves IsLoadingDisplayed false, so the next line turns it back
            // on and the loader shows during the fetch.
            ClearImageCollection();
            IsLoadingDisplayed = true;
            IsLoadingErrorDisplayed = false;
            CanModifyImage = true;
            ImagesCollection = null;

            NumberOfSelectedImages = string.Empty;

            // The stamp is taken before the await, so any refresh started during the wait
            // overwrites GuidSession and makes this one stale.
            Guid sessionGuid = GenerateNewSessionGuid();

            FileInfoDataContract[] fileInfoDataContract;
            try
            {
                fileInfoDataContract = await imagesFunc.Invoke();
            }
            catch
            {
                // A failed stale load stays silent, so it cannot overwrite the state of the newer
                // load that replaced it.
                if (sessionGuid == GuidSession)
                {
                    IsLoadingDisplayed = false;
                    IsLoadingErrorDisplayed = true;
                }
                return;
            }
            // Each call stamps a new session before awaiting, and the session field is read back
            // after it. If another refresh of this window started while this one was waiting, its
            // results are dropped, so only the latest selection reaches the view.
            if (sessionGuid != GuidSession) { return; }

            // Null entries are removed, then items are ordered by Index and then by CreationDate.
            // Example: Index 2, then Index 1 dated later, then Index 1 dated earlier ends up as
            // earlier-1, later-1, 2. A null array passes through and clears the view.
            if (fileInfoDataContract != null)
            {
                fileInfoDataContract = fileInfoDataContract
                    .Where(i => i != null)
                    .OrderBy(i => i.Index)
                    .ThenBy(i => i.CreationDate)
                    .ToArray();
            }

            // The async path always keeps every item and uses no binding id, so the window is
            // identified by the current item's own UniqueId.
            RefreshScannedImageSelectionInternal(fileInfoDataContract == null ? null : fileInfoDataContract.ToList(), true, Guid.Empty);
        }

        /// <summary>
        /// Navigation overload: stores the modify permission, then unwraps each Helpers.FileInfo to
        /// its data contract before the shared refresh.
        /// </summary>
        public void RefreshScannedImageSelection(List<Helpers.FileInfo> images, bool keepAllImage, Guid bindingGeneratedGuid, bool canModifyImage = true)
        {
            CanModifyImage = canModifyImage;

            RefreshScannedImageSelectionInternal(images == null ? null : images.Select(i => i.FileInfoDataContract).ToList(), keepAllImage, bindingGeneratedGuid);
        }

        /// <summary>
        /// Shared refresh: a null or empty list clears the view. Several items are kept only when
        /// keepAllImage is set; otherwise only the first one is kept. The first kept item is then
        /// loaded.
        /// </summary>
        private void RefreshScannedImageSelectionInternal(List<FileInfoDataContract> images, bool keepAllImage, Guid bindingGeneratedGuid)
        {
            // Assigned before the empty check, so even an empty selection replaces the previous
            // window identity.
            BindingGeneratedGuid = bindingGeneratedGuid;
            if (images == null || !images.Any())
            {
                ImagesCollection = null;
                NumberOfSelectedImages = string.Empty;
            }
            else
            {
                //Keep all images if there are more than one and it is requested
                if (images.Count > 1 && keepAllImage)
                {
                    ImagesCollection = new ObservableCollection<FileInfoDataContract>(images);
                }
                else
                {
                    //Otherwise, keep only the first one
                    ImagesCollection = new ObservableCollection<FileInfoDataContract>();
                    ImagesCollection.Add(images.First());
                }

                NumberOfSelectedImages = string.Empty;
            }

            // ClearImageCollection also sets the index to -1, which the guards in OnClose,
            // OnImageUpdated and LoadImage test for.
            if (ImagesCollection == null)
            {
                ClearImageCollection();
                return;
            }

            if (ImagesCollection != null)
            {
                // Index 0 must be valid before LoadImageFromCollection, which indexes the
                // collection without checking.
                ImagesCollectionIndex = 0;
                LoadImageFromCollection();
            }
        }

        /// <summary>
        /// Null data gives a null stream. Otherwise the validator may produce a replacement stream
        /// with corrected cross-reference data; in that case the first stream is disposed and the
        /// replacement returned, and if not, the first stream is returned as is.
        /// </summary>
        private Stream GetPdfStream(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            var pdfStream = new MemoryStream(data);

            Stream repairedPdfStream = null;
            if (CrossReferencesValidator.TryHandleInvalidCrossReferenceStartIndex(pdfStream, out repairedPdfStream))
            {
                pdfStream.Dispose();
                return repairedPdfStream;
            }

            return pdfStream;
        }

        /// <summary>
        /// Two paths. If the item has Guid.Empty as id or already holds bytes, it is shown at once.
        /// Otherwise ReadImageData fetches it, and LoadImage stores the bytes and calls back here,
        /// where the first branch then applies. A Guid.Empty item with no FileData throws inside
        /// the try and ends in the error display.
        /// </summary>
        private void LoadImageFromCollection()
        {
            if (ImagesCollection[ImagesCollectionIndex].UniqueId == Guid.Empty ||
                (ImagesCollection[ImagesCollectionIndex].FileData != null && ImagesCollection[ImagesCollectionIndex].FileData.Data != null))
            {
                try
                {
                    // Only FileType.Document is opened as a PDF; every other type is decoded as a
                    // bitmap.
                    if (ImagesCollection[ImagesCollectionIndex].Type == FileType.Document)
                    {
                        // The exception handler is attached right after the source is created.
                        CurrentPdfDocument = new PdfDocumentSource(GetPdfStream(ImagesCollection[ImagesCollectionIndex].FileData.Data));
                        CurrentPdfDocument.OnException += OnPdfDocumentException;
                        ContentIsPdf = true;
                        ContentIsImage = false;
                        // All bitmap state is cleared for a PDF. With CurrentImage null, transform
                        // and crop stay disabled, and printing relies on CurrentPdfDocument.
                        CurrentImageStream = null;
                        CurrentImage = null;
                        ImageChanged = false;
                        CropInProgress = false;
                        ModifiedImage = null;
                        ModifiedImageStream = null;
                        Raise(new Pharmacy.Presentation.Container.Event.Scan.ScannedImagesManagementViewModelEvent.ScannedImagesManagementViewModelLoadedEvent(this, true));
                        IsLoadingErrorDisplayed = false;
                    }
                    else
                    {
                        CurrentPdfDocument = null;
                        ContentIsPdf = false;
                        ContentIsImage = true;
                        CurrentImageStream = new MemoryStream(ImagesCollection[ImagesCollectionIndex].FileData.Data);
                        if (CurrentImageStream != null)
                        {
                            // CurrentImage and ModifiedImage are decoded separately, so they are
                            // distinct BitmapImage objects.
                            CurrentImage = ((MemoryStream)CurrentImageStream).ToArray().GetBitmapImage();
                            ImageChanged = false;
                            CropInProgress = false;
                            ModifiedImage = ((MemoryStream)CurrentImageStream).ToArray().GetBitmapImage();
                            // The new stream is filled from the freshly created CurrentImageStream
                            // and rewound, so the next edit reads it from the start.
                            ModifiedImageStream = new MemoryStream();
                            CurrentImageStream.CopyTo(ModifiedImageStream);
                            ModifiedImageStream.Position = 0;

                            Raise(new Pharmacy.Presentation.Container.Event.Scan.ScannedImagesManagementViewModelEvent.ScannedImagesManagementViewModelLoadedEvent(this, true));
                            IsLoadingErrorDisplayed = false;
                        }
                        else
                        {
                            IsLoadingErrorDisplayed = true;
                        }
                    }
                }
                catch
                {
                    // Any failure while building the document source or decoding the bitmap leaves
                    // no partial image and shows the error.
                    ClearCurrentImage();
                    IsLoadingErrorDisplayed = true;
                }
                finally
                {
                    // Runs on success and failure alike, so the loader is always hidden and the
                    // command states match the outcome.
                    IsLoadingDisplayed = false;
                    RefreshCommands();
                    UpdateImageDisplay();
                }
            }
            else
            {
                ReadImageData(ImagesCollection[ImagesCollectionIndex]);
            }
        }

        /// <summary>
        /// Reacts only when the document reports an exception whose message contains "not
        /// supported", compared case-insensitively, and only while PdfExceptionHandling is on.
        /// </summary>
        private void OnPdfDocumentException(object sender, OnExceptionEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e?.Exception?.Message) ||
                !e.Exception.Message.Contains("not supported", StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            if (!PdfExceptionHandling)
            {
                return;
            }

            // The popup and the save dialog are UI work, so the rest runs through the dispatcher.
            Dispatcher.LaunchInUiThread(() =>
            {
                if (ImagesCollection == null)
                {
                    return;
                }

                // ElementAtOrDefault returns null for an out-of-range index, including -1, so a
                // collection cleared meanwhile does not throw.
                FileInfoDataContract fileInfo = ImagesCollection.ElementAtOrDefault(ImagesCollectionIndex);

                if (fileInfo == null)
                {
                    return;
                }

                if (fileInfo.FileData?.Data != null)
                {
                    EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventShowMessage()
                    {
                        Show = true,
                        SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                        AdditionalData = new ShowMessageAdditionalData()
                        {
                            Title = ViewModels.Resources.ScannedImagesManagementViewModel.UnsupportedDocumentPopupTitle,
                            Content = ViewModels.Resources.ScannedImagesManagementViewModel.UnsupportedDocumentPopupContent,
                            YesCommandVisible = true,
                            NoCommandVisible = true,
                        },
                        ResponseCallback = (response) =>
                        {
                            // Yes opens a save dialog, and No closes the window without saving. A
                            // response with neither flag set leaves the window open.
                            if (response?.YesCommandSelected == true)
                            {
                                using (System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog())
                                {
                                    saveFileDialog.Title = ViewModels.Resources.ScannedImagesManagementViewModel.ExportPdfDocumentDialogTitle;
                                    saveFileDialog.Filter = "Pdf Files|*.pdf";
                                    saveFileDialog.FilterIndex = 0;
                                    // The dialog proposes the item's Name as the file name.
                                    saveFileDialog.FileName = fileInfo.Name;

                                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        // FileMode.Create overwrites an existing file of the same
                                        // name with the raw document bytes.
                                        using (System.IO.FileStream fs = new System.IO.FileStream(saveFileDialog.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                        {
                                            fs.Write(fileInfo.FileData.Data, 0, fileInfo.FileData.Data.Length);
                                        }
                                    }

                                    // Published after the dialog closes, whether the user saved or
                                    // cancelled. Every instance's OnScannedImageCloseWindowEvent
                                    // receives it, but only windows identified by this item's
                                    // UniqueId match.
                                    EventManager.Publish(new ScannedImageCloseWindowEvent()
                                    {
                                        UniqueId = fileInfo.UniqueId
                                    });
                                }
                            }
                            else if (response?.NoCommandSelected == true)
                            {
                                EventManager.Publish(new ScannedImageCloseWindowEvent()
                                {
                                    UniqueId = fileInfo.UniqueId
                                });
                            }
                        },
                    });
                }
            });
        }

        /// <summary>
        /// Starts a background read for one item. The loader shows until DisplayFetchedImage's
        /// finally clears it, or until OnFetchImageException does.
        /// </summary>
        private void ReadImageData(FileInfoDataContract fileInfoDataContract)
        {
            IsLoadingDisplayed = true;
            IsLoadingErrorDisplayed = false;
            // Recorded before the task starts, so the completion handler can tell whether the
            // result still belongs to the item being loaded.
            LoadingImageUniqueId = fileInfoDataContract.UniqueId;

            ReadFileDataParam getScannedImageParam = new Pharmacy.Presentation.Module.Scan.Controllers.Params.ReadFileDataParam();

            getScannedImageParam.FileInfo = new Helpers.FileInfo();
            getScannedImageParam.FileInfo.FileInfoDataContract = fileInfoDataContract;

            getScannedImageParam.ReadFileDataMessageContract = new ReadFileDataMessageContract();
            getScannedImageParam.ReadFileDataMessageContract.UniqueId = fileInfoDataContract.UniqueId;

            // The controller's ReadFileData runs on the task; failures go to OnFetchImageException
            // and completion goes to DisplayFetchedImage.
            TaskManager.StartNew(
                readParameters => FileServiceController.ReadFileData(readParameters.Data),
                new TaskParameter<ReadFileDataParam>(getScannedImageParam),
                onExceptionCallback: OnFetchImageException,
                onCompleteCallback: DisplayFetchedImage
            );
        }

        /// <summary>
        /// Shows the error and hides the loader. The image shown before is not cleared here.
        /// </summary>
        private void OnFetchImageException(Exception result)
        {
            IsLoadingErrorDisplayed = true;
            IsLoadingDisplayed = false;
        }

        private void DisplayFetchedImage(Task result)
        {
            Dispatcher.LaunchInUiThread(() =>
            {
                try
                {
                    // A task of any other type, or a null result, is treated as a failed read.
                    Task<ReadFileDataResult> readFileDataResultTask = result as Task<ReadFileDataResult>;

                    if (readFileDataResultTask == null || readFileDataResultTask.Result == null)
                    {
                        IsLoadingErrorDisplayed = true;
                        return;
                    }

                    // A result for an item other than the one last requested is dropped, but the
                    // finally below still hides the loader.
                    if (LoadingImageUniqueId == readFileDataResultTask.Result.FileInfoUniqueId)
                    {
                        LoadImage(readFileDataResultTask.Result);
                    }
                }
                finally
                {
                    IsLoadingDisplayed = false;
                }
            });
        }

        /// <summary>
        /// Drops both streams and both bitmaps. The collection, the index and CurrentPdfDocument
        /// are left as they are.
        /// </summary>
        private void ClearCurrentImage()
        {
            CurrentImageStream = null;
            CurrentImage = null;
            ModifiedImageStream = null;
            ModifiedImage = null;

            CropInProgress = false;
            ImageChanged = false;
            UpdateImageDisplay();
            RefreshCommands();
        }

        /// <summary>
        /// Full reset: it clears the image, both flags, the collection and the index. It puts the
        /// view back in image mode and asks the view to reset its zoom.
        /// </summary>
        private void ClearImageCollection()
        {
            ClearCurrentImage();
            IsLoadingDisplayed = false;
            IsLoadingErrorDisplayed = false;
            ImagesCollection = null;
            ImagesCollectionIndex = -1;
            ContentIsImage = true;
            ContentIsPdf = false;

            ResetZoomBorder?.Invoke();

            UpdateImageDisplay();
            RefreshCommands();
        }

        /// <summary>
        /// Stores fetched bytes into the current item, then re-renders. It returns without changes
        /// if the collection is gone, the index is out of range, the user moved to another item, or
        /// the response reports FileStatus.Error.
        /// </summary>
        private void LoadImage(ReadFileDataResult readFileDataResult)
        {
            int lastArrayElementIdexRead = ImagesCollectionIndex;

            if (ImagesCollection == null || lastArrayElementIdexRead == -1 ||
                ImagesCollectionIndex >= ImagesCollection.Count)
            {
                return;
            }

            FileInfoDataContract fileInfoDataContract = ImagesCollection[ImagesCollectionIndex];

            if (fileInfoDataContract == null || fileInfoDataContract.UniqueId != readFileDataResult.FileInfoUniqueId)
            {
                return;
            }

            if (readFileDataResult?.ReadFileDataMessageContractResponse?.FileTransfertInfoDataContract != null &&
                readFileDataResult.ReadFileDataMessageContractResponse.FileTransfertInfoDataContract.Status == FileStatus.Error)
            {
                return;
            }

            // FileData is created when missing so its Data can take the fetched bytes.
            if (fileInfoDataContract.FileData == null)
            {
                fileInfoDataContract.FileData = new FileDataContract();
            }

            // The helper turns the response into a stream, which is cast to MemoryStream and
            // copied with ToArray.
            Stream summaryMemoryStream = FileImageHelper.LoadImageDetailStream(readFileDataResult.ReadFileDataMessageContractResponse);

            if (summaryMemoryStream != null)
            {
                fileInfoDataContract.FileData.Data = ((MemoryStream)summaryMemoryStream).ToArray();
            }

            // The item now holds bytes, so LoadImageFromCollection takes its synchronous branch.
            LoadImageFromCollection();
        }

        public DelegateCommand SaveImage { get; private set; }

        /// <summary>
        /// Saves edits to the current item. Raising the enabled-changed event with true is the
        /// counterpart of the false raised when an edit or crop starts.
        /// </summary>
        protected void ExecuteSaveImage()
        {
            UpdateImage(ImagesCollection[ImagesCollectionIndex]);
            Raise(new Pharmacy.Presentation.Container.Event.Scan.ScannedImagesManagementViewModelEvent.ScannedImagesManagementViewModelEnabledChangedEvent(this, true));
            RefreshCommands();
        }

        /// <summary>
        /// Save is enabled by unsaved rotations or by a crop waiting for its margins.
        /// </summary>
        protected bool CanExecuteSaveImage()
        {
            return ImageChanged || CropInProgress;
        }

        public DelegateCommand CancelTransformations { get; private set; }

        /// <summary>
        /// This clears the flags and resets the modified stream and image to the unmodified image,
        /// so DisplayImage shows the unmodified image.
        /// </summary>
        protected void ExecuteCancelTransformations()
        {
            // The flags are cleared first, so DisplayImage becomes true even for PDF content,
            // which has no stream to reset.
            ImageChanged = false;
            CropInProgress = false;

            if (CurrentImageStream != null)
            {
                // ToArray makes a new array, so later edits to ModifiedImageStream never share
                // CurrentImageStream's buffer.
                ModifiedImageStream = new MemoryStream(((MemoryStream)CurrentImageStream).ToArray());
                ModifiedImageStream.Position = 0;
                // ModifiedImage refers to the same BitmapImage object as CurrentImage until the
                // next edit replaces it.
                ModifiedImage = CurrentImage;
            }

            Raise(new Pharmacy.Presentation.Container.Event.Scan.ScannedImagesManagementViewModelEvent.ScannedImagesManagementViewModelEnabledChangedEvent(this, true));

            RefreshCommands();
        }

        protected bool CanExecuteCancelTransformations()
        {
            return ImageChanged || CropInProgress;
        }

        public DelegateCommand<object> TransformImage { get; private set; }

        private void ExecuteTransformImage(object argument)
        {
            if (!(argument is RotateFlipType))
            {
                return;
            }
            // Successive transforms build on each other. For example, two Rotate90FlipNone calls
            // show the image rotated by 180 degrees from CurrentImage, because the second call
            // reads the first result.
            RotateFlipType rotateFlipType = (RotateFlipType)argument;

            using (MemoryStream ms = new MemoryStream())
            {
                //Load the stream from the original bitmap
                Stream streamToProcess = CurrentImageStream; 
                
                //If bitmap was already changed, use it as the original
                if (ImageChanged)
                {
                    // A separate copy of the modified stream is handed to the processor. The
                    // stream is rewound first so CopyTo reads all of it.
                    streamToProcess = new MemoryStream();
                    ModifiedImageStream.Position = 0;
                    ModifiedImageStream.CopyTo(streamToProcess);

                }

                // When RotateFlip returns false, the modified image and the flags are left as they
                // were.
                if (_imageProcessor.Value.RotateFlip(rotateFlipType, streamToProcess, ms))
                {
                    // The output stream ms is disposed when the using block ends, so its bytes are
                    // copied into a new ModifiedImageStream first.
                    ModifiedImageStream = new MemoryStream();
                    ms.Position = 0;
                    ms.CopyTo(ModifiedImageStream);

                    ModifiedImage = ms.ToArray().GetBitmapImage();

                    ImageChanged = true;

                    // Raised with false while unsaved edits exist; Save and Cancel raise it with
                    // true again.
                    Raise(new Pharmacy.Presentation.Container.Event.Scan.ScannedImagesManagementViewModelEvent.ScannedImagesManagementViewModelEnabledChangedEvent(this, false));
                }
            }

            RefreshCommands();
        }

        /// <summary>
        /// CurrentImage is null for PDF content, so transforms are available only for bitmaps, and
        /// not during a crop, while loading, or in error.
        /// </summary>
        private bool CanExecuteTransformImage(object arg)
        {
            return !CropInProgress && !IsLoadingDisplayed && !IsLoadingErrorDisplayed && CurrentImage != null;
        }

        public DelegateCommand CropImage { get; private set; }

        /// <summary>
        /// Only enters crop mode. The crop itself is applied when Save calls UpdateImage with the
        /// current CropThickness.
        /// </summary>
        protected void ExecuteCropImage()
        {
            CropInProgress = true;

            Raise(new Pharmacy.Presentation.Container.Event.Scan.ScannedImagesManagementViewModelEvent.ScannedImagesManagementViewModelEnabledChangedEvent(this, false));
            RefreshCommands();
        }

        protected bool CanExecuteCropImage()
        {
            return !CropInProgress && !IsLoadingDisplayed && !IsLoadingErrorDisplayed && CurrentImage != null;
        }

        public DelegateCommand WindowClosedCommand { get; private set; }

        private void WindowClosedCommandExecute()
        {
            // The window's identity follows the same rule as OnClose: BindingGeneratedGuid when it
            // is set, otherwise the current item's UniqueId.
            if (BindingGeneratedGuid != Guid.Empty || (ImagesCollection != null && ImagesCollection.Count > ImagesCollectionIndex))
            {
                EventManager.Publish(new ScannedImageWindowInteractionEvent()
                {
                    UniqueId = BindingGeneratedGuid != Guid.Empty ? BindingGeneratedGuid : ImagesCollection[ImagesCollectionIndex].UniqueId,
                });
            }
        }

        public DelegateCommand PreviousImageCommand { get; private set; }

        private bool PreviousImageCommandCanExecute()
        {
            return ImagesCollection != null && ImagesCollectionIndex > 0;
        }

        /// <summary>
        /// The index check repeats the can-execute rule because the command can be invoked
        /// directly. Loading the neighbour rebuilds ModifiedImage from stored bytes, so unsaved
        /// edits are dropped.
        /// </summary>
        private void PreviousImageCommandExecute()
        {
            if (ImagesCollectionIndex > 0)
            {
                ImagesCollectionIndex--;
                LoadImageFromCollection();
            }
        }

        public DelegateCommand NextImageCommand { get; private set; }

        private bool NextImageCommandCanExecute()
        {
            // Example: with 3 items, Next is enabled at indices 0 and 1 and disabled at index 2.
            return ImagesCollection != null && ImagesCollectionIndex < ImagesCollection.Count - 1;
        }

        private void NextImageCommandExecute()
        {
            if (ImagesCollectionIndex < ImagesCollection.Count - 1)
            {
                ImagesCollectionIndex++;
                LoadImageFromCollection();
            }
        }

        public DelegateCommand PrintCommand { get; private set; }

        /// <summary>
        /// With a Prescription master workflow and a current item that has a real UniqueId, the
        /// workflow printing proxy is used. Every other case prints the loaded bytes directly.
        /// </summary>
        protected void PrintExecute()
        {
            // This print method should only be enabled for a Drug Prescription
            if (WorkflowClientController.CurrentMasterWorkflowDataContext != null
                && WorkflowClientController.CurrentMasterWorkflowDataContext.WorkflowType == WorkflowType.Prescription
                && ImagesCollection != null && ImagesCollection.Any() && ImagesCollection[ImagesCollectionIndex] != null && ImagesCollection[ImagesCollectionIndex].UniqueId != Guid.Empty)
            {
                PrintImage(ImagesCollection[ImagesCollectionIndex]);
            }
            else
            {
                PrintCurrentImage();
            }
        }

        /// <summary>
        /// Printing needs either a decoded bitmap or a document source, and no pending crop,
        /// loading or error.
        /// </summary>
        protected bool PrintCanExecute()
        {
            return !CropInProgress && !IsLoadingDisplayed && !IsLoadingErrorDisplayed && (CurrentImage != null || CurrentPdfDocument != null);
        }

        public bool PrintCurrentImage()
        {
            // Returns false instead of printing while loading, in error, or with nothing selected;
            // the caller can tell from this whether a print was sent.
            if (_isLoadingDisplayed || _isLoadingErrorDisplayed || ImagesCollection == null || ImagesCollection.Count == 0)
            {
                return false;
            }
            else if (CurrentImage != null)
            {
               // Prints the stored item bytes, not ModifiedImageStream, so unsaved rotations are
               // not printed. Width and Height are truncated to int; for example, 850.7 becomes
               // 850.
               PrintingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(
                  new PrintingImageParamDataContract()
                  {
                    TemplateType = PrintingTemplateType.ScannedImage,
                    Patient = null,
                    NumberOfCopies = 1,
                    ImageWidth = (int)CurrentImage.Width,
                    ImageHeight = (int)CurrentImage.Height,
                    ImageByte = ImagesCollection[ImagesCollectionIndex].FileData.Data
                  }, false, true);

                return true;
            }
            else if (CurrentPdfDocument != null)
            {
               // The history description pairs the "ScannedImage" resource string in the English
               // and French cultures.
               PrintingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(
                  new PrintingPdfParamDataContract()
                  {
                    TemplateType = PrintingTemplateType.Pdf,
                    EventHistoryDescription = new StringDataContract(PrintingTemplateTypeExtraDescription.ResourceManager.GetString("ScannedImage", StringDataContract.EnglishCultureInfo), PrintingTemplateTypeExtraDescription.ResourceManager.GetString("ScannedImage", StringDataContract.FrenchCultureInfo)),
                    Patient = null,
                    NumberOfCopies = 1,
                    PdfByte = ImagesCollection[ImagesCollectionIndex].FileData.Data
                  }, false, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Also raises the two visibility properties, because both depend on the collection that
        /// refreshes replace.
        /// </summary>
        private void RefreshCommands()
        {
            SaveImage.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsSaveImageVisible);
            RaisePropertyChanged(() => IsPreviousNextImageVisible);

            CancelTransformations.RaiseCanExecuteChanged();
            TransformImage.RaiseCanExecuteChanged();
            CropImage.RaiseCanExecuteChanged();
            PreviousImageCommand.RaiseCanExecuteChanged();
            NextImageCommand.RaiseCanExecuteChanged();
            PrintCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A pending crop is applied to ModifiedImageStream, so it includes earlier rotations. The
        /// result is then sent with a thumbnail taken from the same stream, and FilelUpdated is
        /// called back. ImageChanged stays true until OnImageUpdated receives the saved data.
        /// </summary>
        public void UpdateImage(FileInfoDataContract fileInfoDataContract)
        {
            if (CropInProgress)
            {
                // The thickness values are passed as the left, top, right and bottom margins to
                // remove.
                Stream resultStream = _imageProcessor.Value.CropImage(ModifiedImageStream, CropThickness.Left, CropThickness.Top, CropThickness.Right, CropThickness.Bottom);
                // The processor's result is rewound before copying, and the new stream is rewound
                // afterwards for the upload.
                resultStream.Position = 0;
                ModifiedImageStream = new MemoryStream();
                resultStream.CopyTo(ModifiedImageStream);
                ModifiedImageStream.Position = 0;

                ModifiedImage = ModifiedImageStream.ToArray().GetBitmapImage();
                ModifiedImageStream.Position = 0;

                ImageChanged = true;
            }

            FileManagementController.UpdateImageData(new UpdateFileDataParam()
            {
                FileGuid = fileInfoDataContract.UniqueId,
                FileData = ModifiedImageStream,
                ThumbnailData = _imageProcessor.Value.GetThumbnail(ModifiedImageStream)
            },
            FilelUpdated);

            // Crop mode ends as soon as the update is sent, without waiting for its result.
            CropInProgress = false;

            RefreshCommands();
        }

        /// <summary>
        /// Publishes the saved data only when the save succeeded and the result carries both an id
        /// and a thumbnail. On failure the edits stay marked as unsaved.
        /// </summary>
        private void FilelUpdated(UpdateFileDataResult dataResult)
        {
            if (dataResult.SaveFileDataMessageContractResponse.Success)
            {
                if (dataResult.FileGuid != Guid.Empty &&
                    dataResult.ThumbnailData != null)
                {
                    ImageUpdatedEvent imageUpdatedEvent = new ImageUpdatedEvent
                    {
                        EventSourceIdentifier = this,
                        FileGuid = dataResult.FileGuid,
                        ThumbnailData = dataResult.ThumbnailData,
                        FileData = dataResult.FileData
                    };

                    EventManager.Publish(imageUpdatedEvent);
                }
            }
        }

        /// <summary>
        /// Uploads every item one after another, on the calling thread. It collects the thumbnail
        /// ids that the responses return and returns null when there is no collection.
        /// </summary>
        public List<Guid> UploadImagesCollection()
        {
            if (ImagesCollection == null || ImagesCollection.Count == 0)
            {
                return null;
            }

            List<Guid> newGuidsList = new List<Guid>();

            foreach (var image in ImagesCollection)
            {
                // The name is split for the upload. For example, "scan.png" gives Extension ".png"
                // and Name "scan". Each item is stamped with the current UTC time.
                FileUploadMessageContractResponse response = FileUpload.UploadImage(new PartialFileInfo()
                {
                    CreationTime = DateTime.UtcNow,
                    Extension = Path.GetExtension(image.Name),
                    Name = Path.GetFileNameWithoutExtension(image.Name)
                }, image.FileData.Data);

                // Responses that are null or have no thumbnail id add nothing, so the list can be
                // shorter than the collection.
                if (response != null && response.ThumbnailGuid.HasValue)
                {
                    newGuidsList.Add(response.ThumbnailGuid.Value);
                }
            }

            return newGuidsList;
        }

        /// <summary>
        /// Raises one upload-finished event per result, carrying its success and file name.
        /// </summary>
        private void FilesUploaded(UploadFileResult[] uploadFileResults)
        {
            RefreshCommands();

            foreach (UploadFileResult uploadFileResult in uploadFileResults)
            {
                Raise(new Pharmacy.Presentation.Container.Event.Scan.ScannedImagesManagementViewModelEvent.ScannedImagesManagementViewModelUploadFinishedEvent(this, true, uploadFileResult.Success, uploadFileResult.FileName));
            }
        }

        public void ImportNewFiles(List<FileInfoDataContract> fileInfoes)
        {
            // Each item's bytes are wrapped in a new MemoryStream and handed to the controller,
            // which reports back through FilesUploaded.
            UploadFileParam[] uploadFileParams = fileInfoes.Select(i => new UploadFileParam()
            {
                FileInfoDataContract = i,
                FileData = new MemoryStream(i.FileData.Data)
            }).ToArray();

            FileManagementController.UploadFiles(uploadFileParams, FilesUploaded);
        }

        /// <summary>
        /// The controller reports back through ImageDeleted.
        /// </summary>
        public void DeleteImage(FileInfoDataContract fileInfoDataContract)
        {
            FileManagementController.DeleteImage(new DeleteFileParam()
            {
                FileInfoDataContract = fileInfoDataContract
            },
            ImageDeleted);
        }

        /// <summary>
        /// The bitmap path sends only the file's UniqueId and size, while the PDF path sends the
        /// bytes. Both need a current master workflow context, which PrintExecute checks. With
        /// neither content loaded, nothing is printed.
        /// </summary>
        public void PrintImage(FileInfoDataContract fileInfoDataContract)
        {
            if (CurrentImage != null)
            {
                _printingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                  new PrintingParamDataContract()
                  {
                    TemplateType = PrintingTemplateType.ScannedImage,
                    Patient = null,
                    NumberOfCopies = 1,
                    ImageWidth = (int)CurrentImage.Width,
                    ImageHeight = (int)CurrentImage.Height,
                    ImageFileUniqueId = fileInfoDataContract.UniqueId
                  }, false, true);
            }
            else if (CurrentPdfDocument != null)
            {
                _printingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
               new PrintingPdfParamDataContract()
               {
                 TemplateType = PrintingTemplateType.Pdf,
                 EventHistoryDescription = new StringDataContract(PrintingTemplateTypeExtraDescription.ResourceManager.GetString("ScannedImage", StringDataContract.EnglishCultureInfo), PrintingTemplateTypeExtraDescription.ResourceManager.GetString("ScannedImage", StringDataContract.FrenchCultureInfo)),
                 Patient = null,
                 NumberOfCopies = 1,
                 PdfByte = fileInfoDataContract.FileData.Data
               }, false, true);
            }
        }

        /// <summary>
        /// On success the deletion is announced and both bitmaps are cleared. The collection and
        /// the index are not changed.
        /// </summary>
        private void ImageDeleted(DeleteFileResult result)
        {
            if (result.Success)
            {
                EventManager.Publish(new ImageDeletedEvent() { DeletedFileInfoDataContract = result.DeletedFileInfoDataContract });
                CurrentImage = null;
                ModifiedImage = null;
                RefreshCommands();
            }
        }

        /// <summary>
        /// Optional parameters are cast directly, so a value of the wrong type throws.
        /// SelectionChanged uses as, so a wrong type yields null and clears the view.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            bool result = false;

            switch (requestType)
            {
                case NavigationRequestType.RequestNavigateTo:
                    if (parameterCollection.ContainsKey("TopMost") && (bool)parameterCollection["TopMost"])
                    {
                        ActivateTopmostMode();
                    }

                    bool canModifyImage = true;
                    if (parameterCollection.ContainsKey("CanModifyImage"))
                    {
                        canModifyImage = (bool)parameterCollection["CanModifyImage"];
                    }

                    // Without SelectionChanged the navigation succeeds but leaves the current
                    // selection in place.
                    if (parameterCollection.ContainsKey("SelectionChanged"))
                    {
                        List<Helpers.FileInfo> images = parameterCollection["SelectionChanged"] as List<Helpers.FileInfo>;

                        bool keepAllImage = false;
                        Guid bindingGeneratedGuid = Guid.Empty;

                        if (parameterCollection.ContainsKey("KeepAllImage"))
                        {
                            keepAllImage = (bool)parameterCollection["KeepAllImage"];
                        }

                        if (parameterCollection.ContainsKey("BindingGeneratedGuid"))
                        {
                            bindingGeneratedGuid = (Guid)parameterCollection["BindingGeneratedGuid"];
                        }

                        RefreshScannedImageSelection(images, keepAllImage, bindingGeneratedGuid, canModifyImage);
                    }

                    result = true;
                    break;

                case NavigationRequestType.RequestNavigateNew:
                    // RequestNavigateNew is refused with an exception. Any other request type
                    // falls through and returns a false result.
                    throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
            }

            return new NavigationResult(result);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.RequestNavigateTo:
                    // This instance is reused only for navigations that carry a SelectionChanged
                    // parameter.
                    return parameterCollection.Any() && parameterCollection.ContainsKey("SelectionChanged");

                case NavigationRequestType.RequestNavigateNew:
                    throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());

                default:
                    return base.IsNavigationTarget(requestType, parameterCollection);
            }
        }
    }
}
