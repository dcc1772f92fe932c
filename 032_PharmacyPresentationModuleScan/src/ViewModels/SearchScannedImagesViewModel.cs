/*
 * Pages through scanned image thumbnails from a search controller, ten per page, filtered by a
 * date range, linked images, the current patient and the current workstation. Each filter change
 * or command calls SendSearch, which clears the list and requests page zero. The controller's
 * callback, AddThumbnails, merges the results, sets the total count and refreshes the paging
 * commands. Subscribed events keep the list in step with images scanned, updated, deleted or
 * checked elsewhere. Selection changes are published as ScannedImageSelectionChangedEvent. Both
 * controllers are created lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.Presentation.Container;
using static Pharmacy.Presentation.Container.Event.Scan.SearchScannedImagesViewModelEvent;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Scan.Controllers;
using Pharmacy.Presentation.Module.Scan.Controllers.Params;
using Pharmacy.Presentation.Module.Scan.EventArgs;
using Pharmacy.Presentation.Module.Scan.Views.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Scan.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<SearchScannedImagesViewModel, ISearchScannedImagesViewModel>))]
    public class SearchScannedImagesViewModel : ContainerViewModel, ISearchScannedImagesViewModel
    {
        #region - Constructor -

        /// <summary>
        /// Runs ClearList before subscribing so that Thumbnails is an empty collection from the
        /// start. The "only my scanner" flag is seeded from configuration through its field, so no
        /// search runs during construction.
        /// </summary>
        public SearchScannedImagesViewModel(Func<ISearchFileController> fileServiceControllerFactory,
                                            Func<IManageFileController> manageFileControllerFactory)
            : base(typeof(SearchScannedImagesViewModel).Name)
        {
            // The Lazy wrappers call each factory once, on the first access to
            // FileServiceController or ManageFileController, so no controller is built until the
            // first search or detach.
            _fileServiceController = new Lazy<ISearchFileController>(fileServiceControllerFactory);
            _manageFileController = new Lazy<IManageFileController>(manageFileControllerFactory);

            // The CanExecute predicates are re-evaluated only when RaiseCanExecuteChanged is
            // called, which AddThumbnails and OnImageScanned do after each result.
            NextCommand = new DelegateCommand(NextCommandExecute, NextCommandCanExecute);
            PreviousCommand = new DelegateCommand(PreviousCommandExecute, PreviousCommandCanExecute);
            _detachCommand = new DelegateCommand<DetachCommandEventArg>(DoDetachCommand);

            ClearList();
            // By default, FromDate should be empty.
            FromDate = null;

            // Update "FilterByOnlyMyScannerImages" property.
            _filterByOnlyMyScannerImages = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisplayOnlyMyScannerImages);
            // Get WorkStationUniqueId.
            var workstationDataContractData = ViewModelFactory.ApplicationContext.GetCurrentWorkstation();
            // With no current workstation the id stays null, so SearchImages sends a null
            // workstation filter even when FilterByOnlyMyScannerImages is true.
            if (workstationDataContractData != null)
                _currentWorkStationUniqueId = workstationDataContractData.UniqueId;

            EventManager.Subscribe<ImageUpdatedEvent>(OnImageUpdated);
            EventManager.Subscribe<ImageDeletedEvent>(OnImageDeleted);
            EventManager.Subscribe<ImageCheckedEvent>(OnImageChecked);
            EventManager.Subscribe<ImageScannedEvent>(OnImageScanned);
        }

        #endregion

        #region - QuickSelectionBasic -

        private ObservableConcurrentCollection<EnumViewModel<QuickSelectionBasic>> _quickSelectionBasicItems;
        public ObservableConcurrentCollection<EnumViewModel<QuickSelectionBasic>> QuickSelectionBasicItems
        {
            get
            {
                // Built on first read and reused, so OnLanguageChange relabels the same instances
                // the view is bound to.
                return _quickSelectionBasicItems ??
                (_quickSelectionBasicItems = EnumViewModel<QuickSelectionBasic>.GetItems());
            }
        }

        private QuickSelectionBasic _selectedQuickSelectionBasicItem;
        public QuickSelectionBasic SelectedQuickSelectionBasicItem
        {
            get { return _selectedQuickSelectionBasicItem; }
            set
            {
                // Choosing the same value again does nothing, so UpdateFilters and SendSearch
                // reset to Default; otherwise a second SelectAll or UnselectAll would be ignored.
                if (value == _selectedQuickSelectionBasicItem)
                    return;

                _selectedQuickSelectionBasicItem = value;
                // Action.
                SelectQuickSelectionBasicItem();

                RaisePropertyChanged(() => SelectedQuickSelectionBasicItem);
            }
        }

        public bool IsQuickSelectionBasicItemsEnable
        {
            // Quick selection is disabled while linked images are included; turning that option on
            // also resets the selection to Default.
            get { return !IncludeLinkedImages; }
        }

        /// <summary>
        /// SelectAll reloads the list with isSelectAll set, which requests every match (IsReadAll)
        /// and lets AddThumbnails check each one. UnselectAll unchecks only the loaded thumbnails.
        /// Default and any other value leave the list untouched.
        /// </summary>
        private void SelectQuickSelectionBasicItem()
        {
            if (SelectedQuickSelectionBasicItem == QuickSelectionBasic.SelectAll)
            {
                ClearList();
                SearchImages(false, true);
                RaisePropertyChanged(() => NumberOfSelectedImages);
                return;
            }

            if (Thumbnails == null || !Thumbnails.Any() || SelectedQuickSelectionBasicItem != QuickSelectionBasic.UnselectAll)
                return;

            foreach (var thumbnail in Thumbnails)
            {
                thumbnail.IsCheckedImage = false;
            }

            RaisePropertyChanged(() => NumberOfSelectedImages);
        }

        /// <summary>
        /// When true, thumbnails created afterwards get IsCheckedImageVisible false; thumbnails
        /// already loaded keep their current visibility.
        /// </summary>
        public bool IsOnlyOneImageAllowed { get; set; }

        #endregion

        #region - PatientUniqueIdFilter -

        private Guid? patientUniqueId;
        public Guid? PatientUniqueId
        {
            get { return patientUniqueId; }
            // Has no equality check and runs no search; each assignment re-evaluates the patient
            // filter and resets quick selection.
            set
            {
                patientUniqueId = value;
                UpdateFilters();
            }
        }

        #endregion

        #region - Declaration -

        private readonly Lazy<ISearchFileController> _fileServiceController;
        private ISearchFileController FileServiceController
        {
            get { return _fileServiceController.Value; }
        }

        private readonly Lazy<IManageFileController> _manageFileController;
        private IManageFileController ManageFileController
        {
            get { return _manageFileController.Value; }
        }

        /// <summary>
        /// OnImageScanned ignores scans when no handler is attached or the handler returns false;
        /// with several handlers, the delegate's result is that of the last one.
        /// </summary>
        public event Func<bool> IsVisible;

        private void OnImageScanned(ImageScannedEvent e)
        {
            // Event handlers can run off the UI thread, so the search and the ObservableCollection
            // changes are moved onto the dispatcher.
            Dispatcher.RunInUiThread(() =>
            {
                if (IsVisible == null || !IsVisible())
                    return;

                // Searches the current page without clearing it; the scanned path of AddThumbnails
                // inserts only unseen images at the top.
                SearchImages(isImageScannedEvent: true);

                RaisePropertyChanged(() => Thumbnails);

                if (NextCommand != null)
                    NextCommand.RaiseCanExecuteChanged();
                if (PreviousCommand != null)
                    PreviousCommand.RaiseCanExecuteChanged();
            }, DispatcherPriority.Normal);
        }

        #endregion

        #region - Entities -

        private void UpdateFilters()
        {
            // With no active patient and PatientUniqueId cleared, no patient is left to filter on.
            // The filter is dropped through the field, so no search runs here.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                if (!PatientUniqueId.HasValue && _filterByCurrentPatient)
                {
                    _filterByCurrentPatient = false;
                    RaisePropertyChanged(() => FilterByCurrentPatient);
                }
            }

            RaisePropertyChanged(() => CanFilterByCurrentPatient);
            SelectedQuickSelectionBasicItem = QuickSelectionBasic.Default;
        }

        public void FocusPreviouslySelectedItem()
        {
            // The setter always raises PropertyChanged, so the view is notified even when the flag
            // is already true.
            FocusSelectedItem = true;
        }

        public void UpdateImageNotFoundNotification(FileInfo fileInfo)
        {
            // Matches on the data contract's UniqueId and copies only the error flag. A file that
            // is not currently loaded is ignored.
            var thumbnailToDalete = _thumbnails.FirstOrDefault(fi => fi.FileInfoDataContract.UniqueId == fileInfo.FileInfoDataContract.UniqueId);

            if (thumbnailToDalete != null)
            {
                thumbnailToDalete.IsLoadingErrorDisplayed = fileInfo.IsLoadingErrorDisplayed;
            }
        }

        private bool _focusSelectedItem;
        public bool FocusSelectedItem
        {
            get { return _focusSelectedItem; }
            set
            {
                _focusSelectedItem = value;
                RaisePropertyChanged(() => FocusSelectedItem);
            }
        }

        private DelegateCommand _clearFilters;
        public DelegateCommand ClearFilters
        {
            get
            {
                // Enabled only while a date is set. Clearing both dates reloads from the first
                // page.
                return _clearFilters ?? (_clearFilters = new DelegateCommand(() =>
                {
                    FromDate = null;
                    ToDate = null;
                    SendSearch();
                }, () => FromDate.HasValue || ToDate.HasValue));
            }
        }

        private DelegateCommand _applyFilters;
        public DelegateCommand ApplyFilters
        {
            // Shares ClearFilters' predicate, so with no dates set a search runs only through the
            // load command, the filter toggles or quick selection.
            get { return _applyFilters ?? (_applyFilters = new DelegateCommand(SendSearch, () => FromDate.HasValue || ToDate.HasValue)); }
        }

        private void SendSearch()
        {
            // ClearList must come first: it resets _currentPageIndex to 0 before SearchImages
            // reads it, so every filter change starts at the first page.
            ClearList();
            SearchImages();
            SelectedQuickSelectionBasicItem = QuickSelectionBasic.Default;
        }

        private void OnImageUpdated(ImageUpdatedEvent imageUpdatedEvent)
        {
            // Ignores events with an empty id or no thumbnail data, and events arriving while
            // nothing is loaded.
            if (imageUpdatedEvent.FileGuid != Guid.Empty && imageUpdatedEvent.ThumbnailData != null && Thumbnails != null && Thumbnails.Any())
            {
                var updatedImage = Thumbnails.FirstOrDefault(image => image.FileInfoDataContract.UniqueId.Equals(imageUpdatedEvent.FileGuid));
                if (updatedImage != null)
                {
                    // ThumbnailData and FileData must be MemoryStream instances for these casts to
                    // succeed. The stored thumbnail bytes come from ThumbnailData, while the
                    // displayed bitmap is rebuilt from the full FileData.
                    updatedImage.FileInfoDataContract.Thumbnail.Data = ((System.IO.MemoryStream)imageUpdatedEvent.ThumbnailData).ToArray();
                    // Update BitmapImage.
                    updatedImage.BitmapImage = ((System.IO.MemoryStream)imageUpdatedEvent.FileData).ToArray().GetBitmapImage();
                    RaisePropertyChanged(() => Thumbnails);
                }
            }
        }

        private void OnImageDeleted(ImageDeletedEvent imageDeletedEvent)
        {
            var imageToDelete = Thumbnails.FirstOrDefault(fi => fi.FileInfoDataContract == imageDeletedEvent.DeletedFileInfoDataContract);

            if (imageToDelete != null)
            {
                Thumbnails.Remove(imageToDelete);
                // Sets the total to the loaded count, not the server total. For example, with 25
                // matches and 10 loaded, deleting one makes the total 9 and TotalPageCount 1.
                TotalThumbnailCount = Thumbnails != null ? Thumbnails.Count : 0;
            }
        }


        private void OnImageChecked(ImageCheckedEvent imageCheckedEvent)
        {
            // Refreshes the "n of total" text and republishes the current checked list and
            // selected thumbnail.
            RaisePropertyChanged(() => NumberOfSelectedImages);
            RaiseScannedImageSelectionChangedEvent();
        }

        private ICommand _onLoadedCommand;
        public ICommand OnLoadedCommand
        {
            // The first load goes through SendSearch, so the view starts on page zero with the
            // current filters.
            get { return _onLoadedCommand ?? (_onLoadedCommand = new DelegateCommand(SendSearch)); }
        }

        private DateTime? _fromDate;
        public DateTime? FromDate
        {
            get
            {
                // Stored in UTC and returned in local time. SearchImages reads this property, so
                // the controller receives local times.
                return _fromDate.HasValue ? _fromDate.Value.ToLocalTime() : (DateTime?)null;
            }
            set
            {
                // ToUniversalTime treats a value of Unspecified kind as local time.
                _fromDate = value.HasValue ? value.Value.ToUniversalTime() : (DateTime?) null;
                RaisePropertyChanged(() => FromDate);
                RefreshFilterButtons();
            }
        }

        private DateTime? _toDate;
        public DateTime? ToDate
        {
            get
            {
                return _toDate.HasValue ? _toDate.Value.ToLocalTime() : (DateTime?)null;
            }
            set
            {
                _toDate = value.HasValue ? value.Value.ToUniversalTime() : (DateTime?) null;
                RaisePropertyChanged(() => ToDate);
                RefreshFilterButtons();
            }
        }

        private void RefreshFilterButtons()
        {
            // Reading these properties also creates the commands if they do not exist yet, so the
            // first date assignment in the constructor is enough to build them.
            ApplyFilters.RaiseCanExecuteChanged();
            ClearFilters.RaiseCanExecuteChanged();
        }

        private void ClearList()
        {
            // The count is zeroed before the page index, so the CurrentPageIndex getter reads 0
            // while the list is empty.
            TotalThumbnailCount = 0;
            CurrentPageIndex = 0;
            Thumbnails = new ObservableCollection<FileInfo>();

            // Publish OnScannedImageSelectionChanged event
            Raise(new ScannedImageSelectionChangedEvent(this, null, null));
        }

        private bool _includeLinkedImages;
        public bool IncludeLinkedImages
        {
            get { return _includeLinkedImages; }
            set
            {
                if (_includeLinkedImages == value)
                {
                    return;
                }
                _includeLinkedImages = value;
                // Turning linked images off also drops the current-patient filter through its
                // field, because CanFilterByCurrentPatient becomes false. The SendSearch below
                // then runs a single search with both changes.
                if (_includeLinkedImages == false)
                {
                    _filterByCurrentPatient = false;
                    RaisePropertyChanged(() => FilterByCurrentPatient);
                }
                else
                {
                    SelectedQuickSelectionBasicItem = QuickSelectionBasic.Default;
                }
                SendSearch();
                RaisePropertyChanged(() => IncludeLinkedImages);
                RaisePropertyChanged(() => CanFilterByCurrentPatient);
                RaisePropertyChanged(() => IsQuickSelectionBasicItemsEnable);
            }
        }

        public bool CanFilterByCurrentPatient
        {
            // True only while linked images are included and a patient is known: either an active
            // patient or a PatientUniqueId when there is none.
            get
            {
                if (_includeLinkedImages)
                {
                    if (ViewModelFactory.ApplicationContext.ActivePatient == null)
                    {
                        return PatientUniqueId.HasValue;
                    }
                    return true;
                }
                return false;
            }
        }

        private bool _filterByCurrentPatient;
        public bool FilterByCurrentPatient
        {
            get { return _filterByCurrentPatient; }
            set
            {
                if (_filterByCurrentPatient == value)
                {
                    return;
                }
                _filterByCurrentPatient = value;
                // Any change reloads from page zero. SearchImages uses the active patient's id, or
                // PatientUniqueId when no patient is active.
                SendSearch();
                RaisePropertyChanged(() => FilterByCurrentPatient);
            }
        }

        private bool _filterByOnlyMyScannerImages;
        public bool FilterByOnlyMyScannerImages
        {
            get { return _filterByOnlyMyScannerImages; }
            set
            {
                if (_filterByOnlyMyScannerImages == value)
                {
                    return;
                }

                _filterByOnlyMyScannerImages = value;
                SendSearch();
                RaisePropertyChanged(() => FilterByOnlyMyScannerImages);
            }
        }


        private int _totalThumbnailCount;
        public int TotalThumbnailCount
        {
            get { return _totalThumbnailCount; }
            set
            {
                // Raises every property derived from the total, because paging, the counter text
                // and CanShowMoreImages are all computed from it.
                _totalThumbnailCount = value;
                RaisePropertyChanged(() => TotalThumbnailCount);
                RaisePropertyChanged(() => TotalPageCount);
                RaisePropertyChanged(() => CurrentPageIndex);
                RaisePropertyChanged(() => CanShowMoreImages);
                RaisePropertyChanged(() => NumberOfSelectedImages);
            }
        }

        public string NumberOfSelectedImages
        {
            // The resource format receives two arguments: the number of checked loaded thumbnails,
            // then the total match count.
            get { return String.Format(SearchFileView.ImageTextTextBlock_Text, Thumbnails.Count(t => t.IsCheckedImage), TotalThumbnailCount); }
        }

        public int TotalPageCount
        {
            // Ceiling division by the page size: 25 gives 2 + 1 = 3 pages, 20 gives 2, and 0 gives
            // 0.
            get { return _totalThumbnailCount / ThumbnailPaseSize + ((_totalThumbnailCount % ThumbnailPaseSize) > 0 ? 1 : 0); }
        }

        private int _currentPageIndex;
        public int CurrentPageIndex
        {
            get
            {
                // The field is zero-based and the getter is one-based for display: a field of 2
                // with 25 matches reads 3. With no results it reads 0.
                return _totalThumbnailCount > 0 ? _currentPageIndex + 1 : 0;
            }

            set
            {
                // The setter takes the zero-based value. Callers pass _currentPageIndex ± 1, not
                // the displayed number.
                _currentPageIndex = value;

                RaisePropertyChanged(() => CurrentPageIndex);
                RaisePropertyChanged(() => CanShowMoreImages);
            }
        }

        private ObservableCollection<FileInfo> _thumbnails;
        public ObservableCollection<FileInfo> Thumbnails
        {
            get { return _thumbnails; }
            set
            {
                _thumbnails = value;
                RaisePropertyChanged(() => Thumbnails);
            }
        }

        // Next command to show next thumbnail images
        public DelegateCommand NextCommand
        {
            get;
            private set;
        }

        private void NextCommandExecute()
        {
            // Advances the zero-based index and fetches that page without clearing, so its
            // thumbnails are appended to those already loaded.
            CurrentPageIndex = _currentPageIndex + 1;
            SearchImages();
        }

        private bool NextCommandCanExecute()
        {
            // Compares the one-based index to the page count: with 25 matches, field 1 reads 2,
            // which is below 3, so Next is enabled; field 2 reads 3 and disables it.
            return _totalThumbnailCount > 0 && CurrentPageIndex < TotalPageCount;
        }

        public bool CanShowMoreImages
        {
            get { return NextCommandCanExecute(); }
        }

        // Previous command to show previous thumbnail images
        public DelegateCommand PreviousCommand
        {
            get;
            private set;
        }

        private void PreviousCommandExecute()
        {
            // Steps the zero-based index back and fetches that page. The list is not cleared, so
            // its results are appended.
            CurrentPageIndex = _currentPageIndex - 1;
            SearchImages();
        }

        private bool PreviousCommandCanExecute()
        {
            // Enabled only when the displayed page is 2 or more, that is, when the field is at
            // least 1.
            return _totalThumbnailCount > 0 && CurrentPageIndex > 1;
        }

        private readonly ICommand _detachCommand;
        public ICommand DetachCommand
        {
            get { return _detachCommand; }
        }

        private void DoDetachCommand(DetachCommandEventArg argument)
        {
            var imageToDetach = argument.ImageToDetach;
            var image = argument.FileInfoDataContract;

            // The link is removed locally before the server call, so the view updates without
            // waiting for the callback.
            if (image != null && image.FileLinkDataContractCollection != null)
            {
                // Remove link between file and patient.
                image.FileLinkDataContractCollection.Remove(imageToDetach);
                // Update properties.
                image.RefreshListCountRelatedProperties();
            }

            // Stays Guid.Empty when no file info came with the argument; imageToDetach itself must
            // be non-null, since its association is read unconditionally below.
            var imageUniqueId = Guid.Empty;
            if (image != null)
                imageUniqueId = image.FileInfoDataContract.UniqueId;

            // Update the bd.
            ManageFileController.DeleteFileAssociation(
                new DeleteFileAssociationParam
                    {
                        FileAssociationDataContract = imageToDetach.FileAssociation,
                        UniqueId = imageUniqueId,
                        PrescriptionId = imageToDetach.FileAssociation.TableReference.Equals(FileAssociationTableReference.Prescription) ? imageToDetach.LinkedItemUniqueId : Guid.Empty,
                        PrescriptionServiceId = imageToDetach.FileAssociation.TableReference.Equals(FileAssociationTableReference.PrescriptionService) ? imageToDetach.LinkedItemUniqueId : Guid.Empty,
                        PatientId = (imageToDetach.FileAssociation.TableReference.Equals(FileAssociationTableReference.Patient) || imageToDetach.FileAssociation.TableReference.Equals(FileAssociationTableReference.Ssr)) ?
                        imageToDetach.LinkedItemUniqueId : Guid.Empty,
                        ProfessionalServiceUniqueId = imageToDetach.FileAssociation.TableReference.Equals(FileAssociationTableReference.ClinicalService) ? imageToDetach.LinkedItemUniqueId : Guid.Empty
                    }, FileAssociationDeleted);
        }

        private void FileAssociationDeleted(DeleteFileAssociationResult deleteFileAssociationResult)
        {
            // Runs as the controller's callback and forwards the ids it returns, so listeners see
            // what the server removed.
            EventManager.Publish(new ScannedImageDetachedEvent
            {
                ImageUniqueId = deleteFileAssociationResult.ImageUniqueId,
                PatientId = deleteFileAssociationResult.PatientId,
                PrescriptionId = deleteFileAssociationResult.PrescriptionId,
                PrescriptionServiceId = deleteFileAssociationResult.PrescriptionServiceId,
                ProfessionalServiceUniqueId = deleteFileAssociationResult.ProfessionalServiceUniqueId
            });
        }

        private FileInfo _selectedThumbnail;
        public FileInfo SelectedThumbnail
        {
            get { return _selectedThumbnail; }
            set
            {
                // Publishes on every assignment, even of the same value, along with a fresh list
                // of checked thumbnails.
                _selectedThumbnail = value;
                RaiseScannedImageSelectionChangedEvent();
                RaisePropertyChanged(() => SelectedThumbnail);
            }
        }

        public bool HasCheckedThumbnails
        {
            get { return Thumbnails != null && Thumbnails.Any(t => t.IsCheckedImage); }
        }

        private List<FileInfo> CheckedThumbnails
        {
            get
            {
                // Returns a snapshot list, so event listeners are not affected by later changes to
                // the collection.
                return Thumbnails.Where(t => t.IsCheckedImage).ToList();
            }
        }

        private void RaiseScannedImageSelectionChangedEvent()
        {
            Raise(new ScannedImageSelectionChangedEvent(this, CheckedThumbnails, SelectedThumbnail));
        }

        #region "Search"

        private void SearchImages(bool isImageScannedEvent = false, bool isSelectAll = false)
        {
            // Start is the zero-based page times the page size: field 2 gives Start 20, Size 10.
            // The patient id is sent only when FilterByCurrentPatient is on. The tenant is sent
            // only when a user context exists. The workstation id is sent only when the "only my
            // scanner" filter is on.
            FileServiceController.Search(
                new FileSearchParametersDataContract
                    {
                        FromDate = FromDate,
                        ToDate = ToDate,
                        Paging =
                            new PagingDataContract
                                {
                                    Start = _currentPageIndex * ThumbnailPaseSize,
                                    Size = ThumbnailPaseSize
                                },
                        IsReadAll = isSelectAll,
                        LoadLinkedImages = IncludeLinkedImages,
                        PatientId = FilterByCurrentPatient ? ViewModelFactory.ApplicationContext.ActivePatient != null ? (Guid?)ViewModelFactory.ApplicationContext.ActivePatient.UniqueId : PatientUniqueId : null,
                        SearchTenantId = ViewModelFactory.UserContextManager.Current == null ? null : (int?)ViewModelFactory.UserContextManager.Current.TenantId,
                        WorkStationUniqueId = _filterByOnlyMyScannerImages ? _currentWorkStationUniqueId : null
                    }, r => AddThumbnails(r, isImageScannedEvent, isSelectAll));
        }

        public void AddThumbnails(FileSearchDataContractResponse fileSearchResponse, bool isImageScannedEvent, bool isSelectAll)
        {
            // A null response is ignored, leaving the list and counts as they were.
            if (fileSearchResponse == null)
                return;

            var newThumbnails = fileSearchResponse.FileInfoDataContractCollection
                                .Select(fileInfo => new FileInfo
                                {
                                    FileInfoDataContract = fileInfo,
                                    BitmapImage = fileInfo.Thumbnail.Data == null ? ImageInfo.DocumentThumbnail : fileInfo.Thumbnail.Data.GetBitmapImage(),
                                    IsCheckedImageVisible = !IsOnlyOneImageAllowed
                                })
                                .ToList();

            if (Thumbnails == null)
            {
                Thumbnails = new ObservableCollection<FileInfo>();
            }

            if (isImageScannedEvent)
            {
                // Existing ids are captured once before inserting. Each unseen file goes to index
                // 0, so the last new file in the response ends up first.
                var existingIds = Thumbnails.Where(t => t.FileInfoDataContract != null).Select(t => t.FileInfoDataContract.UniqueId).ToList();
                foreach (var fileInfo in newThumbnails)
                {
                    if (!existingIds.Contains(fileInfo.FileInfoDataContract.UniqueId))
                    {
                        _thumbnails.Insert(0, fileInfo);
                    }
                }

                // On this path the total becomes the loaded count. Selection and paging commands
                // are left to OnImageScanned.
                TotalThumbnailCount = Thumbnails != null ? Thumbnails.Count : 0;
            }
            else
            {
                // An empty page replaces the collection, which also drops any thumbnails appended
                // from earlier pages.
                if (newThumbnails.Count == 0)
                    Thumbnails = new ObservableCollection<FileInfo>();

                // Checked before adding, so the first thumbnail is auto-selected only when the
                // list was empty before this result.
                var hasNoThumbnails = !Thumbnails.Any();

                // Sorted newest first within this batch only; earlier batches keep their place
                // above it.
                Thumbnails.AddRange(newThumbnails.OrderByDescending(fi => fi.FileInfoDataContract.CreationDate));

                if (hasNoThumbnails)
                    SelectedThumbnail = Thumbnails.Any() ? Thumbnails.First() : null;

                TotalThumbnailCount = (fileSearchResponse.TotalCount == null) ? 0 : (int)fileSearchResponse.TotalCount;

                RaisePropertyChanged(() => Thumbnails);

                if (NextCommand != null)
                    NextCommand.RaiseCanExecuteChanged();

                if (PreviousCommand != null)
                    PreviousCommand.RaiseCanExecuteChanged();

                if (isSelectAll)
                {
                    foreach (var fileInfo in Thumbnails)
                    {
                        fileInfo.IsCheckedImage = true;
                    }
                    // Moves to the last page's zero-based index so Next becomes disabled. With 25
                    // matches: 3 pages, field 2, which reads 3.
                    CurrentPageIndex = Math.Max(TotalPageCount - 1, 0);
                }
            }
        }
        #endregion

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Items which don't depend on workspaceitem xaml resources
            EnumViewModel<QuickSelectionBasic>.RefreshLocalization(QuickSelectionBasicItems);
        }

        /// <summary>
        /// Null when no current workstation was found at construction.
        /// </summary>
        private Guid? _currentWorkStationUniqueId;

        /// <summary>
        /// Used for the paging Start, the paging Size and TotalPageCount.
        /// </summary>
        private const int ThumbnailPaseSize = 10;

        #endregion
    }
}
