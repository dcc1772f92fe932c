using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media.Imaging;
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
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
            SaveCommand = new DelegateCommand(Save, CanSave);
            CancelCommand = new DelegateCommand(() => Raise(new PrescriptionBalanceOwingViewModelEvent.CancelEvent(this)));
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

        /// <summary>Summary: the quantity that the deliveries issue together.</summary>
        public decimal TotalQtyIssued
        {
            get { return Items.Sum(item => item.QtyIssued.GetValueOrDefault()); }
        }

        /// <summary>Summary: completed once the deliveries issue the Rx's whole quantity.</summary>
        public BalanceOwingStatus Status
        {
            get { return !Items.Any() ? BalanceOwingStatus.NoBalanceOwing : TotalQtyIssued == RxQtyIssued ? BalanceOwingStatus.Completed : BalanceOwingStatus.InProgress; }
        }

        /// <summary>The quantity that the Rx issues, which its deliveries make up.</summary>
        private decimal? RxQtyIssued
        {
            get { return Prescription != null && Prescription.Detail != null && Prescription.Detail.Quantities != null ? Prescription.Detail.Quantities.QtyIssued : null; }
        }

        /// <summary>Saves the balance owing: its holder hears CloseViewEvent.</summary>
        public DelegateCommand SaveCommand { get; private set; }

        /// <summary>Cancels the balance owing: its holder hears CancelEvent.</summary>
        public DelegateCommand CancelCommand { get; private set; }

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
                Subscribe<PrescriptionBalanceOwingViewItemModelEvent.UpdateSummaryEvent>(item, e => UpdateSummary());
                Subscribe<PrescriptionBalanceOwingViewItemModelEvent.DataValidatedEvent>(item, e => SaveCommand.RaiseCanExecuteChanged());
                ChildViewModelCollection.Add(item);
                Items.Add(item);
            }
            UpdateSummary();

            RaisePropertyChanged(() => Prescription);
            RaisePropertyChanged(() => Binding);
        }

        /// <summary>
        /// A delivery's quantity changed: the summary follows, and each delivery shows the
        /// quantity-too-high error while together they issue more than the Rx.
        /// </summary>
        private void UpdateSummary()
        {
            var isQtyTooHigh = TotalQtyIssued > RxQtyIssued;
            foreach (var item in Items)
            {
                item.PutErrorQtyTooHigh(isQtyTooHigh);
            }
            RaisePropertyChanged(() => TotalQtyIssued);
            RaisePropertyChanged(() => Status);
            SaveCommand.RaiseCanExecuteChanged();
        }

        private bool CanSave()
        {
            return !Items.Any(item => item.HasErrors);
        }

        private void Save()
        {
            Raise(new PrescriptionBalanceOwingViewModelEvent.CloseViewEvent(this, new BalanceOwingCloseViewArgument { IsDirty = Items.Any(item => item.IsDirty), Status = Status }));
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

        /// <summary>
        /// Writes the deliveries, their total and the status into the Rx whose balance owing is managed.
        /// </summary>
        public void AssignPrescriptionService(PrescriptionServiceDataContract prescriptionService, BalanceOwingStatus status)
        {
            var balanceOwing = new PrescriptionServiceBalanceOwingDataContract();
            AssignDataContext(ref balanceOwing);
            prescriptionService.PrescriptionServiceSpecific.BalanceOwing = balanceOwing;
            prescriptionService.PrescriptionServiceSpecific.BalanceOwingStatus = status;
            prescriptionService.PrescriptionServiceSpecific.BalanceOwingTotalQtyIssued = balanceOwing.Items.TotalQtyIssued();
        }

        #endregion
    }
}
