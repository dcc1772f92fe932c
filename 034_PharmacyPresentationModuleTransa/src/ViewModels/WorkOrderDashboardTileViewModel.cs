using System;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Common;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Tile of one work order in the validation, payment or packaging-delivery lane of the
    /// dashboard; opening it shows the popup of the lane its computed status puts it in.
    /// </summary>
    public class WorkOrderDashboardTileViewModel : DashboardTileBaseViewModel
    {
        private readonly WorkOrderDashboardTileDataContract _workOrderDashboardTile;

        public WorkOrderDashboardTileViewModel(WorkOrderDashboardTileDataContract workOrderDashboardTile)
            : base(typeof(WorkOrderDashboardTileViewModel).Name)
        {
            _workOrderDashboardTile = workOrderDashboardTile;
            OpenPopupCommand = new DelegateCommand(OpenPopupCommandExecute);
        }

        #region Properties

        public DelegateCommand OpenPopupCommand { get; private set; }

        public override Guid ResponsibleUniqueId
        {
            get { return _workOrderDashboardTile.ResponsibleUniqueId; }
        }

        public override string ResponsibleFullName
        {
            get { return _workOrderDashboardTile.ResponsibleFullName(); }
        }

        /// <summary>
        /// The lane of the tile, from the work order's computed status.
        /// </summary>
        public override DashboardDisplay DashboardTileCategory
        {
            get
            {
                switch (_workOrderDashboardTile.ComputedStatus())
                {
                    case WorkOrderStatus.Validation:
                        return DashboardDisplay.WorkOrderValidation;
                    case WorkOrderStatus.Payment:
                        return DashboardDisplay.Payment;
                    case WorkOrderStatus.PackagingDelivery:
                        return DashboardDisplay.PackagingDelivery;
                    default:
                        return DashboardDisplay.None;
                }
            }
        }

        /// <summary>
        /// Sort key of the lanes.
        /// </summary>
        public long WorkOrderNumber
        {
            get { return _workOrderDashboardTile.WorkOrderNum; }
        }

        public string WorkOrderNumberText
        {
            get { return string.Format(DashboardCompositeViewModel.WorkOrderNumber, WorkOrderNumber); }
        }

        /// <summary>
        /// Null when the work order has no invoice yet.
        /// </summary>
        public string InvoiceNumberText
        {
            get
            {
                return _workOrderDashboardTile.InvoiceNum.HasValue
                    ? string.Format(DashboardCompositeViewModel.InvoiceNumber, _workOrderDashboardTile.InvoiceNum.Value)
                    : null;
            }
        }

        public bool IsBlocked
        {
            get { return _workOrderDashboardTile.Blocked.HasValue; }
        }

        public bool IsOverdue
        {
            get { return _workOrderDashboardTile.IsOverdue(); }
        }

        public DateTime? DueDate
        {
            get { return _workOrderDashboardTile.DueDate; }
        }

        public string DueDateString
        {
            get
            {
                if (DueDate == null)
                {
                    return null;
                }
                return DueDate.Value.GetLocalizedDateTime(LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local, true);
            }
        }

        #endregion

        #region Methods

        private void OpenPopupCommandExecute()
        {
            ShellRibbonMenuSmartPopupType smartPopupType;
            switch (_workOrderDashboardTile.ComputedStatus())
            {
                case WorkOrderStatus.Validation:
                    smartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderValidation;
                    break;
                case WorkOrderStatus.Payment:
                    smartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderPayment;
                    break;
                case WorkOrderStatus.PackagingDelivery:
                    smartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderPackagingDelivery;
                    break;
                default:
                    return;
            }

            // The popups read the work order from the data-and-callback form of the event.
            ShowShellRibbonMenuSmartPopupEvent eventArgs = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderDashboardTilePopupAdditionalData, WorkOrderDashboardTilePopupResponse>
            {
                Show = true,
                SmartPopupType = smartPopupType,
                AdditionalData = new WorkOrderDashboardTilePopupAdditionalData(_workOrderDashboardTile)
            };

            EventManager.Publish(eventArgs);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => DueDateString);
            RaisePropertyChanged(() => WorkOrderNumberText);
            RaisePropertyChanged(() => InvoiceNumberText);
        }

        /// <summary>
        /// Same rules as the data-entry tile: the blocked filter first, then the responsible or a
        /// patient name (every word), the exact work order number or the due date.
        /// </summary>
        public override bool Filter(string criteria, bool showOnlyBlockedWorkOrders)
        {
            if (showOnlyBlockedWorkOrders && !IsBlocked)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(criteria))
            {
                return true;
            }

            var splitCriteria = criteria.Split(' ');
            var names = new[] { ResponsibleFullName ?? string.Empty }
                .Concat((_workOrderDashboardTile.Patients ?? Enumerable.Empty<WorkOrderDashboardTilePatientDataContract>()).Select(p => p.FullName() ?? string.Empty));
            if (names.Any(name => splitCriteria.All(namePart => name.IndexOf(namePart, StringComparison.InvariantCultureIgnoreCase) != -1)))
            {
                return true;
            }

            if (splitCriteria.Length > 1)
            {
                return false;
            }

            long criteriaAsLong;
            if (long.TryParse(criteria, out criteriaAsLong) && criteriaAsLong == WorkOrderNumber)
            {
                return true;
            }

            DateTime dateTimeCriteria;
            return DateTime.TryParse(criteria, out dateTimeCriteria) && DueDate != null && dateTimeCriteria.Date == DueDate.Value.Date;
        }

        #endregion
    }
}
