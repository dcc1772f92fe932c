/*
 * View model for one stored file, exposing its metadata, its links as a bindable collection, a
 * bitmap and a checked state used for selection. FileInfoDataContract must be set first, since the
 * link collection and most derived properties read from it or from the collection it builds.
 * Toggling the checked state publishes an ImageCheckedEvent through an event manager taken from a
 * child of the global Unity container.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.ViewModelService;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Helpers
{
    public class FileInfo : ViewModelService.ViewModel
    {
        private FileInfoDataContract _fileInfoDataContract;
        private bool _isLoadingErrorDisplayed;
        private bool _isCheckedImageVisible = true;
        private ObservableCollection<FileLinkDataContract> _fileLinkDataContractCollection;
        private BitmapImage _bitmapImage;
        private bool _isCheckedImage;

        public FileInfo()
        {
            // Each instance resolves its IEventManager from its own new child container of the
            // service locator's Unity container.
            var unityContainerChild = ServiceLocator.Current.GetInstance<IUnityContainer>().CreateChildContainer();
            EventManager = unityContainerChild.Resolve<IEventManager>();
        }

        protected IEventManager EventManager { get; private set; }

        public FileInfoDataContract FileInfoDataContract
        {
            get { return _fileInfoDataContract; }
            set
            {
                // Expects a non-null value; null throws on value.Links.
                _fileInfoDataContract = value;
                //Little trick to convert RangeObservableCollection to ObservableCollection
                _fileLinkDataContractCollection = new ObservableCollection<FileLinkDataContract>();
                if (value.Links != null)
                {
                    _fileLinkDataContractCollection.AddRange(value.Links);
                    // ToLocalTime converts a UTC or unspecified date and marks it Local, and
                    // returns a Local date unchanged, so setting the same contract again does not
                    // shift the times twice.
                    value.Links.ToList().ForEach(link => link.AttachedDate = link.AttachedDate.ToLocalTime());
                }
                RaisePropertyChanged(() => FileInfoDataContract);
            }
        }

        public System.DateTime CreationDate
        {
            get
            {
                // Converted on every read; needs FileInfoDataContract to be set.
                return FileInfoDataContract.CreationDate.ToLocalTime();
            }
        }

        public bool IsLoadingErrorDisplayed
        {
            get { return _isLoadingErrorDisplayed; }
            set
            {
                if (_isLoadingErrorDisplayed == value)
                    return;

                _isLoadingErrorDisplayed = value;
                RaisePropertyChanged(() => IsLoadingErrorDisplayed);
            }
        }

        public ObservableCollection<FileLinkDataContract> FileLinkDataContractCollection
        {
            get { return _fileLinkDataContractCollection; }
            set
            {
                _fileLinkDataContractCollection = value;
                RaisePropertyChanged(() => FileLinkDataContractCollection);
                RaisePropertyChanged(() => IsSingleElementInList);
            }
        }

        //used when add an event is made, because Count is a not notifiable property
        public void RefreshListCountRelatedProperties()
        {
            RaisePropertyChanged(() => LinkNumberGreaterThanZero);
        }

        //used when link is deleted and list is empty in order to remove popup
        public void RefreshIsSingle()
        {
            RaisePropertyChanged(() => IsSingleElementInList);
            RaisePropertyChanged(() => AreMultipleElementsInList);
            RaisePropertyChanged(() => FileLinkDataContractCollection);
            RaisePropertyChanged(() => LinkNumberGreaterThanZero);
        }

        public string CreatedBy
        {
            get
            {
                // Returns the name of the workstation whose UniqueId matches; an absent or empty
                // workstation id, a null workstation list, or no match gives an empty string.
                if (FileInfoDataContract != null && FileInfoDataContract.WorkstationUniqueId.HasValue
                    && FileInfoDataContract.WorkstationUniqueId.Value != System.Guid.Empty)
                {
                    var workstations = ServiceLocator.Current.GetInstance<IApplicationContext>().GetAllWorkstations();
                    if (workstations != null)
                    {
                        var workstationCreated =
                            workstations.FirstOrDefault(i => i.UniqueId == FileInfoDataContract.WorkstationUniqueId.Value);
                        if (workstationCreated != null)
                        {
                            return workstationCreated.Name;
                        }
                    }
                }
                return string.Empty;
            }
        }

        public bool LinkNumberGreaterThanZero
        {
            // Throws until FileInfoDataContract has been set, because the collection is created
            // there.
            get { return FileLinkDataContractCollection.Count > 0; }
        }

        public bool IsSingleElementInList
        {
            get
            {
                return FileInfoDataContract != null && FileLinkDataContractCollection.Count == 1;
            }
        }

        public bool AreMultipleElementsInList
        {
            get
            {
                // True for any non-empty list, including a single link, as long as a contract is
                // set.
                return FileInfoDataContract != null && FileLinkDataContractCollection.Count > 0;
            }
        }

        public BitmapImage BitmapImage
        {
            get { return _bitmapImage; }
            set
            {
                _bitmapImage = value;
                RaisePropertyChanged(() => BitmapImage);
            }
        }

        public bool IsCheckedImage
        {
            get { return _isCheckedImage; }
            set
            {
                _isCheckedImage = value;
                RaisePropertyChanged(() => IsCheckedImage);

                // Published on every set, even when the value is unchanged, with this view model
                // as the payload.
                EventManager.Publish(new ImageCheckedEvent { ImageChecked = this });
            }
        }

        /// <summary>
        /// Clears the checked state without going through the setter, so no ImageCheckedEvent is
        /// published.
        /// </summary>
        public void ResetCheckedImage()
        {
            _isCheckedImage = false;
            RaisePropertyChanged(() => IsCheckedImage);
        }

        public bool IsCheckedImageVisible
        {
            get { return _isCheckedImageVisible; }
            set
            {
                _isCheckedImageVisible = value;
                RaisePropertyChanged(() => IsCheckedImageVisible);
            }
        }

        protected override IViewModelFactoryService ViewModelFactory
        {
            // Any read of this factory throws NotSupportedException.
            get { throw new System.NotSupportedException(); }
        }
    }
}
