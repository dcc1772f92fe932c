/*
 * Presents one AR detail row inside a work-order popup: its check state, pharmacy-link indicators
 * and a product image viewer, plus commands that leave the popup for the patient file or open
 * event history. Check-all and counselling sign-off state are not stored here but read from and
 * written to the parent, and only when it is a WorkOrderValidationCompositeViewModel, keyed by
 * PatientUniqueId. RefreshBinding re-raises those parent-derived properties after each checkbox
 * change. Product images are fetched on the first popup open through the transaction controller,
 * and the callback decodes them and shows the first one. Prev and Next do nothing until that
 * callback has filled the image list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.EventsHistory.Enum;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using ReferenceType = Infrastructure.DataContract.EventsHistory.Enum.ReferenceType;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// _arDetail and PatientUniqueId are used here without being declared, so they are inherited
    /// through ARDetailBaseViewModel.
    /// </summary>
    public class ARDetailViewModel : ARDetailBaseViewModel
    {
        #region private members

        /// <summary>
        /// Lazy keeps the controller from being built until TransactionController is first read,
        /// which in this class happens only when product images are requested.
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;
        /// <summary>
        /// May be null; every member that delegates to it checks for null and, where needed, for
        /// WorkOrderValidationCompositeViewModel first.
        /// </summary>
        private readonly WorkOrderDashboardTilePopupBaseViewModel _parentViewModel;
        private readonly WorkOrderDataContract _workOrder;

        /// <summary>
        /// Decoded images, or null while not yet loaded; OpenProductImagesPopupCommandExecute
        /// starts a fetch only while this is null.
        /// </summary>
        private List<BitmapImage> _productImages;
        /// <summary>
        /// Index into _productImages; the callback resets it to 0, and Prev and Next clamp it to
        /// the image range.
        /// </summary>
        private int _productImageSelectedIndex;
        private bool _isChecked;
        private bool _isProductImagesPopupOpen;
        private bool _isProductImagesLoading;
        private BitmapImage _currentProductImage;

        #endregion

        #region static methods

        /// <summary>
        /// Get ResolverOverride parameters to resolve dependencyOverride
        /// </summary>
        /// <returns></returns>
        public static ResolverOverride[] GetParamOverrides(ARDetailDataContract arDetail, WorkOrderDashboardTilePopupBaseViewModel parentViewModel, WorkOrderDataContract workOrder, IEnumerable<ScheduledTransactionDataContract> scheduledTransactions, List<WorkOrderPatientDataContract> workOrderPatients)
        {
            // Unity overrides so a resolved ARDetailViewModel receives these values;
            // transactionControllerFactory is not overridden, so the container supplies it. Null
            // scheduledTransactions or workOrderPatients become empty collections, so the base
            // constructor never receives null for them, while the other arguments pass through
            // unchanged and may be null.
            return new ResolverOverride[]
            {                
                new DependencyOverride<ARDetailDataContract>(arDetail),
                new DependencyOverride<WorkOrderDashboardTilePopupBaseViewModel>(parentViewModel),
                new DependencyOverride<WorkOrderDataContract>(workOrder),
                new DependencyOverride<IEnumerable<ScheduledTransactionDataContract>>(scheduledTransactions ?? new ScheduledTransactionDataContract[0]),
                new DependencyOverride<List<WorkOrderPatientDataContract>>(workOrderPatients ?? new List<WorkOrderPatientDataContract>()),
            };
        }

        #endregion

        #region properties

        protected ITransactionController TransactionController
        {
            get { return _transactionController.Value; }
        }

        #endregion

        #region constructor

        public ARDetailViewModel(Func<ITransactionController> transactionControllerFactory, ARDetailDataContract arDetail,
            WorkOrderDashboardTilePopupBaseViewModel parentViewModel, WorkOrderDataContract workOrder,
            IEnumerable<ScheduledTransactionDataContract> scheduledTransactions,
            List<WorkOrderPatientDataContract> workOrderPatients) : base(arDetail, scheduledTransactions, workOrderPatients)
        {
            // The factory runs at most once, on the first read of TransactionController.
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            _parentViewModel = parentViewModel;
            _workOrder = workOrder;
            RxNumberLinkedCommand = new DelegateCommand(RxNumberLinkedCommandExecute);
            PatientLinkedCommand = new DelegateCommand(PatientLinkedCommandExecute);
            OpenProductImagesPopupCommand = new DelegateCommand(OpenProductImagesPopupCommandExecute);
            CloseProductImagesPopupCommand = new DelegateCommand(CloseProductImagesPopupCommandExecute);
            // canExecute is always true; the execute methods guard against unloaded images and
            // clamp the index themselves.
            PrevImageCommand = new DelegateCommand(PrevImageCommandExecute, () => true);
            NextImageCommand = new DelegateCommand(NextImageCommandExecute, () => true);
            OpenHistoryPopupCommand = new DelegateCommand(OpenHistoryPopupCommandExecute);
        }

        #endregion

        #region properties

        /// <summary>
        /// Is current transaction chosen (selected)
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
 
                // Only a validation composite parent is told of the change, so it can recompute
                // patient-level state for PatientUniqueId before this row re-raises its derived
                // properties.
                if(_parentViewModel != null && _parentViewModel is WorkOrderValidationCompositeViewModel)
                    (_parentViewModel as WorkOrderValidationCompositeViewModel).RefreshBinding(PatientUniqueId);
                    
                //update View linked IsChecked
                RefreshBinding();
            }
        }

        /// <summary>
        /// Is the "check all transactions" checkbox checked (selected)
        /// </summary>
        public bool IsAllARDetailsChecked
        {
            // False when there is no parent or the parent is of another type.
            get { return _parentViewModel != null && _parentViewModel is WorkOrderValidationCompositeViewModel && (_parentViewModel as WorkOrderValidationCompositeViewModel).GetIsAllARDetailsChecked(PatientUniqueId); }
            set
            {
                // With any other parent the value is dropped, and the getter keeps returning
                // false.
                if(_parentViewModel != null && _parentViewModel is WorkOrderValidationCompositeViewModel)
                    (_parentViewModel as WorkOrderValidationCompositeViewModel).UpdateIsAllARDetailsChecked(value, PatientUniqueId);

                //update View linked IsChecked, Associated: Checkboxes
                RefreshBinding();
            }
        }

        /// <summary>
        /// Is Any Rx Counselling SignOff Needed For the Currents ARDetail's Patient
        /// </summary>
        public bool IsAnyRxCounsellingSignOffNeededForPatient
        {
            get
            {
                // Unlike IsAllARDetailsChecked, this defaults to true when there is no validation
                // composite parent.
                return _parentViewModel == null || !(_parentViewModel is WorkOrderValidationCompositeViewModel) ||
                       (_parentViewModel as WorkOrderValidationCompositeViewModel).GetIsAnyRxCounsellingSignOffNeededForPatient(PatientUniqueId);
            }
        }

        /// <summary>
        /// Whether or not prescription has a service balance owing
        /// </summary>
        public bool IsPrescriptionServiceBalanceOwing
        {
            get { return _arDetail.IsPrescriptionServiceBalanceOwing; }
        }


        /// <summary>
        /// Whether or not ARDetail's Patient is PharmacyLink
        /// </summary>
        public bool IsPatientPharmacyLink
        {
            get
            {
                // False when _arDetail or FullPatient is null, because == true turns a null bool?
                // into false.
                return _arDetail?.FullPatient?.IsPharmacyLink() == true;
            }
        }

        /// <summary>
        /// Whether or not show unlinked patient indicator to expedite linking process
        /// </summary>
        public bool IsUnlinkedPatientIndicatorVisible
        {
            // The && chain short-circuits, so the work order is consulted only after the
            // configuration flag and the unlinked check have both passed.
            get
            {
                // Three conditions must all hold: pharmacy-link configuration includes
                // ActivateUnlinkedPatientIndicator, the patient is not yet linked, and the work
                // order is linked to the patient portal.
                return ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkEnablingOptions>(ConfigurationProperty.PharmacyLinkEnablingOptions).HasFlag(PharmacyLinkEnablingOptions.ActivateUnlinkedPatientIndicator) && !IsPatientPharmacyLink && _workOrder.IsLinkedToPatientPortal();
            }
        }

        /// <summary>
        /// Whether or not product images popup shoud be shown
        /// </summary>
        public bool IsProductImagesPopupOpen
        {
            get { return _isProductImagesPopupOpen; }
            set
            {
                _isProductImagesPopupOpen = value;
                RaisePropertyChanged(() => IsProductImagesPopupOpen);
            }
        }

        /// <summary>
        /// Whether currently images are being retrieved and dispayed
        /// </summary>
        public bool IsProductImagesLoading
        {
            get { return _isProductImagesLoading; }
            set
            {
                _isProductImagesLoading = value;
                RaisePropertyChanged(() => IsProductImagesLoading);
            }
        }

        /// <summary>
        /// Whether or not product has images
        /// </summary>
        public bool HasProductImages
        {
            // A null list and an empty list both give false.
            get { return _arDetail.ProductImages != null && _arDetail.ProductImages.Any(); }
        }

        /// <summary>
        /// Whether or not product has multiple images
        /// </summary>
        public bool MultipleImages
        {
            get { return _arDetail.ProductImages != null && _arDetail.ProductImages.Count > 1; }
        }

        /// <summary>
        /// Whether or not to show popup navigation button
        /// </summary>
        public bool IsPrevImageButtonVisible
        {
            // Depends only on the index, so before loading, with the index at 0, the button stays
            // hidden.
            get { return _productImageSelectedIndex != 0; }
        }

        /// <summary>
        /// Whether or not to show popup navigation button
        /// </summary>
        public bool IsNextImageButtonVisible
        {
            // Counts _arDetail.ProductImages, not the decoded list. With 3 images, index 1 gives 1
            // < 2, so the button is visible; at index 2 it is hidden.
            get { return _arDetail.ProductImages != null && _productImageSelectedIndex < _arDetail.ProductImages.Count - 1; }
        }

        /// <summary>
        /// Product image currently displayed
        /// </summary>
        public BitmapImage CurrentProductImage
        {
            get { return _currentProductImage; }
            set
            {
                // Prev, Next and the callback change the index before assigning here, so
                // re-raising both button visibilities at this point shows the new index.
                _currentProductImage = value;
                RaisePropertyChanged(() => CurrentProductImage);
                RaisePropertyChanged(() => IsPrevImageButtonVisible);
                RaisePropertyChanged(() => IsNextImageButtonVisible);
            }
        }

        #endregion

        #region Commands

        public DelegateCommand RxNumberLinkedCommand { get; }
        public DelegateCommand PatientLinkedCommand { get; }
        public DelegateCommand OpenProductImagesPopupCommand { get; }
        public DelegateCommand CloseProductImagesPopupCommand { get; }
        public DelegateCommand PrevImageCommand { get; }
        public DelegateCommand NextImageCommand { get; }
        public DelegateCommand OpenHistoryPopupCommand { get; }


        private void RxNumberLinkedCommandExecute()
        {
            // Needs both a patient and a parent to close; otherwise nothing happens.
            if (_arDetail?.Patient == null || _parentViewModel == null) return;

            ConsultationPatientFileParameter patientFileParameter = new ConsultationPatientFileParameter(_arDetail.Patient.UniqueId)
            {
                ShowPatientFile = false,
                PatientIdentifier = _arDetail.Patient.UniqueId
            };

            // The prescription path wins only when both an Rx id and a prescription service exist.
            // Otherwise a professional service is used if present, and with neither the request
            // carries just the patient with ShowPatientFile false.
            if (_arDetail.PrescriptionRxUniqueId.HasValue && _arDetail.PrescriptionService != null)
            {
                patientFileParameter.ShowPrescription = true;
                patientFileParameter.PrescriptionIdentifier = _arDetail.PrescriptionRxUniqueId;
                patientFileParameter.PrescriptionServiceUniqueId = _arDetail.PrescriptionService.UniqueId;
                patientFileParameter.ForceSelectionPrescription = true;
            }
            else if(_arDetail.ProfessionalService != null)
            {
                patientFileParameter.ShowProfessionalService = true;
                patientFileParameter.ProfessionalServiceUniqueId = _arDetail.ProfessionalService.UniqueId;
            }

            var startConsultationPatientFileDataContract = new StartConsultationPatientFileDataContract()
            {
                PatientUniqueId = _arDetail.Patient.UniqueId,
                PatientFileParameter = patientFileParameter
            };

            // Closing the parent popup with this contract hands the patient-file request to the
            // parent.
            _parentViewModel.ClosePopup(startConsultationPatientFileDataContract);
        }


        private void PatientLinkedCommandExecute()
        {
            if (_arDetail?.Patient == null || _parentViewModel == null) return;

            // showPatientFile true opens the patient file itself, with no prescription or service
            // preselected.
            ConsultationPatientFileParameter patientFileParameter = new ConsultationPatientFileParameter(_arDetail.Patient.UniqueId, showPatientFile: true);

            StartConsultationPatientFileDataContract startConsultationPatientFileDataContract = new StartConsultationPatientFileDataContract()
            {
                PatientUniqueId = _arDetail.Patient.UniqueId,
                PatientFileParameter = patientFileParameter
            };

            _parentViewModel.ClosePopup(startConsultationPatientFileDataContract);
        }


        private void OpenProductImagesPopupCommandExecute()
        {
            // A null or empty image list leaves the popup closed.
            if (_arDetail?.ProductImages == null || !_arDetail.ProductImages.Any()) return;

            // The popup opens at once with the loading flag set, and the callback clears it when
            // the images arrive.
            if (_productImages == null)
            {
                IsProductImagesLoading = true;
                // One Guid per product image, taken from Image.UniqueId in list order, and the
                // callback shows images in the order it receives them.
                TransactionController.ReadListOfImages(new GuidListDataContract()
                {
                    Guids = _arDetail.ProductImages.Select(pi => pi.Image.UniqueId).ToList()
                },
                ReadListOfImagesCallback);
            }

            IsProductImagesPopupOpen = true;
        }

        private void CloseProductImagesPopupCommandExecute()
        {
            IsProductImagesPopupOpen = false;
        }

        private void PrevImageCommandExecute()
        {
            // Clamped at 0. Does nothing until _productImages is loaded.
            if (_productImages == null) return;
            // At index 0, Max(-1, 0) keeps it at 0.
            _productImageSelectedIndex = Math.Max(_productImageSelectedIndex - 1, 0);
            CurrentProductImage = _productImages[_productImageSelectedIndex];
        }

        private void NextImageCommandExecute()
        {
            if (_productImages == null) return;
            // With 3 images at index 2, Min(3, 2) keeps it at 2.
            _productImageSelectedIndex = Math.Min(_productImageSelectedIndex + 1, _arDetail.ProductImages.Count - 1);
            CurrentProductImage = _productImages[_productImageSelectedIndex];
        }

        private void OpenHistoryPopupCommandExecute()
        {
            EventsHistoryViewerAdditionalData additionalData = new EventsHistoryViewerAdditionalData();
            // Here an Rx id alone is enough for the prescription reference, unlike
            // RxNumberLinkedCommandExecute, which also needs PrescriptionService. With no
            // reference at all, no event is published.
            if (_arDetail.PrescriptionRxUniqueId.HasValue)
            {
                additionalData.ReferenceType = ReferenceType.PrescriptionService;
                additionalData.ReferenceUniqueId = _arDetail.PrescriptionRxUniqueId.Value;
            }
            else if (_arDetail.ProfessionalService != null)
            {
                additionalData.ReferenceType = ReferenceType.ProfessionalService;
                additionalData.ReferenceUniqueId = _arDetail.ProfessionalService.UniqueId;
            }
            else
            {
                return;
            }

            // Built as the data-carrying subtype but published as the base event type, so
            // subscribers to ShowShellRibbonMenuSmartPopupEvent receive it and can read
            // AdditionalData.
            ShowShellRibbonMenuSmartPopupEvent ev = new ShowShellRibbonMenuSmartPopupEventWithData<EventsHistoryViewerAdditionalData>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.EventsHistoryViewer,
                AdditionalData = additionalData
            };
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(ev);
        }

        private void ReadListOfImagesCallback(ImageDataContract[] images)
        {
            ImageProcessor imageProcessor = new ImageProcessor();

            // One ImageProcessor decodes every buffer, and the list replaces any earlier one, so
            // later popup opens skip the fetch.
            _productImages = images.Select(i => imageProcessor.ImageFromBuffer(i.Image)).ToList();
            _productImageSelectedIndex = 0;
            CurrentProductImage = _productImages[_productImageSelectedIndex];

            // Cleared only after the first image is assigned, so the view never shows an empty
            // image once loading ends.
            IsProductImagesLoading = false;
        }
        #endregion

        #region Methods

        /// <summary>
        /// These two properties are computed from the parent and change without any field here
        /// changing, so both checkbox setters call this to re-raise them.
        /// </summary>
        public override void RefreshBinding()
        {
            RaisePropertyChanged(() => IsAllARDetailsChecked);
            RaisePropertyChanged(() => IsAnyRxCounsellingSignOffNeededForPatient);
        }
        #endregion
    }
}
