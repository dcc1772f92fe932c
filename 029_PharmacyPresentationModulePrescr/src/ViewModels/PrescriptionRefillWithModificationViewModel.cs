using System;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// The "refill with changes" popup: the service date, quantity, days supply and release status
    /// of the refill, published as a RefillWithModificationEvent.
    /// </summary>
    public class PrescriptionRefillWithModificationViewModel : ContainerViewModel
    {
        #region Fields

        private DateTime _serviceDate = DateTime.Today;
        private decimal? _qtyIssued;
        private short? _daysSupply;
        private ReleaseStatus? _releaseStatus;
        private bool _isRefillWithMoreModifications;
        private ObservableConcurrentCollection<EnumViewModel<ReleaseStatus>> _releaseStatusList;

        #endregion

        public PrescriptionRefillWithModificationViewModel() : base(typeof(PrescriptionRefillWithModificationViewModel).Name)
        {
            OkCommand = new DelegateCommand(OkExecute);
            CancelCommand = new DelegateCommand(CancelExecute);
        }

        /// <summary>
        /// Raised when the entry is complete, so the view puts the focus on OK.
        /// </summary>
        public event Action FocusOkButton;

        #region Properties

        public DateTime ServiceDate
        {
            get { return _serviceDate; }
            set
            {
                _serviceDate = value;
                RaisePropertyChanged(() => ServiceDate);
            }
        }

        public decimal? QtyIssued
        {
            get { return _qtyIssued; }
            set
            {
                _qtyIssued = value;
                RaisePropertyChanged(() => QtyIssued);
            }
        }

        /// <summary>
        /// The last field of the entry: once given, the focus goes to OK.
        /// </summary>
        public short? DaysSupply
        {
            get { return _daysSupply; }
            set
            {
                _daysSupply = value;
                RaisePropertyChanged(() => DaysSupply);
                if (value.HasValue && FocusOkButton != null)
                {
                    FocusOkButton();
                }
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<ReleaseStatus>> ReleaseStatusList =>
            _releaseStatusList ?? (_releaseStatusList = EnumViewModel<ReleaseStatus>.GetItems());

        public ReleaseStatus? ReleaseStatus
        {
            get { return _releaseStatus; }
            set
            {
                _releaseStatus = value;
                RaisePropertyChanged(() => ReleaseStatus);
            }
        }

        public bool IsRefillWithMoreModifications
        {
            get { return _isRefillWithMoreModifications; }
            set
            {
                _isRefillWithMoreModifications = value;
                RaisePropertyChanged(() => IsRefillWithMoreModifications);
            }
        }

        public DelegateCommand OkCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Private functions

        private void OkExecute()
        {
            ClosePopup();
            EventManager.Publish(new RefillWithModificationEvent
            {
                ServiceDate = ServiceDate,
                QtyIssued = QtyIssued,
                DaysSupply = DaysSupply,
                ReleaseStatus = ReleaseStatus,
                IsRefillWithMoreModifications = IsRefillWithMoreModifications
            });
            Reset();
        }

        private void CancelExecute()
        {
            ClosePopup();
            Reset();
        }

        private void ClosePopup()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.RxRefillWithChanges });
        }

        private void Reset()
        {
            ServiceDate = DateTime.Today;
            QtyIssued = null;
            _daysSupply = null;
            RaisePropertyChanged(() => DaysSupply);
            ReleaseStatus = null;
            IsRefillWithMoreModifications = false;
        }

        #endregion
    }
}
