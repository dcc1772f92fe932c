using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media.Imaging;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Balance owing of a prescription: one item model per delivery of the prescription's
    /// quantities, with the product image chosen for it.
    /// </summary>
    public class PrescriptionBalanceOwingViewModel : ContainerViewModel<PrescriptionServiceBalanceOwingDataContract>, IPrescriptionBalanceOwingViewModel
    {
        #region Fields

        private BitmapImage _currentImage;
        private ProductImageDataContract[] _productImages;

        #endregion

        #region Constructor

        public PrescriptionBalanceOwingViewModel() : base(typeof(PrescriptionBalanceOwingViewModel).Name)
        {
            Items = new ObservableCollection<IPrescriptionBalanceOwingViewItemModel>();
        }

        #endregion

        #region Properties

        public PrescriptionDataContext Prescription { get; private set; }

        public PatientSummaryDataContract PatientSummary { get; private set; }

        public string RxAlreadyInUseMessage { get; private set; }

        public ObservableCollection<IPrescriptionBalanceOwingViewItemModel> Items { get; private set; }

        public ProductImageDataContract[] ProductImages
        {
            get { return _productImages; }
            private set
            {
                _productImages = value;
                RaisePropertyChanged(() => ProductImages);
            }
        }

        public BitmapImage CurrentImage
        {
            get { return _currentImage; }
            private set
            {
                _currentImage = value;
                RaisePropertyChanged(() => CurrentImage);
            }
        }

        #endregion

        #region Methods

        public void PreloadBinding(PrescriptionDataContext prescription, PatientSummaryDataContract patientSummary)
        {
            Prescription = prescription;
            PatientSummary = patientSummary;
            RaisePropertyChanged(() => Prescription);
            RaisePropertyChanged(() => PatientSummary);
        }

        /// <summary>
        /// The items are rebuilt from the balance owing of the prescription's quantities.
        /// </summary>
        public void AssignBinding(PrescriptionDataContext prescription)
        {
            Prescription = prescription;
            var balanceOwing = prescription != null && prescription.Detail != null && prescription.Detail.Quantities != null
                ? prescription.Detail.Quantities.BalanceOwing
                : null;
            Binding = balanceOwing ?? new PrescriptionServiceBalanceOwingDataContract();

            foreach (var item in Items)
            {
                ChildViewModelCollection.Remove(item);
            }
            Items.Clear();

            foreach (var itemDataContract in Binding.Items ?? new PrescriptionServiceBalanceOwingItemDataContract[0])
            {
                var item = GetViewModelFactory<IPrescriptionBalanceOwingViewItemModel>().Value;
                item.SetCurrentBalanceOwing(itemDataContract, false);
                ChildViewModelCollection.Add(item);
                Items.Add(item);
            }

            RaisePropertyChanged(() => Prescription);
            RaisePropertyChanged(() => Binding);
        }

        public void CompleteBinding(PrescriptionDataContext prescription, string rxAlreadyInUseMessage)
        {
            AssignBinding(prescription);
            RxAlreadyInUseMessage = rxAlreadyInUseMessage;
            RaisePropertyChanged(() => RxAlreadyInUseMessage);
        }

        /// <summary>
        /// Shows the thumbnail of the selected product image; without a selection the current image
        /// is kept unless resetCurrentImage asks to clear it.
        /// </summary>
        public void SetCurrentThumbnail(int? imageSelectedIndex, ProductImageDataContract[] productImages, Dictionary<Guid, BitmapImage> thumbnails, bool resetCurrentImage)
        {
            ProductImages = productImages;

            BitmapImage thumbnail = null;
            if (imageSelectedIndex.HasValue && productImages != null && thumbnails != null
                && imageSelectedIndex.Value >= 0 && imageSelectedIndex.Value < productImages.Length)
            {
                thumbnails.TryGetValue(productImages[imageSelectedIndex.Value].UniqueId, out thumbnail);
            }

            if (thumbnail != null || resetCurrentImage)
            {
                CurrentImage = thumbnail;
            }
        }

        public void ApplyAllImages(ProductImageDataContract[] productImages)
        {
            ProductImages = productImages;
        }

        /// <summary>
        /// Puts the focus back on the default field of the last delivery.
        /// </summary>
        public void SetLastFocus()
        {
            var lastItem = Items.LastOrDefault();
            if (lastItem != null)
            {
                RequestNavigate(lastItem, NavigationRequestType.Refresh, new ViewParameterCollection { { "ParameterBalanceOwingSetFocus", true } });
            }
        }

        public void OnLanguageChange(CultureInfo culture)
        {
            foreach (var item in Items)
            {
                item.RefreshDataModel();
            }
            RaisePropertyChanged(() => RxAlreadyInUseMessage);
        }

        /// <summary>
        /// Hands back the balance owing with the items as their item models hold them.
        /// </summary>
        public void AssignDataContext(ref PrescriptionServiceBalanceOwingDataContract dataContract)
        {
            Binding.Items = Items.Select(item =>
            {
                var itemDataContract = new PrescriptionServiceBalanceOwingItemDataContract();
                item.AssignDataContext(ref itemDataContract);
                return itemDataContract;
            }).ToArray();
            dataContract = Binding;
        }

        #endregion
    }
}
